/*
 * Event data with one flag for the description column, false by default, so that column stays
 * hidden unless set.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
#region 定额选择子厂-控件-参数
/// <summary>
/// 定额选择子厂-控件-参数
/// </summary>
    public class DjZcGridEventArgs : EventArgs
    {

        private bool _ColDeslVisible = false;
        /// <summary>
        /// 描述列是否可见
        /// </summary>
        public bool ColDeslVisible { get { return _ColDeslVisible; } set { _ColDeslVisible = value; } }
     

    }
#endregion
}
