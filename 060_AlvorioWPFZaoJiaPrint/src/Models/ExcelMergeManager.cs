/*
 * Keeps a list of merged ranges for a FlexGrid. When the grid asks about a data cell, it returns
 * the stored range that contains that cell. AddRange skips exact duplicates, and RemoveRange drops
 * ranges by their starting row or column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class ExcelMergeManager : IMergeManager
    {
        private List<CellRange> lstRange;

        public ExcelMergeManager()
        {
            lstRange = new List<CellRange>();
        }

        public CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange range)
        {
            if (cellType == CellType.Cell)
            {
                // Ranges are checked in the order they were added, so if two overlap, the earlier
                // one wins.
                foreach (var merged in lstRange)
                {
                    if (merged.Contains(range.Row, range.Column))
                    {
                        return merged;
                    }
                }
            }
            return range;
        }

        public IEnumerable<CellRange> GetRowMergeRanges(C1FlexGrid grid, string rowTag)
        {
            // Each row whose Tag matches rowTag ordinally gives one full-width range. For example,
            // row 3 in a grid of 6 columns gives (3,0)-(3,5).
            return from r in grid.Rows
                   where string.CompareOrdinal(rowTag, (string)r.Tag) == 0
                   select new CellRange(r.Index, 0, r.Index, grid.Columns.Count - 1);
        }

        public IEnumerable<CellRange> GetAllMergeRanges()
        {
            return lstRange;
        }

        public void RemoveRange(CellRange sel)
        {
            lstRange.RemoveAll(s =>
            {
                // A selection with both row bounds at -1 is a column selection. It removes ranges
                // whose first column lies in Column..Column2. Any other selection removes ranges
                // whose first row lies in Row..Row2; for example, rows 2..4 remove a range
                // starting at row 3.
                return (sel.Row == -1 && sel.Row2 == -1) ? (s.Column >= sel.Column && s.Column <= sel.Column2) : (s.Row >= sel.Row && s.Row <= sel.Row2);
            });
        }

        public void AddRange(CellRange sel)
        {
            // A range already present (by Equals) is not added again.
            if (!lstRange.Any(s => s.Equals(sel)))
            {
                lstRange.Add(sel);
            }
        }
    }
}
