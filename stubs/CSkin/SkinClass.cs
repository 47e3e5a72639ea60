// Stands in for the CCWin skin library's CCWin.SkinClass enums (used by the suite's own skinned controls,
// Alvorio.CtlSkin, and the designers that set them): only the members the callers name.
namespace CCWin.SkinClass
{
    public enum ControlState { Normal }

    public enum RoundStyle { All }
}
