/*
 * Asks the user to confirm, then opens the expert-scoring URL from the basic settings in a web
 * browser; cancelling does nothing.
 */
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
namespace TorveRex.Pro.QuickMenu
{
    public class ZBD : IRunner
    {
        private Bizlogic.global.TBContext m_TBContext;
        public Bizlogic.global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }
        public void RunModule(params object[] parameters)
        {
            // Returns early unless the user picks the confirm button.
            if (!MsgBox.ShowQuestionOKCancel( "是否打开专家评分页面？", "提示", "确定"))
            { 
                return; 
            }
            ComFunction.CallWebBrowserRun(TBContext.BasicDB.ZBDUrl,true);

        }
    }
}
