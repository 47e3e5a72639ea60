/*
 * A WinForms user control that attaches a Word or PDF document as a single PDF under the template
 * path, shows it in an embedded viewer, and deletes it again. Adding a file closes the viewer's
 * current file, builds FilePath from FileName, copies or converts the chosen file there, shows it,
 * saves it through TBContext.ProjectFileInfo and calls ClearGenPDF on the owning frmXMLQD.
 * Deleting closes the viewer, removes the saved record and switches back to the empty-state panel.
 * TBContext and frmXMLQD are dereferenced without null checks, so both must be assigned before
 * either button is clicked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TalreNex.Controls;
using TorveRex.UI.Properties;

namespace ElroNo.QDManage
{

    public class QDExcelIn : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// FileName becomes the base name of the stored PDF, and FileType is passed unchanged to
        /// SavePDF. FilePath is not set here; it stays null until an add succeeds in reaching its
        /// path assignment or an outside caller sets it.
        /// </summary>
        public QDExcelIn(string fileName,string fileType)
        {
            InitializeComponent();
            this.FileName = fileName;
            this.FileType = fileType;
        }

        private int convertPos;
        private TBContext _tbContext = null;
        private string _fileCatalog = null;
        private frmXMLQD _frmXMLQD = null;

        private System.ComponentModel.IContainer components = null;
        public TorveRex.Bizlogic.Component.FileShowCtl basePdfWord;
        private System.Windows.Forms.Panel panel2;
        private DSkin.Controls.DSkinPanel panMenu;
        protected TalreNex.Controls.OrangeLabel tipCover;
        protected TalreNex.Controls.WhiteRedButton btnDelWord;
        protected TalreNex.Controls.BlueButton btnAddWord;
        protected DSkin.Controls.DSkinPanel pnlNoFile;
        private DSkin.Controls.DSkinLabel lblNoFileTip;
        private DSkin.Controls.DSkinPictureBox picBoxNoFile;

        public TBContext TBContext
        {
            set { _tbContext = value; }
            get { return _tbContext; }
        }

        public string FileCatalog
        {
            set { _fileCatalog = value; }
            get { return _fileCatalog; }
        }

        public frmXMLQD frmXMLQD
        {
            set { _frmXMLQD = value; }
            get { return _frmXMLQD; }
        }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public string FileType { get; set; }

        private void c_logOutput(string log,int per)
        {
            TBContext.FireDoProcess(log, convertPos, "", -1, false);
            // DoEvents pumps the message loop so the progress text can repaint while this runs on
            // the UI thread.
            Application.DoEvents();
        }

        private void QDExcelIn_Load(object sender, EventArgs e)
        {
            if (this.Tag != null)
            {
                // The label shows the default no-file text followed by Tag's text, so a Tag of "X"
                // gives the default text with "X" appended.
                lblNoFileTip.Text = "当前菜单未生成" + (this.Tag == null ? "" : this.Tag.ToString());
            }           
        }

        private void btnAddWord_Click(object sender, EventArgs e)
        {
            TalreNex.Controls.OpenFileDialogEx openFile = new TalreNex.Controls.OpenFileDialogEx();
            openFile.FileName = "";

            // The filter pattern accepts .doc, .pdf and .docx; the branches below pick the
            // handling by extension.
            openFile.Filter = "word文件（*.doc,*.docx）|*.doc;*.pdf;*.docx";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                //先关闭控件中已加载的文件,避免和"获取销毁PDF文档"在另一个线程里同时进行
                basePdfWord.CloseFile();

                // The target is always template path, backslash, FileName, ".pdf". For example,
                // FileName "A" gives "<template>\A.pdf", and both branches write to this one path.
                this.FilePath = TBContext.GetTemplatePath() + @"\" + FileName + ".pdf";
                string selectedFile = openFile.FileName;
                try
                {
                    TBContext.FireInitProcessBar("开始捕获PDF文档...", 0, 100, ProcessEventArgs.SowType.PERCENT, false, "", null);
                    // The extension is compared after ToLower, so ".PDF" and ".pdf" take the same
                    // branch.
                    if (selectedFile.ToLower().EndsWith(".pdf"))
                    {
                        try
                        {
                            // An encrypted PDF is rejected, and a check that throws is logged and
                            // treated as unreadable. Both cases return before the target file is
                            // touched.
                            if (ComFunction.CheckPDFHasPassword(selectedFile))
                            {
                                MsgBox.ShowWarning("请选择未加密的PDF文件");
                                TBContext.FireProcessEnd();
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            TorveRex.Bizlogic.Golobal.Log.Error("选取PDF文件" + ex.Message);
                            MsgBox.ShowWarning("云平台签署文件请使用插卡方式读写, 请检查'" + Path.GetFileName(selectedFile));
                            TBContext.FireProcessEnd();
                            return;
                        }
                        //增强工具,先复制pdf  促使pdfname显示为目标名字
                        if (File.Exists(FilePath))
                        {
                            File.Delete(FilePath);
                        }
                        // The existing target is deleted first, then the copy is made with
                        // overwrite enabled.
                        System.IO.File.Copy(selectedFile, FilePath, true);
                    }
                    else if (selectedFile.ToLower().EndsWith(".doc") || selectedFile.ToLower().EndsWith(".docx"))
                    {
                        ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
                        // A non-empty result is the conversion's error text. The method returns
                        // after showing it, and the finally block still ends the progress display.
                        string result = proxy.ConvertFile2PDF(selectedFile, this.FilePath, true, true);
                        if (!string.IsNullOrEmpty(result))
                        {
                            MsgBox.ShowError(result);
                            return;
                        }
                    }
                    // This step is reached only once a file exists at FilePath. It shows the
                    // viewer, loads the file, saves the record, then clears the parent's generated
                    // PDF.
                    SetTabPageView(true);
                    basePdfWord.ShowFile(this.FilePath, false, "");
                    this.TBContext.ProjectFileInfo.SavePDF(FileName, this.FileCatalog, this.FilePath, this.FileType, "");
                    this._frmXMLQD.ClearGenPDF();
                }
                catch (Exception ex)
                {
                    // Under Office version "14.0", a message containing that COM error code gets
                    // patch advice instead. Messages containing either of the two checked texts
                    // are not shown, and all other messages are shown as they are.
                    if (SystemInfo.GetOfficeVersion() == "14.0" && ex.Message.ToLower().ToString().Contains("0x80010108"))
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("0x80010108, The object invoked has disconnected from its clients ", ex);
                        MsgBox.ShowError("选上传的Doc文件转换为PDF文件失败，建议您下载Microsoft Office 2010 SP2 (KB2687461)补丁。");
                    }
                    else if (!ex.Message.ToString().Contains("当新建一个工具时"))
                    {
                        if (!ex.Message.ToString().Contains("今天生成的文件超过上限"))
                        {
                            MsgBox.ShowError(ex.Message);
                        }
                    }
                }
                finally
                {
                    TBContext.FireProcessEnd();
                }
            }
        }

        #region 删除当前的文件
        private void btnDelWord_Click(object sender, EventArgs e)
        {
            // Deletion runs only when the user confirms and FilePath is set. FilePath itself is
            // left unchanged afterwards.
            if (MsgBox.ShowQuestionYesNo("您确定要删除 " + this.FileName + " 吗？"))
            {
                if (!string.IsNullOrEmpty(this.FilePath))
                {
                    //增加报表或者清单时先关闭PDF、因为如果同一的话在非增强工具的情况下会有锁冲突（由于无法读取）
                    this.basePdfWord.CloseFile();
                   
                        TBContext.ProjectFileInfo.DeletePDF(this.FileName, this.FileCatalog);

                    this._frmXMLQD.ClearGenPDF();
                  
                    SetTabPageView(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// True shows the viewer, hides the empty-state panel and removes the menu's bottom border;
        /// false does the reverse with a 1-pixel border.
        /// </summary>
        public void SetTabPageView(bool finish)
        {
            this.basePdfWord.Visible = finish;
            this.pnlNoFile.Visible = !finish;
            this.panMenu.Borders.BottomWidth = finish ? 0 : 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the 48-pixel menu is docked at the top, the viewer sits below it, and
        /// the no-file panel is anchored to nothing. That panel is added first, so it is front-most
        /// in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QDExcelIn));
            this.basePdfWord = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panMenu = new DSkin.Controls.DSkinPanel();
            this.tipCover = new TalreNex.Controls.OrangeLabel();
            this.btnDelWord = new TalreNex.Controls.WhiteRedButton();
            this.btnAddWord = new TalreNex.Controls.BlueButton();
            this.pnlNoFile = new DSkin.Controls.DSkinPanel();
            this.lblNoFileTip = new DSkin.Controls.DSkinLabel();
            this.picBoxNoFile = new DSkin.Controls.DSkinPictureBox();
            this.panMenu.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePdfWord
            // 
            this.basePdfWord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basePdfWord.BackColor = System.Drawing.Color.FromArgb(189, 219, 255);
            this.basePdfWord.BZTCode = null;
            this.basePdfWord.Location = new System.Drawing.Point(0, 48);
            this.basePdfWord.Name = "basePdfWord";
            this.basePdfWord.PDFViewMode = 6;
            this.basePdfWord.Size = new System.Drawing.Size(950, 376);
            this.basePdfWord.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 620);
            this.panel2.TabIndex = 6;
            // 
            // panMenu
            // 
            this.panMenu.BackColor = System.Drawing.Color.Transparent;
            this.panMenu.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panMenu.Controls.Add(this.tipCover);
            this.panMenu.Controls.Add(this.btnDelWord);
            this.panMenu.Controls.Add(this.btnAddWord);
            this.panMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMenu.Location = new System.Drawing.Point(0, 0);
            this.panMenu.Name = "panMenu";
            this.panMenu.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMenu.RightBottom")));
            this.panMenu.Size = new System.Drawing.Size(950, 48);
            this.panMenu.TabIndex = 4;
            this.panMenu.Text = "";
            // 
            // tipCover
            // 
            this.tipCover.AutoEllipsis = true;
            this.tipCover.AutoSize = false;
            this.tipCover.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tipCover.ForeColor = System.Drawing.Color.FromArgb(252, 175, 49);
            this.tipCover.Location = new System.Drawing.Point(150, 14);
            this.tipCover.Margin = new System.Windows.Forms.Padding(0);
            this.tipCover.Name = "tipCover";
            this.tipCover.Size = new System.Drawing.Size(596, 21);
            this.tipCover.TabIndex = 4;
            this.tipCover.Text = "";
            this.tipCover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tipCover.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnDelWord
            // 
            this.btnDelWord.ButtonBorderWidth = 1;
            this.btnDelWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelWord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelWord.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(246, 86, 55);
            this.btnDelWord.DuiBackgroundRender.Radius = 4;
            this.btnDelWord.DuiBackgroundRender.RenderBorders = true;
            this.btnDelWord.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelWord.ForeColor = System.Drawing.Color.FromArgb(246, 86, 55);
            this.btnDelWord.HoverColor = System.Drawing.Color.FromArgb(255, 246, 244);
            this.btnDelWord.HoverImage = null;
            this.btnDelWord.Location = new System.Drawing.Point(78, 8);
            this.btnDelWord.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelWord.Name = "btnDelWord";
            this.btnDelWord.NormalImage = null;
            this.btnDelWord.PressColor = System.Drawing.Color.FromArgb(255, 246, 244);
            this.btnDelWord.PressedImage = null;
            this.btnDelWord.Radius = 4;
            this.btnDelWord.ShowButtonBorder = true;
            this.btnDelWord.Size = new System.Drawing.Size(60, 32);
            this.btnDelWord.TabIndex = 2;
            this.btnDelWord.Text = "";
            this.btnDelWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelWord.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDelWord.TextPadding = 0;
            this.btnDelWord.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelWord.Click += new System.EventHandler(this.btnDelWord_Click);
            // 
            // btnAddWord
            // 
            this.btnAddWord.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddWord.ButtonBorderWidth = 1;
            this.btnAddWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddWord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddWord.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddWord.DuiBackgroundRender.Radius = 4;
            this.btnAddWord.DuiBackgroundRender.RenderBorders = true;
            this.btnAddWord.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddWord.ForeColor = System.Drawing.Color.White;
            this.btnAddWord.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddWord.HoverImage = null;
            this.btnAddWord.Location = new System.Drawing.Point(10, 8);
            this.btnAddWord.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddWord.Name = "btnAddWord";
            this.btnAddWord.NormalImage = null;
            this.btnAddWord.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddWord.PressedImage = null;
            this.btnAddWord.Radius = 4;
            this.btnAddWord.ShowButtonBorder = true;
            this.btnAddWord.Size = new System.Drawing.Size(60, 32);
            this.btnAddWord.TabIndex = 3;
            this.btnAddWord.Text = "";
            this.btnAddWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddWord.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAddWord.TextPadding = 0;
            this.btnAddWord.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddWord.Click += new System.EventHandler(this.btnAddWord_Click);
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlNoFile.Controls.Add(this.lblNoFileTip);
            this.pnlNoFile.Controls.Add(this.picBoxNoFile);
            this.pnlNoFile.Location = new System.Drawing.Point(349, 137);
            this.pnlNoFile.Name = "pnlNoFile";
            this.pnlNoFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNoFile.RightBottom")));
            this.pnlNoFile.Size = new System.Drawing.Size(253, 220);
            this.pnlNoFile.TabIndex = 5;
            // 
            // lblNoFileTip
            // 
            this.lblNoFileTip.AutoSize = false;
            this.lblNoFileTip.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoFileTip.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblNoFileTip.Location = new System.Drawing.Point(60, 191);
            this.lblNoFileTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblNoFileTip.Name = "lblNoFileTip";
            this.lblNoFileTip.Size = new System.Drawing.Size(190, 23);
            this.lblNoFileTip.TabIndex = 1;
            this.lblNoFileTip.Text = "当前菜单未生成";
            this.lblNoFileTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBoxNoFile
            // 
            this.picBoxNoFile.Image = Resources.noImportFile;
            this.picBoxNoFile.Images = new System.Drawing.Image[] {
        Resources.noImportFile};
            this.picBoxNoFile.Location = new System.Drawing.Point(0, 0);
            this.picBoxNoFile.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxNoFile.Name = "picBoxNoFile";
            this.picBoxNoFile.Size = new System.Drawing.Size(253, 185);
            this.picBoxNoFile.TabIndex = 0;
            // 
            // QDExcelIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlNoFile);
            this.Controls.Add(this.panMenu);
            this.Controls.Add(this.basePdfWord);
            this.Name = "QDExcelIn";
            this.Size = new System.Drawing.Size(950, 424);
            this.Load += new System.EventHandler(this.QDExcelIn_Load);
            this.panMenu.ResumeLayout(false);
            this.panMenu.PerformLayout();
            this.pnlNoFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
