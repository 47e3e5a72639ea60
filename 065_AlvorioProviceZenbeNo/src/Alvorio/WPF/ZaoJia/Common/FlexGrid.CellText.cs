// Own code written for the build: the cell text that 065's DataToGc_Hun reads off its bill grid (FlexGrid is written in 065 too).
namespace Alvorio.WPF.ZaoJia.Common
{
    public partial class FlexGrid
    {
        /// <summary>The text of a cell (DataToGc_Hun compares a bill grid's code column with it); empty for an empty cell.</summary>
        public string GetCellText(int row, int col)
        {
            object value = this[row, col];
            return value == null ? string.Empty : value.ToString();
        }
    }
}
