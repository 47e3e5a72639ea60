// Own code written for the build: rows 077's core names that no part holds. Each joins, by derivation, the
// row class 083 already has for the same table (单位工程汇总 ZaoJia_GC_Dwhz, 其他项目 ZaoJia_GC_Qtxm,
// 取费表 ZaoJia_GC_Qfblb) and adds only what its callers use.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A row of the unit-project cost summary (单位工程汇总).</summary>
    [Serializable]
    public partial class CostUnitSummary : ZaoJia_GC_Dwhz { }

    /// <summary>An item of the other-items sheet (其他项目).</summary>
    [Serializable]
    public partial class OtherItem : ZaoJia_GC_Qtxm { }

    /// <summary>A fee-rate table row (取费表).</summary>
    [Serializable]
    public partial class FeeTable : ZaoJia_GC_Qfblb { }

    /// <summary>A pricing-procedure row (技经措施 / 计价程序).</summary>
    [Serializable]
    public partial class EconomicItem : ModelBase { }

    /// <summary>A labour/material/machine row of the cloud price library (云数据 人材机).</summary>
    [Serializable]
    public partial class CloudData_Zj_Rcj : ModelBase { }

    /// <summary>The states of a long job's progress window.</summary>
    public enum ProcessState
    {
        Normal,
        NotStart,
        Running,
        Completed,
        SetVal
    }
}
