/*
 * Exports drawings as PDF files into a folder the user picks, in one of two modes that the caller
 * sets in OutType before the form loads. Mode "P" merges the content described by MergeXMLInfo
 * into one named PDF through MergePdfFiles.MergePDF. Mode "D" copies each converted PDF in
 * LstOutFiles into the folder. Load sets the title and layout for the mode, and the export button
 * checks the name and path and settles clashes with existing files. After a successful export the
 * form closes and Explorer opens the chosen folder.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TorveRex.Public;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System.Diagnostics;

namespace TorveRex.Pro
{
    /// <summary>
    /// 导出pdf
    /// </summary>
    public partial class PdfOutSetForm : BaseForm
    {
        /// <summary>
        /// Passed unchanged to MergePDF, and only in mode "P".
        /// </summary>
        public string MergeXMLInfo;
        /// <summary>
        /// Expected to be "P" or "D". With any other value the checks still run, but nothing is
        /// exported and the form stays open.
        /// </summary>
        public string OutType;
        /// <summary>
        /// Read only in mode "D". Each item's ConverPDFPath is the source file, and its file name
        /// is kept at the destination.
        /// </summary>
        public List<ProForm.PicFileInfo> LstOutFiles;
        public PdfOutSetForm()
        {
            InitializeComponent();
        }

        private void PdfOutSetForm_Load(object sender, EventArgs e)
        {
            this.Text = OutType == "P" ? "合并为pdf图纸" : "导出为pdf图纸";
            if (OutType == "D")
            {
                lblOutName.Visible = false;
                txtOutName.Visible =false;
                lblF.Visible = false;
                // With the name row hidden, the path label and box are centred above the buttons.
                // For example, with btnSure at Y 171, the label (height 22) moves to 171/2 - 11 =
                // 74 and the box (height 32) to 85 - 16 = 69.
                lblPath.Location = new Point(lblPath.Location.X, btnSure.Location.Y / 2 - lblPath.Height / 2);
                txtOutPath.Location = new Point(txtOutPath.Location.X, btnSure.Location.Y / 2 - txtOutPath.Height / 2);
            } 
        }

        private void btnSure_Click(object sender, EventArgs e)
        {


            // A name is required only for the merge, since mode "D" keeps the source file names.
            if (OutType == "P" && string.IsNullOrEmpty(txtOutName.Text))
            {
                MsgBox.ShowInformation("请输入文件名称");
                   return;
            }
            // Any change made by ReplaceFileName means the name held a character it rejects.
            if (!ComFunction.ReplaceFileName(txtOutName.Text).Equals(txtOutName.Text))
            {
                MsgBox.ShowInformation("文件名不能包含 * ： ？ ” < > ｜等字符");
                return;
            }

            // A change made by ReplaceAndSubFileName with limit 50 is taken to mean the name is
            // too long.
            if (!ComFunction.ReplaceAndSubFileName(txtOutName.Text, 50).Equals(txtOutName.Text))
            {
                MsgBox.ShowInformation("文件名称过长!");
                return;
            }

            if (string.IsNullOrEmpty(txtOutPath.Text))
            {
                MsgBox.ShowInformation("请选择导出的路径");
                return;
            }

            if (OutType == "P")
            {

                // The user types the name without an extension, so ".pdf" is added here, as the
                // lblF label shows.
                string OutPdfName = txtOutPath.Text + @"\" + txtOutName.Text + ".pdf";
                if (File.Exists(OutPdfName))
                {
                    if (ComFunction.IsFileOpen(OutPdfName))
                    {
                        MsgBox.ShowInformation("文件已经被打开,请先关闭占用:" + OutPdfName + "再进行导出");
                        return;
                    }
                    else
                    {
                        // Yes keeps OutPdfName so the merge overwrites the file. No asks for
                        // another target instead.
                        if (MsgBox.ShowQuestionYesNo("是否覆盖:" + OutPdfName))
                        {

                        }
                        else
                        {
                            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                            saveFileDialog1.Title = "保存文件...";
                            saveFileDialog1.Filter = "PDF文件(*.pdf)|*.pdf";

                            // If this dialog is cancelled, the merge is not run.
                            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // This path may lie outside txtOutPath, but Explorer still opens
                                // txtOutPath afterwards.
                                OutPdfName = saveFileDialog1.FileName;
                            }
                            else
                            {
                                return;
                            }

                        }
                    }
                }

                // A non-empty return value is an error message, and an empty one means success.
                string fileCouterror = MergePdfFiles.MergePDF(OutPdfName, MergeXMLInfo, true, false, "", "");
                if (!string.IsNullOrEmpty(fileCouterror))
                {
                    MsgBox.ShowInformation("合并失败，错误信息:" + fileCouterror);
                    return;
                }
                else
                {
                    MsgBox.ShowOK("导出pdf成功");
                }
                this.Close();
                //打开导出的文件夹
                Process.Start("Explorer.exe", txtOutPath.Text);
            }
            else if (OutType == "D")
            {
                string OutFilePath = txtOutPath.Text;
                foreach(var item in LstOutFiles)
                {
                    // The destination keeps the source file's name inside the chosen folder.
                    string OutPdf = Path.GetFileName(item.ConverPDFPath);
                    string fileName = OutFilePath + @"\" + OutPdf;
                 
                    try
                    {
                        if (File.Exists(fileName))
                        {
                            // The user is asked once for each clashing file, and Yes overwrites it
                            // in place.
                            if (MsgBox.ShowQuestionYesNo(OutPdf + "已存在,是否覆盖？"))
                            {
                                File.Copy(item.ConverPDFPath, fileName, true);
                            }
                            else
                            {
                                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                                saveFileDialog1.Title = "保存文件...";
                                saveFileDialog1.Filter = "PDF文件(*.pdf)|*.pdf";

                                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    fileName = saveFileDialog1.FileName;
                                    File.Copy(item.ConverPDFPath, fileName, true);
                                }
                                else
                                {
                                    // Cancelling the save dialog skips this file and leaves the
                                    // existing one in the folder.
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // The target does not exist yet, so the copy is made without the
                            // overwrite flag.
                            File.Copy(item.ConverPDFPath, fileName);
                        }
                    }
                    catch
                    {
                        // Any copy failure stops the loop. Files already copied stay in place and
                        // no success message is shown.
                        MsgBox.ShowInformation("文件:" + Path.GetFileName(fileName) + "存在异常");
                        return;
                    } 
                }
                // Reached only after every item has been handled. Files skipped by cancelling a
                // save dialog still count as done here.
                MsgBox.ShowOK("导出pdf成功");
                this.Close();
                //打开导出的文件夹
                Process.Start("Explorer.exe", txtOutPath.Text);
            }
          
            
        }

        private void PdfOutSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtOutPath_SelectFileClick(object sender, EventArgs e)
        {
            // Cancelling this dialog leaves the path box unchanged.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择要导出的文件夹";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtOutPath.Text = dlg.SelectedPath;
            } 
        }
    }
}
