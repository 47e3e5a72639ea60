/*
 * Builds a watermark dialog around a PDF. It previews each setting change by copying the source
 * PDF to a new temp file, stamping a text or image watermark on it with WatermarkHelper, and
 * reopening it in the viewer. ShowLoad must run first: it sets TempPath, restores any earlier
 * WatermarkEntity into the controls and wires the handlers the designer leaves unwired. Three
 * values are shared between handlers: lblSelColor.Text holds the chosen colour as an ARGB integer
 * string, the radio buttons hold type and rotation, and tbOpacity holds opacity as 0–100.
 * BtnConfig_Click renders once more, copies the result to TargetPath and stores the settings back
 * in watermarkset.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.PDFComponent
{
    public partial class frmWatermarkSet : BaseForm
    {
        /// <summary>
        /// Source PDF. It is only read and copied and is never written.
        /// </summary>
        public string PdfPath;
        /// <summary>
        /// Path of the PDF currently shown in the preview. Every refresh points it at a new file
        /// under the PDFWatermarktmp folder.
        /// </summary>
        public string TempPath;
        /// <summary>
        /// Destination that the final watermarked copy is written to when the user confirms.
        /// </summary>
        public string TargetPath;

        /// <summary>
        /// Settings passed in to restore an earlier choice. On confirm it is replaced with a new
        /// entity built from the controls.
        /// </summary>
        public WatermarkEntity watermarkset;
        protected ICommonable _common = new BaseForm();

        public frmWatermarkSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public override void ShowLoad()
        {
            // Without a readable source PDF the dialog is left empty and none of the handlers
            // below get wired.
            if (string.IsNullOrEmpty(PdfPath) || !File.Exists(PdfPath)) return;
            DirectoryOpi.TruncateDirPath(base.TBContext.FileTmpPath + "\\PDFWatermarktmp", true);
            TempPath = base.TBContext.FileTmpPath + @"\PDFWatermarktmp\" + DateTime.Now.ToString("yyyyMMddHHmmssFFFF") + ".pdf";
            if (watermarkset != null)
            {
                // Any WaterType other than the text label selects the image mode.
                this.rbtType_1.Checked = (this.watermarkset.WaterType == "文本水印");
                this.rbtType_2.Checked = (this.watermarkset.WaterType != "文本水印");
                this.selImage.Text = this.watermarkset.WaterImagePath;
                this.txtText.Text = this.watermarkset.WaterText;
                this.lblSelColor.Text = this.watermarkset.ColorFillInt.ToString();
                // A stored colour that matches one of the three swatches checks that swatch. Any
                // other value only goes to the colour panel, while lblSelColor already holds the
                // number.
                if (this.watermarkset.ColorFillInt == Color.Red.ToArgb())
                {
                    this.checkColor_Red.Checked = true;
                }
                else if (this.watermarkset.ColorFillInt == Color.Black.ToArgb())
                {
                    this.checkColor_Black.Checked = true;
                }
                else if (this.watermarkset.ColorFillInt == Color.LightGray.ToArgb())
                {
                    this.checkColor_Gray.Checked = true;
                }
                else
                {
                    this.pickColor.SelectedColor = Color.FromArgb(this.watermarkset.ColorFillInt);
                }
                // Only 90 and 45 are recognised; any other stored rotation falls back to 0.
                switch (this.watermarkset.Rotation)
                {
                    default: this.rbtDir_1.Checked = true; break;
                    case 90: this.rbtDir_2.Checked = true; break;
                    case 45: this.rbtDir_3.Checked = true; break;
                }
                // Opacity is stored as 0–1 and scaled to the 0–100 track bar, e.g. 0.3 becomes 30.
                // Setting the value fires the designer-wired ValueChanged handler, which
                // re-renders.
                this.tbOpacity.Value = Convert.ToInt32(this.watermarkset.Opacity * 100f);
                this.RefreshPdfView();
            }
            else
            {
                // With nothing to restore, black is the default colour. Its ARGB value is put into
                // lblSelColor because RefreshPdfView parses that text.
                this.checkColor_Black.Checked = true;
                this.lblSelColor.Text = this.checkColor_Black.CheckRectBackColorNormal.ToArgb().ToString();
                // The first preview shows the unwatermarked source, because no text has been
                // entered yet.
                File.Copy(PdfPath, TempPath, true);
                this.fileShowCtl1.ShowFile(TempPath);
            }
            // Called directly because the designer's initial Checked values don't show or hide the
            // text and image rows.
            this.RbtType_CheckStateChanged(null, null);
            this.txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtText_KeyUp);
            // The swatch handlers are attached only after the restore above, so restoring a swatch
            // does not run CheckColor_CheckStateChanged.
            this.checkColor_Black.CheckStateChanged += new System.EventHandler(this.CheckColor_CheckStateChanged);
            this.checkColor_Gray.CheckStateChanged += new System.EventHandler(this.CheckColor_CheckStateChanged);
            this.checkColor_Red.CheckStateChanged += new System.EventHandler(this.CheckColor_CheckStateChanged);
        }

        private void TxtText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.RefreshPdfView();
            }
            // The cap is applied after a possible Enter refresh, so that refresh uses the
            // untruncated text. Typing a 31st character cuts the text back to 30.
            if (txtText.Text.Length >= 30)
            {
                txtText.Text = txtText.Text.Substring(0, 30);
            }
        }

        private void RbtType_CheckStateChanged(object sender, System.EventArgs e)
        {
            this.pnlTextLine.Visible = this.rbtType_1.Checked;
            this.pnlImageLine.Visible = this.rbtType_2.Checked;
        }

        /// <summary>
        /// Makes the three swatches behave as one exclusive group and records the chosen colour.
        /// </summary>
        private void CheckColor_CheckStateChanged(object sender, EventArgs e)
        {
            // Detached so that setting the other boxes' Checked below does not re-enter this
            // handler.
            checkColor_Black.CheckStateChanged -= new System.EventHandler(CheckColor_CheckStateChanged);
            checkColor_Gray.CheckStateChanged -= new System.EventHandler(CheckColor_CheckStateChanged);
            checkColor_Red.CheckStateChanged -= new System.EventHandler(CheckColor_CheckStateChanged);
            var senderCheck = sender as DSkinCheckBox;
            // Unchecking a swatch changes nothing, so lblSelColor keeps the previous colour.
            if (senderCheck.Checked)
            {
                checkColor_Black.Checked = senderCheck.Name == "checkColor_Black";
                checkColor_Gray.Checked = senderCheck.Name == "checkColor_Gray";
                checkColor_Red.Checked = senderCheck.Name == "checkColor_Red";
                lblSelColor.Text = senderCheck.CheckRectBackColorNormal.ToArgb().ToString();
                RefreshPdfView();
            }
            checkColor_Black.CheckStateChanged += new System.EventHandler(CheckColor_CheckStateChanged);
            checkColor_Gray.CheckStateChanged += new System.EventHandler(CheckColor_CheckStateChanged);
            checkColor_Red.CheckStateChanged += new System.EventHandler(CheckColor_CheckStateChanged);
        }

        private void LinkMore_MouseLeave(object sender, EventArgs e)
        {
            this.SetPickColorVisible();
        }

        private void LinkMore_MouseEnter(object sender, EventArgs e)
        {
            this.SetPickColorVisible();
        }

        /// <summary>
        /// The picker stays open while the mouse is over either the link or the panel. Both
        /// controls' enter and leave events call this, so moving from link to panel keeps it
        /// visible.
        /// </summary>
        private void SetPickColorVisible()
        {
            bool flag = this.linkMore.RectangleToScreen(this.linkMore.ClientRectangle).Contains(Control.MousePosition);
            bool flag2 = this.pickColor.RectangleToScreen(this.pickColor.ClientRectangle).Contains(Control.MousePosition);
            this.pickColor.Visible = (flag || flag2);
        }

        private void PickColor_SelectedColorChanged(object sender, EventArgs e)
        {
            Color selectedColor2 = ((DSkinColorSelectPanel)sender).SelectedColor;
            this.lblSelColor.Text = selectedColor2.ToArgb().ToString();
            // Clears all swatches. CheckColor_CheckStateChanged ignores unchecks, so the picked
            // colour in lblSelColor is not overwritten.
            this.checkColor_Black.Checked = (this.checkColor_Red.Checked = (this.checkColor_Gray.Checked = false));
            this.RefreshPdfView();
        }

        private void RefreshPdfView()
        {
            string wordText = this.txtText.Text;
            // Renders nothing while the active mode lacks its text or an existing image file; the
            // viewer keeps its last PDF.
            if (this.rbtType_1.Checked && string.IsNullOrEmpty(wordText)) return;
            if (this.rbtType_2.Checked && string.IsNullOrEmpty(selImage.Text)) return;
            if (this.rbtType_2.Checked && !File.Exists(selImage.Text)) return;
            // Font size passed to the text watermark; BtnConfig_Click saves the same 24 as
            // FontSize.
            int n = 24;
            int rotation = 0;
            if (this.rbtDir_1.Checked)
            {
                rotation = 0;
            }
            else if (this.rbtDir_2.Checked)
            {
                rotation = 90;
            }
            else if (this.rbtDir_3.Checked)
            {
                rotation = 45;
            }
            // A new GUID file per render, so no earlier preview file is reused.
            TempPath = base.TBContext.FileTmpPath + @"\PDFWatermarktmp\" + Guid.NewGuid().ToString() + ".pdf";
            File.Copy(this.PdfPath, this.TempPath, true);
            // Track bar 0–100 becomes 0–1, e.g. 30 gives 0.3.
            float opacity = (float)this.tbOpacity.Value / 100f;
            if (this.rbtType_1.Checked)
            {
                // lblSelColor must hold a valid integer here; Convert.ToInt32 of, say,
                // Color.Black.ToArgb() text gives -16777216.
                WatermarkHelper.InsertTxtWatermark(this.PdfPath, this.TempPath, wordText, Convert.ToInt32(this.lblSelColor.Text), n, rotation, opacity);
            }
            else
            {
                WatermarkHelper.InsertImageWatermark(this.PdfPath, this.TempPath, this.selImage.Text, rotation, opacity);
            }
            this.fileShowCtl1.CloseFile();
            this.fileShowCtl1.ShowFile(this.TempPath);
        }

        private void TbOpacity_ValueChanged(object sender, EventArgs e)
        {
            this.RefreshPdfView();
        }

        /// <summary>
        /// ValueChanged is detached on MouseMove and reattached here, so dragging renders once on
        /// release instead of once per step.
        /// </summary>
        private void TbOpacity_MouseUp(object sender, MouseEventArgs e)
        {
            this.tbOpacity.ValueChanged += new System.EventHandler(this.TbOpacity_ValueChanged);
            this.RefreshPdfView();
        }

        /// <summary>
        /// Wired to all three direction buttons, so a switch fires for both the button losing and
        /// the button gaining the check.
        /// </summary>
        private void RbtDir_CheckStateChanged(object sender, EventArgs e)
        {
            this.RefreshPdfView();
        }

        private void BtnConfig_Click(object sender, EventArgs e)
        {
            if (rbtType_1.Checked && string.IsNullOrEmpty(txtText.Text))
            {
                MsgBox.ShowInformation("请输入水印文本");
                return;
            }
            if (rbtType_2.Checked && string.IsNullOrEmpty(selImage.Text))
            {
                MsgBox.ShowInformation("请选择水印图片");
                return;
            }
            if (this.rbtType_2.Checked && !File.Exists(selImage.Text))
            {
                MsgBox.ShowInformation("水印图片已经被删除或不存在");
                return;
            }
            // Falls back to black if no colour has been recorded.
            if (string.IsNullOrEmpty(lblSelColor.Text))
            {
                lblSelColor.Text = Color.Black.ToArgb().ToString();
            }
            watermarkset = new WatermarkEntity();
            watermarkset.WaterType = rbtType_1.Checked ? "文本水印" : "图片水印";
            watermarkset.WaterImagePath = rbtType_1.Checked ? "" : selImage.Text;
            watermarkset.WaterText = rbtType_1.Checked ? txtText.Text : "";
            watermarkset.FontSize = 24;
            watermarkset.ColorFillInt = Convert.ToInt32(this.lblSelColor.Text);
            int rotation = 0;
            if (this.rbtDir_1.Checked)
            {
                rotation = 0;
            }
            else if (this.rbtDir_2.Checked)
            {
                rotation = 90;
            }
            else if (this.rbtDir_3.Checked)
            {
                rotation = 45;
            }
            watermarkset.Rotation = rotation;
            watermarkset.Opacity = (float)this.tbOpacity.Value / 100f;
            // Renders once more so that TempPath holds a file matching the settings just saved.
            RefreshPdfView();
            DirectoryOpi.TruncateDirPath(Path.GetDirectoryName(TargetPath), true);
            File.Copy(TempPath, TargetPath, true);
            // The viewer is closed before the whole temp folder, including the shown file, is
            // deleted.
            fileShowCtl1.CloseFile();
            Directory.Delete(base.TBContext.FileTmpPath + "\\PDFWatermarktmp", true);
            this.DialogResult = DialogResult.OK;
        }

        private void SelImage_SelectFileClick(object sender, System.EventArgs e)
        {
            OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
            openFileDialogEx.Title = "选择水印图片";
            openFileDialogEx.Filter = "图片文件(*.jpg,*.png,*.bmp,*.gif)|*.jpg;*.png;*.bmp;*.gif";
            // The dialog runs through _common, and its FileName is then checked by CheckImage.
            openFileDialogEx = (OpenFileDialogEx)this._common.OpenFileDialogMock(openFileDialogEx, null);
            if (!this.CheckImage(openFileDialogEx.FileName))
            {
                return;
            }
            this.selImage.Text = openFileDialogEx.FileName;
            this.RefreshPdfView();
        }

        /// <summary>
        /// Returns false for an empty or missing path, or for an image wider or taller than 500
        /// pixels. Only the oversize case shows a message.
        /// </summary>
        public virtual bool CheckImage(string ImagePath)
        {
            if (string.IsNullOrEmpty(ImagePath) || !File.Exists(ImagePath))
            {
                return false;
            }
            using (FileStream fileStream = new FileStream(ImagePath, FileMode.Open, FileAccess.Read))
            {
                Image image = Image.FromStream(fileStream);
                fileStream.Close();
                // Each side is checked separately: 600×300 is rejected, while 500×500 passes.
                if (image.Width > 500 || image.Height > 500)
                {
                    MsgBox.ShowKnown("水印图片尺寸建议小于500*500");
                    return false;
                }
             }
            return true;
        }

        /// <summary>
        /// Fires on any mouse movement over the bar, not only while dragging; detaching an absent
        /// handler has no effect.
        /// </summary>
        private void TbOpacity_MouseMove(object sender, MouseEventArgs e)
        {
            this.tbOpacity.ValueChanged -= new System.EventHandler(this.TbOpacity_ValueChanged);
        }
    }
}
