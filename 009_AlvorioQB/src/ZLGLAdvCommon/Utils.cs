// Helpers of the settings class (AppSetting), written from its calls: the ini file is
// read and written through ZLGLCommon.ini; MD5.Secret/DeSecret is the tool's one-key string cipher
// (Trip3DES, whose key is taken through MD5; built in AlvorioWinLib.Common).
using System;
using Alvorio.QB.ZLGLCommon;
using Trip3DES = AlvorioWinLib.Common.Trip3DES;

namespace Alvorio.QB.ZLGLAdvCommon
{
    public class Utils
    {
        public static string IniRead(string section, string key, string iniFileName)
        {
            return ini.ProfileReadValue(section, key, iniFileName);
        }

        public static void IniWrite(string section, string key, string value, string iniFileName)
        {
            ini.ProfileWriteValue(section, key, value, iniFileName);
        }

        /// <summary>The parts of str between the separators ("" gives one empty part).</summary>
        public static string[] SplitString(string str, string separator)
        {
            return (str ?? "").Split(new string[] { separator }, StringSplitOptions.None);
        }

        /// <summary>The number the text holds; 0 when it holds none.</summary>
        public static long StrToLong(string str)
        {
            long value;
            return long.TryParse(str, out value) ? value : 0;
        }
    }

    public class MD5
    {
        public static string Secret(string str)
        {
            return new Trip3DES().EncryptString4One(str);
        }

        public static string DeSecret(string str)
        {
            return new Trip3DES().DecryptString4One(str);
        }
    }
}
