/*
 * Imports a material file into the current project node and displays it. When the project-info
 * entry 招标文件公司 holds a non-empty value other than one specific name, loading and the download
 * button follow their own path; otherwise they fall back to the base class. Importing and the size
 * hint are always overridden. An import checks the file size, optionally compressing Word images
 * first. It then converts or copies the file into a PDF at a temp path named after the node, may
 * turn that into OFD, watermarks it, stores the original and the PDF, and records the file type in
 * TBFiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using TorveRex.UI.IxriRen.Properties;
using TorveRex.UI.WordShow;
using AlvorioWinLib.Common;
using Interop.XceedZipLib;


namespace TorveRex.UI.IxriRen
{
    [TBUI("25"),TBUI("8")]
    public class MeterialImport : TorveRex.UI.WordShow.MaterialImport
    {

        public override void ShowLoad()
        {
            // The custom path runs only when the entry is set and differs from the one excluded
            // value; an empty entry or that value falls through to the base loader.
            if (!string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && this.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") != "新点")
            {
                // IsOnGen stops the load before any hint, button or preview is set up.
                if (IsOnGen)
                {
                    return;
                }
                ShowSizeLimitTip();
                this.SetButtonView_GLT();
                // A non-empty string from InitDoc2Pdf means preparing the PDF failed, so the
                // progress display and overlay are closed and nothing is shown.
                if (!string.IsNullOrEmpty(this.InitDoc2Pdf(true)))
                {
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    return;
                }
                // The preview appears only if a PDF already exists at pdfPath, and the button
                // reads as a re-import only when the node is marked complete.
                if (File.Exists(pdfPath))
                {
                    if (this.TBContext.ProjectFileInfo.IsNodeComplete(OpenNodeName, this.FileCatalog, 0))
                    {
                        btnImportFile.Text = "重新导入";
                    }
                    string fileLx = this.TBContext.ProjectFileInfo.GetFileLX(OpenNodeName, this.FileCatalog, 0);
                    fileShowCtl1.ShowFile(pdfPath, true, fileLx);
                }
                this.HideOpaqueLayer();
                this.TBContext.FireProcessEnd();
            }
            else
            {
                base.ShowLoad();
                // For two specific area names, the payment-voucher node gets an extra red hint
                // placed to the right of the start-import button.
                if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang" || this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang7")
                {
                    if (this.OpenNodeName.Equals("保函支付凭证"))
                    {
                        Label lblTip = new Label();
                        lblTip.Name = "lbl1";
                        lblTip.AutoSize = true;
                        lblTip.Width = this.mainPanel.Width - this.btnStartImportFile.Width - 5;
                        lblTip.Text = "使用大地保险开具的电子保函，必须上传相关的支付凭证扫描件，" + Environment.NewLine + "证明是由企业基本户实现支付的。其他情况可不上传。";
                        lblTip.ForeColor = Color.Red;
                        lblTip.Font = new Font("微软雅黑", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        // The label sits 5 pixels right of the button and 8 pixels above its top
                        // edge.
                        lblTip.Location = new Point(this.btnStartImportFile.Location.X + this.btnStartImportFile.Width + 5, this.btnStartImportFile.Location.Y - 8);
                        // Looking up the label by its fixed name "lbl1" keeps a repeated ShowLoad
                        // from stacking duplicate labels.
                        if (this.mainPanel.Controls.Find("lbl1", false).Length == 0)
                        {
                            this.mainPanel.Controls.Add(lblTip);
                        }
                    }
                }
            }


        }

        public override void DoImportFile(string filePath)
        {
            if (ComFunction.CheckFileAttributes(filePath))
            {
                new MsgTips("W007").ShowDialog();
                return;
            }
            // The extension is everything after the last dot, lowercased, so "Plan.DOCX" gives
            // "docx". A name without a dot yields the whole lowercased path, which no branch below
            // accepts.
            string fileExt = filePath.Substring(filePath.LastIndexOf(".") + 1).ToLower();
            // The limit is in megabytes and depends on the template code, the display type and the
            // extension.
            int fileSize = this.TBContext.BasicDB.GetFileSizeLimit(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.DisplayType, fileExt);
            string useZBTempCode = this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
            // One template code overrides the limit to 200 MB for the node 方案设计文件;
            // ShowSizeLimitTip applies the same override.
            if ("JSBZGCZBHSHA001java" == useZBTempCode && "方案设计文件" == this.OpenNodeName)
            {
                fileSize = 200;
            }
            long fileDefaultSize = new FileInfo(filePath).Length;
            if (this.TBContext.BasicDB.EnableCompressWordImage)
            {
                if (fileExt == "doc" || fileExt == "docx")
                {
                    // 压缩Word中的图片
                    if (fileDefaultSize > fileSize * 1024 * 1024)
                    {
                        // filePath is replaced by the compressed copy, so the size recheck and the
                        // later SaveFile both use that copy rather than the file the user picked.
                        filePath = this.TBContext.ProjectFileInfo.CompressWord(filePath, fileSize);
                        // 如果压缩图片后仍然大于限制的大小，给出提示
                        fileDefaultSize = new FileInfo(filePath).Length;
                    }
                }
            }

            // The limit is converted to bytes. For example, a 20 MB limit allows 20 × 1024 × 1024
            // = 20971520 bytes, and anything larger is rejected with its limit substituted into
            // message W002.
            if (fileDefaultSize > fileSize * 1024 * 1024)
            {
                Dictionary<string, string> strReplaceWord = new Dictionary<string, string>();

                strReplaceWord.Add("FileSize", fileSize.ToString());
                new MsgTips("W002", strReplaceWord).ShowDialog();
                return;
            }
            this.HideWarningPage();
            this.ShowOpaqueLayer(this.mainPanel, 125, true);
            // The progress bar runs from 0 to 100, stepping to 50 for conversion, 80 for saving
            // and 100 when done.
            this.TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.StepValue, false);
            // The PDF path depends only on the node name, so any earlier import for the same node
            // maps to the same file; deleting it first keeps a stale PDF from standing in for this
            // import.
            pdfPath = this.TBContext.TemplateTmpPath + this.OpenNodeName + ".pdf";
            FileOpi.Delete(pdfPath);
            if (fileExt == "doc" || fileExt == "docx" || fileExt == "bmp" || fileExt == "png" ||
                fileExt == "jpg" || fileExt == "xls" || fileExt == "xlsx" || fileExt == "wps" || fileExt == "et")
            {
                this.TBContext.FireDoProcess("转PDF中，请耐心等待", new decimal(50), "", -1, false);
                convertPos = 50;
                // Conversion works on a GUID-named copy in the temp folder, so the picked file is
                // never touched and repeated imports don't collide.
                docPath = this.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + fileExt;
                this.TBContext.FileOpi.Copy(filePath, docPath, true);
                var outMsg = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath);
                // A non-empty message means the conversion failed. Only one specific refusal
                // message switches to the warning page; any other failure just ends the import.
                if (!string.IsNullOrEmpty(outMsg))
                {
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    if (outMsg == "用户不同意Aspose转换！")
                    {
                        this.ShowWarningPage(mainPanel);
                    }
                    return;
                }
            }
            else if (fileExt == "pdf")
            {
                // Checking for a password can throw on a damaged PDF, which the catch reports as a
                // possibly corrupt file.
                try
                {
                    bool hasPassWord = ComFunction.CheckPDFHasPassword(filePath);
                    if (hasPassWord)
                    {
                        MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                    var checkPDF = ComFunction.CheckFileAttributes(filePath);
                    if (checkPDF)
                    {
                        MsgBox.ShowInformation("该PDF设置了只读属性，可能会影响文件签章。\r\n解决方法：请先右击文件【属性】，取消【只读】勾选后导入！");
                        this.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入的PDF文档存在问题：" + ex.Message);
                    MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n文件名：" + Path.GetFileName(filePath));
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    return;
                }
                // No overwrite is requested because the target was deleted just above.
                this.TBContext.FileOpi.Copy(filePath, pdfPath, false);
            }
            else if (fileExt == "ofd")
            {
                this.TBContext.FileOpi.Copy(filePath, pdfPath, false);
            }
            else
            {
                MsgBox.ShowWarning("导入文件格式不支持!");
                this.TBContext.FireProcessEnd();
                this.HideOpaqueLayer();
                return;
            }
            if (this.TBContext.BasicDB.EnableOFD)
            {
                // The OFD conversion writes back to the same path, and fileExt becomes "ofd" so
                // the file type recorded below matches the stored content.
                this.fileShowCtl1.ConvertPDFToOFD(pdfPath, pdfPath);
                fileExt = "ofd";
            }
            if (!this.CheckExtend())
            {
                this.TBContext.FireProcessEnd();
                this.HideOpaqueLayer();
                return;
            }

            // MergeWithWater returns the path of the watermarked PDF, and reassigning pdfPath
            // makes SavePDF and the preview use that result.
            this.TBContext.FireDoProcess("保存PDF", new decimal(80), "", -1, false);
            //  处理加水印
            pdfPath = this.TBContext.ProjectFileInfo.MergeWithWater(pdfPath, this.TBContext.ProjectFileInfo.CurrentProject.WaterPath, this.TBContext, false);
            // 保存PDF
            this.TBContext.ProjectFileInfo.SaveFile(OpenNodeName, this.FileCatalog, filePath, "0", "");
            this.TBContext.ProjectFileInfo.SavePDF(OpenNodeName, this.FileCatalog, pdfPath);
            // 保存技术性文档 (如果有)             
            if (this.TBContext.BasicDB.ContainsTechCheckNodeName(OpenNodeName))
            {
                // The technical document saved here is the temporary copy made in the conversion
                // branch.
                this.TBContext.ProjectFileInfo.SaveTechDoc(docPath, this.TBContext.TemplateTechDocPath + OpenNodeName);
            }

            string fileLX = this.TBContext.ProjectFileInfo.GetFileLXByFileTag(fileExt);
            // This parameterized update records the file type on the TBFiles row for this node
            // name and catalog.
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=@FileLx where RealName=@RealName and FileCatalog=@FileCatalog",
                new { FileLx = fileLX, RealName = OpenNodeName, FileCatalog = this.FileCatalog });
            this.btnImportFile.Text = "重新导入";
            fileShowCtl1.ShowFile(pdfPath, true, fileLX);
            this.TBContext.FireDoProcess("导入成功", new decimal(100), "", -1, false);
            this.ActivateSetProcessEvent();
            this.TBContext.FireProcessEnd();
            this.HideOpaqueLayer();
        }

        /// <summary>
        /// 显示限制提示
        /// </summary>
        public override void ShowSizeLimitTip()
        {
            //获取导入文件大小限制
            int filePDFSize = this.TBContext.BasicDB.GetFileSizeLimit(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.DisplayType, "pdf");
            // Two limits are read: one for PDFs and one under the key "ext" for other files. If
            // they differ, the hint names both; for example, 50 and 20 produce a message citing
            // 50M for PDFs and 20M for the rest.
            int fileExtSize = this.TBContext.BasicDB.GetFileSizeLimit(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.DisplayType, "ext");
            string tipMsg = "PDF请导入不大于" + filePDFSize.ToString() + "M的文件，其他文件请导入不大于" + fileExtSize.ToString() + "M的文件";
            // When both limits are equal, a single figure is shown, worded around automatic
            // compression if Word image compression is enabled.
            if (filePDFSize == fileExtSize)
            {
                if (this.TBContext.BasicDB.EnableCompressWordImage)
                {
                    tipMsg = "导入文档时如大于" + filePDFSize.ToString() + "M工具可自行压缩";
                }
                else
                {
                    tipMsg = "请导入不大于" + filePDFSize.ToString() + "M的文件";
                }

            }
            string useZBTempCode = this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
            if ("JSBZGCZBHSHA001java" == useZBTempCode && "方案设计文件" == this.OpenNodeName)
            {
                tipMsg = "请导入不大于200M的文件";
            }
            PictureBox pbTip = new PictureBox();
            pbTip.AutoSize = true;
            pbTip.Image = Resources.MaterialTip;
            Label lblTip = new Label();
            lblTip.Text = tipMsg;
            lblTip.Font = new Font("微软雅黑", 11, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblTip.ForeColor = Color.FromArgb(249, 143, 36);
            lblTip.Margin = new Padding(0, 4, 5, 0);
            lblTip.AutoSize = true;
            // The tooltip repeats the text so a long hint stays readable if the label is clipped.
            ToolTip toolTip = new ToolTip();
            //设置按钮的工具提示文本
            toolTip.SetToolTip(lblTip, tipMsg);
            fpanTip.Controls.Add(lblTip);
            fpanTip.Controls.Add(pbTip);
        }


        /// <summary>
        /// Finds this node's TBFileMx in the template XML, or null.
        /// </summary>
        private XmlNode GetTemplateFileNode()
        {
            // The template path is built as StartupPath\area\ZBFiles\code-DQInfo-name.xml, and
            // PbzbPath serves as the fallback when that file is absent.
            string filePath = Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\ZBFiles\\" + this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "-" + this.TBContext.DQInfo + "-" + this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempName + ".xml";
            //不存在则下载固定模板（同样存在问题，可能已经被更换了，只是没在数据库替换）
            if (!File.Exists(filePath))
            {
                filePath = this.TBContext.ProjectFileInfo.PbzbPath;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            // Returns the first TBFileMx under TBFileTender whose FileCatalog attribute matches
            // this control's catalog, or null if there is none.
            return doc.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + this.FileCatalog + "']");
        }

        /// <summary>
        /// 根据当前登录用户权限显示操作按钮
        /// </summary>
        private void SetButtonView_GLT()
        {
            // Edit rights come from the system settings; the download button is hidden when there
            // is no template entry or its FileBase64 attribute decodes to no bytes.
            btnEdit.Visible = SystemInfo.IsAllowEdit();
            XmlNode node = GetTemplateFileNode();
            if (node == null)
            {
                btnStartImportFile.Visible = false;
                return;
            }
            //该文件（招投标-招标文件）是否存在下载文件
            if (Convert.FromBase64String(node.Attributes["FileBase64"].Value).Length == 0)
            {
                btnStartImportFile.Visible = false;
            }
        }

        protected override void btnStartImportFile_Click(object sender, EventArgs e)
        {
            // This uses the same condition as ShowLoad, so the download behavior matches the load
            // path chosen there.
            if (!string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && this.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") != "新点")
            {
                // As in SetButtonView_GLT, a missing node ends the handler.
                XmlNode node = GetTemplateFileNode();
                if (node == null)
                {
                    return;
                }
                // The template document is stored inline as Base64 in the XML, and its FileName
                // attribute supplies the default save name.
                byte[] arr = Convert.FromBase64String(node.Attributes["FileBase64"].Value);
                saveFileDialog2.Filter = "支持文件类型(*.doc)|*.doc";
                string strFilename = node.Attributes["FileName"].Value.ToString();
                saveFileDialog2.FileName = strFilename;
                if (saveFileDialog2.ShowDialog() == DialogResult.OK)
                {
                    // An empty template still gets written out as an empty file after the notice,
                    // so the user has a file to fill in and import.
                    if (arr.Length == 0)
                    {
                        MsgBox.ShowInformation("导出的模板里是空白：因代理未设置模板，需自行根据招标/答疑文件要求编辑文档后再导入!");
                    }
                    if (File.Exists(saveFileDialog2.FileName))
                    {
                        File.WriteAllBytes(saveFileDialog2.FileName, arr);
                    }
                    else
                    {
                        File.WriteAllBytes(saveFileDialog2.FileName, arr);
                    }
                    MsgBox.ShowInformation("已成功导出原始文档!");
                }
            }
            else
            {
                // Projects outside the condition use the base class's download handling.
                base.btnStartImportFile_Click(sender, e);
            }


        }

    }


}
