/*
 * Static encoding entry points for strings and byte arrays. As written, each of the three methods
 * returns null for every input, so callers must handle a null result.
 */
namespace Alvorio.WPF.ZaoJia.Common.SM4
{
    /// <summary>
    /// Base64编码，做了url safe 的编码
    /// </summary>
    public static class Base64URLSafe
    {
        #region 编码

        /// <summary>
        /// base64编码
        /// </summary>
        public static string Encode(string text)
        {
            return null;
        }
        public static string ToBase64URLSafe(string str)
        {
            // The empty check runs first, but both branches give null, so empty and non-empty
            // strings get the same result.
            if (string.IsNullOrEmpty(str) || str.Length <= 0)
            {
                return null;
            } 
            return null;
        }

        /// <summary>
        /// base64编码
        /// </summary>
        public static string Encode(byte[] bs)
        {
            return null;
        }

        #endregion
    }
}
