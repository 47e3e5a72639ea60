/*
 * A DSkinButton with a preset look: InitializeComponent builds two white-to-light-blue gradient
 * brushes, rotated 90 degrees, for the normal and hover states, and the button's own MouseEnter
 * and MouseLeave handlers switch the border between a strong and a pale blue.
 */
using DSkin.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// 选择按钮
    /// </summary>
    public class SelectedButton : DSkinButton
    {
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 鼠标悬浮时的背景画刷
        /// </summary>
        private DSkin.Controls.DSkinLinearGradientBrush hoverBrush;

        /// <summary>
        /// 默认背景画刷
        /// </summary>
        private DSkin.Controls.DSkinLinearGradientBrush normalBrush;

        /// <summary>
        /// 无参数构造函数，设置控件样式
        /// </summary>
        public SelectedButton()
        {
            // Builds both brushes and attaches the hover handlers to this button's own events.
            this.InitializeComponent();
        }

        /// <summary>
        /// 鼠标悬浮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void txtxian_MouseEnter(object sender, System.EventArgs e)
        {
            // Only the border changes here; the background brushes are assigned once in
            // InitializeComponent.
            this.ButtonBorderColor = System.Drawing.Color.FromArgb(61, 126, 251);
        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void txtxian_MouseLeave(object sender, System.EventArgs e)
        {
            // Same pale blue InitializeComponent sets, so leaving returns the border to its
            // initial color.
            this.ButtonBorderColor = System.Drawing.Color.FromArgb(207, 223, 254);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">bool类型：是否释放</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region SelectedButton/Designer代码

        /// <summary>
        /// 设置控件属性
        /// </summary>
        private void InitializeComponent()
        {
            DSkin.Controls.BlendColor blendColor5 = new DSkin.Controls.BlendColor();
            DSkin.Controls.BlendColor blendColor6 = new DSkin.Controls.BlendColor();
            DSkin.DirectUI.Transform.RotateTransform rotateTransform3 = new DSkin.DirectUI.Transform.RotateTransform();
            DSkin.Controls.BlendColor blendColor7 = new DSkin.Controls.BlendColor();
            DSkin.Controls.BlendColor blendColor8 = new DSkin.Controls.BlendColor();
            DSkin.DirectUI.Transform.RotateTransform rotateTransform4 = new DSkin.DirectUI.Transform.RotateTransform();
            this.hoverBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.normalBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.SuspendLayout();
            // 
            // hoverBrush
            // 
            blendColor5.Color = System.Drawing.Color.White;
            blendColor5.Position = 0F;
            blendColor6.Color = System.Drawing.Color.FromArgb(228, 237, 255);
            blendColor6.Position = 1F;
            this.hoverBrush.Colors.AddRange(new DSkin.Controls.BlendColor[] {
            blendColor5,
            blendColor6});
            this.hoverBrush.GammaCorrection = false;
            rotateTransform3.Angle = 90F;
            this.hoverBrush.TransformCollection.AddRange(new DSkin.DirectUI.Transform.Transform[] {
            rotateTransform3});
            this.hoverBrush.Width = 89;
            this.hoverBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
            // 
            // normalBrush
            // 
            blendColor7.Color = System.Drawing.Color.White;
            blendColor7.Position = 0F;
            blendColor8.Color = System.Drawing.Color.FromArgb(247, 249, 255);
            blendColor8.Position = 1F;
            this.normalBrush.Colors.AddRange(new DSkin.Controls.BlendColor[] {
            blendColor7,
            blendColor8});
            this.normalBrush.GammaCorrection = false;
            rotateTransform4.Angle = 90F;
            this.normalBrush.TransformCollection.AddRange(new DSkin.DirectUI.Transform.Transform[] {
            rotateTransform4});
            this.normalBrush.Width = 89;
            this.normalBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
            // 
            // SelectedButton
            // 
            this.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonBorderColor = System.Drawing.Color.FromArgb(207, 223, 254);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HoverBrush = this.hoverBrush;
            this.NormalBrush = this.normalBrush;
            this.Size = new System.Drawing.Size(160, 89);
            this.MouseEnter += new System.EventHandler(this.txtxian_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.txtxian_MouseLeave);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
