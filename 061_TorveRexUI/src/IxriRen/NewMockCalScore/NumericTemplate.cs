/*
 * A grid cell editor for numbers: on load it shows the cell value and resolves the column's bound
 * field to a property of the row object by reflection, key presses are limited to digits and one
 * decimal point, and on losing focus the text is parsed as a decimal and written into that
 * property.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using DSkin.DirectUI;
using DSkin.Controls;
using System.Reflection;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 表格内输入范围文本框
    /// </summary>
    public partial class NumericTemplate : DSkinGirdListCellTemplate
    {

        /// <summary>
        /// 绑定字段
        /// </summary>
        protected string DataPropertyName;

        /// <summary>
        /// Stays null when the row data is a value type or a string, when the column has no bound
        /// field, or when no property has that name; the focus handler then skips writing.
        /// </summary>
        protected PropertyInfo property;

        public NumericTemplate()
        {
            InitializeComponent();
        }

        private void GridListTextScopeTemplate_Load(object sender, EventArgs e)
        {
            if (this.Cell.Value != null)
            {
                this.txtStart.Text = this.Cell.Value.ToString();
            }

            #region 获取绑定字段

            // The cell's position in its row picks the column whose DataPropertyName is the bound
            // field.
            var columnIndex = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);

            DataPropertyName = this.DSkinGridList.Columns[columnIndex].DataPropertyName;

            #endregion 获取绑定字段

            #region 绑定数据源

            var type = this.Cell.DSkinGridListRow.RowData.GetType();
            if (!type.IsValueType && !(this.Cell.DSkinGridListRow.RowData is string))
            {
                if (!string.IsNullOrEmpty(DataPropertyName))
                {
                    property = type.GetProperty(DataPropertyName);
                }
            }

            #endregion 绑定数据源
        }

        #region EVENT

        private void txtSNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (8) and Enter always pass, and any other non-digit is blocked unless it is
            // '.' and the text has no '.' yet, so typing '.' into "3.1" is rejected.
            if ((!char.IsNumber(e.KeyChar)) && e.KeyChar != (char)8 && e.KeyChar != '\r')
            {
                if (e.KeyChar != '.' || ((DuiTextBox)sender).Text.Contains('.'))
                {
                    e.Handled = true;
                }
            }
        }

        #endregion EVENT

        private void GridListTextScopeTemplate_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the text box 5 pixels narrower than the cell.
            this.txtStart.Width = this.Width - 5;
        }

        private void txtStart_FocusedChanged(object sender, EventArgs e)
        {
            if (((DuiTextBox)sender).Focused)
            {
                this.txtStart.BackgroundRender.BorderColor = Color.FromArgb(230, 230, 230);
            }
            else
            {
                this.txtStart.BackgroundRender.BorderColor = Color.Transparent;

                #region 取消文本的时候，更新数据源

                decimal decValue;
                // A good parse such as "12.5" stores the decimal 12.5, so the bound property must
                // accept a decimal value.
                if (decimal.TryParse(this.txtStart.Text, out decValue))
                {
                    if (property != null)
                    {
                        property.SetValue(this.Cell.DSkinGridListRow.RowData, decValue);
                    }
                }
                else
                {
                    // Empty text is not reported as an error, but it still clears the property to
                    // null below.
                    if (!string.IsNullOrEmpty(this.txtStart.Text))
                    {
                        MsgBox.ShowError("输入的数据有误，请重新输入。");
                    }
                    if (property != null)
                    {
                        property.SetValue(this.Cell.DSkinGridListRow.RowData, null);
                    }
                }

                #endregion 取消文本的时候，更新数据源
            }
        }
    }
}
