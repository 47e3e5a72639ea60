// Own code written for the build: the program's cell editor of a fee grid, as 065's JjcxViewModel_Hun reads it when an
// edit ends: whether its column (1) or cell (2) is locked, the text before the edit, the value's type ("string",
// "double", "DateTime"), the cell's key and its table. No part holds it.
namespace Alvorio.WPF.ZaoJia.Editor
{
    public class CellEdit : C1.WPF.FlexGrid.GridCellEditor
    {
        public int ReadStatus { get; set; }
        public string oldvalue { get; set; }
        public string type { get; set; }
        public object cell_Primary { get; set; }
        public object Dt { get; set; }
    }
}
