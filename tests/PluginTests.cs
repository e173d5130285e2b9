/*
 * Checks that loading MyPlugin registers each of its shapes in the workspace library in a set
 * order, each tied to the workspace's document, and that unloading and rebuilding the library
 * leaves only the host's "None" body and its single palette entry.
 */
using System.Collections.Generic;
using System.Linq;
using AldaVio;
using AldaVio.Library.ExtraShapes.Plugin;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace ExtraShapes.Tests
{
    public class PluginTests
    {
        static IEnumerable<string> Names(IEnumerable<ProviderBase> shapes, vdDocument document)
        {
            // Same requires the very document object the workspace holds.
            Assert.All(shapes, shape => Assert.Same(document, shape.TheDocument));
            return shapes.Select(shape => shape.Name);
        }

        [Fact]
        public void LoadRegistersEveryShapeAndUnloadTakesThemAway()
        {
            MyPlugin plugin = new MyPlugin();
            Workspace workspace = Host.Load(plugin);
            var library = workspace.Library;
            vdDocument document = workspace.Document;

            // The host's "None" body comes first, ahead of the plug-in's four.
            Assert.Equal(new[] { "None", "Rounded-Rectangle", "Beak-Left", "Beak-Right", "Top-Frame" }, Names(library.TheListOfBodies, document));
            Assert.Equal(new[] { "Rectangle", "Rect Small" }, Names(library.TheListOfInputPortTypes, document));
            Assert.Equal(new[] { "Rectangle", "Rect Small" }, Names(library.TheListOfOuputPortTypes, document));
            Assert.Equal(new[] { "ArrowXCircleRect" }, Names(library.TheListOfMarkers, document));
            Assert.Equal(new[] { "Vertical Line w Text and Winglets" }, Names(library.TheListOfInputGroupMarkers, document));
            Assert.Equal(new[] { "Vertical Line w Text with Winglets" }, Names(library.TheListOfOutputGroupMarkers, document));

            plugin.Unload(workspace);
            // The checks below look at the library as rebuilt after Unload.
            workspace.BuildShapeLibrary(64);
            Assert.Equal(new[] { "None" }, workspace.Library.TheListOfBodies.Select(body => body.Name));
            Assert.Empty(workspace.Library.TheListOfInputPortTypes.Concat<ProviderBase>(workspace.Library.TheListOfOuputPortTypes)
                .Concat(workspace.Library.TheListOfMarkers).Concat(workspace.Library.TheListOfInputGroupMarkers).Concat(workspace.Library.TheListOfOutputGroupMarkers));
            Assert.Single(workspace.StockShapes);
        }
    }
}
