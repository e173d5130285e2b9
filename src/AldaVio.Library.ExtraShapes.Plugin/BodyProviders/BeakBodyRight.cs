/*
 * Draws a closed rectangular body outline with a triangular beak sticking out of its right edge,
 * as one polyline added to the block carried by the settings. ExProps holds the beak size and the
 * beak's position on the right edge, and Draw reads these together with the origin, size and
 * display padding from the settings. Draw also clears three text and pin placement defaults on the
 * shared settings object. It then hands the finished polyline back as the body for both the input
 * and output sides, so it leaves behind state that other code can read after it returns.
 */
using AldaVio.BodyProviders;


using AldaVio;
using System.ComponentModel;


namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class BeakBodyRight : BodyProviderBase
    {
        /// <summary>
        /// Editable beak options shown under the Body category. Draw casts ExtendedProperties back
        /// to this type, so assigning any other type there would make that cast throw
        /// InvalidCastException.
        /// </summary>
        public class ExProps : ExtendedPropertyBase
        {
            [DisplayName("Beak Height")]
            [Category("Body")]
            public double BeakHeight { get; set; }

            [DisplayName("Beak Width")]
            [Category("Body")]
            public double BeakWidth { get; set; }

            [DisplayName("Beak Position")]
            [Category("Body")]
            public BeakPositions BeakPosition { get; set; }

            public enum BeakPositions
            {
                Top,
                Middle,
                Bottom
            }

            /// <summary>
            /// The defaults put the beak at the top with height and width 100; Draw passes both
            /// through MathEx.DivideByOneHundred before using them as drawing offsets.
            /// </summary>
            public ExProps()
            {
                BeakHeight = 100;
                BeakWidth = 100;
                BeakPosition = BeakPositions.Top;
            }
        }

        public BeakBodyRight(VectorDraw.Professional.vdObjects.vdDocument doc) : base(doc)
        {
            this.Name = "Beak-Right";
            this.OldShapeNumber = -1;
            this.ExtendedProperties = new ExProps();
        }

        public override void Draw(BodyProviderConfig settings)
        {
            base.Draw(settings);
            ExProps props = (ExProps)this.ExtendedProperties;
            VectorDraw.Professional.vdFigures.vdPolyline pline = 
                new VectorDraw.Professional.vdFigures.vdPolyline();
            // The polyline is attached to the document before setDocumentDefaults, and the pen
            // width, layer, color and flag set further down are assigned afterwards, so they
            // override those defaults.
            pline.SetUnRegisterDocument(TheDocument);

            pline.setDocumentDefaults();
            

            DisplayPropertyInfo dpi = settings.DisplayPropertyInfo;
            // These flags are written on the shared settings object before any geometry is built.
            settings.DefaultInputTextOutside = false;
            settings.DefaultOutputTextOutside = false;
            settings.DefaultVerticallyCenterPins = false;

            double x = settings.OriginX;
            double width = settings.Width;
            double height = settings.Height;
            double y = settings.OriginY;
            
            // Points run counterclockwise from the bottom-left corner: along the bottom edge, up
            // the right edge through the beak, then along the top edge. The closed flag adds the
            // left edge back to the origin, so the beak points must keep a rising y order or the
            // outline crosses itself.
            VectorDraw.Geometry.Vertexes pointList = new VectorDraw.Geometry.Vertexes();
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y));
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y));
            // Only the three named positions add beak points; any other value leaves a plain
            // rectangle.
            switch (props.BeakPosition)
            {
                // The beak's upper base point sits VerticalPadding below the top edge, and the
                // beak extends BeakHeight downward from there, with its tip at the middle of that
                // span. Example: origin (0,0), width 4, height 2, scaled padding 0.2, scaled beak
                // height 0.5 and scaled width 0.3 give the points (4,1.3), (4.3,1.55) and (4,1.8).
                case (ExProps.BeakPositions.Top):
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height - MathEx.DivideByOneHundred(dpi.VerticalPadding) - MathEx.DivideByOneHundred(props.BeakHeight)));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width + MathEx.DivideByOneHundred(props.BeakWidth), y + height - MathEx.DivideByOneHundred(dpi.VerticalPadding) - MathEx.DivideByOneHundred(props.BeakHeight) / 2.0));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height - MathEx.DivideByOneHundred(dpi.VerticalPadding)));
                    break;
                // The beak is centred on half the body height and ignores VerticalPadding. Here
                // BeakHeight is halved before it is scaled.
                case (ExProps.BeakPositions.Middle):
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height / 2.0 - MathEx.DivideByOneHundred(props.BeakHeight/2.0)));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width + MathEx.DivideByOneHundred(props.BeakWidth), y + height / 2.0));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height / 2.0 + MathEx.DivideByOneHundred(props.BeakHeight / 2.0)));
                    break;
                // This mirrors Top: the base starts VerticalPadding above the bottom edge and
                // rises by BeakHeight, with the tip halfway up.
                case (ExProps.BeakPositions.Bottom):
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + MathEx.DivideByOneHundred(dpi.VerticalPadding) ));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width + MathEx.DivideByOneHundred(props.BeakWidth), y + MathEx.DivideByOneHundred(dpi.VerticalPadding) + MathEx.DivideByOneHundred(props.BeakHeight / 2.0)));
                    pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + MathEx.DivideByOneHundred(dpi.VerticalPadding) + MathEx.DivideByOneHundred(props.BeakHeight)));
                    break;
            }
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height));
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height));
            pline.VertexList = pointList;

            pline.PenWidth = MathEx.DivideByOneHundred(dpi.BodyPenWidth);
            pline.Layer = settings.Layer;
            pline.PenColor.ColorFlag = VectorDraw.Professional.vdObjects.vdColor.ColorType.LayerColor;
            pline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.VdPlineFlagClosed;

            settings.Block.Entities.AddItem(pline);



            #region  Ports
            // The same polyline instance is published for both the input and output sides.
            settings.InputIntersectingBody = pline;
            settings.OutputIntersectingBody = pline;
            #endregion
        }

        public override void AfterDrawAll(BodyProviderConfig settings)
        {
            base.AfterDrawAll(settings);
        }
    }
}
