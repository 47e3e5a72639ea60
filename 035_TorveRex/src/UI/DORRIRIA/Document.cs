/*
 * Opens the operation guide PDF: it builds a file path from the startup folder and the context's
 * Area, then shows it in a viewer titled 操作指南.
 */
using TorveRex.Bizlogic.common;
using TorveRex.Bizlogic.Data.entity.global;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;

namespace TorveRex.UI.DORRIRIA
{
    /// <summary>
    /// 操作指南查看
    /// </summary>
    [TorveRex.Bizlogic.TBUIAttribute("M_Question", true)]
    public class Document : TorveRex.Bizlogic.IRunner
    {
        TorveRex.Bizlogic.@global.TBContext m_TBContext;
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get { return m_TBContext; }
            set
            {
                m_TBContext = value;
            }
        }

        public void RunModule(params object[] parameters)
        {
            // For example, Area "X" gives StartupPath\X\操作说明.pdf. TBContext must be set before
            // RunModule runs, and the parameters are not used.
            var path = Application.StartupPath + @"\" + TBContext.Area + @"\操作说明.pdf";

            var m_frmViewHelpPDF = new frmViewHelpPDF
            {
                FilePath = path,
                IsCopyNew = false,
                TBContext = TBContext,
                Text = "操作指南",
            };
            // Both prompt labels are hidden before the viewer is shown.
            m_frmViewHelpPDF.lblPrompt.Visible = false;
            m_frmViewHelpPDF.lblCAhelp.Visible = false;
            m_frmViewHelpPDF.Show();

        }

    }
}
