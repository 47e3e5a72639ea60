/*
 * Plain settable data holder for one printable row. Properties tagged with PrintSource carry a
 * caption, a short key and two integer arguments used for printing. The untagged ones hold count,
 * width, key, expand and visible flags, and tree links to a child item list, a parent and a parent
 * sequence.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Print.Models
{
    public class Zcbfwf_Print
    {
        public int Count { get; set; }

        [PrintSource("备注", "Bz", 2, 3)]
        public string Remark { get; set; }

        [PrintSource("费率", "Fl", 2, 3)]
        public decimal Rate { get; set; }

        [PrintSource("服务内容", "Fwnr", 2, 3)]
        public string ServiceContent { get; set; }

        public bool IsExpand { get; set; }

        public bool IsVisible { get; set; }

        public List<GcCostService> Items { get; set; }

        /// <summary>
        /// The TotalCondition expression names ProjectCategory on the same source through the
        /// $SourceName placeholder, so renaming ProjectCategory must be matched in this string.
        /// </summary>
        [PrintSource("金额", "Je", 2, 3, TotalCondition = "$SourceName.ProjectCategory > 1")]
        public decimal Amount { get; set; }

        [PrintSource("计算公式", "Solsatia", 2, 3)]
        public string CalcFormula { get; set; }

        [PrintSource("计算基础", "Jsjc", 2, 3)]
        public string CalcBasis { get; set; }

        public ulong Key { get; set; }

        [PrintSource("工程名称", "Mc", 2, 3)]
        public string ProjectName { get; set; }

        public GcCostService Parent { get; set; }

        public object property { get; set; }

        public int ParentSequence { get; set; }

        public int Width { get; set; }

        [PrintSource("序号", "Xh", 2, 3)]
        public string SequenceNo { get; set; }

        public string ProjectBase { get; set; }

        public int ProjectCategory { get; set; }
    }
}
