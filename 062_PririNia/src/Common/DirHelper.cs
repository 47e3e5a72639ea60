/*
 * Resolves the program's folder layout from its install location. The root is one level above the
 * program folder. Data and customisation folders are chosen by an area name read from an INI file.
 * Folders for tender and bid files sit beside the root. The root and the area are cached in static
 * fields after the first non-empty result, while the derived paths are rebuilt on every read.
 */
using System;
using System.Windows;
using System.IO;
using PririNia.Model;
using System.Dynamic;

namespace PririNia.Common
{
    /**/
    /// <summary>
    /// 文件目录程序帮助类
    /// </summary>
    public static class DirHelper
    {
        /// <summary>
        /// Empty means not yet computed; RootDir fills it on its first read.
        /// </summary>
        private static string _RootDir = "";

        /**/
        /// <summary>
        /// 根目录路径, 形如C:\PririNia
        /// </summary>
        public static string RootDir
        {
            get
            {
                if (String.IsNullOrEmpty(_RootDir))
                {
                    // BaseDirectory ends with a separator, so GetParent gives the program folder
                    // itself and .Parent its parent; for example C:\PririNia\Bin\ gives C:\PririNia.
                    _RootDir = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
                }
                return _RootDir;
            }
        }

        /**/
        /// <summary>
        /// 数据库 系统 地区文件夹
        /// </summary>
        private static string _Area = "";
        public static string Area
        {
            get
            {
                // An empty result from the INI file is not cached, so each read of Area retries
                // the file until a value is found.
                if (String.IsNullOrEmpty(_Area))
                {
                    _Area = RWIniHelper.ReadValue("Set", "Area", System.IO.Path.Combine(RootDir, "Data\\set.ini"));
                }
                return _Area;
            }
        }

        /**/
        /// <summary>
        /// 获取数据库路径，形如C:\PririNia\Data\地区
        /// </summary>
        public static string DataDir
        {
            get
            {
                // With an empty Area this is just the Data folder under the root.
                return System.IO.Path.Combine(RootDir, @"Data\" + Area);
            }
        }

        /**/
        /// <summary>
        /// 个性化路径，形如C:\PririNia\个性化\地区
        /// </summary>
        public static string GeXingHuaDir
        {
            get
            {
                return System.IO.Path.Combine(RootDir, @"个性化\" + Area);
            }
        }

        /**/
        /// <summary>
        /// 公用目录，形如C:\PririNia\Data\公用
        /// </summary>
        public static string GongYongDir
        {
            get
            {
                return System.IO.Path.Combine(RootDir, @"Data\公用");
            }
        }

        /**/
        /// <summary>
        /// 招标文件目录，形如C:\招标文件
        /// </summary>
        public static string ZBFileDir
        {
            get
            {
                string dir = String.Empty;
                // GetParent returns null when the root is a drive root, and the folder is then
                // placed inside the root; otherwise it sits beside the root, e.g. root C:\PririNia
                // gives C:\招标文件.
                DirectoryInfo info1 = Directory.GetParent(RootDir);
                if (info1 == null)
                {
                    dir = RootDir;
                }
                else
                {
                    dir = info1.FullName;
                }
                string str = System.IO.Path.Combine(
                    dir, "招标文件");
                // Reading this property creates the folder when it is missing.
                if (!Directory.Exists(str))
                    Directory.CreateDirectory(str);
                return str;
            }
        }

        /**/
        /// <summary>
        /// 投标文件目录，形如C:\投标文件
        /// </summary>
        public static string TBFileDir
        {
            get
            {
                string dir = String.Empty;
                    // Same rules as ZBFileDir, with its own folder name.
                    DirectoryInfo info1 = Directory.GetParent(RootDir);
                    if (info1 == null)
                    {
                        dir = RootDir;
                    }
                    else
                    {
                        dir = info1.FullName;
                    }
                    string str = System.IO.Path.Combine(dir, "投标文件");
                if (!Directory.Exists(str))
                    Directory.CreateDirectory(str);
                return str;
            }
        }
    }
}
