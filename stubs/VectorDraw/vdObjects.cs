// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.vdObjects): the document and colours.
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;

namespace VectorDraw.Professional.vdObjects
{
    public class vdDocument
    {
        public vdLayers Layers { get; } = new vdLayers();
        public vdTextstyles TextStyles { get; } = new vdTextstyles();
    }

    public class vdColor
    {
        public enum ColorType
        {
            LayerColor,
            vdcByBlock
        }

        public ColorType ColorFlag { get; set; }
        public int ColorIndex { get; set; }
    }

    public class vdHatchProperties
    {
        public vdHatchProperties(VdConstFill fillMode)
        {
            FillMode = fillMode;
        }

        public VdConstFill FillMode { get; }
    }
}
