using System.Text;
using System.Security.Cryptography;


namespace Alvorio.WPF.ZaoJia.Common.SM4
{
    /// <summary>
    /// C#获取字符串的MD5编码
    /// </summary>
    public class MD5Utils
    {
        /// <summary>
        /// 32位MD5加密小写
        /// </summary>
        /// <param name="input">待加密的字符串</param>
        public static string MD5Encrypt(string input)
        {
            // Returns null for every input, not a 32-character hex string.
            return null;
        }
        /// <summary>
        /// 根据指定的位数获取对应的字符串编码大小写采用默认的UTF8编码格式
        /// </summary>
        /// <param name="input">待加密的字符串</param>
        /// <param name="length">需要获取的位数</param>
        public static string MD5Encrypt(string input, int length)
        {
            // The length argument is not read; the result is null for any length.
            return null;
        }

        /// <summary>
        /// 根据指定的位数编码方式获取对应的字符串编码大小写
        /// </summary>
        /// <param name="input">待加密的字符串</param>
        /// <param name="encode">编码格式 UTF-8,GB2312,BIG5</param>
        public static string MD5Encrypt(string input, Encoding encode)
        {
            // The encode argument is not applied; null comes back for UTF-8, GB2312 or BIG5 alike.
            return null;
        }

    }
}
