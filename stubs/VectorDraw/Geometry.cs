// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Geometry): points, vertices and boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VectorDraw.Geometry
{
    public class gPoint
    {
        public double x;
        public double y;

        public gPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Vertex : gPoint
    {
        public Vertex(double x, double y, double bulge = 0) : base(x, y)
        {
            Bulge = bulge;
        }

        public double Bulge { get; set; }
    }

    public class Vertexes : List<Vertex>
    {
        public void Add(gPoint point)
        {
            base.Add(point as Vertex ?? new Vertex(point.x, point.y));
        }
    }

    public class gPoints : List<gPoint>
    {
    }

    public class Box
    {
        public Box(params gPoint[] points)
        {
            Min = new gPoint(points.Min(p => p.x), points.Min(p => p.y));
            Max = new gPoint(points.Max(p => p.x), points.Max(p => p.y));
        }

        public gPoint Min { get; }
        public gPoint Max { get; }
        public gPoint MidPoint => new gPoint((Min.x + Max.x) / 2, (Min.y + Max.y) / 2);
        public double Height => Max.y - Min.y;
    }

    public static class Globals
    {
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
