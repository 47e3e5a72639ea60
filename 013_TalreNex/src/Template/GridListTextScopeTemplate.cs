/*
 * A grid-list cell template that edits a row's page selection in one or two text boxes, depending
 * on the SeperateType of the row's SeperatePDFFileInfo. On load it reads that row object: for "范围"
 * it shows both boxes and the arrow label and splits PageScope at ';' into them; for any other
 * type it hides the second box and shows PageZDY. Every text change writes the value back to both
 * Cell.Value and the row object, so the row data stays the store this template reloads from. Key
 * presses limit range input to digits, and size changes re-split the width.
 */
using System;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using System.Drawing;

namespace TalreNex.Template
{
    /// <summary>
    /// 表格文字输入框模板
    /// </summary>
    public partial class GridListTextScopeTemplate : DSkinGirdListCellTemplate
    {

        public GridListTextScopeTemplate()
        {
            InitializeComponent();


        }

        private void GridListTextScopeTemplate_Load(object sender, EventArgs e)
        {

            //控制器组合
            int index = Cell.DSkinGridListRow.Cells.IndexOf(Cell);
            String PFieldName = DSkinGridList.Columns[index].Name.ToString();
            // RowData must be a SeperatePDFFileInfo; the cast throws otherwise. The same cast is
            // repeated in each handler below.
            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "范围")
            {
                duiTextBoxEx2.Visible = true;
                duiLabelEx1.Visible = true;
                duiTextBoxEx1.WaterText = "起始页";
                Cell.Value = seperateInfo.PageScope;
                if (Cell.Value != null)
                {
                    var pg = Cell.Value.ToString();
                    if (!string.IsNullOrEmpty(pg) && pg.Contains(";"))
                    {
                        duiTextBoxEx1.Text = pg.Split(';')[0];
                        duiTextBoxEx2.Text = pg.Split(';')[1];
                    }
                }
            }
            else
            {
                duiTextBoxEx2.Visible = false;
                duiLabelEx1.Visible = false;
                duiTextBoxEx1.WaterText = "请输入";
                Cell.Value = seperateInfo.PageZDY;
                if (Cell.Value != null)
                {
                    var pg = Cell.Value.ToString();
                    if (!string.IsNullOrEmpty(pg))
                    {
                        duiTextBoxEx1.Text = pg;
                    }
                }
            }
        }


        private void DuiTextBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "范围")
            {


                // Only the range type is restricted: digits and backspace (char 8) pass, and every
                // other key is swallowed. Custom input accepts any character.
                if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8) { e.Handled = true; }
            }
        }

        private void DuiTextBoxEx2_KeyPress(object sender, KeyPressEventArgs e)
        {

            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "范围")
            {
                if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8) { e.Handled = true; }
            }
        }

        private void GridListTextScopeTemplate_SizeChanged(object sender, EventArgs e)
        {
            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "原PDF每页对应一个PDF")
            {
                // The 2 * 2 is the margin and the 20 is the gap reserved for the arrow label. At
                // width 222 a single box gets 198 px.
                duiTextBoxEx1.Width = this.Width - 2 * 2 - 20;
            }
            else
            {
                // At width 222 each box gets (222 - 24) / 2 = 99 px. The second box is then placed
                // at 2 + 99 + 20 = 121.
                duiTextBoxEx1.Width = (this.Width - 2 * 2 - 20) / 2;
                //后输入框宽度
                duiTextBoxEx2.Width = (this.Width - 2 * 2 - 20) / 2;
                duiTextBoxEx2.Location = new Point(duiTextBoxEx1.Location.X + duiTextBoxEx1.Width + 20, 6);
            }

        }

        private void DuiTextBoxEx1_TextChanged(object sender, EventArgs e)
        {
            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "范围")
            {
                // Empty boxes still keep the separator, so "3" and "" are stored as "3;". This is
                // the format the load step splits.
                Cell.Value = duiTextBoxEx1.Text + ";" + duiTextBoxEx2.Text;
                seperateInfo.PageScope = Cell.Value.ToString();
            }
            else
            {
                Cell.Value = duiTextBoxEx1.Text;
                seperateInfo.PageZDY = Cell.Value.ToString();
            }
        }

        private void DuiTextBoxEx2_TextChanged(object sender, EventArgs e)
        {

            var seperateInfo = (SeperatePDFFileInfo)Cell.DSkinGridListRow.RowData;
            if (seperateInfo.SeperateType == "范围")
            {
                Cell.Value = duiTextBoxEx1.Text + ";" + duiTextBoxEx2.Text;
                seperateInfo.PageScope = Cell.Value.ToString();
            }
            else
            {
                Cell.Value = duiTextBoxEx1.Text;
                seperateInfo.PageZDY = Cell.Value.ToString();
            }
        }
    }
}
