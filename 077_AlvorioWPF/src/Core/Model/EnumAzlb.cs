namespace Alvorio.WPF.ZaoJia.Core.Model
{
    /// <summary>
    /// Declaration order is not numeric order, and Null (0) is the default. Each _GD member is its
    /// base plus 10 and each _09 member its base plus 20, e.g. JSJAZ 1, JSJAZ_GD 11, JSJAZ_09 21.
    /// </summary>
    public enum EnumAzlb
    {
        QDLB = 500,
        Null = 0,
        DXJX = 100,
        XJH = 101,
        HSGS = 102,
        CWYJ = 103,
        CJNFBGD = 104,
        GLFBDG = 105,
        CWSGZJF = 106,
        JSJAZ = 1,
        SGCG = 2,
        GCJZ = 3,
        AZSCTS = 4,
        YHHJ = 5,
        XTTS = 6,
        DDKY = 7,
        CZGDZJF = 8,
        DXSSGZJ = 9,
        JSJAZ_GD = 11,
        SGCG_GD = 12,
        GCJZ_GD = 13,
        AZSCTS_GD = 14,
        YHHJ_GD = 15,
        XTTS_GD = 16,
        JSJAZ_09 = 21,
        SGCG_09 = 22,
        GCJZ_09 = 23,
        CZYS_09 = 31,
        JSJ_09 = 32,
        CZYS_07 = 41,
        JSJ_07 = 42,
        QGJSJ = 51,
        GDJSJ = 52,
        HNTBZ = 53,
        /// <summary>施工 (construction), which 046's AzfyViewModel starts its choice on; value chosen (the first commit gives none).</summary>
        施工 = 200,
        /// <summary>地面 (ground), which 046's Azfy09XsViewModel shows in view mode 0; value chosen (the first commit gives none).</summary>
        地面 = 201,
        /// <summary>No installation category chosen yet, as 046's Csfy09XsViewModel tests it; value chosen (the first commit gives none).</summary>
        NOT_SET = -1,
    }
}
