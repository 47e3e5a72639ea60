// Own code written for the build: the members 089's price-lock window (LockRcjView) reads and sets on its rows, one
// per field of a ZaoJia_GC_RcjHz row it groups (no part holds them). The two lock flags are the IsLockDJ/IsLockHL
// this class already has under the window's column names.
namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class LockRcjShow
    {
        /// <summary>Locks the unit price (队价); the same flag as IsLockDJ.</summary>
        public bool Islock_DJ { get { return IsLockDJ; } set { IsLockDJ = value; } }

        /// <summary>Locks the content (含量); the same flag as IsLockHL.</summary>
        public bool Islock_HL { get { return IsLockHL; } set { IsLockHL = value; } }

        /// <summary>The combined price lock written back: set when either flag is.</summary>
        public bool Islock_RcjPrice { get; set; }

        /// <summary>Whether the row is a composite (组合分析) one; only such rows are written back.</summary>
        public bool Iszhfx { get; set; }

        public string Islock_RcjType { get; set; }

        /// <summary>Which lock column(s) are written ("0" the three flags, "5" the DJ column, "4" the HL column, "-1" both).</summary>
        public string LockFieldName { get; set; }
        public string LockFieldNameDJ { get; set; }
        public string LockFieldNameHL { get; set; }

        public string ConstructLevel { get; set; }
        public int rcjxh { get; set; }
        /// <summary>The resource kind: 人工, 材料 or 机械.</summary>
        public string ZiYaunLX { get; set; }
        public string RCJID { get; set; }
        public string GuiGe { get; set; }
        public string RcjName { get; set; }
        public string Unit { get; set; }
        public decimal DingE { get; set; }
        public decimal ZhYS { get; set; }
        public string RcjType { get; set; }
        public decimal RefPrice { get; set; }
        public string ZLJGF { get; set; }
        public string ZLJSL { get; set; }
        /// <summary>The quantity total: the sum of DingE * ZhYS over the grouped rows.</summary>
        public decimal ZLJSLHJ { get; set; }
        public decimal ZLJMoney { get; set; }
        public decimal ZLJPrice { get; set; }
        public decimal XCPrice { get; set; }
        public string Export { get; set; }
        public string YNValue { get; set; }
        public string CYValue { get; set; }
        public string RefCALC { get; set; }
        public string Calc_Option { get; set; }
        /// <summary>The construction-measure factor; set (not null, "" or "0") or not splits the default lock scopes.</summary>
        public string Calc_Sfz { get; set; }
        public string DetailType { get; set; }
        public string CalcFeild { get; set; }
    }
}
