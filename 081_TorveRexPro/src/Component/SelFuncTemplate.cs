/*
 * A list-box item showing a function name with a point icon and a minus picture on its right.
 * Clicking the picture raises DoDelItem with the item as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 已选功能列表模板
    /// </summary>
    public class SelFuncTemplate : DSkin.Controls.DSkinDynamicListBoxItem
    {
        // Events
        public event EventHandler DoDelItem;

        /// <summary>
        /// 已选功能列表模板 构造函数
        /// </summary>
        public SelFuncTemplate() : base()
        {
            this.InitializeComponent();
        }

        private void PicDel_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // When nothing is subscribed, the click is ignored.
            this.DoDelItem?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private DSkin.DirectUI.DuiPictureBox picDel;

        /// <summary>
        /// The text padding of 44 on each side keeps the text clear of the icon at offset 22 and
        /// the 20-pixel picture at x 340 in the 368-wide item.
        /// </summary>
        private void InitializeComponent()
        {
            picDel = new DSkin.DirectUI.DuiPictureBox();
            SuspendLayout();
            // 
            // picDel
            // 
            picDel.Anchor = AnchorStyles.Right;
            picDel.AutoSize = false;
            picDel.BackgroundImage = Properties.Resources.btn_minus;
            picDel.BackgroundImageLayout = ImageLayout.Center;
            picDel.Cursor = Cursors.Hand;
            picDel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            picDel.Images = null;
            picDel.Location = new Point(340, 10);
            picDel.Name = "picDel";
            picDel.Size = new Size(20, 20);
            picDel.SizeMode = PictureBoxSizeMode.Normal;
            picDel.MouseClick += new EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(PicDel_MouseClick);
            // 
            // SelFuncTemplate
            // 
            BackColor = Color.FromArgb(237, 242, 251);
            BaseColor = Color.FromArgb(237, 242, 251);
            ButtonBorderColor = Color.Transparent;
            ButtonBorderWidth = 0;
            Controls.Add(picDel);
            Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Image = Properties.Resources.icon_Point;
            ImageAlign = ContentAlignment.MiddleLeft;
            ImageOffset = new Point(22, 0);
            ImageSize = new Size(10, 16);
            Size = new Size(368, 40);
            Text = "电子签名";
            TextAlign = ContentAlignment.MiddleLeft;
            TextInnerPadding = new Padding(44, 0, 44, 0);
            ResumeLayout();
        }
    }
}
