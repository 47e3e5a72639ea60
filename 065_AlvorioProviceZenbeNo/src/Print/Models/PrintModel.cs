/*
 * Plain data holders for print output with no behavior of their own: a row of nine generic text
 * columns plus Bz, a record with a decimal amount, and Qtxm_Print, whose printable properties
 * carry PrintSource attributes. Values are set and read through public auto-properties, so nothing
 * here validates or derives them.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Common.ObservableObject;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Print.Models
{
    #region SummaryRow 工程信息转数区参数模型
    /// <summary>
    /// 工程信息转数区参数模型
    /// </summary>
    public class SummaryRow
    {
        /// <summary>
        /// Every column is a string, so numbers must be formatted before they are stored in a
        /// SummaryRow.
        /// </summary>
        public string Bz { get; set; }

        public string Col1 { get; set; }

        public string Col2 { get; set; }

        public string Col3 { get; set; }

        public string Col4 { get; set; }

        public string Col5 { get; set; }

        public string Col6 { get; set; }

        public string Col7 { get; set; }

        public string Col8 { get; set; }

        public string Col9 { get; set; }
    }
    #endregion

    #region ItemRecord 投标函汇总表模型
    public class ItemRecord
    {
        public string Xh { get; set; }

        public string Mc { get; set; }

        /// <summary>
        /// Je is the only numeric field in ItemRecord; the other three fields stay strings.
        /// </summary>
        public decimal Je { get; set; }

        public string Xmlb { get; set; }
    }
    #endregion

    #region 《其他项目清单》打印模型
    public class Qtxm_Print
    {
        /// <summary>
        /// Each PrintSource names a caption, this property's own name and ASchemaModel; properties
        /// without the attribute get no print mapping from this class.
        /// </summary>
        [PrintSource("备注", "Bz", PrintSourceModelType.ASchemaModel)]
        public string Bz { get; set; }
        public int Cch { get; set; }
        public int Count { get; set; }
        [PrintSource("单位", "Dw", PrintSourceModelType.ASchemaModel)]
        public string Dw { get; set; }
        public int EditFlag { get; set; }
        [PrintSource("费率", "Fl", PrintSourceModelType.ASchemaModel)]
        public decimal Fl { get; set; }
        public decimal Fl_Before { get; set; }
        public decimal Hj_Pc { get; set; }
        public decimal Hj_Pcl { get; set; }
        public bool IsDel { get; set; }
        public bool IsExpand { get; set; }
        public bool IsNotHj { get; set; }
        public bool IsVisible { get; set; }
        public List<EntryRecord> Items { get; set; }
        /// <summary>
        /// TotalCondition leaves a row out of the Je total when Xmlb is "5", IsNotHj is true or
        /// IsDel is true; the quotes are written as XML &amp;quot; entities.
        /// </summary>
        [PrintSource("金额", "Je", PrintSourceModelType.ASchemaModel, TotalCondition = "$SourceName.Xmlb!=&quot;5&quot; && !$SourceName.IsNotHj && !$SourceName.IsDel")]
        public decimal Je { get; set; }
        public decimal Je_Before { get; set; }
        [PrintSource("计算基础", "Jsjc", PrintSourceModelType.ASchemaModel)]
        public string Jsjc { get; set; }
        public string Jsjc_Before { get; set; }
        public int Jsxh { get; set; }
        public ulong Key { get; set; }
        [PrintSource("名称", "Mc", PrintSourceModelType.ASchemaModel)]
        public string Mc { get; set; }
        public EntryRecord Parent { get; set; }
        public string Pcsm { get; set; }
        public object property { get; set; }
        public int Sjxh { get; set; }
        public int Width { get; set; }
        [PrintSource("序号", "Xh", PrintSourceModelType.ASchemaModel)]
        public string Xh { get; set; }
        [PrintSource("项目类别", "Xmlb", PrintSourceModelType.ASchemaModel)]
        public string Xmlb { get; set; }
    } 
    #endregion
}
