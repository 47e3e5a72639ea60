/*
 * A grid cell editor for free text: on load it shows the cell value, uses the column's Name as the
 * watermark, and resolves the column's bound field to a property of the row object by reflection;
 * when the box loses focus, its text is written into that property unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
    public partial class TxtTemplate : DSkinGirdListCellTemplate
    {
        /// <summary>
        /// 水印名称
        /// </summary>
        protected string WaterName;

        /// <summary>
        /// 绑定字段
        /// </summary>
        protected string DataPropertyName;

        /// <summary>
        /// Left null for value-type or string rows, an empty bound field or an unknown property
        /// name, in which case edits are not written back.
        /// </summary>
        protected PropertyInfo property;

        public TxtTemplate()
        {
            InitializeComponent();
        }

        private void GridListTextScopeTemplate_Load(object sender, EventArgs e)
        {
            if (this.Cell.Value != null)
            {
                this.txtStart.Text = this.Cell.Value.ToString();
            }

            #region 设置水印文本属性

            // The cell's position in its row gives the column whose settings drive both the
            // watermark and the binding.
            var columnIndex = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);

            DataPropertyName = this.DSkinGridList.Columns[columnIndex].DataPropertyName;
            WaterName = this.DSkinGridList.Columns[columnIndex].Name;

            this.txtStart.WaterText = WaterName;

            #endregion 设置水印文本属性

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

                // There is no validation here: an empty box stores an empty string, and the
                // property must accept a string.
                if (property != null)
                {
                    property.SetValue(this.Cell.DSkinGridListRow.RowData, this.txtStart.Text);
                }
                #endregion 取消文本的时候，更新数据源
            }
        }
    }
}
