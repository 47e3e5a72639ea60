/*
 * Sets the desktop wallpaper from an image named on the command line. It picks the copy in the Pic
 * subfolder that matches the current screen resolution, or otherwise the one in the 1680x1050
 * folder. The image is re-saved as a BMP next to the executable, and the registry and
 * SystemParametersInfo then apply it.
 */
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace LanleTix
{
    public class WallPaper
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

        protected static void ChangeWallPaper(string WallPaperPath)
        {
            // Each call saves to this one fixed path, overwriting the previous wallpaper copy.
            string tmppic = Application.StartupPath + "\\WallPapper.bmp";
            Bitmap bit = new Bitmap(WallPaperPath);//第一个图片路径
            bit.Save(tmppic, ImageFormat.Bmp);
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Control Panel\\desktop", true);

            regKey.SetValue("TileWallpaper", "0");
            // With TileWallpaper 0, a style of 2 stretches the image to fill the screen.
            regKey.SetValue("WallpaperStyle", "2");
            regKey.Close();
            // 20 is SPI_SETDESKWALLPAPER; a final 1 writes the change to the user profile.
            SystemParametersInfo(20, 1, tmppic, 1);
        }

       
             //桌面背景图片尺寸跟着分辨率走
        protected static string GetFileNameByDev()
        {
            Resolution res = new Resolution();

            Resolution.DEVMODE dd = new Resolution.DEVMODE();

            dd = res.getResolution();

            string imgHeight = dd.dmPelsHeight.ToString();
            string imgWidth = dd.dmPelsWidth.ToString();
            // A 1920 by 1080 display yields "1920x1080", which must match a folder name under Pic.
            return imgWidth + "x" + imgHeight;
        }

        protected void SetWallPaperByScreen(string WallPaperName)
        {
            ////获取分辨率对应文件夹中的图片
            string filefullname = Application.StartupPath + "\\Pic\\" + GetFileNameByDev() + "\\" + WallPaperName;
            if (File.Exists(filefullname))
            {
                ChangeWallPaper(filefullname);
            }
            else
            {
                ////获取默认1680*1050文件夹中的图片
                filefullname = Application.StartupPath + "\\Pic\\1680x1050\\" + WallPaperName;
                if (File.Exists(filefullname))
                {
                    ChangeWallPaper(filefullname);
                }
            }
        }


     

        static void Main(string[] args)
        {
            WallPaper wp = new WallPaper();

            // Without an argument the program exits without doing anything.
            if (args.Length > 0)
            {
                wp.SetWallPaperByScreen(args[0]);
            }
        }
    }
}
