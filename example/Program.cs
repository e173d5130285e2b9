// Does the AldaVio host's part: loads the ExtraShapes plug-in, lists its palette entries and draws each of its shapes.
// Run: dotnet run --project example [folder to save the palette images in]
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using AldaVio;
using AldaVio.BodyProviders;
using AldaVio.Data;
using AldaVio.Enums;
using AldaVio.GlobalDataAccess;
using AldaVio.GroupMarkers;
using AldaVio.Interfaces;
using AldaVio.PortProviders;
using CommonUtilities.ComponentModelEx;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

static class Program
{
    /// <summary>
    /// The body is 2 by 3 from the origin, and the pin rows sit half a unit inside its top and
    /// bottom. So the group markers span 2.5 - 0.5 = 2, output pins sit on the right edge at x =
    /// BodyWidth, and input pins sit on the left edge at x = 0.
    /// </summary>
    const double BodyWidth = 2, BodyHeight = 3, TopPortY = 2.5, BottomPortY = 0.5;

    static int Main(string[] args)
    {
        // Loads the plug-in by name, so it must be resolvable from the application's probing path
        // or this throws.
        Assembly plugin = Assembly.Load("AldaVio.Library.ExtraShapes.Plugin");
        // First throws if no type implements IPluginCore, and CreateInstance needs a public
        // parameterless constructor.
        IPluginCore core = (IPluginCore)Activator.CreateInstance(plugin.GetTypes().First(t => typeof(IPluginCore).IsAssignableFrom(t)));
        Workspace workspace = new Workspace();
        // A refusal ends the run with exit code 1 before Load is called.
        if (!core.HasPermissionToRun(workspace, new Identity()))
        {
            Console.WriteLine("The plug-in has no permission to run.");
            return 1;
        }
        core.Load(workspace);
        // Load must come first, because this raises the workspace's two library events and only
        // handlers attached by then add shapes; 64 is each palette image's width and height in
        // pixels.
        workspace.BuildShapeLibrary(64);

        Console.WriteLine("Palette:");
        // Entry 0 is the host's own "None" entry, so the plug-in's entries start at index 1.
        for (int i = 0; i < workspace.StockShapes.Count; i++)
        {
            StockShapeInfoEx entry = workspace.StockShapes[i];
            Console.WriteLine($"  {i}: {entry.ShapeName} \"{entry.Description}\"{(entry.TearBottom ? " torn bottom" : "")} image {entry.ShapeImage.Width} x {entry.ShapeImage.Height}");
            // Images are saved only when a folder is given, and it must already exist, as
            // Image.Save does not create it.
            if (args.Length > 0)
                entry.ShapeImage.Save(Path.Combine(args[0], $"{i}-{entry.ShapeName}.png"), ImageFormat.Png);
        }

        var library = workspace.Library;
        // This one layer is passed to every provider, so a figure listed with another layer name,
        // or "-", got its layer elsewhere.
        vdLayer layer = workspace.Document.Layers.Add("0");
        BodyProviderBase parent = null;
        // The assembly filter drops the host's "None" body, which shares this list with the
        // plug-in's bodies.
        foreach (BodyProviderBase body in library.TheListOfBodies.Where(b => b.GetType().Assembly == plugin))
        {
            Show("Body " + body.Name, block => body.Draw(new BodyProviderConfig { Width = BodyWidth, Height = BodyHeight, DisplayPropertyInfo = Defaults(), Layer = layer, Block = block }));
            // The first plug-in body becomes the group markers' parent, and it stays null if the
            // plug-in adds no body.
            parent = parent ?? body;
        }
        Inputs input = new Inputs { Name = "CLK", Conn = "J1", TagString = "CLK_IN" };
        foreach (InputPinProviderBase pin in library.TheListOfInputPortTypes)
            Show("Input pin " + pin.Name, block => ShowConnectionPoints(pin.Draw(new InputPortProviderConfig
            { Position = 1, OriginX = 0, OriginY = TopPortY, Input = input, DisplayPropertyInfo = Defaults(), Layer = layer, Block = block })));
        Outputs output = new Outputs { Name = "Q", Conn = "J2", TagString = "Q_OUT" };
        foreach (OutputPinProviderBase pin in library.TheListOfOuputPortTypes)
            Show("Output pin " + pin.Name, block => ShowConnectionPoints(pin.Draw(new OutputPortProviderConfig
            { Position = 1, OriginX = BodyWidth, OriginY = TopPortY, Output = output, DisplayPropertyInfo = Defaults(), Layer = layer, Block = block })));
        foreach (var marker in library.TheListOfMarkers)
            Show("Marker " + marker.Name, block => marker.Draw(0, 0, 1, layer, block));
        // Group markers span the two pin rows, so Height = 2.5 - 0.5 = 2.
        foreach (var marker in library.TheListOfInputGroupMarkers)
            Show("Input group marker " + marker.Name, block => marker.Draw(new InputGroupMarkerConfig
            { ParentBody = parent, TopPortY = TopPortY, BottomPortY = BottomPortY, Height = TopPortY - BottomPortY, GroupText = "BUS", DisplayPropertyInfo = Defaults(), Layer = layer, Block = block }));
        foreach (var marker in library.TheListOfOutputGroupMarkers)
            Show("Output group marker " + marker.Name, block => marker.Draw(new OutputGroupMarkerConfig
            { ParentBody = parent, TopPortY = TopPortY, BottomPortY = BottomPortY, Height = TopPortY - BottomPortY, GroupText = "BUS", DisplayPropertyInfo = Defaults(), Layer = layer, Block = block }));

        core.Unload(workspace);
        return 0;
    }

    /// <summary>
    /// A new instance is made per call, so changes a provider makes to its display values cannot
    /// carry into the next drawing.
    /// </summary>
    static DisplayPropertyInfoEx Defaults()
    {
        return new DisplayPropertyInfoEx(PresetModes.None);
    }

    /// <summary>
    /// Each shape gets a new empty block, so the listing holds only the figures this one call
    /// added, in the order they were added.
    /// </summary>
    static void Show(string shape, Action<vdBlock> draw)
    {
        Console.WriteLine(shape + ":");
        vdBlock block = new vdBlock();
        draw(block);
        foreach (vdFigure figure in block.Entities)
            Console.WriteLine($"  {figure.GetType().Name} [{figure.Layer?.Name ?? "-"}] {Points(figure)}{Text(figure)}");
    }

    static void ShowConnectionPoints(gPoints points)
    {
        Console.WriteLine("  connection points " + string.Join(" ", points.Select(Point)));
    }

    /// <summary>
    /// Figure kinds not listed here print nothing, and since vdAttribDef derives from vdText,
    /// attributes print their insertion point through the vdText case.
    /// </summary>
    static string Points(vdFigure figure)
    {
        switch (figure)
        {
            case vdPolyline polyline: return string.Join(" ", polyline.VertexList.Select(Point));
            case vdRect rect: return $"{Point(rect.InsertionPoint)} {rect.Width:0.###} x {rect.Height:0.###}";
            case vdCircle circle: return $"{Point(circle.Center)} radius {circle.Radius:0.###}{(circle.HatchProperties != null ? " solid" : "")}";
            case vdLine line: return Point(line.StartPoint) + " " + Point(line.EndPoint);
            case vdText text: return Point(text.InsertionPoint);
            default: return "";
        }
    }

    static string Text(vdFigure figure)
    {
        switch (figure)
        {
            // vdAttribDef must be tested before vdText, since the compiler rejects a case that an
            // earlier base-class case already covers.
            case vdAttribDef attrib: return $" {attrib.TagString}=\"{attrib.ValueString}\"{(attrib.InVisibleMode ? " invisible" : "")}";
            case vdText text: return $" \"{text.TextString}\"";
            default: return "";
        }
    }

    /// <summary>
    /// Coordinates print with up to three decimals in the current culture, so 2.5 prints "2.5" and
    /// 1/3 prints "0.333"; only a Vertex with a non-zero bulge adds its bulge.
    /// </summary>
    static string Point(gPoint point)
    {
        string bulge = point is Vertex vertex && vertex.Bulge != 0 ? $" bulge {vertex.Bulge:0.###}" : "";
        return $"({point.x:0.###}, {point.y:0.###}{bulge})";
    }
}
