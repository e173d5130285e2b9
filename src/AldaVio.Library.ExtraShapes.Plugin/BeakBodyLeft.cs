/*
 * Draws a body outline as one closed polyline: a rectangle from the settings origin, width and
 * height, with a triangular beak on its left edge that points away from the body.
 * ExProps.BeakPosition sets where on that edge the beak sits. MathEx.DivideByOneHundred scales the
 * beak sizes and the vertical padding before they are used as coordinates. Draw runs base.Draw
 * first and then changes three text and pin defaults on the shared settings. The finished polyline
 * goes into the settings block and is also recorded as both the input and the output intersecting
 * body.
 */
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using AldaVio.BodyProviders;
using VectorDraw.Professional.Constants;
using CommonUtilities.ComponentModelEx;
using System.ComponentModel;
using AldaVio.Enums;
using AldaVio.GlobalDataAccess;
namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class BeakBodyLeft : BodyProviderBase
    {
        public BeakBodyLeft(vdDocument doc)
            : base(doc)
        {
            Name = "Beak-Left";
            OldShapeNumber = -1;
            ExtendedProperties = new ExProps();
        }

        /// <summary>
        /// Per-body settings carrying Category and DisplayName attributes, which property grids use
        /// for grouping and labels. Draw reads them through the ExtendedProperties cast, so that
        /// property must hold an ExProps.
        /// </summary>
        public class ExProps : ExtendedPropertyBase
        {
            public ExProps()
            {
                // Raw values; Draw scales them with MathEx.DivideByOneHundred, as it does the
                // display padding.
                BeakHeight = 100;
                BeakWidth = 100;
                BeakPosition = BeakPositions.Top;
            }
            [Category("Body")]
            [DisplayName("Beak Height")]
            public double BeakHeight
            {
                get;
                set;
            }
            [Category("Body")]
            [DisplayName("Beak Width")]
            public double BeakWidth
            {
                get;
                set;
            }
            [Category("Body")]
            [DisplayName("Beak Position")]
            public BeakPositions BeakPosition
            {
                get;
                set;
            }


            /// <summary>
            /// Chooses which part of the left edge the beak is drawn on; Middle is the only choice
            /// that ignores the vertical padding.
            /// </summary>
            public enum BeakPositions
            {
                Top,
                Middle,
                Bottom


            }
        }

        public override void Draw(BodyProviderConfig settings)
        {
            base.Draw(settings);
            
            ExProps eb = (ExProps)ExtendedProperties;

            vdPolyline rect = new vdPolyline();
            rect.SetUnRegisterDocument(TheDocument);
            rect.setDocumentDefaults();
            DisplayPropertyInfo dispInfo = settings.DisplayPropertyInfo;
            // Set after base.Draw, so these values, not any set inside the base call, are what
            // later pin and text placement reads from settings.
            settings.DefaultInputTextOutside = false;
            settings.DefaultOutputTextOutside = false;
            settings.DefaultVerticallyCenterPins = false;
            double x = settings.OriginX;
            double width = settings.Width;
            double height = settings.Height;
            double y = settings.OriginY;
            // The four rectangle corners run counter-clockwise from the bottom-left, ending at the
            // top-left (x, y+height), so the beak points added next must descend the left edge to
            // keep the outline from crossing itself.
            Vertexes v = new Vertexes();
                v.Add(new VectorDraw.Geometry.gPoint( x,                               y));

                v.Add(new VectorDraw.Geometry.gPoint( x+width,                               y));
                v.Add(new VectorDraw.Geometry.gPoint( x+width,                               y+height));
                v.Add(new VectorDraw.Geometry.gPoint( x,                               y+height));
                // Each case adds upper edge point, tip, lower edge point in that order. A
                // BeakPosition outside the three cases adds nothing and leaves a plain rectangle.
                switch (eb.BeakPosition)
                {
                    case ExProps.BeakPositions.Top:

                        // Example with y=0, height=2, scaled padding 0.1, scaled beak height 1,
                        // scaled beak width 1: points (x,1.9), tip (x-1,1.4), (x,0.9).
                        v.Add(new VectorDraw.Geometry.gPoint( x, y + height - MathEx.DivideByOneHundred(dispInfo.VerticalPadding)));
                        v.Add(new VectorDraw.Geometry.gPoint(x - MathEx.DivideByOneHundred(eb.BeakWidth), y + height - MathEx.DivideByOneHundred(dispInfo.VerticalPadding) - MathEx.DivideByOneHundred(eb.BeakHeight) / 2.0));
                        v.Add(new VectorDraw.Geometry.gPoint( x, y + height - MathEx.DivideByOneHundred(dispInfo.VerticalPadding) - MathEx.DivideByOneHundred(eb.BeakHeight)));
                        break;
                    case ExProps.BeakPositions.Middle:
                        // Centred on y+height/2 with half the scaled beak height above and below;
                        // with height 2 and scaled beak height 1 the edge points are y+1.5 and
                        // y+0.5.
                        v.Add(new VectorDraw.Geometry.gPoint( x, (y + height / 2.0) + MathEx.DivideByOneHundred((eb.BeakHeight / 2.0))));
                        v.Add(new VectorDraw.Geometry.gPoint(x - MathEx.DivideByOneHundred(eb.BeakWidth), y + height / 2.0));
                        v.Add(new VectorDraw.Geometry.gPoint( x, (y + height / 2.0) - MathEx.DivideByOneHundred((eb.BeakHeight / 2.0))));
                        break;
                    case ExProps.BeakPositions.Bottom:
                        // Measured up from the bottom edge: the beak base starts one scaled
                        // padding above y and extends one scaled beak height higher, with the tip
                        // halfway between.
                        v.Add(new VectorDraw.Geometry.gPoint( x, y + MathEx.DivideByOneHundred(dispInfo.VerticalPadding) + MathEx.DivideByOneHundred(eb.BeakHeight)));
                        v.Add(new VectorDraw.Geometry.gPoint( x-MathEx.DivideByOneHundred(eb.BeakWidth), y + MathEx.DivideByOneHundred(dispInfo.VerticalPadding) + MathEx.DivideByOneHundred(eb.BeakHeight/2.0)));
                        v.Add(new VectorDraw.Geometry.gPoint( x, y + MathEx.DivideByOneHundred(dispInfo.VerticalPadding)));
                        break;
                }
            
            rect.VertexList = v;
            rect.PenWidth = MathEx.DivideByOneHundred(dispInfo.BodyPenWidth);
            rect.Layer = settings.Layer;
            // By-block colour lets the pen colour come from whatever inserts the block rather than
            // from this polyline.
            rect.PenColor.ColorFlag = VectorDraw.Professional.vdObjects.vdColor.ColorType.vdcByBlock;
            // The closed flag joins the last beak point back to the first corner (x, y),
            // completing the left edge below the beak.
            rect.Flag = VdConstPlineFlag.VdPlineFlagClosed;
            settings.Block.Entities.AddItem(rect);
            // The same outline serves as the intersection boundary for both inputs and outputs.
            settings.InputIntersectingBody = rect;
            settings.OutputIntersectingBody = rect;
        }

        public override void AfterDrawAll(BodyProviderConfig settings)
        {
            // Adds nothing after the base pass.
            base.AfterDrawAll(settings);
        }
    }
}
