// Own code written for the build: the null-safe text that 044's DezcCompare compares two lines' names by.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class Tools
    {
        /// <summary>The value as text; null gives the empty text, so a missing name equals an empty one.</summary>
        public static string NullToObject(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
