/*
 * Grid-list cell template holding a single image button with a tooltip. A left click on it sends a
 * fixed delete task together with the row of the cell that hosts the template.
 */
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class DelPicCellTemplate : DSkin.Controls.DSkinGridListCellTemplate
    {
        public DelPicCellTemplate()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void InitializeComponent()
        {
            this.btnDel = new DSkin.DirectUI.DuiButton();
            // 
            // btnDel
            // 
            this.btnDel.BackgroundImage = ((System.Drawing.Image)(TorveRex.Pro.Properties.Resources.deletePic));
            this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDel.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnDel.BackgroundRender.BorderWidth = 0;
            this.btnDel.BaseColor = System.Drawing.Color.Transparent;
            this.btnDel.ButtonBorderWidth = 0;
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.HoverColor = Color.Empty;
            this.btnDel.IsPureColor = true;
            this.btnDel.Location = new System.Drawing.Point(16, 12);
            this.btnDel.Name = "btnDel";
            this.btnDel.PressColor = Color.Empty;
            this.btnDel.Size = new System.Drawing.Size(61, 26);
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.ToolTip = "删除";
            this.btnDel.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.btnDel_MouseClick);
            // 
            // DelPicCellTemplate
            // 
            this.Controls.Add(this.btnDel);
            this.Size = new System.Drawing.Size(100, 50);

        }

        private void btnDel_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // Only left clicks raise the task; right and middle clicks on the button do nothing.
            if (e.Button == MouseButtons.Left)
            {
                // The task text is fixed, so it does not depend on the button's caption, which
                // this button does not set.
                SendTask("删除", this.Cell.DSkinGridListRow);
            }
        }

        private DSkin.DirectUI.DuiButton btnDel;

        private IContainer components = null;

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
