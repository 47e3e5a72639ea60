using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public partial class OnePicButton
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.picBox.BackgroundImage = null;
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            
            this.components = new System.ComponentModel.Container();
            this.btnDel = new DSkin.Controls.DSkinButton();
            this.toolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.picBox = new DSkin.Controls.DSkinPictureBox();
            this.btnFinishConvert = new DSkin.Controls.DSkinButton();
            this.lblConvertInfo = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.BackgroundImage = global::TorveRex.Pro.Properties.Resources.delPic;
            this.btnDel.BaseColor = System.Drawing.Color.Transparent;
            this.btnDel.ButtonBorderColor = System.Drawing.Color.Empty;
            this.btnDel.ButtonBorderWidth = 1;
            this.btnDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDel.HoverColor = System.Drawing.Color.Empty;
            this.btnDel.HoverImage = null;
            this.btnDel.ImageSize = new System.Drawing.Size(16, 16);
            this.btnDel.Location = new System.Drawing.Point(201, 7);
            this.btnDel.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel.Name = "btnDel";
            this.btnDel.NormalImage = null;
            this.btnDel.PressColor = System.Drawing.Color.Empty;
            this.btnDel.PressedImage = null;
            this.btnDel.Radius = 0;
            this.btnDel.ShowButtonBorder = false;
            this.btnDel.Size = new System.Drawing.Size(24, 24);
            this.btnDel.TabIndex = 3;
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.TextPadding = 0;
            this.toolTip1.SetToolTip(this.btnDel, "点击删除");
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.OwnerDraw = true;
            this.toolTip1.ReshowDelay = 800;
            this.toolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picBox
            // 
            this.picBox.BackgroundImageLayout = ImageLayout.Zoom;
            this.picBox.Image = null;
            this.picBox.Images = null;
            this.picBox.Location = new System.Drawing.Point(15, 15);
            this.picBox.Margin = new System.Windows.Forms.Padding(0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(201, 201);
            this.picBox.TabIndex = 13;
            // 
            // btnFinishConvert
            // 
            this.btnFinishConvert.BackgroundImage = global::TorveRex.Pro.Properties.Resources.checkTitleRight;
            this.btnFinishConvert.BaseColor = System.Drawing.Color.Transparent;
            this.btnFinishConvert.ButtonBorderColor = System.Drawing.Color.Empty;
            this.btnFinishConvert.ButtonBorderWidth = 1;
            this.btnFinishConvert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinishConvert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFinishConvert.HoverColor = System.Drawing.Color.Empty;
            this.btnFinishConvert.HoverImage = null;
            this.btnFinishConvert.ImageSize = new System.Drawing.Size(16, 16);
            this.btnFinishConvert.Location = new System.Drawing.Point(15, 224);
            this.btnFinishConvert.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinishConvert.Name = "btnFinishConvert";
            this.btnFinishConvert.NormalImage = null;
            this.btnFinishConvert.PressColor = System.Drawing.Color.Empty;
            this.btnFinishConvert.PressedImage = null;
            this.btnFinishConvert.Radius = 0;
            this.btnFinishConvert.ShowButtonBorder = false;
            this.btnFinishConvert.Size = new System.Drawing.Size(23, 23);
            this.btnFinishConvert.TabIndex = 14;
            this.btnFinishConvert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFinishConvert.TextPadding = 0;
            this.toolTip1.SetToolTip(this.btnFinishConvert, "点击删除");
            this.btnFinishConvert.Visible = false;
            // 
            // lblConvertInfo
            // 
            this.lblConvertInfo.AutoSize = false;
            this.lblConvertInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblConvertInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(119)))), ((int)(((byte)(123)))));
            this.lblConvertInfo.Location = new System.Drawing.Point(41, 226);
            this.lblConvertInfo.Name = "lblConvertInfo";
            this.lblConvertInfo.Size = new System.Drawing.Size(175, 21);
            this.lblConvertInfo.TabIndex = 15;
            this.lblConvertInfo.Text = "图纸优化完成";
            this.lblConvertInfo.Visible = false;
            // 
            // OnePicButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblConvertInfo);
            this.Controls.Add(this.btnFinishConvert);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.picBox);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DuiBackgroundRender.BorderWidth = 0;
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OnePicButton";
            this.Size = new System.Drawing.Size(231, 257);
            this.Load += new System.EventHandler(this.OnePicButton_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public DSkin.Controls.DSkinButton btnDel;
        private DSkin.Controls.DSkinToolTip toolTip1;
        private DSkin.Controls.DSkinPictureBox picBox;
        public DSkin.Controls.DSkinButton btnFinishConvert;
        public DSkin.Controls.DSkinLabel lblConvertInfo;
    }
}
