/*
 * Checks the marker and group markers MyPlugin adds. The plain marker is drawn at a point and size
 * into a block. Group markers are drawn beside a Rounded-Rectangle body that is drawn first, from
 * two port heights and a label, and the lines around the vertical label are compared with worked
 * coordinates. Every figure must lie on the given layer.
 */
using System;
using System.Linq;
using AldaVio;
using AldaVio.BodyProviders;
using AldaVio.GlobalDataAccess;
using AldaVio.GroupMarkers;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace ExtraShapes.Tests
{
    public class MarkerTests
    {
        readonly Workspace workspace = Host.Load();
        readonly vdLayer layer = new vdLayer { Name = "MARKS" };

        [Fact]
        public void ArrowXCircleRectDrawsTheHostsCircleCrossAndBox()
        {
            vdBlock block = new vdBlock();
            Assert.Single(workspace.Library.TheListOfMarkers).Draw(1, 2, 0.5, layer, block);

            Assert.Equal(new[] { typeof(vdCircle), typeof(vdLine), typeof(vdLine), typeof(vdRect) }, block.Entities.Select(f => f.GetType()));
            Assert.All(block.Entities, f => Assert.Same(layer, f.Layer));
            // Drawn at (1, 2) with size 0.5, the circle's radius is half the size, 0.25, the two
            // lines are the diagonals of the 0.5 square around the point, and the square's
            // insertion point is its lower-left corner (0.75, 1.75).
            vdCircle circle = (vdCircle)block.Entities[0];
            Host.AssertPoints(new[] { circle.Center }, 1, 2);
            Assert.Equal(0.25, circle.Radius);
            vdLine first = (vdLine)block.Entities[1], second = (vdLine)block.Entities[2];
            Host.AssertPoints(new[] { first.StartPoint, first.EndPoint, second.StartPoint, second.EndPoint }, 0.75, 1.75, 1.25, 2.25, 0.75, 2.25, 1.25, 1.75);
            vdRect box = (vdRect)block.Entities[3];
            Host.AssertPoints(new[] { box.InsertionPoint }, 0.75, 1.75);
            Assert.Equal(Tuple.Create(0.5, 0.5), Tuple.Create(box.Width, box.Height));
        }

        // Draws a group marker beside a 2 x 3 body at the origin, whose centre is (1, 1.5).
        vdEntities DrawGroup(bool input, double top, double bottom, string text)
        {
            BodyProviderBase parent = workspace.Library.TheListOfBodies.FindName("Rounded-Rectangle");
            DisplayPropertyInfoEx display = Host.Display();
            // Drawing the parent first gives it its centre (1, 1.5); with offsets -50 and 50 the
            // test expects the input line at x = 0.5 and the output line at 1.5, half a unit
            // either side.
            parent.Draw(new BodyProviderConfig { Width = 2, Height = 3, DisplayPropertyInfo = display, Block = new vdBlock() });
            display.InputGroupCenterOffset = -50;
            display.OutputGroupCenterOffset = 50;
            vdBlock block = new vdBlock();
            if (input)
                Assert.Single(workspace.Library.TheListOfInputGroupMarkers).Draw(new InputGroupMarkerConfig
                { ParentBody = parent, DisplayPropertyInfo = display, TopPortY = top, BottomPortY = bottom, Height = top - bottom, GroupText = text, Layer = layer, Block = block });
            else
                Assert.Single(workspace.Library.TheListOfOutputGroupMarkers).Draw(new OutputGroupMarkerConfig
                { ParentBody = parent, DisplayPropertyInfo = display, TopPortY = top, BottomPortY = bottom, Height = top - bottom, GroupText = text, Layer = layer, Block = block });
            // The label must be the first entity, turned a quarter turn, PI/2, to run along the
            // vertical line.
            vdText label = Assert.IsType<vdText>(block.Entities[0]);
            Assert.Equal(Tuple.Create(text, Math.PI / 2), Tuple.Create(label.TextString, label.Rotation));
            Assert.All(block.Entities, f => Assert.Same(layer, f.Layer));
            return block.Entities;
        }

        static void AssertLines(vdEntities entities, params double[] xy)
        {
            Host.AssertPoints(entities.OfType<vdLine>().SelectMany(l => new[] { l.StartPoint, l.EndPoint }), xy);
        }

        [Fact]
        public void GroupMarkersSplitTheirLineAroundTheTextWhereItFits()
        {
            vdEntities entities = DrawGroup(true, 2.5, 0.5, "BUS");
            // For ports at 2.5 and 0.5 the label sits at 1.55; the line starts 0.1 above the top
            // port at 2.6, breaks between 1.75 and 1.35 for the text, and ends at the bottom port,
            // with a 0.025 winglet at each end. With both ports at 1 it runs instead from 1.6 down
            // to 0.5, broken between 1.25 and 0.85.
            Host.AssertPoints(new[] { ((vdText)entities[0]).InsertionPoint }, 0.5, 1.55);
            // Above the text, its winglet to the left; below the text, its winglet to the left.
            AssertLines(entities, 0.5, 2.6, 0.5, 1.75, 0.5, 2.6, 0.475, 2.625, 0.5, 1.35, 0.5, 0.5, 0.5, 0.5, 0.475, 0.475);

            // The output marker mirrors this at x = 1.5, its winglets pointing right.
            AssertLines(DrawGroup(false, 2.5, 0.5, "BUS"), 1.5, 2.6, 1.5, 1.75, 1.5, 2.6, 1.525, 2.625, 1.5, 1.35, 1.5, 0.5, 1.5, 0.5, 1.525, 0.475);

            // A single port: the lines follow the group spacing around the text's middle.
            AssertLines(DrawGroup(true, 1, 1, "BUS"), 0.5, 1.6, 0.5, 1.25, 0.5, 1.6, 0.475, 1.625, 0.5, 0.85, 0.5, 0.5, 0.5, 0.5, 0.475, 0.475);
        }

        [Fact]
        public void GroupMarkersDrawOnlyTheTextWhereItDoesNotFit()
        {
            // When the label does not fit, the block holds only the label, both for a 2 unit span
            // and for a single port.
            Assert.Single(DrawGroup(true, 2.5, 0.5, "A GROUP NAME TOO LONG TO FIT"));
            Assert.Single(DrawGroup(false, 1, 1, "MUCH TOO LONG"));
        }
    }
}
