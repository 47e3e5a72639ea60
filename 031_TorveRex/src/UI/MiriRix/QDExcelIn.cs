/*
 * Lets the user import one of two sheet kinds, chosen by whether TBDJJSB or TBGCLQDDJZHB holds its
 * expected text. A PDF, XLS or XLSX file becomes a PDF under the template path's tmp folder, is
 * shown in the embedded viewer, and is saved into the project file with type code 907 or 908.
 * Deleting blanks that type's stored PDF in tbfiles and closes the viewer. Both actions then call
 * frmXMLQD.ClearGenPDF. The host must set TBContext, frmXMLQD and FileCatalog before either button
 * is clicked.
 */
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Common;
using System.IO;
using TorveRex.UI;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Model;
using TorveRex.Bizlogic;
using Alvorio.Data;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MiriRix
{
    public partial class QDExcelIn : UserControl
    {
        /// <summary>
        /// c_logOutput sends this as the progress value in place of its per argument; nothing shown
        /// here changes it from 0.
        /// </summary>
        private Int32 convertPos = 0;

        public QDExcelIn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Supplies the template path, the progress bar events and ProjectFileInfo, which stores
        /// the imported PDFs and runs the delete update.
        /// </summary>
        public TBContext TBContext { get; set; }

        /// <summary>
        /// Passed unchanged to SavePDF as the catalog the imported PDF is filed under.
        /// </summary>
        public string FileCatalog { get; set; }

        /// <summary>
        /// Its ClearGenPDF is called after every successful import or delete.
        /// </summary>
        public frmXMLQD frmXMLQD { get; set; }

        /// <summary>
        /// Holds the destination path of the imported PDF. Delete acts only when this is non-empty,
        /// so it needs an import attempt in this instance or a value set by the host.
        /// </summary>
        public string DJJSB { get; set; }

        public string GCLQDDJZHB { get; set; }

        /// <summary>
        /// Selects the sheet kind by exact text match. It is checked before TBGCLQDDJZHB, so if
        /// both match, only the first kind is handled.
        /// </summary>
        public string TBDJJSB { get; set; }

        public string TBGCLQDDJZHB { get; set; }

        /// <summary>
        /// DoEvents lets the UI repaint the progress between steps of a long conversion on the UI
        /// thread.
        /// </summary>
        private void c_logOutput(string log, int per)
        {

            TBContext.FireDoProcess(log, convertPos);

            Application.DoEvents();
        }

        /// <summary>
        /// 打开导入窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbAddWord_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdAddWord = new OpenFileDialog();
            ofdAddWord.FileName = "";
            ofdAddWord.Filter = "支持文件类型(*.pdf,*.xls,*.xlsx)|*.pdf;*.xls;*.xlsx";
            DialogResult result = ofdAddWord.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Closes the shown file first, because the copy or conversion below overwrites the
                // same temp PDF the viewer may hold open.
                basePdfWord.CloseFile();
                if (TBDJJSB == "单价计算表")
                {
                    // The destination is fixed, so each import replaces the previous one.
                    DJJSB = TBContext.GetTemplatePath() + "\\tmp\\单价计算表.pdf";
                    string DJJSBPath = ofdAddWord.FileName;
                    try
                    {
                       
                        TBContext.FireInitProcessBar("转换PDF");
                        if (DJJSBPath.ToLower().EndsWith(".pdf"))
                        {
                            // A password-protected PDF is refused. The return still runs the
                            // finally block, which ends the progress bar.
                            if (ComFunction.CheckPDFHasPassword(DJJSBPath))
                            {
                                MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                                return;
                            }
                            // The old copy is removed before copying, and the copy also
                            // overwrites.
                            if (File.Exists(DJJSB))
                            {
                                File.Delete(DJJSB);
                            }
                            File.Copy(DJJSBPath, DJJSB, true);
                        }
                        else if (DJJSBPath.ToLower().EndsWith(".xls") || DJJSBPath.ToLower().EndsWith(".xlsx"))
                        {
                            // A non-empty string from the conversion means failure. The method
                            // then stops before showing or saving anything.
                            string ErrMsg = new ZtbFileExternalProxy().ConvertFile2PDF(DJJSBPath, DJJSB, true, true);
                            if (!string.IsNullOrEmpty(ErrMsg))
                            {
                                MsgBox.ShowError(ErrMsg);
                                return;
                            }
                        }
                        

                        // The file is shown first, then saved under code 907, which is the
                        // FileType the delete button clears.
                        basePdfWord.ShowFile(DJJSB, false);

                        TBContext.ProjectFileInfo.SavePDF("单价计算表", FileCatalog, DJJSB, "907", "");
                        //重新生成pdf
                        frmXMLQD.ClearGenPDF();

                    }
                    catch (Exception ex)
                    {
                        // Under Office03, an error mentioning tmp.ps is logged and the user is
                        // told to restart. Errors mentioning Microsoft.Office or AlvorioZTBPrint
                        // are dropped without a message. Every other error is shown as is.
                        if (SystemInfo.GetOfficeVersion() == "Office03"
                          &&
                          ex.Message.ToLower().ToString().Contains("tmp.ps"))
                        {
                            Golobal.Log.Error("转换PDF失败", ex);
                            MsgBox.ShowError("使用虚拟打印机转换PDF失败,建议重启电脑后重试!");
                        }
                        else if (!ex.Message.ToString().Contains("Microsoft.Office") && !ex.Message.ToString().Contains("AlvorioZTBPrint"))
                        {
                            MsgBox.ShowError(ex.Message);
                        }
                    }
                    finally
                    {
                        // Runs on success, early return or exception, so the progress bar never
                        // stays open.
                        TBContext.FireProcessEnd();
                    }
                }
                else if (TBGCLQDDJZHB == "工程量清单单价组合表")
                {
                    // Same flow as the first sheet kind, using its own fixed temp path and code
                    // 908.
                    GCLQDDJZHB = TBContext.GetTemplatePath() + "\\tmp\\工程量清单单价组合表.pdf";
                    string GCLQDDJZHBPath = ofdAddWord.FileName;
                    try
                    {

                        TBContext.FireInitProcessBar("转换PDF");
                        if (GCLQDDJZHBPath.ToLower().EndsWith(".pdf"))
                        {
                            if (ComFunction.CheckPDFHasPassword(GCLQDDJZHBPath))
                            {
                                MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                                return;
                            }
                            if (File.Exists(GCLQDDJZHB))
                            {
                                File.Delete(GCLQDDJZHB);
                            }
                            File.Copy(GCLQDDJZHBPath, GCLQDDJZHB, true);
                        }
                        else if (GCLQDDJZHBPath.ToLower().EndsWith(".xls") || GCLQDDJZHBPath.ToLower().EndsWith(".xlsx"))
                        {
                            string ErrMsg = new ZtbFileExternalProxy().ConvertFile2PDF(GCLQDDJZHBPath, GCLQDDJZHB, true, true);
                            if (!string.IsNullOrEmpty(ErrMsg))
                            {
                                MsgBox.ShowError(ErrMsg);
                                return;
                            }
                        }
                       
                        basePdfWord.ShowFile(GCLQDDJZHB, false);
                        TBContext.ProjectFileInfo.SavePDF("工程量清单单价组合表", FileCatalog, GCLQDDJZHB, "908", "");
                        //重新生成pdf
                        frmXMLQD.ClearGenPDF();

                    }
                    catch (Exception ex)
                    {
                        if (SystemInfo.GetOfficeVersion() == "Office03"
                          &&
                          ex.Message.ToLower().ToString().Contains("tmp.ps"))
                        {
                            Golobal.Log.Error("转换PDF失败", ex);
                            MsgBox.ShowError("使用虚拟打印机转换PDF失败,建议重启电脑后重试!");
                        }
                        else if (!ex.Message.ToString().Contains("Microsoft.Office") && !ex.Message.ToString().Contains("AlvorioZTBPrint"))
                        {
                            MsgBox.ShowError(ex.Message);
                        }
                    }
                    finally
                    {
                        TBContext.FireProcessEnd();
                    }
                }
                
            }
        }
        /// <summary>
        /// 删除导入文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDelWord_Click(object sender, EventArgs e)
        {
            // Uses the same selector order as import, so it clears whichever sheet kind this
            // control was set up for.
            if (TBDJJSB == "单价计算表")
            {
                if (MsgBox.ShowQuestionYesNo("确认要删除单价计算表吗？"))
                {
                    if (!string.IsNullOrEmpty(DJJSB))
                    {
                        basePdfWord.CloseFile();
                        // Clears pdffile for every tbfiles row of type 907, whatever FileCatalog
                        // is. The temp PDF on disk is left in place.
                        TBContext.ProjectFileInfo.ExecuteNonQuery("update tbfiles set pdffile=null where FileType=907");
                        frmXMLQD.ClearGenPDF();
                    }
                }
            }
            else if (TBGCLQDDJZHB == "工程量清单单价组合表")
            {
                if (MsgBox.ShowQuestionYesNo("确认要删除工程量清单单价组合表吗？"))
                {
                    if (!string.IsNullOrEmpty(GCLQDDJZHB))
                    {
                        basePdfWord.CloseFile();
                        // Same as the 907 case, but for rows of type 908.
                        TBContext.ProjectFileInfo.ExecuteNonQuery("update tbfiles set pdffile=null where FileType=908");
                        frmXMLQD.ClearGenPDF();
                    }
                }
            }
          
        }

        
    }
}
