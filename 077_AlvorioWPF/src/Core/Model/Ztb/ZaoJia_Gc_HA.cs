/*
 * Models one row of a project / unit-project tree that can be expanded and collapsed. The
 * constructor takes a property object and decides the row's level: if the unit-project count is
 * zero or differs from the length of the unit-project list, the row stands for the whole project
 * and its unit number and name are empty. Otherwise it copies them from Dwgcxx. Parent and Items
 * link rows into the tree, and Expand pushes one expanded/visible flag down through a row and all
 * its descendants.
 */
using Alvorio.WPF.ZaoJia.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    /// <summary>
    /// 工程汇安 充值
    /// </summary>
    public partial class ZaoJia_Gc_HA: ZaoJia.Model.ModelBase,Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow
    {
        /// <summary>
        /// 是否只拿当天的
        /// </summary>
        public bool Tx { get; set; } = true;
        /// <summary>
        /// 单位工程编号
        /// (工程下此字段为'')
        /// </summary>
        public string DwgcBh { get; set; }
        /// <summary>
        /// 单位工程名称
        /// (工程下此字段为'')
        /// </summary>
        public string DwgcMc { get; set; }
        /// <summary>
        /// 工程类别
        /// </summary>
        public string GcLb { get; }
        /// <summary>
        /// 专业
        /// </summary>
        public string Zy { get; }
        /// <summary>
        /// '工程清查专业'
        /// </summary>
        public string GcqfZy { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Bj { get; }


        public Alvorio.WPF.ZaoJia.Model.ZaoJia_Property Gcxx { get; set; } = null;
        /// <summary>
        /// gcxx文件在_in_gcxx
        /// </summary>
        /// <param name="_in_gcxx"></param>
        /// <param name="_in_Tx"></param>
        public ZaoJia_Gc_HA(ZaoJia.Model.ZaoJia_Property _in_gcxx, bool _in_Tx = true)
        {
            Tx = _in_Tx;
            Gcxx = _in_gcxx;
            // Example: a count of 2 with a list of 1 entry takes this branch, so the row is
            // treated as project level.
            if (Gcxx.Gcxx.单位工程数量 == 0 || Gcxx.Gcxx.单位工程数量!=Gcxx.Gcxx.单位工程列表.Count)
            {
                //工程
                DwgcBh = "";
                DwgcMc = "";
            }
            else
            {
                //单位工程
                var temp = Gcxx.Dwgcxx;
                DwgcBh = temp.单位工程编号;
                DwgcMc = temp.单位工程名称;
            }
            // GcLb has only a getter, so this constructor is the only place it can be assigned.
            GcLb = Gcxx.Gcxx.GCLB;
        }
        public ZaoJia_Gc_HA Parent { get; set; }
        public List<ZaoJia_Gc_HA> Items { get; set; } = new List<ZaoJia_Gc_HA>();
        public object property { get; set; }
        /// <summary>
        /// 列宽-性质填充到第三列
        /// </summary>
        public int Width { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpand { get; set; } = false;
        /// <summary>
        /// Acts on the data argument, not on this instance, and recurses depth first. IsExpand and
        /// IsVisible both get the same flag, so collapsing hides the given row and every row below
        /// it.
        /// </summary>
        public void Expand(ZaoJia.Common.IEvdebexGroupRow data, bool IsExpand)
        {
            data.IsExpand = IsExpand;
            data.IsVisible = IsExpand;
            if (data.Items.Count > 0)
            {
                foreach (var item in data.Items)
                {
                    Expand(item, IsExpand);
                }
            }
        }

        public bool IsVisible { get; set; } = false;
    }
}
