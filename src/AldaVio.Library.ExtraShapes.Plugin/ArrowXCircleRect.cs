/*
 * Builds a combined marker by calling the ArrowCircle, ArrowX and ArrowBox marker providers in
 * turn. Each gets the same origin, size, layer and block, so their entities overlay one another at
 * one spot.
 */
using VectorDraw.Professional.vdObjects;
using AldaVio.Markers;
using VectorDraw.Professional.vdPrimaries;
namespace AldaVio.Library.ExtraShapes.Plugin
{
    public class ArrowXCirclePlusRect : MarkerProviderBase
    {
        public ArrowXCirclePlusRect(vdDocument doc)
            : base(doc)
        {
            Name = "ArrowXCircleRect";
        }

        public override void Draw(double orginX, double orginY, double size, vdLayer layer, vdBlock block)
        {
            new ArrowCircle(TheDocument).Draw(orginX, orginY, size, layer, block);
            new ArrowX(TheDocument).Draw(orginX, orginY, size, layer, block);
            new ArrowBox(TheDocument).Draw(orginX, orginY, size, layer, block);
        }
    }
}
