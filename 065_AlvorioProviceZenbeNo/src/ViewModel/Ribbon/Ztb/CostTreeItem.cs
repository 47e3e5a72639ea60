/*
 * Represents one row of a cost tree. A row can be built from an existing ZaoJia_Property, from an
 * XML element's attributes, or from a file path, and each way fills Code, Name and the tender
 * fields differently. Rows link to each other through Parent and Items. RebuildParentChildren
 * restores the Parent links after the Items lists have been filled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Alvorio.WPF.ZaoJia.Access;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.UtilsLib;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.LxjView;
using System.Xml;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;

using Label = System.Windows.Controls.Label;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Print;


namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public class CostTreeItem : ModelBase, IEvdebexGroupRow
    {
        #region 属性值
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsTaxable { get; set; }
        public string Specialty { get; }
        public bool GcOrXml { get; } = true;
        public int Level { get; } = 0;
        public decimal DirectCost { get; }

        public string TenderName { get; set; }
        public ZtbTree TenderTree { get; set; }
        public ZaoJia_Property ProjectInfo { get; set; }

        #endregion
        #region　构造

        /// <summary>
        /// Copies Bs and Mc into Code and Name and looks up the tender tree; Specialty and
        /// TenderName stay null.
        /// </summary>
        public CostTreeItem(ZaoJia_Property _in_gcxx, bool _in_Tx = false)
        {
            ProjectInfo = _in_gcxx;
            Code = _in_gcxx.Bs;
            Name = _in_gcxx.Mc;
            IsTaxable = _in_Tx;
            TenderTree = GcZtbBll.Instance.FindZtbTree(_in_gcxx);

        }


        /// <summary>
        /// Each of the Mc, nHandle, uuid, zbmc and Tx attributes must exist, or the .Value access
        /// throws. nHandle and uuid must parse as integers, and Tx must read "true" or "false" in
        /// any letter case.
        /// </summary>
        public CostTreeItem(XmlElement _xml_Gcxx)
        {
            Name = _xml_Gcxx.Attributes["Mc"].Value;

            ProjectInfo = new ZaoJia_Property(Name);
            int _s = int.Parse(_xml_Gcxx.Attributes["nHandle"].Value);
            int _i = int.Parse(_xml_Gcxx.Attributes["uuid"].Value);
            // Code is built from both integers and then written back into ProjectInfo.Bs, so the
            // row and its property object carry the same identifier.
            Code = DataConvert.IsHandleUuid2UUID(_s, _i);
            ProjectInfo.Bs = Code;
            TenderName = _xml_Gcxx.Attributes["zbmc"].Value;
            Specialty = ProjectInfo.Zy;
            IsTaxable = bool.Parse(_xml_Gcxx.Attributes["Tx"].Value);
            TenderTree = GcZtbBll.Instance.FindZtbTreeByZbGcXml(_xml_Gcxx);
        }

        public CostTreeItem(string mdbPath)
        {
            // Keeps only the file name with its extension; for example, "C:\x\a.mdb" gives
            // "a.mdb".
            string mdfilename = System.IO.Path.GetFileName(mdbPath);
            ProjectInfo = new ZaoJia_Property(mdfilename);
            // These three calls run before CurrGcBh and Zy are read, so the values are taken after
            // the property object has been set up from the name and path.
            ProjectInfo.HuanJingBianLiang();
            ProjectInfo.GcMdFile(mdfilename);
            ProjectInfo.GcMdbPath(mdbPath);
            Name = mdfilename;
            Code = ProjectInfo.CurrGcBh;  //添加标识
            Specialty = ProjectInfo.Zy;
            TenderName = GcZtbBll.Instance.ZbInfoTb(mdbPath).Name;
        }
        #endregion


        #region　扩展　安全文明施工费　规费　暂估价　税金　其他项目费用　分部分项费用　措施项目费用
        //安全文明施工费
        public decimal SafetyFee { get; } = 0;
        //规费
        public decimal RegulatoryFee { get; } = 0;
        //暂估价
        public decimal ProvisionalSum { get; } = 0;
        //税金
        public decimal TaxFee { get; } = 0;
        //其他项目费用
        public decimal OtherItemsCost { get; } = 0;
        //分部分项费用
        public decimal ItemizedCost { get; } = 0;
        //措施项目费用
        public decimal MeasureCost { get; } = 0;


        #endregion

        public CostTreeItem Parent { get; set; }
        public List<CostTreeItem> Items { get; set; }
        public Object property { get; set; }
        public int Width { get; set; }
        public int Count { get; set; }
        public bool IsExpand { get; set; }
        /// <summary>
        /// Acts only when expanding: it marks the passed row, not this one, and a collapse request
        /// leaves the flag unchanged.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            if (IsExpand == false)
            {
                return;
            }
            // The cast throws InvalidCastException if the row is any other IEvdebexGroupRow type.
            CostTreeItem xx = (CostTreeItem)data;
            xx.IsExpand = IsExpand;
        }
        /// <summary>
        /// 控件不可见
        /// </summary>
        public bool IsVisible { get; set; } = false;

        #region referenceの構築

        /// <summary>
        /// Works depth first: each child's own subtree is linked before the child is pointed at its
        /// parent; a null node or null Items list is skipped.
        /// </summary>
        static void LinkChildren(CostTreeItem parent)
        {
            if (parent != null)
            {
                if (parent.Items != null)
                {
                    parent.Items.ForEach(LinkChildren);
                    parent.Items.ForEach(o => o.Parent = parent);
                }
            }
        }

        /// <summary>
        /// Only rows below the top level get a Parent; the top-level rows in the list keep whatever
        /// Parent they already had.
        /// </summary>
        public static void RebuildParentChildren(ObservableCollection<CostTreeItem> lst)
        {
            lst.ForEach(LinkChildren);
        }
        #endregion
    }
}
