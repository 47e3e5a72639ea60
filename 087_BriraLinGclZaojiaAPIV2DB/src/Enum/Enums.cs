// Own code written for the build: the V2 quantity API's enums (namespace DB.Enum), which no part holds.
// Members are the ones the code names; the rest of each list is not known.
namespace BriraLin.GclZaojiaAPIV2.DB.Enum
{
    /// <summary>Kind of a filter, a filter status, and the key a combination is filtered by.</summary>
    public enum FilterType
    {
        ListFilter, TreeFilter, Tree, DongCeng, Workset,
        Category, CategoryAndFamily, Diameter, GangJin, GouJianXing, WorkPart, MaterialName,
        ShuiNiAll, ShuiNiLengJin, ShuiNiShuiPing, ShuiNiZhuiTi, ShuiNiClassification, ShuiNiWaiSuanLiao,
        KontPLY, SeisMetope, IsOutWall
    }

    /// <summary>Pricing method of the project.</summary>
    public enum JiJiaType { }

    /// <summary>Specialty of the project.</summary>
    public enum SpecialtyType { }

    /// <summary>Which library the project uses.</summary>
    public enum LibraryId { }

    /// <summary>Measurement mode of a workset.</summary>
    public enum ZuofaMode { }

    /// <summary>Kind of a cement material (the classification filter's second key).</summary>
    public enum ShuiNiMaterialType { }
}
