/*
 * Marks a group of input ports with a vertical bracket at the body centre plus a configured
 * offset. The group text is rotated to run along the bracket, with one line segment above it and
 * one below, each ending in a short winglet angled to the left. A measuring line from just above
 * the top port down to the bottom port sets where the label is centred. The line lengths then come
 * from settings.Height when the group spans several ports, or from the group spacing when it is a
 * single port. If the label is too tall for the space, only the label is drawn.
 */
using VectorDraw.Professional.vdObjects;
using AldaVio.GroupMarkers;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;

namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class InputGroupMarkerVerticalLineWGroupTextAndWinglets : InputGroupMarkerProviderBase
    {
        public InputGroupMarkerVerticalLineWGroupTextAndWinglets(vdDocument doc)
            : base(doc)
        {
            Name = "Vertical Line w Text and Winglets";
        }

        public override void Draw(InputGroupMarkerConfig settings)
        {
            // This first line is only a measuring span: its midpoint centres the label and its
            // length is the fit test below. It is not added to the block, and the variable is
            // later reused for the winglets.
            double x = settings.ParentBody.BodyCenterPoint.x + MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.InputGroupCenterOffset);
            vdLine markerLine = new vdLine(TheDocument);
            markerLine.setDocumentDefaults();
            markerLine.StartPoint = new gPoint(x, settings.TopPortY + MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight));
            markerLine.EndPoint = new gPoint(x, settings.BottomPortY);

            gPoint midpoint = markerLine.BoundingBox.MidPoint;

            vdText textLabel = new vdText(TheDocument);
            textLabel.setDocumentDefaults();
            textLabel.TextString = settings.GroupText;
            textLabel.Layer = settings.Layer;
            textLabel.Height = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight);
            // A 90 degree rotation with mid/centre justification centres the text on the span's
            // midpoint, so its bounding box is tall rather than wide and textBoxHeight measures
            // the text's length along the bracket.
            textLabel.Rotation = Globals.DegreesToRadians(90);
            textLabel.InsertionPoint = midpoint;
            textLabel.HorJustify = VdConstHorJust.VdTextHorMid;
            textLabel.VerJustify = VdConstVerJust.VdTextVerCenter;
            markerLine.PenColor.ColorIndex = 0;

            settings.Block.Entities.Add(textLabel);

            // The winglet length is a quarter of the scaled text height, used for both dx and dy,
            // giving 45 degree ticks; a scaled height of 0.1 gives 0.025.
            double wingletLength = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight) / 4;
            double textBoxHeight = textLabel.BoundingBox.Height;
            double lineLength = settings.Height / 2 - textBoxHeight / 2;

            double topPortY;
            if (settings.TopPortY == settings.BottomPortY)
            {
                // Example for a single port: with TopPortY 1, scaled TextHeight 0.1 (midpoint.y
                // 1.05), scaled spacing 0.5 and a label 0.4 tall, topPortY = 1.05 + 0.75 - 0.2 =
                // 1.6 and lineLength = 1.6 - 1.25 - 0.05 = 0.3. The label fits because 0.4 is less
                // than 1.0.
                topPortY = midpoint.y + MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.InputGroupSpacing)*1.5 - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight * 2);
                lineLength = (topPortY - (textBoxHeight /2+midpoint.y))- MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight)/2;
                if (textBoxHeight >= MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.InputGroupSpacing) * 2) return;
            }
            else
            {
                // For several ports, the bracket starts a scaled text height above TopPortY, and
                // lineLength keeps its default of Height/2 - textBoxHeight/2. Drawing stops when
                // the label is at least as long as the measuring span.
                topPortY = settings.TopPortY + MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight);
                if (textBoxHeight >= markerLine.Length()) return;
            }
            

            // The top segment runs down from topPortY by lineLength. The bottom segment starts a
            // further textBoxHeight plus one scaled text height lower, leaving a gap for the
            // label. Continuing the single-port example, the top segment runs from 1.6 to 1.3 and
            // the bottom from 0.8 to 0.5.
            vdLine topLine = new vdLine(TheDocument);
            topLine.setDocumentDefaults();
            topLine.StartPoint = new gPoint(x, topPortY);
            topLine.EndPoint = new gPoint(x, topPortY- lineLength);
            topLine.Layer = settings.Layer;

            settings.Block.Entities.Add(topLine);
            markerLine = new vdLine(TheDocument);
            markerLine.setDocumentDefaults();
            markerLine.StartPoint = new gPoint(x, topLine.StartPoint.y);
            // The top winglet rises up and to the left from the top segment's start.
            markerLine.EndPoint = new gPoint(x - wingletLength, markerLine.StartPoint.y + wingletLength);
            markerLine.Layer = settings.Layer;

            settings.Block.Entities.Add(markerLine);

            var bottomLine = new vdLine(TheDocument);
            bottomLine.setDocumentDefaults();
            bottomLine.StartPoint = new gPoint(x, topPortY - lineLength - textBoxHeight - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight));
            bottomLine.EndPoint = new gPoint(x, topPortY - lineLength - textBoxHeight - lineLength - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight));
            bottomLine.Layer = settings.Layer;

            settings.Block.Entities.Add(bottomLine);
            markerLine = new vdLine(TheDocument);
            markerLine.setDocumentDefaults();
            markerLine.StartPoint = new gPoint(x, bottomLine.EndPoint.y);
            // The bottom winglet drops down and to the left from the bottom segment's lower end.
            markerLine.EndPoint = new gPoint(x - wingletLength, bottomLine.EndPoint.y - wingletLength);
            markerLine.Layer = settings.Layer;

            settings.Block.Entities.Add(markerLine);
        }
    }
}
