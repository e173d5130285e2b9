/*
 * Checks the body shapes MyPlugin adds. Each test fetches a body provider by name, draws it at a
 * width and height into a fresh block, and compares the outline's vertices and arc bulges with
 * worked coordinates. Within one test every Draw call finds the same provider object, so changes
 * made by a configure callback stay in force for later draws.
 */
using System;
using System.Drawing;
using System.Linq;
using AldaVio;
using AldaVio.BodyProviders;
using AldaVio.GlobalDataAccess;
using AldaVio.Library.ExtraShapes.Plugin;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace ExtraShapes.Tests
{
    public class BodyTests
    {
        readonly Workspace workspace = Host.Load();

        // Draws the body that the plug-in put into the host's list and returns its one polyline.
        vdPolyline Draw(string name, double width, double height, DisplayPropertyInfoEx display = null, Action<BodyProviderBase> configure = null)
        {
            BodyProviderBase body = workspace.Library.TheListOfBodies.FindName(name);
            configure?.Invoke(body);
            // A new layer and block on each call keep figures from earlier draws out of the
            // single-entity check below.
            BodyProviderConfig settings = new BodyProviderConfig { Width = width, Height = height, DisplayPropertyInfo = display ?? Host.Display(), Layer = new vdLayer(), Block = new vdBlock() };
            body.Draw(settings);
            vdPolyline outline = Assert.IsType<vdPolyline>(Assert.Single(settings.Block.Entities));
            Assert.Same(settings.Layer, outline.Layer);
            Assert.Same(outline, settings.InputIntersectingBody);
            Assert.Same(outline, settings.OutputIntersectingBody);
            // Drawing sets the body's centre point, which must be the middle of the box, e.g. (1,
            // 0.5) for a 2 x 1 body.
            Host.AssertPoints(new[] { body.BodyCenterPoint }, width / 2, height / 2);
            return outline;
        }

        static double[] Bulges(vdPolyline outline)
        {
            return outline.VertexList.Select(v => Math.Round(v.Bulge, 9)).ToArray();
        }

        [Fact]
        public void RoundedRectangleRoundsItsCornersAndLeavesTornSidesSquare()
        {
            vdPolyline outline = Draw("Rounded-Rectangle", 2, 1);
            // Twelve vertices run counter-clockwise from (0, 0.25): each corner is cut 0.25 in
            // along both edges, and each side's midpoint, such as (1, 0), is a vertex of its own.
            Host.AssertPoints(outline.VertexList, 0, 0.25, 0.25, 0, 1, 0, 1.75, 0, 2, 0.25, 2, 0.5, 2, 0.75, 1.75, 1, 1, 1, 0.25, 1, 0, 0.75, 0, 0.5);
            double r = Math.Round(Math.Tan(Math.PI / 8), 9);
            // A bulge is the tangent of a quarter of the arc's angle, so tan(PI/8) makes a quarter
            // circle; it sits on the vertex that starts each corner, at indices 0, 3, 6 and 9,
            // while straight segments carry 0.
            Assert.Equal(new[] { r, 0, 0, r, 0, 0, r, 0, 0, r, 0, 0 }, Bulges(outline));

            DisplayPropertyInfoEx torn = Host.Display();
            torn.TearBottom = true;
            torn.BottomBulgeFactor = 20;
            outline = Draw("Rounded-Rectangle", 2, 1, torn);
            // Tearing the bottom squares both bottom corners, leaving ten vertices, while the top
            // corners keep their arcs.
            Host.AssertPoints(outline.VertexList, 0, 0, 1, 0, 2, 0, 2, 0.5, 2, 0.75, 1.75, 1, 1, 1, 0.25, 1, 0, 0.75, 0, 0.5);
            // Factor 20 becomes bulges -0.2 and 0.2 on the two halves of the bottom, two opposite
            // arcs meeting at (1, 0).
            Assert.Equal(new[] { -0.2, 0.2, 0, 0, r, 0, 0, r, 0, 0 }, Bulges(outline));

            DisplayPropertyInfoEx allTorn = Host.Display();
            allTorn.TearTop = allTorn.TearLeftSide = allTorn.TearRightSide = allTorn.TearBottom = true;
            allTorn.TopBulgeFactor = 10;
            allTorn.LeftBulgeFactor = 20;
            allTorn.RightBulgeFactor = 30;
            allTorn.BottomBulgeFactor = 40;
            // With every side torn there are two vertices per side, ordered bottom, right, top,
            // left, so factors 40, 30, 10 and 20 show as the pairs -0.4 and 0.4, -0.3 and 0.3,
            // -0.1 and 0.1, -0.2 and 0.2.
            Assert.Equal(new[] { -0.4, 0.4, -0.3, 0.3, -0.1, 0.1, -0.2, 0.2 }, Bulges(Draw("Rounded-Rectangle", 2, 1, allTorn)));
        }

        [Fact]
        public void BeakLeftStandsAtTopMiddleOrBottomOfTheLeftSide()
        {
            vdPolyline outline = Draw("Beak-Left", 2, 3);
            // The default beak sits at the top of the left side: it leaves the side at 2.75, 0.25
            // below the top, reaches its tip at x = -1 and returns at 1.75.
            Host.AssertPoints(outline.VertexList, 0, 0, 2, 0, 2, 3, 0, 3, 0, 2.75, -1, 2.25, 0, 1.75);
            Assert.Equal(VectorDraw.Professional.Constants.VdConstPlineFlag.VdPlineFlagClosed, outline.Flag);

            Action<BodyProviderBase> middle = body =>
            {
                BeakBodyLeft.ExProps props = (BeakBodyLeft.ExProps)body.ExtendedProperties;
                props.BeakPosition = BeakBodyLeft.ExProps.BeakPositions.Middle;
                props.BeakWidth = 50;
                props.BeakHeight = 40;
            };
            // BeakWidth 50 and BeakHeight 40 put the tip 0.5 out from the side and make the beak
            // 0.4 tall, centred on the side's middle at 1.5.
            Host.AssertPoints(Draw("Beak-Left", 2, 3, null, middle).VertexList, 0, 0, 2, 0, 2, 3, 0, 3, 0, 1.7, -0.5, 1.5, 0, 1.3);

            // The beak keeps the size set above.
            Action<BodyProviderBase> bottom = body => ((BeakBodyLeft.ExProps)body.ExtendedProperties).BeakPosition = BeakBodyLeft.ExProps.BeakPositions.Bottom;
            // At the bottom the 0.25 inset holds, so the beak spans 0.25 to 0.65.
            Host.AssertPoints(Draw("Beak-Left", 2, 3, null, bottom).VertexList, 0, 0, 2, 0, 2, 3, 0, 3, 0, 0.65, -0.5, 0.45, 0, 0.25);
        }

        [Fact]
        public void BeakRightStandsAtTopMiddleOrBottomOfTheRightSide()
        {
            Host.AssertPoints(Draw("Beak-Right", 2, 3).VertexList, 0, 0, 2, 0, 2, 1.75, 3, 2.25, 2, 2.75, 2, 3, 0, 3);

            Action<BodyProviderBase> middle = body =>
            {
                BeakBodyRight.ExProps props = (BeakBodyRight.ExProps)body.ExtendedProperties;
                props.BeakPosition = BeakBodyRight.ExProps.BeakPositions.Middle;
                props.BeakWidth = 50;
                props.BeakHeight = 40;
            };
            Host.AssertPoints(Draw("Beak-Right", 2, 3, null, middle).VertexList, 0, 0, 2, 0, 2, 1.3, 2.5, 1.5, 2, 1.7, 2, 3, 0, 3);

            DisplayPropertyInfoEx padded = Host.Display();
            padded.VerticalPadding = 10;
            Action<BodyProviderBase> bottom = body => ((BeakBodyRight.ExProps)body.ExtendedProperties).BeakPosition = BeakBodyRight.ExProps.BeakPositions.Bottom;
            // With VerticalPadding 10 the bottom beak starts only 0.1 up, spanning 0.1 to 0.5.
            Host.AssertPoints(Draw("Beak-Right", 2, 3, padded, bottom).VertexList, 0, 0, 2, 0, 2, 0.1, 2.5, 0.3, 2, 0.5, 2, 3, 0, 3);
        }

        [Fact]
        public void TopFrameBandIsThreeVOffsetsHigh()
        {
            // After the body's rectangle the path climbs into a band from 3 to 3.9, three steps of
            // 0.3 with the default offsets, and ends back at (0, 3).
            Host.AssertPoints(Draw("Top-Frame", 2, 3).VertexList, 0, 0, 2, 0, 2, 3, 0, 3, 0, 3.9, 2, 3.9, 2, 3, 0, 3);

            DisplayPropertyInfoEx display = Host.Display();
            display.DescriptorLocations = "HOffset:5|VOffset:20";
            // VOffset 20 makes each step 0.2, so the band reaches 3.6.
            Host.AssertPoints(Draw("Top-Frame", 2, 3, display).VertexList, 0, 0, 2, 0, 2, 3, 0, 3, 0, 3.6, 2, 3.6, 2, 3, 0, 3);
        }

        [Fact]
        public void PaletteHoldsThePluginsEntriesAfterTheHostsOwn()
        {
            var entries = workspace.StockShapes;
            // The host's own "None" entry comes first, then the plug-in's six, one of them a
            // torn-bottom Rounded-Rectangle.
            Assert.Equal(new[] { "None", "Top-Frame", "Rounded-Rectangle", "None", "Beak-Right", "Beak-Left", "Rounded-Rectangle" }, entries.Select(e => e.ShapeName));
            Assert.Equal(new[] { "Top Frame", "Rounded Rectangle - Torn Bottom", "No Body", "Right facing Beak typically used only with inputs",
                "Left facing Beak typically used only with outputs", "Rounded Rectangle" }, entries.Skip(1).Select(e => e.Description));
            Assert.Equal(new[] { false, false, true, false, false, false, false }, entries.Select(e => e.TearBottom));
            Assert.All(entries, e => Assert.Equal(new Size(64, 64), e.ShapeImage.Size));

            Bitmap torn = (Bitmap)entries[2].ShapeImage, plain = (Bitmap)entries[6].ShapeImage;
            // The torn entry's image must differ from the plain Rounded-Rectangle's in at least
            // one pixel, scanned row by row as column i % 64 and row i / 64.
            Assert.Contains(Enumerable.Range(0, 64 * 64), i => torn.GetPixel(i % 64, i / 64) != plain.GetPixel(i % 64, i / 64));
        }
    }
}
