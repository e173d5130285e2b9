// Stand-in for the AldaVio host program (AldaVio.PortProviders): the bases of pins, their configs and the host's dot pins.
using AldaVio.Data;
using AldaVio.GlobalDataAccess;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace AldaVio.PortProviders
{
    public class PortProviderConfig
    {
        public int Position { get; set; }
        public double OriginX { get; set; }
        public double OriginY { get; set; }
        public vdLayer Layer { get; set; }
        public vdBlock Block { get; set; }
        public DisplayPropertyInfoEx DisplayPropertyInfo { get; set; }
    }

    public class InputPortProviderConfig : PortProviderConfig
    {
        public Inputs Input { get; set; }

        public string GetCPName()
        {
            return "IN" + Position;
        }
    }

    public class OutputPortProviderConfig : PortProviderConfig
    {
        public Outputs Output { get; set; }

        public string GetCPName()
        {
            return "OUT" + Position;
        }
    }

    public class PortProviderBase : ProviderBase
    {
        public PortProviderBase(vdDocument doc) : base(doc)
        {
        }

        public bool IgnoreDrawBase { get; set; }

        protected vdAttribDef CreateAttrib(bool invisible, string tag, string value, gPoint point, double height, string layerName, string styleName = null)
        {
            vdAttribDef attrib = new vdAttribDef { TagString = tag, ValueString = value, InsertionPoint = point, Height = height, InVisibleMode = invisible };
            attrib.SetUnRegisterDocument(TheDocument);
            attrib.Layer = TheDocument.Layers.FindName(layerName) ?? TheDocument.Layers.Add(layerName);
            if (styleName != null)
                attrib.Style = TheDocument.TextStyles.FindName(styleName) ?? TheDocument.TextStyles.Add(styleName);
            return attrib;
        }

        // A solid dot at the pin's origin, which is the pin's one connection point.
        protected gPoints DrawDot(PortProviderConfig settings)
        {
            vdCircle dot = new vdCircle(TheDocument)
            {
                Center = new gPoint(settings.OriginX, settings.OriginY),
                Radius = .025,
                Layer = settings.Layer,
                HatchProperties = new vdHatchProperties(VdConstFill.VdFillModeSolid)
            };
            settings.Block.Entities.Add(dot);
            return new gPoints { dot.Center };
        }
    }

    public class InputPinProviderBase : PortProviderBase
    {
        public InputPinProviderBase(vdDocument doc) : base(doc)
        {
        }

        public virtual gPoints Draw(InputPortProviderConfig settings)
        {
            return new gPoints();
        }
    }

    public class OutputPinProviderBase : PortProviderBase
    {
        public OutputPinProviderBase(vdDocument doc) : base(doc)
        {
        }

        public virtual gPoints Draw(OutputPortProviderConfig settings)
        {
            return new gPoints();
        }
    }

    public class InputPinDotSolid : InputPinProviderBase
    {
        public InputPinDotSolid(vdDocument doc) : base(doc)
        {
        }

        public override gPoints Draw(InputPortProviderConfig settings)
        {
            if (!IgnoreDrawBase)
                base.Draw(settings);
            return DrawDot(settings);
        }
    }

    public class OutputPinDotSolid : OutputPinProviderBase
    {
        public OutputPinDotSolid(vdDocument doc) : base(doc)
        {
        }

        public override gPoints Draw(OutputPortProviderConfig settings)
        {
            if (!IgnoreDrawBase)
                base.Draw(settings);
            return DrawDot(settings);
        }
    }
}
