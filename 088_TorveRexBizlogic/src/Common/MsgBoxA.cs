// Missing own code of TorveRex.Bizlogic: MsgBoxA, the message box the area parts call through
// TorveRex.Bizlogic.Common. It is the program's message box (AlvorioWinLib.Common.MsgBox): joined by
// derivation, so MsgBoxA.ShowWarning/ShowInformation/ShowError/ShowQuestionYesNo/... are its members.
namespace TorveRex.Bizlogic.Common
{
    public class MsgBoxA : AlvorioWinLib.Common.MsgBox
    {
    }
}
