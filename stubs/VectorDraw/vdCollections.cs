// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.vdCollections).
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdCollections
{
    // Named items, found by name without regard to case.
    public class vdNamedCollection<T> : List<T> where T : vdNamedObject, new()
    {
        public T FindName(string name)
        {
            return Find(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public T Add(string name)
        {
            T item = new T { Name = name };
            Add(item);
            return item;
        }
    }

    public class vdLayers : vdNamedCollection<vdLayer>
    {
    }

    public class vdTextstyles : vdNamedCollection<vdTextstyle>
    {
    }

    public class vdEntities : List<vdFigure>
    {
        public void AddItem(vdFigure figure)
        {
            Add(figure);
        }
    }
}
