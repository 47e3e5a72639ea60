/*
 * Grid-list cell with delete-icon buttons; a left click on btnDel sends a "删除" task carrying the
 * cell's row to the owning grid through SendTask.
 */
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace TorveRex.Pro.Component
{
    public class HandleCellTemplate : DSkinGridListCellTemplate
    {
        private DuiButton btnDel;
        private IContainer components = null;

        public HandleCellTemplate()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private DuiButton duiButton1;

        /// <summary>
        /// Both buttons get the same image, size and location (16, 12), so they sit on top of each
        /// other; the click handler is attached to btnDel.
        /// </summary>
        private void InitializeComponent()
        {
            btnDel = new DuiButton();
            duiButton1 = new DuiButton();
            btnDel.BackgroundImage = Resources.deletePic;
            btnDel.BackgroundImageLayout = ImageLayout.Center;
            btnDel.BackgroundRender.BorderColor = Color.Transparent;
            btnDel.BackgroundRender.BorderWidth = 0;
            btnDel.BaseColor = Color.Transparent;
            btnDel.ButtonBorderWidth = 0;
            btnDel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnDel.HoverColor = Color.Empty;
            btnDel.Location = new Point(16, 12);
            btnDel.Name = "btnDel";
            btnDel.PressColor = Color.Empty;
            btnDel.Size = new Size(61, 26);
            btnDel.TextAlign = ContentAlignment.MiddleCenter;
            btnDel.ToolTip = "删除";
            btnDel.MouseClick += new EventHandler<DuiMouseEventArgs>(btnDel_MouseClick);
            duiButton1.BackgroundImage = Resources.deletePic;
            duiButton1.BackgroundImageLayout = ImageLayout.Center;
            duiButton1.BackgroundRender.BorderColor = Color.Transparent;
            duiButton1.BackgroundRender.BorderWidth = 0;
            duiButton1.BaseColor = Color.Transparent;
            duiButton1.ButtonBorderWidth = 0;
            duiButton1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            duiButton1.HoverColor = Color.Empty;
            duiButton1.Location = new Point(16, 12);
            duiButton1.Name = "duiButton1";
            duiButton1.PressColor = Color.Empty;
            duiButton1.Size = new Size(61, 26);
            duiButton1.TextAlign = ContentAlignment.MiddleCenter;
            duiButton1.ToolTip = "删除";
            Controls.Add(btnDel);
            Controls.Add(duiButton1);
            Size = new Size(100, 50);
        }

        /// <summary>
        /// Right and middle clicks are ignored.
        /// </summary>
        private void btnDel_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                base.SendTask("删除", this.Cell.DSkinGridListRow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
