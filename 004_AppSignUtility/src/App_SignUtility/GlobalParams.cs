// Written from its callers (FormMain, FormSettings): the program's shared settings and the files
// being signed (origin, cache copies, destinations).
using System.Collections.Generic;
using System.IO;
using System.Reflection;

public static class GlobalParams
{
    public static string[] args = new string[] { };
    public static string assemblyPath = Assembly.GetExecutingAssembly().Location;
    public static string assemblyDir = Path.GetDirectoryName(assemblyPath) + "\\";
    /// <summary>0 = 通用版, 1 = 潜在供应商版(Buyer), 2 = 专家版(Expert)</summary>
    public static int appType = 0;
    public static string serviceUrl = "";
    public static string platformCode = "";
    public static string controlCode = "";
    public static string toolCode = "";
    public static string updateUrl = "";
    public static string version = "1.0.0.0";
    public static string sendErrorUrl = "";
    public static string fileOriPath = "";
    public static string fileDestPath = "";
    public static string[] fileOriPathList;
    public static List<string> fileDestPathList;
    public static List<string> fileCachePathList = new List<string>();
    public static bool IsZip = false;
}
