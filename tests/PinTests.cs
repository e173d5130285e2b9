/*
 * Checks the two input and two output pin types MyPlugin adds. Each pin is drawn at position 2 or
 * 3 from origin (1, 2) in a chosen creation mode, and the tests compare the returned connection
 * points, the pin rectangle, the solid dot and the attribute definitions, summarised as text. In
 * some modes the pin draws only a dot. Repeated drawing must leave the document with one copy of
 * each layer and text style.
 */
using System;
using System.Linq;
using AldaVio;
using AldaVio.Data;
using AldaVio.Enums;
using AldaVio.GlobalDataAccess;
using AldaVio.PortProviders;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace ExtraShapes.Tests
{
    public class PinTests
    {
        readonly Workspace workspace = Host.Load();
        readonly vdLayer layer = new vdLayer { Name = "BODY" };

        vdEntities DrawInput(string name, CreationModes mode, out gPoints points)
        {
            vdBlock block = new vdBlock();
            Inputs input = new Inputs { Name = "CLK", Conn = "J1", TagString = "CLK_IN" };
            // The pin's Draw returns its connection points, handed back to the caller through
            // points.
            points = workspace.Library.TheListOfInputPortTypes.Single(pin => pin.Name == name).Draw(new InputPortProviderConfig
            { Position = 2, OriginX = 1, OriginY = 2, Input = input, DisplayPropertyInfo = Host.Display(mode), Layer = layer, Block = block });
            return block.Entities;
        }

        vdEntities DrawOutput(string name, CreationModes mode, out gPoints points)
        {
            vdBlock block = new vdBlock();
            Outputs output = new Outputs { Name = "Q", Conn = "J2", TagString = "Q_OUT" };
            points = workspace.Library.TheListOfOuputPortTypes.Single(pin => pin.Name == name).Draw(new OutputPortProviderConfig
            { Position = 3, OriginX = 1, OriginY = 2, Output = output, DisplayPropertyInfo = Host.Display(mode), Layer = layer, Block = block });
            return block.Entities;
        }

        static string[] Attributes(vdEntities entities)
        {
            // Each attribute becomes "tag=value (x, y) layer/style", with x rounded to 9 places; a
            // null style leaves the part after the slash empty, and invisible attributes are
            // marked.
            return entities.OfType<vdAttribDef>().Select(a => $"{a.TagString}={a.ValueString} ({Math.Round(a.InsertionPoint.x, 9)}, {a.InsertionPoint.y})"
                + $" {a.Layer.Name}/{a.Style?.Name}{(a.InVisibleMode ? " invisible" : "")}").ToArray();
        }

        // The pin's rectangle, and a solid dot at its connection point.
        void AssertFigures(vdEntities entities, double x, double y, double height, double cpX)
        {
            vdRect rect = Assert.Single(entities.OfType<vdRect>());
            // The rectangle's insertion point is its lower-left corner, half its height below y,
            // and its width is always 0.25.
            Host.AssertPoints(new[] { rect.InsertionPoint }, x, y - height / 2);
            Assert.Equal(Tuple.Create(0.25, height), Tuple.Create(rect.Width, rect.Height));
            Assert.Same(layer, rect.Layer);
            AssertDot(entities, cpX, y);
        }

        static void AssertDot(vdEntities entities, double x, double y)
        {
            vdCircle dot = Assert.IsType<vdCircle>(Assert.Single(entities, figure => figure is vdCircle));
            Host.AssertPoints(new[] { dot.Center }, x, y);
            Assert.Equal(VdConstFill.VdFillModeSolid, dot.HatchProperties.FillMode);
        }

        // In the modes that the host's solid dot pin draws, the dot is all there is, and the pin's origin is its connection point.
        static void AssertHandedToDotPin(vdEntities entities, gPoints points)
        {
            AssertDot(entities, 1, 2);
            // Single proves that neither rectangle nor attributes were drawn beside the dot.
            Assert.Single(entities);
            Host.AssertPoints(points, 1, 2);
        }

        void AssertLayersAndStylesAddedOnce()
        {
            // Layers and text styles are compared as exact lists, so drawing pins many times must
            // add PINNAME, CONNECTORS, WC_PIN and WC_CONNECTOR once each and nothing else.
            Assert.Equal(new[] { "PINNAME", "CONNECTORS" }, workspace.Document.Layers.Select(l => l.Name));
            Assert.Equal(new[] { "WC_PIN", "WC_CONNECTOR" }, workspace.Document.TextStyles.Select(s => s.Name));
        }

        [Fact]
        public void InputPinsDrawTheirRectangleTextsAndConnectionPointLeftOfTheOrigin()
        {
            foreach (var pin in new[] { Tuple.Create("Rectangle", 0.25), Tuple.Create("Rect Small", 0.125) })
            {
                vdEntities entities = DrawInput(pin.Item1, CreationModes.InstructionsOnly, out gPoints points);
                // An input's connection point is 0.25 left of the origin, one rectangle width, so
                // the rectangle spans x 0.75 to 1 and its dot sits at 0.75.
                Host.AssertPoints(points, 0.75, 2);
                AssertFigures(entities, 0.75, 2, pin.Item2, 0.75);
                // Tags carry the position 2 as a suffix; the connection point attribute is
                // invisible with no style, the pin name sits 0.05 right of the origin inside the
                // body, and the connector name sits mid-rectangle at 0.875.
                Assert.Equal(new[] { "CP_IN-2=IN2 (0.75, 2) PINNAME/ invisible", "INPUT-2=CLK (1.05, 2) PINNAME/WC_PIN", "INCONN-2=J1 (0.875, 2) CONNECTORS/WC_CONNECTOR" },
                    Attributes(entities));

                // In WireAndTagText mode the name attribute shows the TagString, CLK_IN, in place
                // of the Name.
                Assert.Contains("INPUT-2=CLK_IN (1.05, 2) PINNAME/WC_PIN", Attributes(DrawInput(pin.Item1, CreationModes.WireAndTagText, out points)));
                foreach (CreationModes mode in new[] { CreationModes.SimpleWire, CreationModes.SimpleWireGroup })
                    AssertHandedToDotPin(DrawInput(pin.Item1, mode, out points), points);
            }
            AssertLayersAndStylesAddedOnce();
        }

        [Fact]
        public void OutputPinsDrawTheirRectangleTextsAndConnectionPointRightOfTheOrigin()
        {
            foreach (var pin in new[] { Tuple.Create("Rectangle", 0.25), Tuple.Create("Rect Small", 0.125) })
            {
                vdEntities entities = DrawOutput(pin.Item1, CreationModes.InstructionsOnly, out gPoints points);
                // An output mirrors the input: the rectangle spans x 1 to 1.25, the connection
                // point is its right edge, the name sits 0.05 left of the origin at 0.95 and the
                // connector at 1.125.
                Host.AssertPoints(points, 1.25, 2);
                AssertFigures(entities, 1, 2, pin.Item2, 1.25);
                Assert.Equal(new[] { "CP_OUT-3=OUT3 (1.25, 2) PINNAME/ invisible", "OUTPUT-3=Q (0.95, 2) PINNAME/WC_PIN", "OUTCONN-3=J2 (1.125, 2) CONNECTORS/WC_CONNECTOR" },
                    Attributes(entities));

                // For outputs, Tags and TagsStrings are the modes that draw only the dot.
                foreach (CreationModes mode in new[] { CreationModes.Tags, CreationModes.TagsStrings })
                    AssertHandedToDotPin(DrawOutput(pin.Item1, mode, out points), points);
            }
            AssertLayersAndStylesAddedOnce();
        }
    }
}
