// TorveRex.UI.DQBiaoKai.MsgTip, the tip its ProjectFileInfo shows once a project
// is opened. Its text is not in the sources: it is the coded tip dialog (TorveRex.Bizlogic.MsgTips) with
// the code OpenProject (chosen).
namespace TorveRex.UI.DQBiaoKai
{
    public class MsgTip : TorveRex.Bizlogic.MsgTips
    {
        public MsgTip() : base("OpenProject")
        {
        }
    }
}
