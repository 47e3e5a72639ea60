using DSkin.Controls;
using TorveRex.Detection.Properties;
using TalreNex.Controls;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    partial class NoCATips
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picNoCA = new DSkin.Controls.DSkinPictureBox();
            this.lblNoCATip = new DSkin.Controls.DSkinLabel();
            this.btnSkipCACheck = new TalreNex.Controls.WhiteBlueButton();
            this.btnCACheck = new TalreNex.Controls.BlueButton();
            this.SuspendLayout();
            this.picNoCA.Image = global::TorveRex.Detection.Properties.Resources.picNoCA;
            this.picNoCA.Images = new System.Drawing.Image[] {
                global::TorveRex.Detection.Properties.Resources.picNoCA};
            this.picNoCA.Location = new System.Drawing.Point(214, 50);
            this.picNoCA.Name = "picNoCA";
            this.picNoCA.Size = new System.Drawing.Size(161, 150);
            this.picNoCA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picNoCA.TabIndex = 0;
            this.picNoCA.Text = "dSkinPictureBox1";
            this.lblNoCATip.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoCATip.ForeColor = System.Drawing.Color.Red;
            this.lblNoCATip.Location = new System.Drawing.Point(193, 206);
            this.lblNoCATip.Name = "lblNoCATip";
            this.lblNoCATip.Size = new System.Drawing.Size(210, 28);
            this.lblNoCATip.TabIndex = 1;
            this.lblNoCATip.Text = "未检测到数字证书UKey";
            this.btnSkipCACheck.AutoSize = false;
            this.btnSkipCACheck.ButtonBorderWidth = 1;
            this.btnSkipCACheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSkipCACheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSkipCACheck.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSkipCACheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnSkipCACheck.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnSkipCACheck.HoverImage = null;
            this.btnSkipCACheck.Location = new System.Drawing.Point(174, 262);
            this.btnSkipCACheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnSkipCACheck.Name = "btnSkipCACheck";
            this.btnSkipCACheck.NormalImage = null;
            this.btnSkipCACheck.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnSkipCACheck.PressedImage = null;
            this.btnSkipCACheck.Radius = 4;
            this.btnSkipCACheck.ShowButtonBorder = true;
            this.btnSkipCACheck.Size = new System.Drawing.Size(94, 32);
            this.btnSkipCACheck.TabIndex = 2;
            this.btnSkipCACheck.Text = "跳过检测";
            this.btnSkipCACheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSkipCACheck.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSkipCACheck.TextPadding = 0;
            this.btnSkipCACheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSkipCACheck.Click += new System.EventHandler(this.btnSkipCACheck_Click);
            this.btnCACheck.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCACheck.ButtonBorderWidth = 1;
            this.btnCACheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCACheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCACheck.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCACheck.ForeColor = System.Drawing.Color.White;
            this.btnCACheck.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCACheck.HoverImage = null;
            this.btnCACheck.Location = new System.Drawing.Point(329, 262);
            this.btnCACheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnCACheck.Name = "btnCACheck";
            this.btnCACheck.NormalImage = null;
            this.btnCACheck.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCACheck.PressedImage = null;
            this.btnCACheck.Radius = 4;
            this.btnCACheck.ShowButtonBorder = true;
            this.btnCACheck.Size = new System.Drawing.Size(94, 32);
            this.btnCACheck.TabIndex = 3;
            this.btnCACheck.Text = "检测";
            this.btnCACheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCACheck.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCACheck.TextPadding = 0;
            this.btnCACheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCACheck.Click += new System.EventHandler(this.btnCACheck_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnCACheck);
            this.Controls.Add(this.btnSkipCACheck);
            this.Controls.Add(this.lblNoCATip);
            this.Controls.Add(this.picNoCA);
            this.Name = "CARetryControl";
            this.Size = new System.Drawing.Size(592, 351);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DSkinPictureBox picNoCA;
        private DSkinLabel lblNoCATip;
        private WhiteBlueButton btnSkipCACheck;
        private BlueButton btnCACheck;
    }
}
