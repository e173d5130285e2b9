/*
 * Draws a smaller output pin: a rectangle that is one pin width long and half a pin spacing tall,
 * centred on the origin row. Three attribute definitions go with it: a connection-point name at
 * the right end marked by a small filled dot, the output's name right-justified left of the
 * origin, and the connector text centred over the pin. The connection-point position is the one
 * point returned. In the Tags and TagsStrings creation modes it runs base.Draw and returns
 * whatever an OutputPinDotSolid provider draws instead.
 */
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using AldaVio.Enums;
using AldaVio.PortProviders;
using VectorDraw.Professional.vdCollections;
using AldaVio.GlobalDataAccess;
namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class OutputPinRectSmall : OutputPinProviderBase
    {
        public OutputPinRectSmall(vdDocument doc)
            : base(doc)
        {
            Name = "Rect Small";
        }

        public override VectorDraw.Geometry.gPoints Draw(OutputPortProviderConfig settings)
        {
            if (settings.DisplayPropertyInfo.CreationMode == CreationModes.Tags
                || settings.DisplayPropertyInfo.CreationMode == CreationModes.TagsStrings)
            {
                // Runs base drawing once here; the dot pin is flagged with IgnoreDrawBase before
                // its Draw result is returned.
                base.Draw(settings);
                OutputPinProviderBase dotPin = new OutputPinDotSolid(TheDocument);
                dotPin.IgnoreDrawBase = true;
                return dotPin.Draw(settings);
            }

            VectorDraw.Geometry.gPoints points = new VectorDraw.Geometry.gPoints();

            // Placed at originX plus the scaled pin width; its insertion point is both the
            // returned connection point and the dot centre.
            vdAttribDef attrText1 = CreateAttrib(true, string.Format("CP_OUT-{0}", settings.Position),
                settings.GetCPName(), new VectorDraw.Geometry.gPoint(settings.OriginX + MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth), settings.OriginY),
                MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight), "PINNAME");

            points.Add(attrText1.InsertionPoint);
            settings.Block.Entities.AddItem(attrText1);

            // A quarter of the scaled spacing; with scaled spacing 0.2 the offset is 0.05 and the
            // height below is 0.1, so the rectangle spans originY-0.05 to originY+0.05, centred
            // like the full-size pin but half as tall.
            double offset = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinSpacing) / 4.0;

            vdRect rect = new vdRect(TheDocument);
            
            rect.setDocumentDefaults();
            rect.InsertionPoint = new VectorDraw.Geometry.gPoint(settings.OriginX, settings.OriginY - offset);
            rect.Height = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinSpacing / 2.0);
            
            rect.Width = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth);
            
            rect.Layer = settings.Layer;
            settings.Block.Entities.AddItem(rect);

            
            vdCircle dotCircle = new vdCircle(TheDocument);
            dotCircle.Center = attrText1.InsertionPoint;
            // Fixed radius in drawing units, independent of text height and pin size.
            dotCircle.Radius = .025;
            dotCircle.HatchProperties = new vdHatchProperties(VdConstFill.VdFillModeSolid);
            settings.Block.Entities.Add(dotCircle);

            DisplayPropertyInfo di = settings.DisplayPropertyInfo;
            Outputs output = settings.Output;
            double originX = settings.OriginX;
            double originY = settings.OriginY;
            // A null or empty output name becomes an empty value string.
            string tagStr = string.IsNullOrEmpty(output.Name) == false ? output.Name : "";
            if (di.CreationMode != CreationModes.InstructionsOnly
                && di.CreationMode == CreationModes.TagsStrings)
                tagStr = output.TagString;
                
            
            vdAttribDef attrText2 = new vdAttribDef();
            attrText2.SetUnRegisterDocument(TheDocument);
            attrText2.setDocumentDefaults();
            // The pin position in the tag keeps each pin's attributes distinct within the block.
            attrText2.TagString = string.Format("OUTPUT-{0}", settings.Position);
            attrText2.ValueString = tagStr;
            // With right and top justification the name ends at the origin shifted left by the
            // horizontal nudge and up by the vertical nudge, so it sits left of the pin.
            attrText2.InsertionPoint = new VectorDraw.Geometry.gPoint(originX - MathEx.DivideByOneHundred(di.NudgeHorizontalPinTextPosition), originY + MathEx.DivideByOneHundred(di.NudgeVerticalPinTextPosition));
            attrText2.HorJustify = VdConstHorJust.VdTextHRight;
            attrText2.VerJustify = VdConstVerJust.VdTextVTop;
            attrText2.InVisibleMode = false;
            // Finds the document's PINNAME layer, creating it on first use.
            vdLayer pinNameLayer = TheDocument.Layers.FindName("PINNAME");
            if (pinNameLayer == null)
            {
                TheDocument.Layers.Add("PINNAME");
                pinNameLayer = TheDocument.Layers.FindName("PINNAME");
            }
            attrText2.Layer = pinNameLayer;
            attrText2.Invalidate();
            VectorDraw.Professional.vdCollections.vdTextstyles textStyles = TheDocument.TextStyles;
            // WC_PIN is looked up by name in the document and created only if absent.
            vdTextstyle textst = textStyles.FindName("WC_PIN");
            if (textst == null)
            {
                textst = textStyles.Add("WC_PIN");
            }
            // The height is set on the shared style rather than the attribute, so every text in
            // the document using WC_PIN takes this pin's text height.
            textst.Height = MathEx.DivideByOneHundred(di.TextHeight);
            attrText2.Style = textst;
            settings.Block.Entities.AddItem(attrText2);


            vdLayer connLayer = TheDocument.Layers.FindName("CONNECTORS");
            if (connLayer == null)
            {
                connLayer = TheDocument.Layers.Add("CONNECTORS");
            }
            // Connector text goes at the pin's horizontal midpoint with output.Conn as its value;
            // its layer and style are replaced below.
            vdAttribDef attrText3 = CreateAttrib(false,
                string.Format("OUTCONN-{0}", settings.Position), output.Conn,
                new VectorDraw.Geometry.gPoint(originX + MathEx.DivideByOneHundred(di.PinWidth) / 2.0, originY),
                MathEx.DivideByOneHundred(di.TextHeight), "Connectors", "WC_CONNECTOR");

            attrText3.HorJustify = VdConstHorJust.VdTextHorMid;
            attrText3.VerJustify = VdConstVerJust.VdTextVTop;
            vdTextstyle connStyle = textStyles.FindName("WC_CONNECTOR");
            if (connStyle == null)
            {
                connStyle = textStyles.Add("WC_CONNECTOR");
            }
            // As with WC_PIN, this changes the height for all document text using WC_CONNECTOR.
            connStyle.Height = MathEx.DivideByOneHundred(di.TextHeight);
            // Overrides what CreateAttrib set, putting the connector text on CONNECTORS.
            attrText3.Layer = connLayer;
            attrText3.Style = connStyle;
            attrText3.Invalidate();
            settings.Block.Entities.AddItem(attrText3);
            // Holds only the right-end connection point.
            return points;
        }
    }
}
