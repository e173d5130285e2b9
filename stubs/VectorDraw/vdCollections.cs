// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.vdCollections).
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdCollections
{
    public class vdLayers : List<vdLayer>
    {
        public vdLayer FindName(string name)
        {
            return Find(layer => string.Equals(layer.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public vdLayer Add(string name)
        {
            vdLayer layer = new vdLayer { Name = name };
            Add(layer);
            return layer;
        }
    }

    public class vdTextstyles : List<vdTextstyle>
    {
        public vdTextstyle FindName(string name)
        {
            return Find(style => string.Equals(style.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public vdTextstyle Add(string name)
        {
            vdTextstyle style = new vdTextstyle { Name = name };
            Add(style);
            return style;
        }
    }

    public class vdEntities : List<vdFigure>
    {
        public void AddItem(vdFigure figure)
        {
            Add(figure);
        }
    }
}
