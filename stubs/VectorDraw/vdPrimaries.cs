// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.vdPrimaries): figures, layers, styles, blocks.
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdFigure
    {
        public vdFigure()
        {
        }

        public vdFigure(vdDocument document)
        {
            Document = document;
        }

        public vdDocument Document { get; private set; }
        public vdLayer Layer { get; set; }
        public vdColor PenColor { get; } = new vdColor();
        public double PenWidth { get; set; }

        public void SetUnRegisterDocument(vdDocument document)
        {
            Document = document;
        }

        // The stand-in's document has no defaults to hand on, and nothing is displayed to refresh.
        public void setDocumentDefaults()
        {
        }

        public void Invalidate()
        {
        }
    }

    public class vdNamedObject
    {
        public string Name { get; set; }
    }

    public class vdLayer : vdNamedObject
    {
    }

    public class vdTextstyle : vdNamedObject
    {
        public double Height { get; set; }
    }

    public class vdBlock
    {
        public vdEntities Entities { get; } = new vdEntities();
    }
}
