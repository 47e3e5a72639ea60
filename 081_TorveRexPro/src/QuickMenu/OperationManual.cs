/*
 * Shows the current area's platform instructions PDF from the config folder under the startup path
 * in a modal viewer, and silently does nothing when that file is missing.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.Pro.QuickMenu
{
    public class OperationManual : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            // For an Area value A the path is the startup folder followed by
            // \config\A_platform_instructions.pdf.
            var fileName = System.Windows.Forms.Application.StartupPath + "\\config\\" + TBContext.Area + "_platform_instructions.pdf";
            if(!System.IO.File.Exists(fileName))
            {
                return;
            }
            ShowPDFForm frm = new ShowPDFForm(fileName, "平台操作说明",false);
            frm.ShowDialog();
        }
    }
}
