// Stand-in for the AldaVio host program (AldaVio.BodyProviders): the base of body shapes and the palette image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AldaVio.Enums;
using AldaVio.GlobalDataAccess;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace AldaVio.BodyProviders
{
    public class ExtendedPropertyBase
    {
    }

    public class BodyProviderConfig
    {
        public double OriginX { get; set; }
        public double OriginY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public DisplayPropertyInfoEx DisplayPropertyInfo { get; set; }
        public bool DefaultInputTextOutside { get; set; }
        public bool DefaultOutputTextOutside { get; set; }
        public bool DefaultVerticallyCenterPins { get; set; }
        public vdLayer Layer { get; set; }
        public vdBlock Block { get; set; }
        public vdFigure InputIntersectingBody { get; set; }
        public vdFigure OutputIntersectingBody { get; set; }
    }

    public class BodyList : ProviderList<BodyProviderBase>
    {
        public BodyList(vdDocument doc) : base(doc)
        {
        }

        public BodyProviderBase FindName(string name)
        {
            return Find(body => body.Name == name);
        }
    }

    public class BodyProviderBase : ProviderBase
    {
        public BodyProviderBase(vdDocument doc) : base(doc)
        {
        }

        public int OldShapeNumber { get; set; }
        public ExtendedPropertyBase ExtendedProperties { get; set; }
        public gPoint BodyCenterPoint { get; private set; }

        public virtual void Draw(BodyProviderConfig settings)
        {
            BodyCenterPoint = new gPoint(settings.OriginX + settings.Width / 2, settings.OriginY + settings.Height / 2);
        }

        public virtual void AfterDrawAll(BodyProviderConfig settings)
        {
        }

        public Image GetImage(int width, int height)
        {
            return GetImage(width, height, new DisplayPropertyInfoEx(PresetModes.None));
        }

        // Draws a 2 x 2 body on a block of its own and paints its polylines, scaled to fit the image.
        public Image GetImage(int width, int height, DisplayPropertyInfoEx displayPropertyInfo)
        {
            BodyProviderConfig settings = new BodyProviderConfig { Width = 2, Height = 2, DisplayPropertyInfo = displayPropertyInfo, Block = new vdBlock() };
            Draw(settings);
            List<List<gPoint>> outlines = settings.Block.Entities.OfType<vdPolyline>().Select(Outline).ToList();
            Bitmap image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                if (outlines.Count == 0)
                    return image;
                Box bounds = new Box(outlines.SelectMany(o => o).ToArray());
                const int margin = 2;
                double scale = Math.Min((width - 2 * margin) / (bounds.Max.x - bounds.Min.x), (height - 2 * margin) / bounds.Height);
                foreach (List<gPoint> outline in outlines)
                {
                    graphics.DrawLines(Pens.Black, outline.Select(p => new PointF(
                        (float)(margin + (p.x - bounds.Min.x) * scale), (float)(height - margin - (p.y - bounds.Min.y) * scale))).ToArray());
                }
            }
            return image;
        }

        // The polyline's points in order, with each bulged segment passing through its arc's midpoint.
        static List<gPoint> Outline(vdPolyline polyline)
        {
            Vertexes vertices = polyline.VertexList;
            bool closed = polyline.Flag == VdConstPlineFlag.VdPlineFlagClosed;
            List<gPoint> points = new List<gPoint>();
            for (int i = 0; i < vertices.Count; i++)
            {
                Vertex start = vertices[i];
                points.Add(start);
                if (!closed && i == vertices.Count - 1)
                    break;
                Vertex end = vertices[(i + 1) % vertices.Count];
                // The sagitta (bulge x chord / 2) stands to the right of the chord for a counter-clockwise arc.
                points.Add(new gPoint((start.x + end.x) / 2 + start.Bulge / 2 * (end.y - start.y), (start.y + end.y) / 2 - start.Bulge / 2 * (end.x - start.x)));
            }
            if (closed)
                points.Add(vertices[0]);
            return points;
        }
    }
}
