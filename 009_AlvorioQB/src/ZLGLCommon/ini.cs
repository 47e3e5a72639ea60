/*
 * Wraps the Win32 private-profile API to write and read string values in INI files by section and
 * key; Function.GetMachineKey reads its CA flag through it.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;

namespace Alvorio.QB.ZLGLCommon
{
    public class ini
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string value, string path);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string evdebex, StringBuilder retVal, int size, string path);

        public static void ProfileWriteValue(string section, string key, string value, string path)
        {
            WritePrivateProfileString(section, key, value, path);
        }

        public static string ProfileReadValue(string section, string key, string path)
        {
            int pathLength = 255;
            StringBuilder temp = null;
            while (true)
            {
                temp = new StringBuilder(pathLength);

                // 可以从初始化文件INI中提取某段某项的值
                if (GetPrivateProfileString(section, key, "", temp, pathLength, path) < (pathLength - 1))
                {
                    break;
                }

                pathLength *= 2;
            }

            //如果没有该键，则返回空
            return temp.ToString().Trim();
        }
    }
}
