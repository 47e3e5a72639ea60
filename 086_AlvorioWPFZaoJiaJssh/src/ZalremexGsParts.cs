// Own code written for the build: what ZalremexGsView (the settlement formula editor) calls and no part holds: the
// variable and formula rows of its grids, the project's electricity parameters and the count of its check records.
// Only the members the view uses.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model.ViewHelper;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    /// <summary>A variable the formula may use (its code Bm, shown in the variable grid).</summary>
    public class MyBlb
    {
        public string Bm { get; set; }
    }

    /// <summary>A row of the formula grid (its code cell is kept in the grid's unbound column BLB).</summary>
    public class MyGs
    {
    }
}

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// The electricity parameters of a project, one per kind ("DJ", "YD"), with the equipment/material formula of type 3.
    /// </summary>
    public class Jssh_DhyGcParam
    {
        static readonly Dictionary<string, Jssh_DhyGcParam> Params = new Dictionary<string, Jssh_DhyGcParam>();

        public string GcGuid { get; private set; }
        public string Kind { get; private set; }
        public string LL3_SBCLR_GS { get; set; }
        public string LL3_SBCLR_GSZHMS { get; set; }

        /// <summary>The project's parameter of that kind, made the first time it is asked for.</summary>
        public static Jssh_DhyGcParam DtltAnPara(string gcGuid, string kind)
        {
            string key = gcGuid + "|" + kind;
            Jssh_DhyGcParam param;
            if (!Params.TryGetValue(key, out param))
            {
                param = new Jssh_DhyGcParam { GcGuid = gcGuid, Kind = kind };
                Params[key] = param;
            }
            return param;
        }
    }

    public static class Jssh_GC_Helper
    {
        /// <summary>
        /// The number of check records with the code checkCode of the project gcGuid, read from the open form's records
        /// (CurGcFormInfo.Current.DicJC); 0 when the project is not the open one or nothing is recorded. The one store
        /// answers every query name.
        /// </summary>
        public static int getCheckCount(string gcGuid, string checkCode, string queryName)
        {
            CurGcFormInfo form = CurGcFormInfo.Current;
            int count;
            if (form == null || form.DicJC == null || form.Gcjbxx == null || form.Gcjbxx.GUID != gcGuid
                || !form.DicJC.TryGetValue(checkCode, out count))
                return 0;
            return count;
        }
    }
}
