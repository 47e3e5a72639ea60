/*
 * Holds a row for a grouped tree view; only the four auto-properties keep values, while interface
 * members return fixed values and discard assignments.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Xm
{
    public class ProjectTreeRow : ModelBase, IEvdebexGroupRow
    {
        public event EventHandler SelChanged;

        public bool InTransaction { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }
        
        public ZaoJia_Property UnitProperty { get; set; }

        /// <summary>
        /// Neither argument is stored, so UnitProperty stays null and InTransaction false until set
        /// directly.
        /// </summary>
        public ProjectTreeRow(ZaoJia_Property _Dwgc, bool _in_tx = false) { }

        #region IEvdebexGroupRow 成员
        public object property
        {
            get { return null; }
            set { }
        }
        //添加列宽
        public int Width
        {
            get { return 0; }
            set { }
        }
        //记录总数
        public int Count { get { return 0; } set { } }
        /// <summary>
        /// Reads true whatever is assigned, as does IsVisible.
        /// </summary>
        public bool IsExpand { get { return true; } set { } }
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }

        public bool IsVisible { get { return true; } set { } }
        /// <summary>
        /// Always reads null, like Children, so this row exposes no tree links.
        /// </summary>
        public ProjectTreeRow Parent { get { return null; } set { } }

        public List<ProjectTreeRow> Children { get { return null; } set { } }
        #endregion
    }
}
