// Own code written for the build: the ribbon's settings another version's project-information grid (ZaoJia_GC_Gcxx)
// reads and sets; no part holds them: whether the project overview is being edited, the program's tax-method table
// (column ZY_YHMC, none loaded here) and the notice that the price-limit flag is to be set again.
using System;
using System.Data;

namespace Alvorio.WPF.ZaoJia.Core.Ribbon
{
    public static class RibConfig
    {
        public static bool EditXmgk { get; set; }

        public static DataTable yhst { get; set; } = NewYhst();

        /// <summary>Raised when a price limit changed, so the price-limit flag (监控标志) is set again.</summary>
        public static event EventHandler JkbzChanged;

        public static void SetJkbz()
        {
            JkbzChanged?.Invoke(null, EventArgs.Empty);
        }

        private static DataTable NewYhst()
        {
            DataTable table = new DataTable("yhst");
            table.Columns.Add("ZY_YHMC", typeof(string));
            return table;
        }
    }
}
