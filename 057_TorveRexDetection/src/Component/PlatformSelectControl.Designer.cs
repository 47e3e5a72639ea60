using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI.Transform;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    partial class PlatformSelectControl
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
            DSkin.Controls.BlendColor blendColor1 = new DSkin.Controls.BlendColor();
            DSkin.Controls.BlendColor blendColor2 = new DSkin.Controls.BlendColor();
            DSkin.DirectUI.Transform.RotateTransform rotateTransform1 = new DSkin.DirectUI.Transform.RotateTransform();
            this.brush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.SuspendLayout();
            blendColor1.Color = System.Drawing.Color.White;
            blendColor1.Position = 0F;
            blendColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            blendColor2.Position = 1F;
            this.brush.Colors.AddRange(new DSkin.Controls.BlendColor[] {
                blendColor1,
                blendColor2});
            this.brush.GammaCorrection = false;
            rotateTransform1.Angle = 90F;
            this.brush.TransformCollection.AddRange(new DSkin.DirectUI.Transform.Transform[] {
                rotateTransform1});
            this.brush.Width = 60;
            this.brush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
            this.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BackgroundBrush = this.brush;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(223)))), ((int)(((byte)(254)))));
            this.DuiBackgroundRender.Radius = 8;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.Black;
            this.HoverBrush = this.brush;
            this.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(227)))), ((int)(((byte)(252)))));
            this.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.Radius = 5;
            this.Size = new System.Drawing.Size(238, 55);
            this.Text = "平台选择";
            this.Click += new System.EventHandler(this.PlatformSelectControl_Click);
            this.ResumeLayout(false);

        }

        #endregion
        private DSkinLinearGradientBrush brush;
    }
}
