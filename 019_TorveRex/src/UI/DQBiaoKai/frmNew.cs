/*
 * Finishes creating a new bid file. The work is moved onto the UI thread, this wizard closes with
 * OK, and the bill file is inserted. The wizard's progress handlers are then detached from the
 * shared TBContext, and the main form opens on the new file. When TBContext.CanExpQD is set, the
 * user may also save the bill zip: it comes from TBFiles, or from file type "911" with "99" as the
 * fallback.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Data;
using TorveRex.Bizlogic.global;
using TorveRex.UI;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.DQBiaoKai
{
    /// <summary>
    /// 生成标书
    /// </summary>
    [TBUIAttribute("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="FileName"></param>
        protected override void CreateFinish(String FileName)
        {
            // The finish callback can arrive from a worker thread; it is re-invoked on the UI
            // thread because the steps below touch forms.
            if (this.InvokeRequired)
            {
                dlgCreateFinish d = new dlgCreateFinish(CreateFinish);
                this.Invoke(d, new object[] { FileName });
                return;
            }

            DialogResult = DialogResult.OK;
       
            InsertQDZBFile();
       
            // The shared TBContext is handed to the main form, so this wizard's handlers are
            // removed to stop it from receiving progress events after it closes.
            TBContext.InitProcessBar -= TBContext_InitProcessBar;
      
            TBContext.DoProcess -= TBContext_DoProcess;

            LorroLin.MainForm frmMainForm = new LorroLin.MainForm(FileName);
       
            frmMainForm.TBContext = TBContext;

            frmMainForm.frmHomeBase = this.frmHomeBase;
       
            // If the main form refuses to open, the method stops there and the bill export is not
            // offered.
            if (!frmMainForm.OnPrepareOpen())
            {
                return;
            }
       
            OpenNewFrm(frmMainForm, "");
            if (TBContext.CanExpQD)
            {
                //导出工程量清单
                string FileName1 = "工程量清单.zip";//若BinFiles空 默认是清单zip文件名
                byte[] fileBytes = null;

                // Picks the stored default zip with the highest ZBDYTimes among rows with FileType
                // 12.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + FileName1 + "' order by ZBDYTimes desc");

                if (dv.Count != 0 && dv[0]["BinFile"] != null)//若TBFiles表不为空 且文件名为默认的zip文件名 且 BinFile不为空
                {
                    fileBytes = dv[0]["BinFile"] as byte[];//则获取文件二进制数据 
                }
                else
                {
                    // The out parameter replaces FileName1 with the real file name, which must
                    // contain "zip" for the export prompt to appear.
                    fileBytes = TBContext.ProjectFileInfo.GetFileByFileType("911", out FileName1);
                    if (fileBytes == null)//若投标ZIP为空
                    {
                        fileBytes = TBContext.ProjectFileInfo.GetFileByFileType("99", out FileName1);//则默认设置到投标工程量清单
                    }
                }


                if (fileBytes != null && fileBytes.Length > 0)
                {
                    // The three templates listed are never offered the export.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXGCWFB（WQD）" &&
       TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXGCWFB(LHPZ)" &&
       TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXHWWFB" &&
       FileName1.Contains("zip") &&
        MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                    {
                        string suffix = TBContext.BasicDB.EconZBFileFilter;//zip or xml or xmlcp

                        // Only a name that contains "xml" changes; "工程量清单.zip" is unaffected,
                        // whatever the suffix.
                        FileName1 = FileName1.Replace("xml", suffix);



                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.FileName = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + FileName1;
                        sfd.Filter = "工程量清单|*." + suffix;
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            File.WriteAllBytes(sfd.FileName, fileBytes);
                            // Explorer opens with the saved file selected.
                            TorveRex.Bizlogic.ComFunction.CallAppExRun("Explorer", "/select," + sfd.FileName);
                        }
                    }
                }
            }
        }
    }
}
