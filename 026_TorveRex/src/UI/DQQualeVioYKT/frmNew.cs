/*
 * Completes the creation of a new bid file by opening it in the main window. A call from another
 * thread is re-sent to the UI thread through Invoke. The form then sets its dialog result, runs
 * InsertQDZBFile and detaches the progress handlers. A MainForm sharing this context opens only if
 * OnPrepareOpen succeeds.
 */
using System.Windows.Forms;
using TorveRex.UI.GenBiaoShu;
using TorveRex.Bizlogic;
using LorroLin;
using Microsoft.Win32;
using System.Drawing.Printing;

namespace TorveRex.UI.DQQualeVioYKT
{
    [TBUIAttribute("M_NewFile",true)]
    public class frmNew : LorroLin.frmNew
    {
        protected override void CreateFinish(string FileName)
        {
            if (this.InvokeRequired)
            {
                dlgCreateFinish finish = new dlgCreateFinish(this.CreateFinish);
                this.Invoke(finish, new object[] { FileName });
                return;
            }
            this.DialogResult = DialogResult.OK;
            InsertQDZBFile();
            TBContext.InitProcessBar -= TBContext_InitProcessBar;
            TBContext.DoProcess -= TBContext_DoProcess;
            MainForm frmMain = new MainForm(FileName);
            frmMain.TBContext = TBContext;
            frmMain.frmHomeBase = frmHomeBase;
            if (!frmMain.OnPrepareOpen()) return;
            OpenNewFrm(frmMain, "");
        }
    }
}
