// The members of the Alvorio.CtlSkin controls whose type comes from the CCWin skin library
// (CCWin.SkinClass.ControlState, RoundStyle): set by the designers, kept as given.
namespace Alvorio.CtlSkin
{
    public partial class EpButton
    {
        public CCWin.SkinClass.ControlState ControlState { get; set; }
        public CCWin.SkinClass.RoundStyle RoundStyle { get; set; }
    }

    public partial class EpProgressBar
    {
        public CCWin.SkinClass.RoundStyle RadiusStyle { get; set; }
        public CCWin.SkinClass.RoundStyle BarRadiusStyle { get; set; }
    }
}
