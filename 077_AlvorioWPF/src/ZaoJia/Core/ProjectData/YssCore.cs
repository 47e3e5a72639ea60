/*
 * Event data carrying a grid's visible and expanded flags, both false by default, plus an integer
 * Ysid.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public class YssCore : EventArgs
    {
        private bool _IsVisible = false;
        /// <summary>
        /// grid是否可见
        /// </summary>
        public bool IsVisible { get{return this._IsVisible;} set { this._IsVisible=value; } }

        private bool _IsExpand = false;
        /// <summary>
        /// grid是否展开
        /// </summary>
        public bool IsExpand { get { return this._IsExpand; } set { this._IsExpand = value; } }

        /// <summary>
        /// Ysid defaults to zero, so a receiver cannot tell an unset id from an explicit zero.
        /// </summary>
        private int _Ysid = 0;
        public int Ysid { get { return this._Ysid; } set { this._Ysid = value; } }
    }
}
