// Own code written for the build: the text encryption UserEvdebex_BSSet keeps its password in (no part holds
// it). It goes through the suite's own DES helper (073 Common.Encrypt.DES).
using Alvorio.WPF.ZaoJia.Common.Encrypt;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class ConvertEx
    {
        public static string Encrypt(string text)
        {
            return DES.DESEncrypt(text);
        }

        public static string DeEncrypt(string text)
        {
            return DES.DESDecrypt(text);
        }
    }
}
