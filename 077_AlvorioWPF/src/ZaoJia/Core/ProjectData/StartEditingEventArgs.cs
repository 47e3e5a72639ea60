/*
 * Event data for editing a grid cell: target row, column name, and flags for starting the edit and
 * focusing the text box.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 开始编辑单元格参数
    /// </summary>
    public class StartEditingEventArgs : EventArgs
    {
        /// <summary>
        /// Row starts at -1, a value no real row index takes, so an unset instance names no row.
        /// </summary>
        private int _row = -1;
        public int Row { get { return _row; } set { _row = value; } }
        /// <summary>
        /// 是否开始编辑单元格
        /// </summary>
        public bool IsStartEditing = false;

        /// <summary>
        /// 是否让文本框编辑焦点
        /// </summary>
        public bool IsFocus = false;

        /// <summary>
        /// 当前列名
        /// </summary>
        private string _colName = null;
        public string colName { get { return _colName; } set { _colName = value; } }
    }
}
