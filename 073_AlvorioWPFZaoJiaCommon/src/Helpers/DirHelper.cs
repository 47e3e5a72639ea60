using System;
using System.IO;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// 文件目录程序帮助类: the program's folders (the same layout as PririNia.Common.DirHelper).
    /// </summary>
    public static class DirHelper
    {
        private static string _RootDir = "";
        private static string _Area = "";

        /// <summary>
        /// 根目录路径: the parent of the program folder (C:\X\bin\ gives C:\X).
        /// </summary>
        public static string RootDir
        {
            get
            {
                if (String.IsNullOrEmpty(_RootDir))
                    _RootDir = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
                return _RootDir;
            }
        }

        /// <summary>
        /// 地区: the area folder name, Set/Area in Data\set.ini; read again while it is empty.
        /// </summary>
        public static string Area
        {
            get
            {
                if (String.IsNullOrEmpty(_Area))
                    _Area = RWIniHelper.ReadValue("Set", "Area", Path.Combine(RootDir, "Data\\set.ini"));
                return _Area;
            }
        }

        /// <summary>
        /// 数据目录: Data\地区.
        /// </summary>
        public static string DataDir
        {
            get { return Path.Combine(RootDir, @"Data\" + Area); }
        }

        /// <summary>
        /// 个性化目录: 个性化\地区.
        /// </summary>
        public static string GeXingHuaDir
        {
            get { return Path.Combine(RootDir, @"个性化\" + Area); }
        }

        /// <summary>
        /// 公用目录: Data\公用.
        /// </summary>
        public static string GongYongDir
        {
            get { return Path.Combine(RootDir, @"Data\公用"); }
        }
    }
}
