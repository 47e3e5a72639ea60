/*
 * Exposes settlement-procedure settings as typed properties for an Actipro property grid, while
 * keeping every value as a string on a ZaoJia_GC_Zalremex entry in DicZalremex, keyed by Bm. Each
 * getter reads its entry through GetValue, using a literal code equal to the property name, and
 * converts it, falling back to zero, or to empty text for the string properties. Each setter
 * compares with the current value, writes the text through SetValue and raises OnPropertyChanged.
 * DicZalremex has to be assigned before any property is touched, because both helpers enumerate it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using Resources.Sorting;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using Alvorio.WPF.ZaoJia.Model;
using ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid;
using ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors;

namespace Alvorio.WPF.ZaoJia.Model.Model.GcModel
{
    /// <summary>
    /// 结算程序信息
    /// </summary>
    [CategorySortOrder("工程量量差结算方式", 1)]
    [CategorySortOrder("人工单价结算方式", 2)]
    [CategorySortOrder("材料单价结算方式", 3)]
    [CategorySortOrder("机械单价结算方式", 4)]
    [CategorySortOrder("甲供退减方式", 5)]
    public class ZaoJia_Gc_Jscxxx : ModelBase
    {
        /// <summary>
        /// 结算程序明细集合
        /// </summary>
        public System.Collections.Generic.List<ZaoJia_GC_Zalremex> DicZalremex;

        /// <summary>
        /// 获取结算程序明细的值
        /// </summary>
        /// <param name="bm">明细编码</param>
        public string GetValue(string bm)
        {
            // Stays empty when no entry matches, so the numeric getters parse nothing and return 0
            // and the text getters return an empty string.
            string result = string.Empty;
            // Only the first entry with a matching Bm is read; later entries with the same code
            // are ignored.
            ZaoJia_GC_Zalremex zalremex = DicZalremex.FirstOrDefault(o => o.Bm == bm);
            if (zalremex != null)
            {
                result = zalremex.Value;
            }
            return result;
        }

        /// <summary>
        /// 写入结算程序明细
        /// </summary>
        public bool SetValue(string bm, string value)
        {
            // Like GetValue, this updates only the first matching entry and never adds a new one,
            // so every code written here must already exist in DicZalremex.
            var zalremex = DicZalremex.FirstOrDefault(o => o.Bm == bm);
            if (zalremex != null)
            {
                zalremex.Value = value;
                return true;
            }
            else
            {
                // For an unknown code, the failure is logged, false is returned and DicZalremex is
                // left unchanged; the property setters below do not inspect this result, so they
                // still raise OnPropertyChanged.
                GlobalZaoJia.WriteLog("写入结算程序" + bm + "错误");
                return false;
            }
        }

        #region 工程量量差结算方式

        /// <summary>
        /// 工程量浮动率（%）
        /// </summary>
        [Category("工程量量差结算方式")]
        [DisplayName("工程量浮动率（%）（GF）")]
        [Description("工程量浮动率数值范围：0~100")]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public double Gclfdl
        {
            // Parses the stored text in the current culture, so a missing or non-numeric entry
            // such as "abc" reads as 0.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Gclfdl"), out r);
                return r;
            }
            set
            {
                // Compares with the parsed getter value, so writing 0 over unparsable text is
                // skipped and that text stays; NaN never equals itself, so assigning double.NaN
                // always writes and notifies.
                if (Gclfdl != value)
                {
                    // value.ToString() uses the current culture, the same culture TryParse reads
                    // with, so 12.5 round-trips as long as the culture does not change between the
                    // write and the read.
                    SetValue("Gclfdl", value.ToString());
                    OnPropertyChanged("Gclfdl");
                }
            }
        }

        /// <summary>
        /// 综合单价浮动率
        /// </summary>
        [Category("工程量量差结算方式")]
        [DisplayName("综合单价浮动率（%）（DF）")]
        [Description("综合单价浮动率数值范围：0~100")]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(2)]
        public double Zhdjfdl
        {
            // Follows the same string-backed pattern under the code "Zhdjfdl"; MyPerPropertyEditor
            // sets the grid editor's range to 0–100, but code that assigns this property directly
            // gets no range check from the setter.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Zhdjfdl"), out r);
                return r;
            }
            set
            {
                if (Zhdjfdl != value)
                {
                    SetValue("Zhdjfdl", value.ToString());
                    OnPropertyChanged("Zhdjfdl");
                }
            }
        }

        /// <summary>
        /// 承包人报价浮动率（%）
        /// </summary>
        [Category("工程量量差结算方式")]
        [DisplayName("承包人报价浮动率（%）（L）")]
        [Description("承包人报价浮动率数值范围：0~100（编辑时）" +
            "\r      计算公式：" +
            "\r      1、L=（1-中标价/招标控制价）*100%" +
            "\r      2、L=（1-（中标价-暂列金额-暂估价）/（招标控制价-暂列金额-暂估价））*100%")]
        [SortOrder(3)]
        public double Lz
        {
            // This property has no Editor attribute, so the 0–100 Minimum and Maximum of
            // MyPerPropertyEditor do not apply to it; whatever double is assigned is stored as
            // text.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Lz"), out r);
                return r;
            }
            set
            {
                if (Lz != value)
                {
                    SetValue("Lz", value.ToString());
                    OnPropertyChanged("Lz");
                }
            }
        }

        /// <summary>
        /// 调整后的综合单价P1计取方式
        /// </summary>
        [Category("工程量量差结算方式")]
        [DisplayName("调整后的综合单价P1计取方式")]
        [Description("当工程量偏差项目出现承包人在工程量清单中填报的综合单价与发包人招标控制价相应清单项目的综合单价偏差" +
            "超过综合单价浮动率（DF）时，工程量偏差项目综合单价的调整可参考以下公式：" +
            "\r      当P0<P2*(1-L)*(1-DF)时，该类项目的综合单价：P1=P2*(1-L)*(1-DF)" +
            "\r      当P0>P2*(1+DF)时，该类项目的综合单价：P1=P2*(1+DF)" +
            "\r      P0—承包人在工程量清单中填报的综合单价" +
            "\r      P2—发包人招标控制价相应项目的综合单价" +
            "\r      L—承包人报价浮动率" +
            "\r      DF—综合单价浮动率")]
        [SortOrder(4)]
        public EnumJqfs P1Jqfs
        {
            get
            {
                // Holds the text that the setter wrote for the enum value.
                string temp = GetValue("P1Jqfs");
                EnumJqfs r = 0;
                // Enum.TryParse accepts a case-sensitive member name or a numeric string; on
                // failure it yields the default, so a missing entry reads as the EnumJqfs value
                // equal to 0.
                Enum.TryParse<EnumJqfs>(temp, out r);
                return r;
            }
            set
            {
                if (P1Jqfs != value)
                {
                    // value.ToString() writes the member name, or the number if the value is not a
                    // defined member; either form parses back in the getter.
                    SetValue("P1Jqfs", value.ToString());
                    OnPropertyChanged("P1Jqfs");
                }
            }
        }

        /// <summary>
        /// 调整后的综合单价P1
        /// </summary>
        [Category("工程量量差结算方式")]
        [DisplayName("调整后的综合单价P1")]
        [Description("按照最终完成工程量重新调整后的综合单价")]
        [SortOrder(5)]
        public string P1
        {
            get
            {
                // Refreshes _P1 on every read; the setter compares against this cached copy rather
                // than against the stored entry.
                _P1 = GetValue("P1");
                return _P1;
            }
            set
            {
                // Because only the getter updates _P1, a set before any read compares against
                // null, so even an empty string is written and raises a notification; two sets
                // with no read between them both write.
                if (_P1 != value)
                {
                    SetValue("P1", value);
                    OnPropertyChanged("P1");
                }
            }
        }
        /// <summary>
        /// Holds the last text read for P1; it is null until the getter first runs.
        /// </summary>
        private string _P1;
        #endregion

        #region 人工单价结算方式

        /// <summary>
        /// 人工风险浮动率
        /// </summary>
        [Category("人工单价结算方式")]
        [DisplayName("人工风险浮动率（%）")]
        [Description("人工风险浮动率数值范围：-100~100")]
        [Editor(typeof(MyNegPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public double RgFxfdl
        {
            // Uses the -100 to 100 editor, so grid entries may be negative; a stored "-5" reads
            // back as -5, and missing text reads as 0.
            get
            {
                double r = 0;
                double.TryParse(GetValue("RgFxfdl"), out r);
                return r;
            }
            set
            {
                if (RgFxfdl != value)
                {
                    SetValue("RgFxfdl", value.ToString());
                    OnPropertyChanged("RgFxfdl");
                }
            }
        }

        /// <summary>
        /// 人工单价调差
        /// </summary>
        [Category("人工单价结算方式")]
        [DisplayName("人工单价调差")]
        [Description("承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%" +
                                    "时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [SortOrder(2)]
        public EnumJqfs RgDjtc
        {
            // Reads the "RgDjtc" entry the same way as P1Jqfs: a member name or a number parses,
            // and anything else gives the zero value of EnumJqfs.
            get
            {
                string temp = GetValue("RgDjtc");
                EnumJqfs r = 0;
                Enum.TryParse<EnumJqfs>(temp, out r);
                return r;
            }
            set
            {
                // Compares with the parsed value, so if the stored text is unparsable and the zero
                // value is assigned, nothing is written and the old text remains.
                if (RgDjtc != value)
                {
                    SetValue("RgDjtc", value.ToString());
                    OnPropertyChanged("RgDjtc");
                }
            }
        }

        /// <summary>
        /// 人工调差公式
        /// </summary>
        [Category("人工单价结算方式")]
        [DisplayName("人工调差公式")]
        [Description("人工调差公式")]
        [SortOrder(3)]
        public string RgTcgs
        {
            // Returns the text exactly as stored, with no parsing; a missing "RgTcgs" entry reads
            // as an empty string.
            get
            {
                _RgTcgs = GetValue("RgTcgs");
                return _RgTcgs;
            }
            set
            {
                // Compares against _RgTcgs, the copy from the last read, so it has the same
                // null-before-first-read behaviour as P1.
                if (_RgTcgs != value)
                {
                    SetValue("RgTcgs", value);
                    OnPropertyChanged("RgTcgs");
                }
            }
        }
        private string _RgTcgs;
        #endregion

        #region 材料单价结算方式

        /// <summary>
        /// 材料风险浮动率
        /// </summary>
        [Category("材料单价结算方式")]
        [DisplayName("材料风险浮动率（%）")]
        [Description("材料风险浮动率数值范围：-100~100")]
        [Editor(typeof(MyNegPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public double ClFxfdl
        {
            // Follows the same pattern under the code "ClFxfdl"; the string literal, not the
            // property name, selects the entry, so each literal must match a Bm present in
            // DicZalremex.
            get
            {
                double r = 0;
                double.TryParse(GetValue("ClFxfdl"), out r);
                return r;
            }
            set
            {
                if (ClFxfdl != value)
                {
                    SetValue("ClFxfdl", value.ToString());
                    OnPropertyChanged("ClFxfdl");
                }
            }
        }

        /// <summary>
        /// 材料调差
        /// </summary>
        [Category("材料单价结算方式")]
        [DisplayName("材料单价调差")]
        [Description("承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%" +
                                    "时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [SortOrder(2)]
        public EnumJqfs ClDjtc
        {
            // Backed by the "ClDjtc" entry; a change costs two scans of DicZalremex, one in this
            // getter, which the setter calls for its comparison, and one in SetValue.
            get
            {
                string temp = GetValue("ClDjtc");
                EnumJqfs r = 0;
                Enum.TryParse<EnumJqfs>(temp, out r);
                return r;
            }
            set
            {
                if (ClDjtc != value)
                {
                    SetValue("ClDjtc", value.ToString());
                    OnPropertyChanged("ClDjtc");
                }
            }
        }
        /// <summary>
        /// 材料调差公式
        /// </summary>
        [Category("材料单价结算方式")]
        [DisplayName("材料调差公式")]
        [Description("材料调差公式")]
        [SortOrder(3)]
        public string ClTcgs
        {
            get
            {
                // Returns the raw text of the "ClTcgs" entry and caches it in _ClTcgs for the
                // setter's comparison.
                _ClTcgs = GetValue("ClTcgs");
                return _ClTcgs;
            }
            set
            {
                if (_ClTcgs != value)
                {
                    SetValue("ClTcgs", value);
                    OnPropertyChanged("ClTcgs");
                }
            }
        }
        private string _ClTcgs;
        #endregion

        #region 机械单价结算方式

        /// <summary>
        /// 机械风险浮动率
        /// </summary>
        [Category("机械单价结算方式")]
        [DisplayName("机械风险浮动率（%）")]
        [Description("机械风险浮动率数值范围：-100~100")]
        [Editor(typeof(MyNegPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public double JxFxfdl
        {
            // MyNegPerPropertyEditor allows negative values; for example, setting -12.5 stores
            // "-12.5" (in a culture that uses a period) and reads back as -12.5.
            get
            {
                double r = 0;
                double.TryParse(GetValue("JxFxfdl"), out r);
                return r;
            }
            set
            {
                if (JxFxfdl != value)
                {
                    SetValue("JxFxfdl", value.ToString());
                    OnPropertyChanged("JxFxfdl");
                }
            }
        }

        /// <summary>
        /// 机械调差
        /// </summary>
        [Category("机械单价结算方式")]
        [DisplayName("机械单价调差")]
        [Description("承包人采购材料和工程设备的，应在合同中约定主要材料、工程设备价格变化的范围或幅度；当没有约定，且材料、工程设备单价变化超过5%" +
                                    "时，超过部分的价格应按照价格指数调整法或造价信息差额调整法计算调整材料、工程设备费")]
        [SortOrder(2)]
        public EnumJqfs JxDjtc
        {
            // Enum-backed like RgDjtc and ClDjtc, but under its own code "JxDjtc"; a missing entry
            // reads as the zero value of EnumJqfs.
            get
            {
                string temp = GetValue("JxDjtc");
                EnumJqfs r = 0;
                Enum.TryParse<EnumJqfs>(temp, out r);
                return r;
            }
            set
            {
                if (JxDjtc != value)
                {
                    SetValue("JxDjtc", value.ToString());
                    OnPropertyChanged("JxDjtc");
                }
            }
        }
        /// <summary>
        /// 机械调差公式
        /// </summary>
        [Category("机械单价结算方式")]
        [DisplayName("机械调差公式")]
        [Description("机械调差公式")]
        [SortOrder(3)]
        public string JxTcgs
        {
            get
            {
                // Each read overwrites _JxTcgs, and the setter treats that copy as the old value.
                _JxTcgs = GetValue("JxTcgs");
                return _JxTcgs;
            }
            set
            {
                if (_JxTcgs != value)
                {
                    SetValue("JxTcgs", value);
                    OnPropertyChanged("JxTcgs");
                }
            }
        }
        private string _JxTcgs;
        #endregion

        #region 甲供退减方式

        /// <summary>
        /// 超领时罚款系数
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("超领时罚款系数（%）")]
        [Description("超领时罚款系数数值范围：0~100")]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public double Clsfkxs
        {
            // Percentage entry "Clsfkxs", edited through the 0–100 editor; missing or non-numeric
            // text reads as 0.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Clsfkxs"), out r);
                return r;
            }
            set
            {
                if (Clsfkxs != value)
                {
                    SetValue("Clsfkxs", value.ToString());
                    OnPropertyChanged("Clsfkxs");
                }
            }
        }

        /// <summary>
        /// 少领时奖励系数
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("少领时奖励系数（%）")]
        [Description("少领时奖励系数数值范围：0~100")]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(2)]
        public double Slsjlxs
        {
            // Uses its own code, "Slsjlxs", so this rate is stored independently of Clsfkxs while
            // sharing the same parsing and zero fallback.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Slsjlxs"), out r);
                return r;
            }
            set
            {
                if (Slsjlxs != value)
                {
                    SetValue("Slsjlxs", value.ToString());
                    OnPropertyChanged("Slsjlxs");
                }
            }
        }

        /// <summary>
        /// 奖惩公式
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("奖惩公式")]
        [Description("奖惩公式")]
        [SortOrder(3)]
        public string Jcgs
        {
            get
            {
                // Returns the text of the "Jcgs" entry and caches it in _Jcgs for the setter's
                // comparison.
                _Jcgs = GetValue("Jcgs");
                return _Jcgs;
            }
            set
            {
                if (_Jcgs != value)
                {
                    SetValue("Jcgs", value);
                    OnPropertyChanged("Jcgs");
                }
            }
        }
        private string _Jcgs;

        /// <summary>
        /// 采保费率
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("采保费率（%）")]
        [Description("采保费率数值范围：0~100")]
        [Editor(typeof(MyPerPropertyEditor), typeof(PropertyEditor))]
        [SortOrder(4)]
        public double Cbfl
        {
            // Unlike the text properties beside it, this setter compares parsed doubles, so stored
            // "5" and "5.0" both read as 5, and setting 5 writes nothing.
            get
            {
                double r = 0;
                double.TryParse(GetValue("Cbfl"), out r);
                return r;
            }
            set
            {
                if (Cbfl != value)
                {
                    SetValue("Cbfl", value.ToString());
                    OnPropertyChanged("Cbfl");
                }
            }
        }

        /// <summary>
        /// 采保费公式
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("采保费公式")]
        [Description("采保费公式")]
        [SortOrder(5)]
        public string Cbfgs
        {
            get
            {
                // Returns the text of the "Cbfgs" entry; its cache field _Cbfgs is declared after
                // Jgtjgs below.
                _Cbfgs = GetValue("Cbfgs");
                return _Cbfgs;
            }
            set
            {
                if (_Cbfgs != value)
                {
                    SetValue("Cbfgs", value);
                    OnPropertyChanged("Cbfgs");
                }
            }
        }

        /// <summary>
        /// 甲供退减公式
        /// </summary>
        [Category("甲供退减方式")]
        [DisplayName("甲供退减公式")]
        [Description("甲供退减公式")]
        [SortOrder(6)]
        public string Jgtjgs
        {
            get
            {
                // Returns the text of the "Jgtjgs" entry and caches it in _Jgtjgs for the setter's
                // comparison.
                _Jgtjgs = GetValue("Jgtjgs");
                return _Jgtjgs;
            }
            set
            {
                if (_Jgtjgs != value)
                {
                    SetValue("Jgtjgs", value);
                    OnPropertyChanged("Jgtjgs");
                }
            }
        }
        /// <summary>
        /// Cache fields for Cbfgs and Jgtjgs; both are null until their getters first run.
        /// </summary>
        private string _Cbfgs;
        private string _Jgtjgs;
        #endregion
    }

    /// <summary>
    /// 正百分比PropertyGrid类型编辑器
    /// </summary>
    public class MyPerPropertyEditor : DoublePropertyEditor
    {
        /// <summary>
        /// Sets the Actipro double editor's range to 0–100; the Editor attribute attaches it to
        /// Gclfdl, Zhdjfdl, Clsfkxs, Slsjlxs and Cbfl.
        /// </summary>
        public MyPerPropertyEditor()
        {
            this.Minimum = 0;
            this.Maximum = 100;
        }
    }

    /// <summary>
    /// 负百分比PropertyGrid类型编辑器
    /// </summary>
    public class MyNegPerPropertyEditor : DoublePropertyEditor
    {
        /// <summary>
        /// Allows -100 to 100 and is attached to RgFxfdl, ClFxfdl and JxFxfdl, where the rate may
        /// go below zero.
        /// </summary>
        public MyNegPerPropertyEditor()
        {
            this.Minimum = -100;
            this.Maximum = 100;
        }
    }
}
