/*
 * Shared helpers for the tests: loading MyPlugin into a new Workspace and building its 64 pixel
 * shape library, a default display setting, and a rounded comparison of point lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AldaVio;
using AldaVio.Enums;
using AldaVio.GlobalDataAccess;
using AldaVio.Interfaces;
using AldaVio.Library.ExtraShapes.Plugin;
using VectorDraw.Geometry;
using Xunit;

namespace ExtraShapes.Tests
{
    // Loads MyPlugin into a workspace as the host does and builds its shape library.
    static class Host
    {
        public static Workspace Load(MyPlugin plugin)
        {
            Workspace workspace = new Workspace();
            // Load is reached only if HasPermissionToRun returns true; otherwise the assertion
            // fails the test.
            Assert.True(plugin.HasPermissionToRun(workspace, new Identity()));
            plugin.Load(workspace);
            workspace.BuildShapeLibrary(64);
            return workspace;
        }

        public static Workspace Load()
        {
            return Load(new MyPlugin());
        }

        public static DisplayPropertyInfoEx Display(CreationModes mode = CreationModes.InstructionsOnly)
        {
            return new DisplayPropertyInfoEx(PresetModes.None) { CreationMode = mode };
        }

        public static void AssertPoints(IEnumerable<gPoint> points, params double[] xy)
        {
            // Points are flattened to x, y pairs, ignoring any z, and rounded to 9 places, so
            // count and order must match as well as values.
            Assert.Equal(xy, points.SelectMany(p => new[] { p.x, p.y }).Select(v => Math.Round(v, 9)));
        }
    }
}
