namespace Alvorio.Common
{
    /// <summary>
    /// Value conversions the web pages share.
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// The value as an int; 0 for null or text that is no whole number.
        /// </summary>
        public static int IntNull(object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString(), out result) ? result : 0;
        }
    }
}
