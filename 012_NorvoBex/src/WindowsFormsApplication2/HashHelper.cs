/*
 * Computes an MD5 or SHA1 digest of a file's bytes as lowercase hex. Both methods follow the same
 * steps: open the file read-only, hash the stream, and format each byte. A missing file gives an
 * empty string, not an exception.
 */
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// HASH算法工具类
    /// 
    /// </summary>
    public sealed class HashHelper
    {
        /// <summary>利用MD5算法获取文件摘要值
        /// 
        /// </summary>
        /// <param name="fileName">文件名（完整物理地址）</param>
        /// <returns>摘要值</returns>
        public static string ComputeMD5(string fileName)
        {
            string str = string.Empty;
            // An empty result can therefore mean either a missing file or a bad path, and callers
            // cannot tell which.
            if (File.Exists(fileName))
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    MD5 md = MD5.Create();
                    byte[] hash = md.ComputeHash(stream);
                    // Clear releases the hash object's resources once the digest has been taken.
                    md.Clear();
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        // "x2" writes two lowercase hex digits per byte, so 0x0A becomes "0a" and
                        // the MD5 result is 32 characters long.
                        sb.Append(hash[i].ToString("x2"));
                    }
                    str = sb.ToString();
                }
            }
            return str;
        }

        public static string ComputeSHA1(string fileName)
        {
            string str = string.Empty;
            if (File.Exists(fileName))
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    SHA1 md = SHA1.Create();
                    byte[] hash = md.ComputeHash(stream);
                    md.Clear();
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        // The SHA1 digest is 20 bytes, so this result is 40 hex characters long.
                        sb.Append(hash[i].ToString("x2"));
                    }
                    str = sb.ToString();
                }
            }
            return str;
        }
    }
}
