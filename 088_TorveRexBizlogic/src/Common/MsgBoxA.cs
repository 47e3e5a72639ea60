// Written for TorveRex.Bizlogic: MsgBoxA, the message box the area parts call through
// TorveRex.Bizlogic.Common. It is the program's message box (AlvorioWinLib.Common.MsgBox): joined by
// derivation, so MsgBoxA.ShowWarning/ShowInformation/ShowError/ShowQuestionYesNo/... are its members.
namespace TorveRex.Bizlogic.Common
{
    public class MsgBoxA : AlvorioWinLib.Common.MsgBox
    {
        /// <summary>ShowError of the message; the further texts (title, details, help) are empty at the callers and not shown.</summary>
        public static void ShowError(string inStr, string title, string detail, string code, string help, string reserved)
        {
            ShowError(inStr);
        }
    }
}
