// Stand-in for the AldaVio host program (AldaVio.Markers, AldaVio.GroupMarkers): marker bases and the host's own markers.
using AldaVio.BodyProviders;
using AldaVio.GlobalDataAccess;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace AldaVio.Markers
{
    public class MarkerProviderBase : ProviderBase
    {
        public MarkerProviderBase(vdDocument doc) : base(doc)
        {
        }

        public virtual void Draw(double originX, double originY, double size, vdLayer layer, vdBlock block)
        {
        }
    }

    // A circle of diameter size, centred on the origin.
    public class ArrowCircle : MarkerProviderBase
    {
        public ArrowCircle(vdDocument doc) : base(doc)
        {
        }

        public override void Draw(double originX, double originY, double size, vdLayer layer, vdBlock block)
        {
            block.Entities.Add(new vdCircle(TheDocument) { Center = new gPoint(originX, originY), Radius = size / 2, Layer = layer });
        }
    }

    // Two lines crossing at the origin, each over a size x size square.
    public class ArrowX : MarkerProviderBase
    {
        public ArrowX(vdDocument doc) : base(doc)
        {
        }

        public override void Draw(double originX, double originY, double size, vdLayer layer, vdBlock block)
        {
            double half = size / 2;
            block.Entities.Add(new vdLine(TheDocument) { StartPoint = new gPoint(originX - half, originY - half), EndPoint = new gPoint(originX + half, originY + half), Layer = layer });
            block.Entities.Add(new vdLine(TheDocument) { StartPoint = new gPoint(originX - half, originY + half), EndPoint = new gPoint(originX + half, originY - half), Layer = layer });
        }
    }

    // A size x size square centred on the origin.
    public class ArrowBox : MarkerProviderBase
    {
        public ArrowBox(vdDocument doc) : base(doc)
        {
        }

        public override void Draw(double originX, double originY, double size, vdLayer layer, vdBlock block)
        {
            block.Entities.Add(new vdRect(TheDocument) { InsertionPoint = new gPoint(originX - size / 2, originY - size / 2), Width = size, Height = size, Layer = layer });
        }
    }
}

namespace AldaVio.GroupMarkers
{
    public class GroupMarkerConfig
    {
        public BodyProviderBase ParentBody { get; set; }
        public DisplayPropertyInfoEx DisplayPropertyInfo { get; set; }
        public double TopPortY { get; set; }
        public double BottomPortY { get; set; }
        public double Height { get; set; }
        public string GroupText { get; set; }
        public vdLayer Layer { get; set; }
        public vdBlock Block { get; set; }
    }

    public class InputGroupMarkerConfig : GroupMarkerConfig
    {
    }

    public class OutputGroupMarkerConfig : GroupMarkerConfig
    {
    }

    public class InputGroupMarkerProviderBase : ProviderBase
    {
        public InputGroupMarkerProviderBase(vdDocument doc) : base(doc)
        {
        }

        public virtual void Draw(InputGroupMarkerConfig settings)
        {
        }
    }

    public class OutputGroupMarkerProviderBase : ProviderBase
    {
        public OutputGroupMarkerProviderBase(vdDocument doc) : base(doc)
        {
        }

        public virtual void Draw(OutputGroupMarkerConfig settings)
        {
        }
    }
}
