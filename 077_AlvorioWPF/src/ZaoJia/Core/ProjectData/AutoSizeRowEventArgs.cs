/*
 * Event data naming a row range for row-height adjustment: a count plus start and end indexes, all
 * settable ints defaulting to zero.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 自动调整行高参数
    /// </summary>
    public partial class AutoSizeRowEventArgs : EventArgs
    {
        /// <summary>
        /// Nothing here derives RowCount from the indexes or checks it against them, so a sender
        /// sets all three itself.
        /// </summary>
        private int _RowCount ;
        public int RowCount { get { return this._RowCount; } set { this._RowCount = value; } }
        /// <summary>
        /// 调整的开始行
        /// </summary>
        private int _StartRowIndex;
        public int StartRowIndex { get { return this._StartRowIndex; } set { this._StartRowIndex = value; } }
        /// <summary>
        /// 调整的结束行
        /// </summary>
        private int _EndRowIndex;
        public int EndRowIndex { get { return this._EndRowIndex; } set { this._EndRowIndex = value; } }
    }
}
