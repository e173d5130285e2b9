// Stand-in for the AldaVio host program: its workspace, display values, plug-in interfaces and shape-library events.
using System;
using System.Collections.Generic;
using System.Drawing;
using AldaVio.BodyProviders;
using AldaVio.Delegates;
using AldaVio.Enums;
using AldaVio.GroupMarkers;
using AldaVio.Interfaces;
using AldaVio.Markers;
using AldaVio.PortProviders;
using CommonUtilities.ComponentModelEx;
using VectorDraw.Professional.vdObjects;

namespace AldaVio
{
    public static class MathEx
    {
        public static double DivideByOneHundred(double value)
        {
            return value / 100;
        }
    }

    // Display values, in hundredths of a drawing unit.
    public class DisplayPropertyInfo
    {
        public CreationModes CreationMode { get; set; }
        public double TextHeight { get; set; } = 10;
        public double PinWidth { get; set; } = 25;
        public double PinSpacing { get; set; } = 25;
        public double NudgeHorizontalPinTextPosition { get; set; } = 5;
        public double NudgeVerticalPinTextPosition { get; set; }
        public double VerticalPadding { get; set; } = 25;
        public double BodyPenWidth { get; set; } = 2;
        public bool TearTop { get; set; }
        public bool TearBottom { get; set; }
        public bool TearLeftSide { get; set; }
        public bool TearRightSide { get; set; }
        public double TopBulgeFactor { get; set; } = 25;
        public double BottomBulgeFactor { get; set; } = 25;
        public double LeftBulgeFactor { get; set; } = 25;
        public double RightBulgeFactor { get; set; } = 25;
        public string DescriptorLocations { get; set; } = "";
        public double InputGroupSpacing { get; set; } = 50;
        public double InputGroupCenterOffset { get; set; }
        public double OutputGroupCenterOffset { get; set; }
    }

    public class ProviderBase
    {
        public ProviderBase(vdDocument doc)
        {
            TheDocument = doc;
        }

        public string Name { get; set; }
        public vdDocument TheDocument { get; }
    }

    public class ProviderList<T> : List<T>
    {
        public ProviderList(vdDocument doc)
        {
            TheDocument = doc;
        }

        public vdDocument TheDocument { get; }
    }

    public class Workspace : IWorkspace
    {
        public event GetCustomLibraryShapesDelegate GetCustomLibraryShapes;
        public event GetCustomLibraryShapeInfosDelegate GetCustomLibraryShapeInfos;

        public vdDocument Document { get; } = new vdDocument();
        public GetCustomLibraryShapesEventArgs Library { get; private set; }
        public List<StockShapeInfoEx> StockShapes { get; private set; }

        // Builds the shape library anew: the host's own "None" body and palette entry, then what the plug-ins add.
        public void BuildShapeLibrary(int shapeSize)
        {
            BodyProviderBase none = new BodyProviderBase(Document) { Name = "None" };
            Library = new GetCustomLibraryShapesEventArgs(Document);
            Library.TheListOfBodies.Add(none);
            StockShapes = new List<StockShapeInfoEx>
            {
                new StockShapeInfoEx { ShapeName = none.Name, Description = none.Name, ShapeImage = none.GetImage(shapeSize, shapeSize) }
            };
            GetCustomLibraryShapes?.Invoke(this, Library);
            GetCustomLibraryShapeInfos?.Invoke(this, new GetCustomLibraryShapeInfosEventArgs { ShapeSize = shapeSize, TheStockShapes = StockShapes });
        }
    }
}

namespace AldaVio.Enums
{
    public enum CreationModes
    {
        InstructionsOnly,
        WireAndTagText,
        SimpleWire,
        SimpleWireGroup,
        Tags,
        TagsStrings
    }

    public enum PresetModes
    {
        None
    }
}

namespace AldaVio.Interfaces
{
    public interface IWorkspace
    {
    }

    public class Identity
    {
    }

    public interface IPluginCore
    {
        bool HasPermissionToRun(IWorkspace ws, Identity id);
        void Load(IWorkspace ws);
        void Unload(IWorkspace ws);
    }
}

namespace AldaVio.Delegates
{
    public delegate void GetCustomLibraryShapesDelegate(object sender, GetCustomLibraryShapesEventArgs e);

    public delegate void GetCustomLibraryShapeInfosDelegate(object sender, GetCustomLibraryShapeInfosEventArgs e);

    public class GetCustomLibraryShapesEventArgs : EventArgs
    {
        public GetCustomLibraryShapesEventArgs(vdDocument doc)
        {
            TheListOfBodies = new BodyList(doc);
            TheListOfInputPortTypes = new ProviderList<InputPinProviderBase>(doc);
            TheListOfOuputPortTypes = new ProviderList<OutputPinProviderBase>(doc);
            TheListOfMarkers = new ProviderList<MarkerProviderBase>(doc);
            TheListOfInputGroupMarkers = new ProviderList<InputGroupMarkerProviderBase>(doc);
            TheListOfOutputGroupMarkers = new ProviderList<OutputGroupMarkerProviderBase>(doc);
        }

        public BodyList TheListOfBodies { get; }
        public ProviderList<InputPinProviderBase> TheListOfInputPortTypes { get; }
        public ProviderList<OutputPinProviderBase> TheListOfOuputPortTypes { get; }
        public ProviderList<MarkerProviderBase> TheListOfMarkers { get; }
        public ProviderList<InputGroupMarkerProviderBase> TheListOfInputGroupMarkers { get; }
        public ProviderList<OutputGroupMarkerProviderBase> TheListOfOutputGroupMarkers { get; }
    }

    public class GetCustomLibraryShapeInfosEventArgs : EventArgs
    {
        public int ShapeSize { get; set; }
        public List<StockShapeInfoEx> TheStockShapes { get; set; }
    }
}

namespace AldaVio.GlobalDataAccess
{
    public class DisplayPropertyInfoEx : DisplayPropertyInfo
    {
        public DisplayPropertyInfoEx(PresetModes preset)
        {
        }
    }

    public class Outputs
    {
        public string Name { get; set; }
        public string Conn { get; set; }
        public string TagString { get; set; }
    }
}

namespace AldaVio.Data
{
    public class Inputs
    {
        public string Name { get; set; }
        public string Conn { get; set; }
        public string TagString { get; set; }
    }
}

namespace CommonUtilities.ComponentModelEx
{
    public class StockShapeInfoEx
    {
        public Image ShapeImage { get; set; }
        public string Description { get; set; }
        public string ShapeName { get; set; }
        public bool TearBottom { get; set; }
    }
}
