/*
 * Lets the user replace the bill-of-quantities cover and general-description PDFs, and fills a
 * list grid from the project's XML file. Each import converts or copies the chosen file to a fixed
 * PDF in the template temp folder, shows it, and saves it into the project catalog. An opaque
 * layer and a progress bar cover each import, and every exit path after they appear clears them.
 * InitDataGrid reuses one three-column table and reads different XML paths depending on the
 * project's XMType.
 */
using LorroLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;

using AlvorioWinLib.Common;

namespace TorveRex.UI.DQBiaoKai
{
    /// <summary>
    /// Exposes this form under the UI key "3".
    /// </summary>
    [TBUIAttribute("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        //清单封面
        protected override void toolBtnExport_Click(object sender, EventArgs e)
        {
            // Handles the cover import, which is saved under code "103".
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileOk += new CancelEventHandler(ComFunction.FileDialog_FileOk);
            openFileDialog.Title = "打开";
            TorveRex.Bizlogic.Common.SystemInfo.AllowEditMsg();
            // The filter lists only PDF, while the branches below also handle images and Word
            // files.
            openFileDialog.Filter = "支持文件类型(*.pdf)|*.pdf";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                basePdfCover.CloseFile();
                string fname = openFileDialog.FileName;

                byte[] data = null;

                if(File.Exists(fname))
                {
                    data = File.ReadAllBytes(fname);
                    // 2097152 bytes is 2 × 1024 × 1024, the 2 MB cap named in the warning. The
                    // check runs before the overlay and progress bar appear, so returning here
                    // needs no cleanup.
                    if(data!=null&&data.Length>2097152)
                    {
                        MsgBox.ShowWarning("导入的封面文件超过了2M，请处理后导入!");
                        return;
                    }
                }

                this.ShowOpaqueLayer(this.mainPanel, 125, true);

                this.TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.SowNumeric, false);
                if (fname.ToLower().EndsWith(".pdf"))
                {

                    // A password-protected PDF is rejected after the progress bar is ended and the
                    // overlay is hidden.
                    if (ComFunction.CheckPDFHasPassword(fname))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        return;
                    }
                    // The cover is always written to the same temp name; any old copy is deleted
                    // before it is replaced.
                    CoverPDFFile = this.TBContext.TemplateTmpPath + "清单封面.pdf";
                    if (File.Exists(CoverPDFFile)) { File.Delete(CoverPDFFile); }

                    File.Copy(fname, CoverPDFFile, true);
                }
                else if (fname.ToLower().EndsWith(".jpg") || fname.ToLower().EndsWith(".png") || fname.ToLower().EndsWith(".bmp"))
                {
                    // Images pass through IsImgOK before conversion, and a failed check gets a
                    // warning.
                    if(!ComFunction.IsImgOK(fname))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        MsgBox.ShowWarning("导入的图片文件已经损坏，请处理后导入!");
                        return;
                    }
                    CoverPDFFile = this.TBContext.TemplateTmpPath + "清单封面.pdf";
                    if (File.Exists(CoverPDFFile)) { File.Delete(CoverPDFFile); }
                    this.ShowOpaqueLayer(this.mainPanel, 125, true);
                    // A non-empty string from ConvertFile2PDF counts as failure. Progress and
                    // overlay are cleared, and nothing is opened or saved.
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(fname, CoverPDFFile)))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                }
                else if (fname.ToLower().EndsWith(".doc") || fname.ToLower().EndsWith(".docx"))
                {
                    CoverPDFFile = this.TBContext.TemplateTmpPath + "清单封面.pdf";
                    if (File.Exists(CoverPDFFile)) { File.Delete(CoverPDFFile); }
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(fname, CoverPDFFile)))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                }
                // The cover PDF is shown in the viewer, then stored in the project catalog;
                // ClearGenPDF runs after the save.
                basePdfCover.OpenFile(CoverPDFFile, true);

                this.TBContext.ProjectFileInfo.SavePDF("清单封面", this.FileCatalog, CoverPDFFile, "103", "");

                ClearGenPDF();

                this.HideOpaqueLayer();
                this.TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// Handles the general-description import, saved under code "104". Unlike the cover, it has
        /// no size limit and no image branch, and it also accepts Excel files.
        /// </summary>
        protected override void toolBtnSMFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileOk += new CancelEventHandler(ComFunction.FileDialog_FileOk);
            openFileDialog.FileName = "";
            openFileDialog.Filter = "支持文件类型(*.pdf)|*.pdf";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                basePdf1.CloseFile();
                // The temp description PDF is deleted before the branch, so a failed conversion
                // leaves no old copy behind.
                SMPDFFile = this.TBContext.TemplateTmpPath + "清单说明.pdf";
                if (File.Exists(SMPDFFile)) { File.Delete(SMPDFFile); }
                string fname = openFileDialog.FileName;
                this.ShowOpaqueLayer(this.mainPanel, 125, true);
                this.TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.SowNumeric, false);
                if (fname.ToLower().EndsWith(".pdf"))
                {
                    if (ComFunction.CheckPDFHasPassword(fname))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        return;
                    }
                    if (File.Exists(SMPDFFile)) { File.Delete(SMPDFFile); }
                    File.Copy(fname, SMPDFFile, true);
                }
                else if (fname.ToLower().EndsWith(".doc") || fname.ToLower().EndsWith(".docx") || fname.ToLower().EndsWith(".xls") || fname.ToLower().EndsWith(".xlsx"))
                {
                    // Word and Excel files go through ConvertFile2PDF with no password check. A
                    // non-empty return aborts without a message.
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(fname, SMPDFFile)))
                    {
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                }
                basePdf1.OpenFile(SMPDFFile, true);

                this.TBContext.ProjectFileInfo.SavePDF("清单总说明", this.FileCatalog, SMPDFFile, "104", "");

                ClearGenPDF();

                this.HideOpaqueLayer();
                this.TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// When the file is missing, the grid is unbound and cleared.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            if (!File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                this.dgvList.ClearSelection();
                return;
            }
            try
            {
                // The table is built once with columns XH, BH and Name, and only its rows are
                // cleared on later calls.
                if (dt == null)
                {
                    dt = new DataTable("List");
                    dt.Columns.Add(new DataColumn("XH"));
                    dt.Columns.Add(new DataColumn("BH"));
                    dt.Columns.Add(new DataColumn("Name"));
                }
                else
                {
                    dt.Clear();
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver, XmlDocument does not fetch external DTDs or entities while
                // loading.
                doc.XmlResolver = null;
                doc.Load(filePath);
                // For XMType "1", each Dwgcxx element anywhere in the document becomes a row,
                // numbered from 1, with its Dwgcbh and Dwgcmc attributes.
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    System.Xml.XmlNodeList dwgcxxList = doc.GetElementsByTagName("Dwgcxx");
                    int i = 1;
                    foreach (System.Xml.XmlNode dwgcxx in dwgcxxList)
                    {
                        DataRow dr = dt.NewRow();
                        dr["XH"] = i;
                        dr["BH"] = dwgcxx.Attributes["Dwgcbh"].Value;
                        dr["Name"] = dwgcxx.Attributes["Dwgcmc"].Value;
                        dt.Rows.Add(dr);
                        i++;
                    }
                }
                // For XMType "2", the grid headers are renamed, and rows come from each child of
                // /JingJiBiao/Qdhz using Zc and Kmmc.
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    dgvList.Columns["Column3"].HeaderText = "章次";
                    dgvList.Columns["Column4"].HeaderText = "科目名称";
                    try
                    {
                        System.Xml.XmlNode xmlDocRoot = doc.SelectSingleNode("/JingJiBiao/Qdhz");
                        int i = 1;
                        foreach (XmlNode x11 in xmlDocRoot.ChildNodes)
                        {
                            DataRow dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = x11.Attributes["Zc"].Value;
                            dr["Name"] = x11.Attributes["Kmmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    catch
                    {
                        // The fallback runs when the Qdhz read throws, for example a missing node
                        // or attribute. It reads each /JingJiBiao/Dxgcxx with Dxgcbh and Dxgcmc.
                        // Rows already added from Qdhz stay ahead of these.
                        System.Xml.XmlNodeList dwgcxxList = doc.SelectNodes("/JingJiBiao/Dxgcxx");
                        for (int i = 0; i < dwgcxxList.Count; i++)
                        {
                            DataRow dr = dt.NewRow();
                            dr["XH"] = i + 1;
                            dr["BH"] = dwgcxxList[i].Attributes["Dxgcbh"].Value;
                            dr["Name"] = dwgcxxList[i].Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                // For XMType "3", one row is built from the root element's Gcbh and Gcmc; if that
                // read fails, the table stays empty.
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    dgvList.Columns["Column3"].HeaderText = "项目编号";
                    dgvList.Columns["Column4"].HeaderText = "项目名称";
                    try
                    {
                        System.Xml.XmlNode xmlDocRoot = doc.SelectSingleNode("/JingJiBiao");
                        int i = 1;

                        DataRow dr = dt.NewRow();
                        dr["XH"] = i;
                        dr["BH"] = xmlDocRoot.Attributes["Gcbh"].Value;
                        dr["Name"] = xmlDocRoot.Attributes["Gcmc"].Value;
                        dt.Rows.Add(dr);

                    }
                    catch
                    {
                        
                    }
                }

                // Turning off auto-generation keeps the grid's designed columns instead of adding
                // columns from the table. Any error before this point is swallowed, and the grid
                // is not rebound and no message is shown.
                this.dgvList.AutoGenerateColumns = false;
                this.dgvList.DataSource = dt;
                this.dgvList.ClearSelection();
            }
            catch
            {
            }
        }
    }
}
