// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.Constants).
namespace VectorDraw.Professional.Constants
{
    public enum VdConstPlineFlag
    {
        Closed = 1,
        VdPlineFlagClosed = Closed
    }

    public enum VdConstHorJust
    {
        VdTextHorLeft,
        VdTextHorMid,
        VdTextHMid = VdTextHorMid,
        VdTextHRight
    }

    public enum VdConstVerJust
    {
        VdTextVerCenter,
        VdTextVTop
    }

    public enum VdConstFill
    {
        VdFillModeSolid
    }
}
