/*
 * Registers a runner under key "M_ManYanBH" whose only action shows a fixed information message.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_ManYanBH")]
    public class ManYanBaoHan : TorveRex.Bizlogic.IRunner
    {
        #region IRunner 成员
        TBContext m_TBContext;


        /// <summary>
        /// 系统全局上下文环境信息对象
        /// </summary>
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        /// <summary>
        /// Parameters are ignored; TBContext is not read.
        /// </summary>
        public void RunModule(params object[] parameters)
        {
            MsgBox.ShowInformation("功能正在建设中，敬请期待.....");
        }
        #endregion
    }
}
