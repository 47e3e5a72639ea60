// Own code written for the build: the start-up settings and the cell-merging rules the project's grids
// (Core.Controls) apply; no part holds them. The three rules merge neighbouring cells that show the same
// text: QiDongHebing (启动合并) down a column, TiJiaoHeBing (提交合并) down a column and along a row,
// RcJEdit (人材机编辑) along a row only, RcJEditNew down a column and along a row; which directions each uses is chosen.
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public static class C1FlexGridExension
    {
        public static readonly IMergeManager QiDongHebing = new SameTextMergeManager(true, false);
        public static readonly IMergeManager TiJiaoHeBing = new SameTextMergeManager(true, true);
        public static readonly IMergeManager RcJEdit = new SameTextMergeManager(false, true);
        public static readonly IMergeManager RcJEditNew = new SameTextMergeManager(true, true);

        /// <summary>The settings every project grid starts with: columns come from its XAML, fonts from the settings.</summary>
        public static void InitialSetting(this C1FlexGrid fg)
        {
            fg.AutoGenerateColumns = false;
            FlexGridCore.SetFgFont(fg);
        }

        private class SameTextMergeManager : IMergeManager
        {
            private readonly bool _down, _across;

            public SameTextMergeManager(bool down, bool across) { _down = down; _across = across; }

            public CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange range)
            {
                if (cellType != CellType.Cell || !range.IsValid) return range;
                GridPanel cells = grid.Cells;
                string text = Text(cells[range.Row, range.Column]);
                if (string.IsNullOrEmpty(text)) return range;
                int r1 = range.Row, r2 = range.Row, c1 = range.Column, c2 = range.Column;
                if (_down)
                {
                    while (r1 > 0 && Text(cells[r1 - 1, c1]) == text) r1--;
                    while (r2 < grid.Rows.Count - 1 && Text(cells[r2 + 1, c1]) == text) r2++;
                }
                if (_across)
                {
                    while (c1 > 0 && Text(cells[r1, c1 - 1]) == text) c1--;
                    while (c2 < grid.Columns.Count - 1 && Text(cells[r1, c2 + 1]) == text) c2++;
                }
                return new CellRange(r1, c1, r2, c2);
            }

            private static string Text(object value) { return value == null ? null : value.ToString(); }
        }
    }
}
