// Own code written for the build: where a user's JSON settings file lies, as 058's new-unit window
// (AddDw_GarneTia) reads it (the folder and name were chosen: Config\<login>.json beside the program).
using System;
using System.IO;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static partial class Config
    {
        public static string ForJsonPath(string loginId)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", loginId + ".json");
        }
    }
}
