/*
 * Computes MD5 hashes, either of a string's UTF-8 bytes as lowercase hex text, or of one or two
 * byte arrays joined end to end as the raw 16-byte digest.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Alvorio.WPF.ZaoJia.Common.Encrypt
{
    public class Md5
    {
        #region 字符串md5加密
        /// <summary>
        /// 字符串md5加密
        /// </summary>
        /// <param name="strPwd"></param>
        /// <returns></returns>
        public static string Md5String(string strPwd)
        {
            MD5 md5 = MD5.Create();
            byte[] bytPwd = md5.ComputeHash(Encoding.UTF8.GetBytes(strPwd));
            string pwd = "";
            for (int i = 0; i < bytPwd.Length; i++)
            {
                // "x" gives no leading zero, so PadLeft keeps two digits per byte: 0x0A becomes
                // "0a", and the 16 digest bytes give 32 characters.
                pwd = pwd + bytPwd[i].ToString("x").PadLeft(2, '0');
            }
            return pwd;
        }
        #endregion

        #region 字节数组md5加密返回字节数组（2个字节数组合并后再md5，不支持流式）
        /// <summary>
        /// 字节数组md5加密返回字节数组（2个字节数组合并后再md5，不支持流式）
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static byte[] Md5Byte16(byte[] b1, byte[] b2 = null)
        {
            MD5CryptoServiceProvider cret = new MD5CryptoServiceProvider();
            byte[] b = null;

            if (b2 == null)
            {
                b = b1;
            }
            else
            {
                // For example, a 3-byte b1 and a 2-byte b2 fill a 5-byte buffer with b2 starting
                // at offset 3; a null b1 throws.
                b = new byte[b1.Length + b2.Length];
                Array.Copy(b1, 0, b, 0, b1.Length);
                Array.Copy(b2, 0, b, b1.Length, b2.Length);
            }
            return cret.ComputeHash(b);
        }
        #endregion
    }
}
