/*
 * A grid-list cell template that builds a row of buttons from the List<ControlEntity> stored in
 * its column's Tag. It hides any button whose text is not in the cell's ';'-separated string
 * value. Buttons are laid out left to right and centred vertically. A left click passes the
 * button's text and the row to SendTask.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Entities;

namespace TalreNex.Template
{
    public partial class GridMultiBtnTemplate : DSkinGirdListCellTemplate
    {
        public GridMultiBtnTemplate()
        {
            InitializeComponent();
        }
        private void GridMultiBtnTemplate_Load(object sender, EventArgs e)
        {
            var controlEntities = (List<ControlEntity>)Cell.Tag;
            //列编号
            var index = Cell.DSkinGridListRow.Cells.IndexOf(Cell);
            // The list comes from the column's Tag, so every row in a column gets the same
            // buttons. The cell's index within its row selects the column.
            controlEntities = (List<ControlEntity>)DSkinGridList.Columns[index].Tag;

            // Without a list no buttons are created.
            if (controlEntities == null)
            {
                return;
            }
            List<string> btnTextC = new List<string>();
            // Only a string value filters the buttons; null or any other type shows them all.
            // "A;B" shows only buttons whose ControlText is A or B. An empty string yields one
            // empty entry, so every button with non-empty text is hidden.
            if (Cell.Value != null && Cell.Value.GetType() == typeof(string))
            {
                foreach (var item in ((string)Cell.Value).Split(';'))
                {
                    btnTextC.Add(item);
                }
            }
            int cIndex = 1;
            int left = 20;
            foreach (var control in controlEntities)
            {
                var btn = new DuiButton();
                btn.BaseColor = Color.Transparent;
                btn.ButtonBorderColor = control.ForeColor;
                btn.Cursor = Cursors.Hand;
                btn.Size = control.ControlSize;
                btn.AutoSize = false;
                btn.DesignModeCanMove = false;
                btn.DesignModeCanResize = false;
                // Falls back to a 14 px regular font when the entity gives none.
                btn.Font = (control.ForeFont == null) ? new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel) : control.ForeFont;
                btn.ForeColor = control.ForeColor;
                btn.HoverColor = Color.Empty;
                btn.Name = control.ControlName;
                btn.Text = control.ControlText;
                // The top is centred in the cell, so a 28 px button in a 40 px cell sits at y = 6.
                // Starting at 20, buttons 60 and 80 wide land at x 20 and 100.
                btn.Location = new Point(left, (this.Height - btn.Height) / 2);
                left = left + btn.Width + 20;
                btn.PressColor = Color.Empty;
                btn.Radius = control.Radius;
                btn.ShowBorder = true;
                btn.TextAlign = ContentAlignment.MiddleCenter;
                btn.MouseEnter += new EventHandler<System.Windows.Forms.MouseEventArgs>(Button_MouseEnter);
                btn.MouseLeave += new EventHandler(Button_MouseLeave);
                btn.MouseClick += new EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(Button_Click);
                //根据存储值显示和隐藏按钮
                if (btnTextC.Count > 0 && !btnTextC.Contains(control.ControlText))
                {
                    btn.Visible = false;
                }
                this.Controls.Add(btn);
                cIndex++;
            }

        }
        /// <summary>
        /// Hover only changes the background: WhiteSmoke on enter, White on leave.
        /// </summary>
        void Button_MouseEnter(Object sender, MouseEventArgs e)
        {
            ((DuiControlBase)sender).BackColor = Color.WhiteSmoke;
        }
        void Button_MouseLeave(Object sender, EventArgs e)
        {
            ((DuiControlBase)sender).BackColor = Color.White;
        }
        void Button_Click(Object sender, DuiMouseEventArgs e)
        {

            // Only the left button triggers the task.
            if (e.Button == MouseButtons.Left)
            {
                SendTask(((DuiButton)sender).Text, Cell.DSkinGridListRow);
            }
        }
    }
}
