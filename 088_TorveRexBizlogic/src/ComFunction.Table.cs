// Written for TorveRex.Bizlogic (ComFunction, continued): whether two tables hold the same
// data (081's ucImportZBAndTB admits a further bid only when its opening-information table matches
// the ones already chosen).
using System.Data;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>True when both tables have the same columns and, row by row, the same values (compared as text).</summary>
        public static bool CompareDataTable(DataTable a, DataTable b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Columns.Count != b.Columns.Count || a.Rows.Count != b.Rows.Count)
            {
                return false;
            }
            for (int c = 0; c < a.Columns.Count; c++)
            {
                if (a.Columns[c].ColumnName != b.Columns[c].ColumnName)
                {
                    return false;
                }
            }
            for (int r = 0; r < a.Rows.Count; r++)
            {
                for (int c = 0; c < a.Columns.Count; c++)
                {
                    if (a.Rows[r][c].ToString() != b.Rows[r][c].ToString())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
