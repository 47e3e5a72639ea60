// Own code written for the build: the rows the labour/material/machine summary page shows and edits (no part
// holds them): the summary row, the main materials, the price adjustments and
// the library's quota labour/material/machine lines. Only the members their callers use.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class StrcutRcjHz : ModelBase
    {
    }

    [Serializable]
    public partial class MainMaterialEntry : ModelBase
    {
    }

    [Serializable]
    public partial class AdjustmentItem : ModelBase
    {
    }

    [Serializable]
    public partial class AdjustmentEntry : ModelBase
    {
    }

    [Serializable]
    public partial class ZaoJia_De_RcjMx : ModelBase
    {
        /// <summary>The name of the mix (配比) the line belongs to.</summary>
        public string pbmc { get; set; }
    }

    /// <summary>A conversion (换算) offered for a quota item.</summary>
    [Serializable]
    public partial class DeHuanSuan : ModelBase
    {
    }

    /// <summary>An index-setting row of a sub-item (指数配置, 分部分项).</summary>
    [Serializable]
    public partial class ZaoJia_Xt_ZsConfigFbfx : ModelBase
    {
    }

    /// <summary>A node of the index-setting tree.</summary>
    [Serializable]
    public partial class ZaoJia_Xt_ZsConfigTree : ModelBase
    {
    }

    /// <summary>An index-setting sub-item entry as stored with the project.</summary>
    [Serializable]
    public partial class ZaoJia_Xt_ZsConfigFbfxZC : ModelBase
    {
    }

    /// <summary>A measure-fee category (措施费类别).</summary>
    [Serializable]
    public partial class CsFl : ModelBase
    {
    }

    /// <summary>A node of the fee-category tree of the cost summary (取费类别).</summary>
    [Serializable]
    public partial class ZaoJia_GC_QfblTree : ModelBase
    {
    }

    /// <summary>A fee category of the fee standard (规费分类).</summary>
    [Serializable]
    public partial class GfFl : ModelBase
    {
    }
}
