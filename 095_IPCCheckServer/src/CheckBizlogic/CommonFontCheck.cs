/*
 * Makes sure the installed font families include both 宋体 and 楷体, and installs them from the
 * application's startup folder when either is absent. Check joins every family name into one
 * comma-separated string and tests it with Contains. On a miss it calls Repair directly, so
 * running Check can copy files into the Windows Fonts folder. InstallFont skips any file already
 * present there.
 */
using MessageObject;
using MessageObject.Bizlogic;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "系统字体环境检测", Xh = 21, AreaFlag = "nomoralsys")]
    public class CommonFontCheck : CheckBase
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("gdi32")]
        public static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// 检查是否需要修复
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public override ChkMsg Check(object state)
        {
            try
            {
                string all_fonts = "";
                System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
                System.Drawing.FontFamily[] fontFamilies;
                // Get the array of FontFamily objects.
                fontFamilies = installedFonts.Families;
                for (int j = 0; j < fontFamilies.Length; ++j)
                {
                    // Because all names form one string, a longer family name that merely contains
                    // 宋体 or 楷体 also counts as a match.
                    all_fonts += fontFamilies[j].Name + ",";
                }
                if (all_fonts.Contains("宋体") && all_fonts.Contains("楷体"))
                {
                    return new ChkMsg() { rtnResut = true };
                }
                // The repair's own result is returned, which is a pass whenever InstallFont does
                // not throw. A throw from it lands in the catch and reports failure.
                return Repair(new object[0]);
            }
            catch (Exception)
            {
                return new ChkMsg() { rtnResut = false };
            }
        }
        /// <summary>
        /// 修复
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public override ChkMsg Repair(object state)
        {

            InstallFont("SIMSUN.TTC", "宋体");
            InstallFont("SIMKAI.TTF", "楷体");
            return new ChkMsg { rtnResut = true };
        }
        private static void InstallFont(string FontFileName, string FontName)
        {
            string Windir = Environment.GetEnvironmentVariable("windir"); //获取Windows的安装目录

            string FontPath = Windir + @"\Fonts\" + FontFileName;    //设定字体文件的安装目录

            if (!File.Exists(FontPath))
            {

                string Fxpath = Application.StartupPath + @"\" + FontFileName;    //取当前字体文件

                File.Copy(Fxpath, FontPath);    //拷贝字体文件至系统字体目录

                // AddFontResource loads the copied file for the current session, and
                // WriteProfileString adds a "Name (TrueType)" entry to the fonts section. Neither
                // return code is checked.
                int i1 = AddFontResource(FontPath);    //写入字体数据

                int i2 = WriteProfileString("fonts", FontName + " (TrueType)", FontFileName);    //在注册表中追加字体

            }
        }
    }
}
