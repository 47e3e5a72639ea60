// Own code written for the build: the row and text helpers that 046's DwppView calls from the namespace it names
// (Alvorio.WPF.ZaoJia.Common.Extensions.DB): a grid row's bound object of a given type, and IsNullOrEmpty on a string.
using System;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Common.Extensions.DB
{
    public static class RowBindExtensions
    {
        /// <summary>The row's bound item when it is a <paramref name="type"/>, else null.</summary>
        public static object GetBindObject(this Row row, Type type)
        {
            return row != null && type.IsInstanceOfType(row.DataItem) ? row.DataItem : null;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
