/*
 * Plugin that registers extra library shapes with a workspace. Load hooks two workspace events and
 * Unload unhooks them. The shapes handler adds this library's bodies, output and input pin types,
 * a marker and group markers to the lists in the event args, and keeps the body list. The infos
 * handler later looks bodies up by name in that kept list to render preview images and insert
 * stock-shape entries. The shapes event must therefore be raised before the infos event, or list
 * is still null.
 */
using AldaVio.Interfaces;
using AldaVio.BodyProviders;
using System.Windows.Forms;
using AldaVio.Delegates;
using AldaVio.PortProviders;
using AldaVio.Markers;
using AldaVio.GroupMarkers;
using VectorDraw.Professional.vdPrimaries;

using CommonUtilities.ComponentModelEx;
using AldaVio.GlobalDataAccess;


namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class MyPlugin : IPluginCore
    {

        /// <summary>
        /// Kept from Load so Unload can detach from the same workspace, whatever workspace it is
        /// passed.
        /// </summary>
        Workspace workspace;
        /// <summary>
        /// Filled by the shapes handler and read by the infos handler.
        /// </summary>
        BodyList list;

        public bool HasPermissionToRun(IWorkspace ws, Identity id)
        {
            // Grants permission for any workspace and identity.
            return true;
        }

        public void  Load(IWorkspace ws)
        {
            // Throws InvalidCastException if the workspace is some other IWorkspace
            // implementation.
            workspace = (Workspace)ws;
            workspace.GetCustomLibraryShapes += new GetCustomLibraryShapesDelegate(workspace_GetCustomLibraryShapes);
            workspace.GetCustomLibraryShapeInfos += new GetCustomLibraryShapeInfosDelegate(workspace_GetCustomLibraryShapeInfos);
        }
        

        public void Unload(IWorkspace ws)
        {
            // Removal succeeds with a fresh delegate because delegates compare equal when target
            // and method match.
            workspace.GetCustomLibraryShapes -= new GetCustomLibraryShapesDelegate(workspace_GetCustomLibraryShapes);
            workspace.GetCustomLibraryShapeInfos -= new GetCustomLibraryShapeInfosDelegate(workspace_GetCustomLibraryShapeInfos);
        }

        void workspace_GetCustomLibraryShapes(object sender, GetCustomLibraryShapesEventArgs e)
        {

            // Each new provider is built with the document of the list it is added to.
            BodyRoundedRectangle round = new BodyRoundedRectangle(e.TheListOfBodies.TheDocument);
            e.TheListOfBodies.Add(round);

            BeakBodyLeft beakLeft = new BeakBodyLeft(e.TheListOfBodies.TheDocument);
            e.TheListOfBodies.Add(beakLeft);

            BeakBodyRight beakRight = new BeakBodyRight(e.TheListOfBodies.TheDocument);
            e.TheListOfBodies.Add(beakRight);

            TopFrameBody topFrame = new TopFrameBody(e.TheListOfBodies.TheDocument);
            e.TheListOfBodies.Add(topFrame);

            // Stored so the infos handler can call FindName on these bodies.
            list = e.TheListOfBodies;

            InputPinRect inputPinRect = new InputPinRect(e.TheListOfInputPortTypes.TheDocument);
            e.TheListOfInputPortTypes.Add(inputPinRect);

            InputPinRectSmall inputPinRectSmall = new InputPinRectSmall(e.TheListOfInputPortTypes.TheDocument);
            e.TheListOfInputPortTypes.Add(inputPinRectSmall);

            OutputPinRect oPin = new OutputPinRect(e.TheListOfOuputPortTypes.TheDocument);
            e.TheListOfOuputPortTypes.Add(oPin);

            OutputPinRectSmall oSmallPin = new OutputPinRectSmall(e.TheListOfOuputPortTypes.TheDocument);
            e.TheListOfOuputPortTypes.Add(oSmallPin);


            // The only marker added, registered under the name "ArrowXCircleRect".
            ArrowXCirclePlusRect arrowMarker = new ArrowXCirclePlusRect(e.TheListOfMarkers.TheDocument);
            e.TheListOfMarkers.Add(arrowMarker);


            InputGroupMarkerVerticalLineWGroupTextAndWinglets igm = new InputGroupMarkerVerticalLineWGroupTextAndWinglets(e.TheListOfInputGroupMarkers.TheDocument);
            e.TheListOfInputGroupMarkers.Add(igm);

            OutputGroupMarkerVerticalLineWGroupTextAndWinglets ogm = new OutputGroupMarkerVerticalLineWGroupTextAndWinglets(e.TheListOfOutputGroupMarkers.TheDocument);
            e.TheListOfOutputGroupMarkers.Add(ogm);

        }

        



        void workspace_GetCustomLibraryShapeInfos(object sender, GetCustomLibraryShapeInfosEventArgs e)
        {
            StockShapeInfoEx ssi = new StockShapeInfoEx();
            // Every preview is rendered at a square e.ShapeSize by e.ShapeSize.
            ssi.ShapeImage = list.FindName("Rounded-Rectangle").GetImage(e.ShapeSize, e.ShapeSize);
            ssi.Description = "Rounded Rectangle";
            ssi.ShapeName = "Rounded-Rectangle";
            // Each entry is inserted at index 1, pushing earlier ones down, so the final order
            // from index 1 is Top-Frame, None, Beak-Right, Beak-Left, Rounded-Rectangle.
            e.TheStockShapes.Insert(1, ssi);

            ssi = new StockShapeInfoEx();
            ssi.ShapeImage = list.FindName("Beak-Left").GetImage(e.ShapeSize, e.ShapeSize);
            ssi.Description = "Left facing Beak typically used only with outputs";
            ssi.ShapeName = "Beak-Left";
            e.TheStockShapes.Insert(1, ssi);


            ssi = new StockShapeInfoEx();
            ssi.ShapeImage = list.FindName("Beak-Right").GetImage(e.ShapeSize, e.ShapeSize);
            ssi.Description = "Right facing Beak typically used only with inputs";
            ssi.ShapeName = "Beak-Right";
            e.TheStockShapes.Insert(1, ssi);

            ssi = new StockShapeInfoEx();
            // "None" is not added by the shapes handler above, so the kept list must already
            // contain it from elsewhere.
            ssi.ShapeImage = list.FindName("None").GetImage(e.ShapeSize, e.ShapeSize);
            ssi.Description = "No Body";
            ssi.ShapeName = "None";
            e.TheStockShapes.Insert(1, ssi);

            ssi = new StockShapeInfoEx();
            ssi.ShapeImage = list.FindName("Top-Frame").GetImage(e.ShapeSize, e.ShapeSize);
            ssi.Description = "Top Frame";
            ssi.ShapeName = "Top-Frame";
            e.TheStockShapes.Insert(1, ssi);


            // Used only to render a torn-bottom preview image; the entry reuses the
            // Rounded-Rectangle shape name and differs by its TearBottom flag.
            DisplayPropertyInfoEx dispInfo = new DisplayPropertyInfoEx(AldaVio.Enums.PresetModes.None);
            dispInfo.TearBottom = true;
            ssi = new StockShapeInfoEx();
            ssi.ShapeImage = list.FindName("Rounded-Rectangle").GetImage(e.ShapeSize, e.ShapeSize,dispInfo);
            ssi.Description = "Rounded Rectangle - Torn Bottom";
            ssi.ShapeName = "Rounded-Rectangle";
            ssi.TearBottom = true;
            // Index 2 places this entry between Top-Frame and None in the order described above.
            e.TheStockShapes.Insert(2, ssi);
            
            


        }




    }
 
}
