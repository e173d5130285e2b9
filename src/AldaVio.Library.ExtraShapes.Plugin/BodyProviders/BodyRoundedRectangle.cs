/*
 * Draws a closed rectangle as one polyline through the four corners and the midpoint of each side.
 * It can then bend any side into a wave and applies FilletRadius with the corner radius from
 * ExProps. Side waves come from the Tear flags and bulge factors in the settings' display info.
 * Like the other body providers, it clears text and pin defaults on the shared settings, adds the
 * polyline to the settings block and publishes it for the input and output sides.
 */
using AldaVio.BodyProviders;


using AldaVio;
using System.ComponentModel;



namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class BodyRoundedRectangle : BodyProviderBase
    {
        public class ExProps : ExtendedPropertyBase
        {
            [DisplayName("Corner Radius")]
            [Category("Body")]
            public double CornerRadius { get; set; }

            public ExProps()
            {
                // Draw passes this value straight to FilletRadius, without the DivideByOneHundred
                // scaling applied to pen width and bulge factors.
                CornerRadius = 0.25;
            }
        }

        public BodyRoundedRectangle(VectorDraw.Professional.vdObjects.vdDocument doc) : base(doc)
        {
            this.Name = "Rounded-Rectangle";
            this.OldShapeNumber = -1;
            this.ExtendedProperties = new ExProps();
        }

        public override void Draw(BodyProviderConfig settings)
        {
            base.Draw(settings);
            ExProps props = (ExProps)this.ExtendedProperties;


            VectorDraw.Professional.vdFigures.vdPolyline pline = new VectorDraw.Professional.vdFigures.vdPolyline();
            pline.SetUnRegisterDocument(TheDocument);



            pline.setDocumentDefaults();
            

            DisplayPropertyInfo dpi = settings.DisplayPropertyInfo;
            settings.DefaultInputTextOutside = false;
            settings.DefaultOutputTextOutside = false;
            settings.DefaultVerticallyCenterPins = false;

            double x = settings.OriginX;
            double width = settings.Width;
            double height = settings.Height;
            double y = settings.OriginY;

            // Indices 0 to 7 run counterclockwise from the bottom-left corner, with each side
            // split at its midpoint. The Tear blocks below address vertices by these indices, so
            // inserting or reordering points changes which side each bulge bends.
            VectorDraw.Geometry.Vertexes pointList = new VectorDraw.Geometry.Vertexes();

            //Bottom Left
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y));
            //Bottom Middle
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width / 2, y));
            //Bottom Right
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y));
            //Right Middle
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height / 2));
            //Top Right
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height));
            //Top Middle
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width / 2, y + height));
            //Top Left
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height));
            //Left Middle
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height / 2));

            pline.VertexList = pointList;

            pline.PenWidth = MathEx.DivideByOneHundred(dpi.BodyPenWidth);
            pline.Layer = settings.Layer;
            // No PenColor flag is set here, so the color stays as setDocumentDefaults left it.
            pline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.VdPlineFlagClosed;
            

            
            

            // A bulge on vertex i curves the segment from i to i+1. Giving a side's two halves
            // bulges of opposite sign makes an S-shaped wave: here vertex 4 (top-right to
            // top-middle) gets the negative value and vertex 5 (top-middle to top-left) the
            // positive one.
            if (dpi.TearTop)
            {
                pline.VertexList[4].Bulge = -MathEx.DivideByOneHundred(dpi.TopBulgeFactor);
                pline.VertexList[5].Bulge = MathEx.DivideByOneHundred(dpi.TopBulgeFactor);
            }
            if (dpi.TearLeftSide)
            {
                // Vertex 7's segment is the closing one, from the left midpoint back to vertex 0,
                // which exists only because of the closed flag.
                pline.VertexList[6].Bulge = -MathEx.DivideByOneHundred(dpi.LeftBulgeFactor);
                pline.VertexList[7].Bulge = MathEx.DivideByOneHundred(dpi.LeftBulgeFactor);
            }
            if (dpi.TearRightSide)
            {
                pline.VertexList[2].Bulge = -MathEx.DivideByOneHundred(dpi.RightBulgeFactor);
                pline.VertexList[3].Bulge = MathEx.DivideByOneHundred(dpi.RightBulgeFactor);
            }
            if (dpi.TearBottom)
            {
                pline.VertexList[0].Bulge = -MathEx.DivideByOneHundred(dpi.BottomBulgeFactor);
                pline.VertexList[1].Bulge = MathEx.DivideByOneHundred(dpi.BottomBulgeFactor);
            }

            settings.Block.Entities.AddItem(pline);

            #region  Ports
            settings.InputIntersectingBody = pline;
            settings.OutputIntersectingBody = pline;

            
            
            // FilletRadius is called last, on the same instance already held by the block and the
            // settings, once the tear bulges are in place.
            pline.FilletRadius(props.CornerRadius);
            #endregion
        }
    }
}
