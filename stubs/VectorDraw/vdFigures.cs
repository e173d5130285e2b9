// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.vdFigures): the figures that the plug-in draws.
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdFigures
{
    public class vdPolyline : vdFigure
    {
        public Vertexes VertexList { get; set; } = new Vertexes();
        public VdConstPlineFlag Flag { get; set; }

        // Rounds each corner between two straight segments with an arc of the given radius.
        public void FilletRadius(double radius)
        {
            int count = VertexList.Count;
            bool closed = Flag == VdConstPlineFlag.VdPlineFlagClosed;
            Vertexes filleted = new Vertexes();
            for (int i = 0; i < count; i++)
            {
                Vertex previous = VertexList[(i + count - 1) % count];
                Vertex corner = VertexList[i];
                Vertex next = VertexList[(i + 1) % count];
                double inX = corner.x - previous.x, inY = corner.y - previous.y;
                double outX = next.x - corner.x, outY = next.y - corner.y;
                double turn = Math.Atan2(inX * outY - inY * outX, inX * outX + inY * outY);
                double inLength = Math.Sqrt(inX * inX + inY * inY), outLength = Math.Sqrt(outX * outX + outY * outY);
                bool end = !closed && (i == 0 || i == count - 1);
                if (end || previous.Bulge != 0 || corner.Bulge != 0 || inLength == 0 || outLength == 0 || Math.Abs(turn) < 1e-9)
                {
                    filleted.Add(corner);
                    continue;
                }
                double cut = radius * Math.Tan(Math.Abs(turn) / 2);
                filleted.Add(new Vertex(corner.x - inX / inLength * cut, corner.y - inY / inLength * cut, Math.Tan(turn / 4)));
                filleted.Add(new Vertex(corner.x + outX / outLength * cut, corner.y + outY / outLength * cut));
            }
            VertexList = filleted;
        }
    }

    public class vdRect : vdFigure
    {
        public vdRect(vdDocument document) : base(document)
        {
        }

        public gPoint InsertionPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class vdCircle : vdFigure
    {
        public vdCircle(vdDocument document) : base(document)
        {
        }

        public gPoint Center { get; set; }
        public double Radius { get; set; }
        public vdHatchProperties HatchProperties { get; set; }
    }

    public class vdLine : vdFigure
    {
        public vdLine(vdDocument document) : base(document)
        {
        }

        public gPoint StartPoint { get; set; }
        public gPoint EndPoint { get; set; }
        public Box BoundingBox => new Box(StartPoint, EndPoint);

        public double Length()
        {
            return Math.Sqrt(Math.Pow(EndPoint.x - StartPoint.x, 2) + Math.Pow(EndPoint.y - StartPoint.y, 2));
        }
    }

    public class vdText : vdFigure
    {
        public vdText()
        {
        }

        public vdText(vdDocument document) : base(document)
        {
        }

        public string TextString { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public gPoint InsertionPoint { get; set; }
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; }

        // The text's rectangle, one Height wide for each character, centred on InsertionPoint and turned by Rotation.
        public Box BoundingBox
        {
            get
            {
                double halfLength = TextString.Length * Height / 2, halfHeight = Height / 2;
                double cos = Math.Cos(Rotation), sin = Math.Sin(Rotation);
                gPoint[] corners = new gPoint[4];
                for (int i = 0; i < 4; i++)
                {
                    double dx = i < 2 ? -halfLength : halfLength, dy = i % 2 == 0 ? -halfHeight : halfHeight;
                    corners[i] = new gPoint(InsertionPoint.x + dx * cos - dy * sin, InsertionPoint.y + dx * sin + dy * cos);
                }
                return new Box(corners);
            }
        }
    }

    public class vdAttribDef : vdText
    {
        public string TagString { get; set; }
        public string ValueString { get; set; }
        public bool InVisibleMode { get; set; }
        public vdTextstyle Style { get; set; }
    }
}
