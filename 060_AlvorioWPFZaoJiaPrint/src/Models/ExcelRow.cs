/*
 * Gives a FlexGrid row its own cell style for each column, which the cell factory applies over the
 * base style. A column with no stored style returns null.
 */
using System.Collections.Generic;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class ExcelRow : Row
    {

        // Methods
        public ExcelRow()
        {
            _cellStyleMap = new Dictionary<Column, CellStyle>();
        }

        Dictionary<Column, CellStyle> _cellStyleMap;
        /// <summary>
        /// 存储列的样式
        /// </summary>
        public void SetCellStyle(Column col, CellStyle style)
        {
            // Setting a style again for the same column replaces the earlier one.
            _cellStyleMap[col] = style;
        }
        /// <summary>
        /// 获取列的样式
        /// </summary>
        public CellStyle GetCellStyle(Column col)
        {
            return _cellStyleMap.ContainsKey(col) ? _cellStyleMap[col] : null;
        }
    }
}
