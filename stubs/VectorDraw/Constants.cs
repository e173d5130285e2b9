// Stand-in for the VectorDraw Professional CAD library (VectorDraw.Professional.Constants).
namespace VectorDraw.Professional.Constants
{
    public enum VdConstPlineFlag
    {
        VdPlineFlagClosed = 1
    }

    public enum VdConstHorJust
    {
        VdTextHorLeft,
        VdTextHorMid,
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
