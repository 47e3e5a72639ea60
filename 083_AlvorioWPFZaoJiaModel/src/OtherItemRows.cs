// Own code written for the build: three other-item (其他项目) row kinds that 089's GetFromOther lists beside
// those of Entities.cs, shaped as those rows are there.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>Purchase and storage fee (采购保管费) row.</summary>
    [Serializable]
    public partial class ZaoJia_GC_Cgbgf : ModelBase
    {
    }

    /// <summary>Inspection and test fee (检验试验费) row.</summary>
    [Serializable]
    public partial class ZaoJia_GC_Jysyf : ModelBase
    {
    }

    /// <summary>Other fee (其他费用) row.</summary>
    [Serializable]
    public partial class ZaoJia_GC_Qtfy : ModelBase
    {
    }
}
