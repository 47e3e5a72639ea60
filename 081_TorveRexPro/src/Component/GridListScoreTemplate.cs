/*
 * Grid-list cell editor that shows the cell's value in a right-aligned text box and limits
 * keystrokes to a number. When focus leaves the box, it writes the text back to the cell and
 * stores it, parsed as a decimal, in the row's "Score" column. Load copies Cell.Value into the
 * box, and FocusedChanged is the only path that pushes edits back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using AlvorioWinLib.Common;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
    public class GridListScoreTemplate : DSkinGirdListCellTemplate
    {
        private IContainer components = null;
        private DuiTextBox txtStart;
        public GridListScoreTemplate()
        {
            InitializeComponent();
        }
        private void GridListTextScopeTemplate_Load(object sender, EventArgs e)
        {
            if (Cell.Value != null)
            {
                txtStart.Text = Cell.Value.ToString();
            }
        }

        /// <summary>
        /// Lets through numeric characters, backspace (8) and Enter (13). A '.' (46) is allowed
        /// only while the text has none, so "3.5" can be typed but a second dot is swallowed.
        /// </summary>
        private void txtSNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != (char)13)
            {
                if (e.KeyChar != (char)46 || ((DuiTextBox)sender).Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
        }

        private void GridListTextScopeTemplate_SizeChanged(object sender, EventArgs e)
        {
            txtStart.Width = this.Width - 5;
        }

        /// <summary>
        /// Acts only when focus is lost. The text "12.5" stores 12.5 in Score. An empty or
        /// unparsable text fails TryParse, so the box is cleared, the cell and Score are set to 0,
        /// and an error box is shown.
        /// </summary>
        private void txtStart_FocusedChanged(object sender, EventArgs e)
        {
            if (!((DuiTextBox)sender).Focused)
            {
                Cell.Value = txtStart.Text.ToString();
                decimal jg;
                if (decimal.TryParse(System.Convert.ToString(this.Cell.Value), out jg))
                {
                    ((DataRowView)Cell.DSkinGridListRow.RowData)["Score"] = jg;
                }
                else
                {
                    txtStart.Text = "";
                    Cell.Value = 0;
                    ((DataRowView)Cell.DSkinGridListRow.RowData)["Score"] = 0;
                    MsgBox.ShowError("请输入有效值！");
                }
            }
        }

        private void InitializeComponent()
        {
            txtStart = new DuiTextBox();
            SuspendLayout();
            txtStart.AllowPasteImage = false;
            txtStart.AutoSize = false;
            txtStart.BackColor = Color.FromArgb(250, 253, 255);
            txtStart.Borders.AllColor = Color.FromArgb(213, 226, 240);
            txtStart.Borders.BottomColor = Color.FromArgb(213, 226, 240);
            txtStart.Borders.LeftColor = Color.FromArgb(213, 226, 240);
            txtStart.Borders.RightColor = Color.FromArgb(213, 226, 240);
            txtStart.Borders.TopColor = Color.FromArgb(213, 226, 240);
            txtStart.Controls.Add(txtStart.InnerScrollBar);
            txtStart.Cursor = Cursors.IBeam;
            txtStart.DesignModeCanMove = false;
            txtStart.DesignModeCanResize = false;
            txtStart.Dock = DockStyle.Fill;
            txtStart.FocusedBorderColor = Color.FromArgb(128, 128, 255);
            txtStart.FocusHideWaterText = true;
            txtStart.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtStart.ForeColor = Color.FromArgb(92, 92, 92);
            txtStart.Location = new Point(0, 0);
            txtStart.Name = "txtStart";
            txtStart.Size = new Size(103, 39);
            txtStart.TextAlign = HorizontalAlignment.Right;
            txtStart.WaterColor = Color.FromArgb(214, 214, 214);
            txtStart.WaterFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtStart.WaterText = "";
            txtStart.WaterTextOffset = new Point(3, 7);
            txtStart.FocusedChanged += new EventHandler(txtStart_FocusedChanged);
            txtStart.KeyPress += new EventHandler<KeyPressEventArgs>(txtSNum_KeyPress);
            this.BackColor = Color.Empty;
            this.Controls.Add(txtStart);
            this.Font = null;
            this.ForeColor = Color.Empty;
            this.Size = new Size(103, 39);
            this.SizeChanged += new EventHandler(GridListTextScopeTemplate_SizeChanged);
            this.Load += new EventHandler(GridListTextScopeTemplate_Load);
            ResumeLayout();
        }
    }
}
