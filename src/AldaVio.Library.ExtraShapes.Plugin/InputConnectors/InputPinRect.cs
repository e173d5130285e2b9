/*
 * Draws one input pin into settings.Block as a rectangle lying left of the origin, with a solid
 * dot at its outer end, the pin's name or tag text to the right and the connector attribute
 * centred in the box. In both simple-wire modes the work goes to InputPinDotSolid instead. The
 * PINNAME and CONNECTORS layers and the WC_PIN and WC_CONNECTOR text styles are looked up by name
 * in TheDocument and created when absent, so the first pin drawn in a document adds them and later
 * pins reuse them. The returned gPoints holds one point: the terminal attribute's insertion point,
 * where the dot also sits.
 */
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using AldaVio.PortProviders;
using AldaVio.GlobalDataAccess;
using VectorDraw.Professional.Constants;
using AldaVio.Data;

namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class InputPinRect : InputPinProviderBase
    {
        public InputPinRect(vdDocument doc)
            : base(doc)
        {
            Name = "Rectangle";
        }

        public override gPoints Draw(InputPortProviderConfig settings)
        {
            // Both simple-wire modes run the base Draw and then return what InputPinDotSolid
            // draws, with IgnoreDrawBase set on that provider; none of the rectangle geometry
            // below is created in these modes.
            if (settings.DisplayPropertyInfo.CreationMode == Enums.CreationModes.SimpleWire || settings.DisplayPropertyInfo.CreationMode == Enums.CreationModes.SimpleWireGroup)
            {
                base.Draw(settings);
                return new InputPinDotSolid(TheDocument) { IgnoreDrawBase = true }.Draw(settings);
            }

            gPoints tp = new gPoints();

            // The terminal attribute is placed one scaled PinWidth left of OriginX, at the box's
            // outer edge, and its insertion point becomes the connection point returned to the
            // caller.
            vdAttribDef termNum = CreateAttrib(true, $"CP_IN-{settings.Position}", settings.GetCPName(), new gPoint(settings.OriginX - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth),
                settings.OriginY), MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight), "PINNAME");

            tp.Add(termNum.InsertionPoint);

            settings.Block.Entities.AddItem(termNum);

            // With w as the scaled PinWidth and s as the scaled spacing, the box spans x from
            // OriginX - w to OriginX and is lowered by s/2. For example, s = 0.2 gives an offset
            // of 0.1 and a box 0.2 tall from OriginY - 0.1 to OriginY + 0.1, centred on the pin's
            // axis.
            double offset = (MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinSpacing)) / 2;
            vdRect rect = new vdRect(TheDocument);

            rect.setDocumentDefaults();
            rect.InsertionPoint = new gPoint(settings.OriginX - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth),
                settings.OriginY - offset);
            rect.Height = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinSpacing);
            rect.Width = MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth);
            rect.Layer = settings.Layer;

            settings.Block.Entities.AddItem(rect);

            var dotCircle = new vdCircle(TheDocument);

            dotCircle.Center = termNum.InsertionPoint;
            // The radius is a fixed 0.025 and does not follow TextHeight or PinWidth, so the dot
            // is the same size however the pin is scaled.
            dotCircle.Radius = .025;
            dotCircle.HatchProperties = new vdHatchProperties(VdConstFill.VdFillModeSolid);
            settings.Block.Entities.Add(dotCircle);
            DisplayPropertyInfoEx props = settings.DisplayPropertyInfo;

            Inputs port = settings.Input;

            double originX = settings.OriginX;
            double originY = settings.OriginY;

            // A null or empty Name becomes an empty string; WireAndTagText mode then replaces the
            // text with TagString regardless of Name.
            string inputText = string.IsNullOrEmpty(port.Name) ? "" : port.Name;

            if (settings.DisplayPropertyInfo.CreationMode == Enums.CreationModes.WireAndTagText)
                inputText = port.TagString;

            vdAttribDef att = new vdAttribDef();
            att.SetUnRegisterDocument(TheDocument);
            att.setDocumentDefaults();
            att.TagString = $"INPUT-{settings.Position}";
            att.ValueString = inputText;
            // Left-justified and vertically centred at OriginX plus the two nudges, so with zero
            // nudges the text starts where the box ends and is centred on the pin's axis.
            att.InsertionPoint = new gPoint(originX + MathEx.DivideByOneHundred(props.NudgeHorizontalPinTextPosition), originY + MathEx.DivideByOneHundred(props.NudgeVerticalPinTextPosition));
            att.HorJustify = VdConstHorJust.VdTextHorLeft;
            att.VerJustify = VdConstVerJust.VdTextVerCenter;
            att.InVisibleMode = false;
            att.Height = MathEx.DivideByOneHundred(props.TextHeight);

            vdLayer layer = TheDocument.Layers.FindName("PINNAME");

            if (layer == null)
            {
                TheDocument.Layers.Add("PINNAME");
                layer = TheDocument.Layers.FindName("PINNAME");
            }

            att.Layer = layer;
            att.Invalidate();
            vdTextstyle textStyle = TheDocument.TextStyles.FindName("WC_PIN");
            if (textStyle == null)
            {
                textStyle = TheDocument.TextStyles.Add("WC_PIN");
            }

            att.Style = textStyle;

            settings.Block.Entities.AddItem(att);

            // The CONNECTORS layer is resolved here so that it can replace whatever layer
            // CreateAttrib assigns to the connector attribute.
            vdLayer conlayer = TheDocument.Layers.FindName("CONNECTORS");

            if (conlayer == null)
            {
                conlayer = TheDocument.Layers.Add("CONNECTORS");
            }

            // The connector value sits half a scaled pin width left of OriginX, which is the box's
            // horizontal centre, with mid/centre justification so the text is centred inside the
            // box.
            vdAttribDef att2 = CreateAttrib(false, $"INCONN-{settings.Position}", port.Conn, new gPoint(originX - MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.PinWidth) / 2,
                originY), MathEx.DivideByOneHundred(settings.DisplayPropertyInfo.TextHeight), "Connectors", "WC_CONNECTOR");

            att2.HorJustify = VdConstHorJust.VdTextHorMid;
            att2.VerJustify = VdConstVerJust.VdTextVerCenter;
            vdTextstyle styler = TheDocument.TextStyles.FindName("WC_CONNECTOR");
            if (styler == null)
            {
                styler = TheDocument.TextStyles.Add("WC_CONNECTOR");
            }

            // Layer and Style are set after CreateAttrib, so they win over the values passed to
            // it: the final layer is CONNECTORS and the style is the WC_CONNECTOR found or created
            // just above.
            att2.Layer = conlayer;
            att2.Style = styler;
            att2.Invalidate();
            settings.Block.Entities.AddItem(att2);


            // Only the terminal point is returned; the box, dot and text attributes reach the
            // caller only through settings.Block.
            return tp;
        }
    }
}
