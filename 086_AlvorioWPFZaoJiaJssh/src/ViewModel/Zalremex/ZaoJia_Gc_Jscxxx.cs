/*
 * Holds settlement-rule settings for a project, shown in an Actipro property grid: Category and
 * SortOrder attributes place each property in one of five groups and set its position within the
 * group, and Editor attributes choose a percentage editor for the numeric rates. The typed
 * properties are auto-properties, so setting them runs no code in this class, and the ranges given
 * in the descriptions are display text only. Apart from these properties, GetValue and SetValue
 * read and write string values in DicZalremex by matching an entry's BM code. DicZalremex must be
 * assigned before either method has any effect.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Data;
using C1.WPF.FlexGrid;
using Alvorio.WPF.Common;
using Alvorio.WPF.ZaoJia.Assert.Models;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Jssh.View.Dbyq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Alvorio.WPF.ZaoJia.Resources.Sorting;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Zalremex
{
    /// <summary>
    /// The numbers 1 to 5 order the five category groups; the names here match the Category strings
    /// on the properties character for character.
    /// </summary>
    [CategorySortOrder("工程量量差结算方式", 1)]
    [CategorySortOrder("人工单价结算方式", 2)]
    [CategorySortOrder("材料单价结算方式", 3)]
    [CategorySortOrder("机械单价结算方式", 4)]
    [CategorySortOrder("甲供退减方式", 5)]
    public class ZaoJia_Gc_Jscxxx : ModelBase
    {
        /// <summary>
        /// MyPerPropertyEditor is the non-negative percentage editor, but nothing in this class
        /// clamps Gclfdl to 0~100.
        /// </summary>
        [Category("工程量量差结算方式"),SortOrder(1)]
        [Editor(typeof(MyPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("工程量浮动率数值范围：0~100")]
        [DisplayName("工程量浮动率（%）（GF）")]
        public double Gclfdl { get; set; }

        [Category("工程量量差结算方式"), SortOrder(2)]
        [Editor(typeof(MyPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("综合单价浮动率数值范围：0~100")]
        [DisplayName("综合单价浮动率（%）（DF）")]
        public double Zhdjfdl { get; set; }
        /// <summary>
        /// Lz is a string with no Editor attribute, so it is edited as free text. Formula 1 in the
        /// description works like this: a winning bid of 900 and a control price of 1000 give L =
        /// (1 - 900/1000) * 100% = 10%. This class does not compute L.
        /// </summary>
        [Category("工程量量差结算方式"), SortOrder(3)]
        [Description("承包人报价浮动率数值范围：0~100（编辑时）\r      计算公式：\r      1、L=（1-中标价/招标控制价）*100%\r      2、L=（1-（中标价-暂列金额-暂估价）/（招标控制价-暂列金额-暂估价））*100%")]
        [DisplayName("承包人报价浮动率（%）（L）")]
        public string Lz { get; set; }
        /// <summary>
        /// Zbj through Zgj_Zbkzj are ReadOnly in the grid only. Their setters are public, so code
        /// can still assign them.
        /// </summary>
        [Category("工程量量差结算方式"), SortOrder(4)]
        [ReadOnly(true)]
        [Description("中标价，用于计算承包人报价浮动率")]
        [DisplayName("中标价")]
        public double Zbj { get; set; }
        [Category("工程量量差结算方式"), SortOrder(5)]
        [ReadOnly(true)]
        [Description("暂列金额（中标价），用于计算承包人报价浮动率")]
        [DisplayName("暂列金额（中标价）")]
        public double Zlje_Zbj { get; set; }
        [Category("工程量量差结算方式"), SortOrder(6)]
        [ReadOnly(true)]
        [Description("暂估价（中标价），用于计算承包人报价浮动率")]
        [DisplayName("暂估价（中标价）")]
        public double Zgj_Zbj { get; set; }
        [Category("工程量量差结算方式"), SortOrder(7)]
        [ReadOnly(true)]
        [Description("招标控制价，用于计算承包人报价浮动率")]
        [DisplayName("招标控制价")]
        public double Zbkzj { get; set; }
        [Category("工程量量差结算方式"), SortOrder(8)]
        [ReadOnly(true)]
        [Description("暂列金额（招标控制价），用于计算承包人报价浮动率")]
        [DisplayName("暂列金额（招标控制价）")]
        public double Zlje_Zbkzj { get; set; }
        [Category("工程量量差结算方式"), SortOrder(9)]
        [ReadOnly(true)]
        [Description("暂估价（招标控制价），用于计算承包人报价浮动率")]
        [DisplayName("暂估价（招标控制价）")]
        public double Zgj_Zbkzj { get; set; }
        /// <summary>
        /// The description's bounds, worked through: with P2 = 100, L = 10% and DF = 15%, the lower
        /// bound is 100 * 0.9 * 0.85 = 76.5, so P0 = 70 gives P1 = 76.5. The upper bound is 100 *
        /// 1.15 = 115. No code here applies these bounds.
        /// </summary>
        [Category("工程量量差结算方式"), SortOrder(10)]
        [Description("当工程量偏差项目出现承包人在工程量清单中填报的综合单价与发包人招标控制价相应清单项目的综合单价偏差超过综合单价浮动率（DF）时，工程量偏差项目综合单价的调整可参考以下公式：\r      当P0<P2*(1-L)*(1-DF)时，该类项目的综合单价：P1=P2*(1-L)*(1-DF)\r      当P0>P2*(1+DF)时，该类项目的综合单价：P1=P2*(1+DF)\r      P0—承包人在工程量清单中填报的综合单价\r      P2—发包人招标控制价相应项目的综合单价\r      L—承包人报价浮动率\r      DF—综合单价浮动率")]
        [DisplayName("调整后的综合单价P1计取方式")]
        public EnumJqfs P1Jqfs { get; set; }
        [Category("工程量量差结算方式"), SortOrder(11)]
        [Description("按照最终完成工程量重新调整后的综合单价")]
        [DisplayName("调整后的综合单价P1")]
        public string P1 { get; set; }

        /// <summary>
        /// The labour, material and machine risk rates use MyNegPerPropertyEditor. Its class body
        /// adds nothing to DoublePropertyEditor, so the -100~100 range appears only in Description.
        /// </summary>
        [Category("人工单价结算方式"), SortOrder(1)]
        [Editor(typeof(MyNegPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Description("人工风险浮动率数值范围：-100~100")]
        [DisplayName("人工风险浮动率（%）")]
        public double RgFxfdl { get; set; }
        [Category("人工单价结算方式"), SortOrder(2)]
        [Description(@"承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [DisplayName("人工单价调差")]
        public EnumJqfs RgDjtc { get; set; }
        [SortOrder(3)]
        [Category("人工单价结算方式")]
        [Description("人工调差公式")]
        [DisplayName("人工调差公式")]
        public string RgTcgs
        {
            get;
            set;
        }
        [Editor(typeof(MyNegPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Category("材料单价结算方式"), SortOrder(1)]
        [Description("材料风险浮动率数值范围：-100~100")]
        [DisplayName("材料风险浮动率（%）")]
        public double ClFxfdl { get; set; }
        [Category("材料单价结算方式"), SortOrder(2)]
        [Description(@"承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [DisplayName("材料单价调差")]
        public EnumJqfs ClDjtc { get; set; }
        [Category("材料单价结算方式"), SortOrder(3)]
        [Description("材料调差公式")]
        [DisplayName("材料调差公式")]
        public string ClTcgs { get; set; }
        [Editor(typeof(MyNegPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Category("机械单价结算方式"), SortOrder(1)]
        [Description("机械风险浮动率数值范围：-100~100")]
        [DisplayName("机械风险浮动率（%）")]
        public double JxFxfdl { get; set; }
        [SortOrder(2)]
        [Category("机械单价结算方式")]
        [Description(@"承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [DisplayName("机械单价调差")]
        public EnumJqfs JxDjtc { get;
            set; }
        [SortOrder(3)]
        [Category("机械单价结算方式")]
        [Description("机械调差公式")]
        [DisplayName("机械调差公式")]
        public string JxTcgs
        {
            get;
            set;
        }
        /// <summary>
        /// The penalty and reward coefficients use the same non-negative editor as the other 0~100
        /// rates.
        /// </summary>
        [Editor(typeof(MyPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Category("甲供退减方式"), SortOrder(1)]
        [Description("超领时罚款系数数值范围：0~100")]
        [DisplayName("超领时罚款系数（%）")]
        public double Clsfkxs { get; set; }
        [Editor(typeof(MyPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Category("甲供退减方式"), SortOrder(2)]
        [Description("少领时奖励系数数值范围：0~100")]
        [DisplayName("少领时奖励系数（%）")]
        public double Slsjlxs { get; set; }
        [Category("甲供退减方式"), SortOrder(3)]
        [Description("奖惩公式")]
        [DisplayName("奖惩公式")]
        public string Jcgs { get; set; }
        [Editor(typeof(MyPerPropertyEditor), typeof(ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor))]
        [Category("甲供退减方式"), SortOrder(4)]
        [Description("采保费率数值范围：0~100")]
        [DisplayName("采保费率（%）")]
        public double Cbfl { get; set; }
        [Category("甲供退减方式"), SortOrder(5)]
        [Description("采保费公式")]
        [DisplayName("采保费公式")]
        public string Cbfgs { get; set; }
        [Category("甲供退减方式"), SortOrder(6)]
        [Description("甲供退减公式")]
        [DisplayName("甲供退减公式")]
        public string Jgtjgs { get; set; }

        /// <summary>
        /// 按编码取值
        /// </summary>
        public string GetValue(string bm)
        {
            // A null list, an empty list and a missing code all return null, so a caller cannot
            // tell which case occurred.
            if (DicZalremex == null || DicZalremex.Count == 0)
                return null;
            // BM is compared with string ==, which is ordinal and case-sensitive. If codes are
            // duplicated, only the first matching entry is ever read.
            var item = DicZalremex.FirstOrDefault(o => o.BM == bm);
            // A null result can also mean that a matching entry exists and its Value is null.
            return item == null ?null : item.Value;
        }
        /// <summary>
        /// 按编码设值
        /// </summary>
        public bool SetValue(string bm, string value)
        {
            // SetValue returns true on every path, including a null or empty list and a missing
            // code. The result therefore does not show whether anything was stored.
            if (DicZalremex == null || DicZalremex.Count == 0)
                return true;
            // Same first-match rule as GetValue, so with duplicate codes only the first entry is
            // updated.
            var item = DicZalremex.FirstOrDefault(o => o.BM == bm);
            if (item == null)
                return true;

            // This changes the entry inside DicZalremex itself. Any other holder of the same list sees
            // the new value.
            item.Value = value;

            return true;
        }

        /// <summary>
        /// A public field with no initializer, so it starts null until assigned from outside.
        /// GetValue and SetValue read this field each time they are called, so reassigning it
        /// switches which list they work on.
        /// </summary>
        public List<ZaoJia_GC_Zalremex> DicZalremex; 
    }

    /// <summary>
    /// 正数百分比
    /// </summary>
    public class MyPerPropertyEditor : ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors.DoublePropertyEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyPerPropertyEditor"/> class.
        /// </summary>
        public MyPerPropertyEditor()
        {


        }
    }

    /// <summary>
    /// 可为负数的百分比
    /// </summary>
    public class MyNegPerPropertyEditor : ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors.DoublePropertyEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyNegPerPropertyEditor"/> class.
        /// </summary>
        public MyNegPerPropertyEditor()
        {
            
        }
    }
}
