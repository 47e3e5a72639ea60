/*
 * Models a unit-project row for a grouped tree view, holding project info, a parent link and a
 * list of child rows. It is built either by wrapping an existing property object or by parsing one
 * from an XML element. Expand shows or hides child rows and collapses whole subtrees recursively.
 * A static helper empties the child lists of every row in a collection.
 */
using System.Web.UI.WebControls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    /// <summary>
    ///     单位工程(1/2级)对象列表
    /// </summary>
    public partial class ZaoJia_Gc : ModelBase, IEvdebexGroupRow
    {
        /// <summary>
        ///  工程规则 编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        ///     工程规则 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Set only through the first constructor; the XML constructor leaves it at its default of
        /// false.
        /// </summary>
        public bool IsTaxIncluded { get; set; }

        public string Remark { get; private set; }

        /// <summary>
        /// 是否选中单位工程
        /// </summary>
        public bool GcOrXml
        {
            // Always true for this type, distinguishing it from other IEvdebexGroupRow rows.
            get { return true; }
        }

        public int SortOrder //层次号
        {
            // Constant zero level for every instance of this type.
            get { return 0; }
        }

        public decimal UnitPrice
        {
            // Sums seven fee components; each of their getters below returns 0, so the total is 0
            // for every instance.
            get { return SafetyCivilizationFee + ManagementFee + DirectCost + TaxAmount + OtherItemsFee + SubdivisionCost + MeasureCost; }
        }

        /// <summary>
        ///     工程信息
        /// </summary>
        public ZaoJia_Property Specification { get; set; }

        /// <summary>
        ///     构造
        /// </summary>
        public ZaoJia_Gc(ZaoJia_Property _in_gcxx, bool _in_Tx = false) : base()
        {
            Specification = _in_gcxx;
            IsTaxIncluded = _in_Tx;
        }

        /// <summary>
        ///     构造
        /// </summary>
        /// <param name="_xml_Gcxx"></param>
        public ZaoJia_Gc(XmlElement _xml_Gcxx)
        {
            // The property object is parsed from the element, and IsTaxIncluded keeps its default
            // of false.
            Specification = new ZaoJia_Property(_xml_Gcxx);
        }

        /// <summary>
        /// 连接access创建对象
        /// </summary>
        /// <param name="mdbPath"></param>
        public ZaoJia_Gc(string mdbPath)
        {
        }

        public decimal SafetyCivilizationFee
        {
            get { return 0; }
        }

        public decimal ManagementFee
        {
            get { return 0; }
        }

        public decimal DirectCost
        {
            get { return 0; }
        }

        public decimal TaxAmount
        {
            get { return 0; }
        }

        public decimal OtherItemsFee
        {
            get { return 0; }
        }

        public decimal SubdivisionCost
        {
            get { return 0; }
        }

        public decimal MeasureCost
        {
            get { return 0; }
        }

        /// <summary>
        ///     父级
        /// </summary>
        public ZaoJia_Gc Parent { get; set; }

        public List<ZaoJia_Gc> Items { get; set; }

        public object property { get; set; }

        public int Width { get; set; }

        public int Count { get; set; }

        public bool IsExpand { get; set; }

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            // A leaf row with no child list has nothing to show or hide.
            if (Items == null)
            {
                return;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].IsVisible = IsExpand;
                // Collapsing cascades: each child is marked collapsed and then hides its own
                // children, so a three-level subtree disappears entirely. Expanding only reveals
                // direct children and leaves deeper rows as they were.
                if (!IsExpand)
                {
                    Items[i].IsExpand = IsExpand;
                    Items[i].Expand(null, IsExpand);
                }
            }
        }

        public bool IsVisible { get; set; }

        public static void RebuildParentChildren(ObservableCollection<ZaoJia_Gc> lst)
        {
            foreach (var item in lst)
            {
                if (item.Items != null)
                {
                    // Only existing child lists are emptied; rows whose Items is null are skipped,
                    // and Parent links are left unchanged.
                    item.Items.Clear();
                }
            }
        }
    }
}
