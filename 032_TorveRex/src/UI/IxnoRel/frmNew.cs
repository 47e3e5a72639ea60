/*
 * Finishes creating a new project file by opening the main form for it. When TBContext.CanExpQD is
 * set, it then looks for stored list data in TBFiles. CreateFinish may be called from a worker
 * thread, so it first re-enters itself on the UI thread.
 */
using System;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic.Common;
using Alvorio.ZTB.QingBiao;
using AlvorioWinLib.Common;
using System.Data.OleDb;
using System.Data;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.UI;
using TorveRex.UI.ImportBiaoduan;
using Alvorio;
using Alvorio.Data;
using Microsoft.Win32;




namespace TorveRex.UI.IxnoRel
{
    [TBUIAttribute("M_NewFile", true)]
    public class frmNew : global::LorroLin.frmNew
    {
        protected override void CreateFinish(string FileName)
        {
            // Off the UI thread, the method calls itself through Invoke and returns once that call
            // ends, so the steps below run only on the UI thread.
            if (this.InvokeRequired)
            {
                dlgCreateFinish back = new dlgCreateFinish(CreateFinish);
                Invoke(back, new object[] { FileName });
                return;
            }

            InsertQDZBFile();
            global::LorroLin.MainForm frm = new global::LorroLin.MainForm(FileName);
            frm.IfNewPrj = false;
            frm.TBContext = TBContext;
            frm.frmHomeBase = frmHomeBase;
            // If OnPrepareOpen fails, the new form is not opened and the TBFiles check is skipped.
            if (!frm.OnPrepareOpen())
            {
                return;
            }

            this.OpenNewFrm(frm, "");
            if (TBContext.CanExpQD)
            {
                string fileName = "工程量清单.zip";
                // A TBFiles row of type 12 named 工程量清单.zip, newest ZBDYTimes first, ends the
                // method here.
                DataView dvQD = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + fileName + "' order by ZBDYTimes desc", null);
                if (dvQD.Count != 0 && dvQD[0]["BinFile"] != null)
                {
                    return;
                }
                // The type 99 file is looked up only when no type 911 file exists, and its path is
                // read with DataSet.ReadXml. A failure there is logged at Info level and not shown
                // to the user.
                if (TBContext.ProjectFileInfo.GetFileByFileType("911", out fileName, 0) == null)
                {
                    TBContext.ProjectFileInfo.GetFileByFileType("99", out fileName, 0);
                    try
                    {
                        string fileName1 = "";
                        string destFile = TBContext.ProjectFileInfo.GetFilePathByFileType("99", out fileName1, 0);
                        System.Data.DataSet ds = new DataSet();
                        ds.ReadXml(destFile);
                    }
                    catch (Exception ee)
                    {
                        TorveRex.Bizlogic.Golobal.Log.Info(ee.Message);
                    }
                }
            }
        }
    }
}
