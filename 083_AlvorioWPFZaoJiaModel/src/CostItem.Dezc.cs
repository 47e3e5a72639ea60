// Own code written for the build: the fee columns of a quota/material row that a province's quota functions
// (065 DezcFunctions_Hun) read and set: machinery fee, main-material installation fee, the price-difference and
// machinery-tax fee flags, and the texts shown for those two flags.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>机械费.</summary>
        public decimal Jxf { get; set; }

        /// <summary>主材安装费.</summary>
        public decimal Zcazf { get; set; }

        /// <summary>补差价取费标记: 1 takes the project's custom price-difference expressions.</summary>
        public int Bcjqfbj { get; set; }

        /// <summary>机械不含税标记: 1 is 辅材.</summary>
        public int Jxbhs { get; set; }

        /// <summary>The text shown for Bcjqfbj.</summary>
        public string Bcjqfexpress { get; set; }

        /// <summary>The text shown for Jxbhs.</summary>
        public string Jxbhsqfexpress { get; set; }
    }
}
