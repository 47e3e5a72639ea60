// Own code written for the build: the helpers 065's JjcxViewModel_Hun calls on its rows and fee grid: a field of a row
// read by name as text ("" when it has none, so no error), and ending the last cell edit and selecting the grid again.
using System;
using System.Reflection;
using C1.WPF.FlexGrid;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Jjcx
{
    public static class JjcxGridExtensions
    {
        public static string GetValueNoError(this object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name))
                return "";
            PropertyInfo p = row.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p == null || p.GetIndexParameters().Length > 0)
                return "";
            return Convert.ToString(p.GetValue(row, null)) ?? "";
        }

        public static void LastCellEditedEndEdit(this C1FlexGrid fg)
        {
            GridCellEditor editor = fg.CurrentEditor;
            if (editor != null)
                editor.IsEditing = false;
            fg.FinishEditing();
        }

        /// <summary>Selects the grid's current cell again.</summary>
        public static void Select(this C1FlexGrid fg)
        {
            fg.Select(fg.Selection);
        }
    }
}
