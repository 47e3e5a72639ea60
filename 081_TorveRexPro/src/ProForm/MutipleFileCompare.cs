/*
 * Hosts an import control in the form's middle panel and exports a result grid to a CSV file.
 * ShowLoad stores the form as the shared instance, hides the top bar and docks the import control
 * to fill pnlMiddle. The top bar holds the Back and Export buttons. Back removes the result
 * control and hides the bar again. Export writes a header notice, the column titles and one line
 * per row of ucTBResult's grid, so ucTBResult must be assigned before Export is clicked.
 */
using System;
using DSkin.DirectUI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Component;
using DSkin.Controls;
using AlvorioWinLib.Common;
using System.IO;
using AlvorioWinLib.Checker;

namespace TorveRex.Pro.ProForm
{
    public class MutipleFileCompare : BaseForm
    {
        /// <summary>
        /// Defaults to a plain BaseForm. The ICommonable constructor replaces it, and export runs
        /// its save dialog through this object.
        /// </summary>
        protected ICommonable _common = new BaseForm();

        public ucTBResult ucTBResult;
        protected ucImportZBAndTB ucImportZBAndTB;

        /// <summary>
        /// Set lazily by Instance and overwritten by ShowLoad, so Instance returns the most
        /// recently loaded form.
        /// </summary>
        private static MutipleFileCompare _mutipleFileCompare;

        private System.ComponentModel.IContainer components;
        private DSkinPanel pnlTop;
        private TalreNex.Controls.BlueButton btnBack;
        private DSkinPanel pnlMiddle;
        private TalreNex.Controls.WhiteBlueButton btnExport;

        public static MutipleFileCompare Instance
        {
            get
            {
                if (_mutipleFileCompare == null)
                {
                    _mutipleFileCompare = new MutipleFileCompare();
                }
                return _mutipleFileCompare;
            }
        }

        public DSkinPanel PnlMiddle
        {
            get { return pnlMiddle; }
            set { pnlMiddle = value; }
        }

        public DSkinPanel PnlTop
        {
            get { return pnlTop; }
            set { pnlTop = value; }
        }

        public TalreNex.Controls.WhiteBlueButton BtnExport
        {
            get { return btnExport; }
            set { btnExport = value; }
        }
        

        public MutipleFileCompare()
        {
            InitializeComponent();
        }

        public MutipleFileCompare(ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }

        public override void ShowLoad()
        {
            // Any non-empty AdminPath app setting hides the Export button.
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["AdminPath"]))
            {
                btnExport.Visible = false;
            }
            this.pnlTop.Visible = false;
            _mutipleFileCompare = this;
            // The import control comes from TBContext and gets the same context and home form
            // before it is docked to fill pnlMiddle.
            ucImportZBAndTB = this.TBContext.GetExtType<TorveRex.Pro.Component.ucImportZBAndTB>(null);
            ucImportZBAndTB.TBContext = TBContext;
            ucImportZBAndTB.frmHomeBase = frmHomeBase;
            ucImportZBAndTB.Dock = DockStyle.Fill;
            ucImportZBAndTB.Title = this.moduleItem.ModuleName;
            this.pnlMiddle.Controls.Add(ucImportZBAndTB);
        
        }

       protected virtual  void BtnBack_Click(object sender, EventArgs e)
        {
            // ContainsKey matches a child control by its Name "ucTBResult". The control is only
            // detached here; ControlDispose disposes it.
            if (pnlMiddle.Controls.ContainsKey("ucTBResult"))
            {
                pnlMiddle.Controls.Remove(ucTBResult);
            }
            this.pnlTop.Visible = false;
        }

        protected virtual void BtnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "csv文件 (*.csv)|*.csv| 所有文件 (*.*)|*.*";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;
            dialog.Title = "导出比较结果";
            // The dialog returned by _common is the one used. An empty FileName means no file was
            // chosen.
            dialog = _common.SaveFileDialogMock(dialog);
            if (dialog.FileName != "")
            {
                Stream stream = dialog.OpenFile();
                // On .NET Framework, code page 0 selects the system default ANSI encoding.
                StreamWriter sWriter = new StreamWriter(stream, Encoding.GetEncoding(0));
                string strTitle = "";
                DataGridView rowmergeview = ucTBResult.rowMergeViewTBResult;
                try
                {
                    string strHead = "";
                    // A set CsvHead value is decoded with the key "CsvHead" and written only if
                    // the result is non-empty. When the setting is absent, a fixed notice line is
                    // written instead.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["CsvHead"]))
                    {
                        strHead = new CryptData().DeCode(System.Configuration.ConfigurationManager.AppSettings["CsvHead"], "CsvHead");
                        if (strHead != "")
                        {
                            sWriter.WriteLine(strHead);
                        }
                    }
                    else
                    {
                        strHead = "当前导出授权文件为非正式授权，测试授权开放试用！";
                        sWriter.WriteLine(strHead);
                    }

                    int colCount = rowmergeview.Columns.Count;
                    // A trailing column named IsRemark is left out of both the title line and the
                    // rows. A grid with no columns makes index -1 throw, which the catch reports
                    // as an export failure.
                    if ("IsRemark" == rowmergeview.Columns[colCount - 1].Name)
                    {
                        colCount--;
                    }
                    for (int i = 0; i < colCount; i++)
                    {
                        if (i > 0)
                        {
                            strTitle += ",";
                        }
                        strTitle += rowmergeview.Columns[i].HeaderText;
                    }
                    sWriter.WriteLine(strTitle);
                    for (int j = 0; j < rowmergeview.Rows.Count; ++j)
                    {
                        string tempStr = "";
                        for (int k = 0; k < colCount; k++)
                        {
                            if (k > 0)
                            {
                                tempStr += ",";
                            }
                            // A null cell becomes an empty field, so the column count per line
                            // stays fixed.
                            if (rowmergeview.Rows[j].Cells[k].Value == null)
                            {
                                tempStr += "";
                            }
                            else
                            {
                                // Commas are stripped from every value, and a value that had
                                // commas is also quoted. For example, " 1,234 " becomes "1234"
                                // with quotes.
                                if (rowmergeview.Rows[j].Cells[k].Value.ToString().Contains(","))
                                {
                                    tempStr += '"' + rowmergeview.Rows[j].Cells[k].Value.ToString().Trim().Replace(",", "") + '"';
                                }
                                else
                                {
                                    tempStr += rowmergeview.Rows[j].Cells[k].Value.ToString().Trim().Replace(",", "") + "";
                                }
                            }
                        }
                        sWriter.WriteLine(tempStr);
                    }

                    // Closing here flushes the file before the success message and Explorer run.
                    // The second Close in finally does nothing further.
                    sWriter.Close();
                    stream.Close();
                    MsgBox.ShowInformation("导出成功");
                    // Explorer's /select argument opens the folder with the exported file
                    // highlighted.
                    ComFunction.CallAppExRun("explorer", "/select," + dialog.FileName, true);
                }
                catch (Exception)
                {
                    MsgBox.ShowError("导出失败");
                }
                finally
                {
                    sWriter.Close();
                    stream.Close();
                }
            }
            else
            {
                MsgBox.ShowInformation("导出失败，未选择保存文件地址");
            }
        }

        /// <summary>
        /// Disposes the hosted import and result controls, skipping any that were never created.
        /// </summary>
        public override void ControlDispose()
        {
            if (ucImportZBAndTB != null)
            {
                ucImportZBAndTB.Dispose();
            }
            if (ucTBResult!=null)
            {
                ucTBResult.Dispose();
            }
        }
         /// <summary>
         /// Releases designer-held components before the base form's own disposal.
         /// </summary>
         protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts pnlTop, docked to the top with Back and Export, and pnlMiddle, filling the rest,
        /// inside mainPanel, and wires both button click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MutipleFileCompare));
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.btnExport = new TalreNex.Controls.WhiteBlueButton();
            this.btnBack = new TalreNex.Controls.BlueButton();
            this.pnlMiddle = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1104, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            this.mainPanel.Controls.Add(this.pnlMiddle);
            this.mainPanel.Controls.Add(this.pnlTop);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(18);
            this.mainPanel.Size = new System.Drawing.Size(1104, 606);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.btnExport);
            this.pnlTop.Controls.Add(this.btnBack);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(18, 18);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(1068, 65);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Text = "";
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = false;
            this.btnExport.ButtonBorderWidth = 1;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExport.DuiBackgroundRender.Radius = 4;
            this.btnExport.DuiBackgroundRender.RenderBorders = true;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExport.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnExport.HoverImage = null;
            this.btnExport.Location = new System.Drawing.Point(90, 18);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = null;
            this.btnExport.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnExport.PressedImage = null;
            this.btnExport.Radius = 4;
            this.btnExport.ShowButtonBorder = true;
            this.btnExport.Size = new System.Drawing.Size(60, 32);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "导出";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnExport.TextPadding = 0;
            this.btnExport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // btnBack
            // 
            this.btnBack.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(18, 18);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(60, 32);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "返回";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.White;
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(18, 83);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMiddle.RightBottom")));
            this.pnlMiddle.Size = new System.Drawing.Size(1068, 505);
            this.pnlMiddle.TabIndex = 1;
            this.pnlMiddle.Text = "";
            // 
            // MutipleFileCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1104, 654);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "MutipleFileCompare";
            this.Text = "对比";
            this.mainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
