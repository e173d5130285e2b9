/*
 * Draws a rectangular body with a band stacked on its top edge, traced as one closed polyline and
 * added to the settings block. The band height comes from a VOffset entry inside the
 * pipe-separated DescriptorLocations string of the display info, with a fixed fallback when no
 * entry matches. As in the other body providers, Draw clears text and pin defaults on the shared
 * settings and publishes the polyline for the input and output sides.
 */
using System;
using System.Linq;

using AldaVio.BodyProviders;


using AldaVio;
using System.ComponentModel;


namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class TopFrameBody : BodyProviderBase
    {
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

            public ExProps()
            {
                BeakHeight = 100;
                BeakWidth = 100;
                BeakPosition = BeakPositions.Top;
            }
        }

        public TopFrameBody(VectorDraw.Professional.vdObjects.vdDocument doc) : base(doc)
        {
            this.Name = "Top-Frame";
            this.OldShapeNumber = -1;
        }

        public override void Draw(BodyProviderConfig settings)
        {
            base.Draw(settings);
            
            VectorDraw.Professional.vdFigures.vdPolyline pline = 
                new VectorDraw.Professional.vdFigures.vdPolyline();
            pline.SetUnRegisterDocument(TheDocument);

            pline.setDocumentDefaults();
            

            DisplayPropertyInfo dpi = settings.DisplayPropertyInfo;
            settings.DefaultInputTextOutside = false;
            settings.DefaultOutputTextOutside = false;
            settings.DefaultVerticallyCenterPins = false;

            // Entries are separated by '|' and each is read as name:value; a null
            // DescriptorLocations throws NullReferenceException here.
            string[] descriptorLocations = dpi.DescriptorLocations.Split('|');

            //
            // Get and configure the top frame width.
            //
            double topFrameWidth = 0.3;

            // Any entry containing VOffset anywhere in its text matches, and the last match wins.
            // The second ':'-separated field is parsed with the current culture and then scaled.
            // An entry with no ':' throws IndexOutOfRangeException, and a non-numeric field throws
            // FormatException. When nothing matches, the unscaled 0.3 default stays.
            foreach (string key in descriptorLocations)
            {
                if (key.Contains("VOffset"))
                {
                    topFrameWidth = Convert.ToDouble(key.Split(':')[1]);
                    topFrameWidth = MathEx.DivideByOneHundred(topFrameWidth);
                }
            }

            //
            // Create the frame.
            //
            double boxHeight = 3.0;
            // The band height is boxHeight times topFrameWidth: with the 0.3 default, the band
            // rises 3.0 × 0.3 = 0.9 above the body's top edge.
            double x = settings.OriginX;
            double width = settings.Width;
            double height = settings.Height;
            double y = settings.OriginY;

            // The first four points trace the body counterclockwise, ending top-left. The next
            // four go up, across the band top and back down to top-right and top-left, so the
            // shared top edge is traced twice. The closed flag then returns down the left side to
            // the origin.
            VectorDraw.Geometry.Vertexes pointList = new VectorDraw.Geometry.Vertexes();
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y));
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y));
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height));
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height));

            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height + (boxHeight * topFrameWidth)));
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height + (boxHeight * topFrameWidth)));
            pointList.Add(new VectorDraw.Geometry.gPoint(x + width, y + height));
            pointList.Add(new VectorDraw.Geometry.gPoint(x, y + height));


            pline.VertexList = pointList;

            pline.PenWidth = MathEx.DivideByOneHundred(dpi.BodyPenWidth);
            pline.Layer = settings.Layer;
            pline.PenColor.ColorFlag = VectorDraw.Professional.vdObjects.vdColor.ColorType.LayerColor;
            pline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.VdPlineFlagClosed;

            settings.Block.Entities.AddItem(pline);



            #region  Ports
            // The single polyline, band included, is published as the body for both the input and
            // output sides.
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
