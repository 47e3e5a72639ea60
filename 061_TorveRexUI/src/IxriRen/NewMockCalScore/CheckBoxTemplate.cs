/*
 * A grid-list cell template that shows a centred checkbox bound to a boolean property of its row's
 * data object. On Load it sets the box from the cell value and reads the DataPropertyName of the
 * column at this cell's index. It then looks up that property by reflection on the row data's
 * type. Each toggle writes true or false back through that property. The checkbox is re-centred at
 * construction and on every size change.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TalreNex.Template
{
    public partial class GridCheckTemplate : DSkinGirdListCellTemplate
    {
        protected string DataPropertyName;

        protected PropertyInfo property;

        public GridCheckTemplate()
        {
            InitializeComponent();
            ResetBtnsLocation();
        }

        private void GridCheckTemplate_Load(object sender, EventArgs e)
        {
            this.chkbox.Checked = Convert.ToBoolean(this.Value);
            // The cell's position in its row is used as the column index, so Cells and Columns
            // must be in the same order.
            int cellIndex = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);
            DataPropertyName = this.DSkinGridList.Columns[cellIndex].DataPropertyName;
            Type itemType;
            // For value types, strings or an empty DataPropertyName, property stays null and
            // toggling writes nothing back. GetProperty also returns null when no public property
            // has that name.
            if (!(itemType = this.Cell.DSkinGridListRow.RowData.GetType()).IsValueType && !(this.Cell.DSkinGridListRow.RowData is string) && !string.IsNullOrEmpty(DataPropertyName))
            {
                property = itemType.GetProperty(DataPropertyName);
            }
        }

        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkbox.Checked)
            {
                if (property != null)
                    property.SetValue(this.Cell.DSkinGridListRow.RowData, true);
            }
            else
            {
                if (property != null)
                    property.SetValue(this.Cell.DSkinGridListRow.RowData, false);
            }
        }

        private void ResetBtnsLocation()
        {

            // With the designer sizes, a 44x40 cell and an 18x18 box, this gives (13, 11).
            chkbox.Location = new Point(
            (Width - chkbox.Width) / 2,
            (Height - chkbox.Height) / 2);

        }

        private void GridCheckTemplate_SizeChanged(object sender, EventArgs e)
        {
            ResetBtnsLocation();
        }
    }
}
