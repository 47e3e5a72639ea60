// Own code written for the build: the path helpers of namespace Alvorio.WPF.ZaoJia.ServicesUtil (no part holds
// them), written from Settings, their caller.
using System;
using System.Collections;
using System.IO;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.ServicesUtil
{
    public static class PathUtil
    {
        /// <summary>The folder holding Admin/SoftInfo.xml and the other shipped configuration: the program folder, ending in a separator.</summary>
        public static string getConfigRootPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        }

        /// <summary>The folder of the user's own copies of the configuration: the Data folder, ending in a separator.</summary>
        public static string getLocalRootPath()
        {
            return DirHelper.DataDir.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        }
    }

    public static class QdfyddUtil
    {
        /// <summary>
        /// Project type (SoftInfo's Dianxing) to the years of its bill standards (string[]). No table is shipped
        /// with the parts, so it is empty and every type takes the caller's default years.
        /// </summary>
        public static Hashtable getQdfyddTzsArr()
        {
            return new Hashtable();
        }
    }
}
