namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// Data source value checks.
    /// </summary>
    public static class CheckDataSource
    {
        /// <summary>
        /// The text trimmed; null gives "".
        /// </summary>
        public static string CheckString(string value)
        {
            return value == null ? "" : value.Trim();
        }
    }
}
