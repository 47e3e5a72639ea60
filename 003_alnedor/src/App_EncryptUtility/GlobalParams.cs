// Written from its callers (FormMain, FileClassList `using static GlobalParams`, FormSettings,
// FormSoftUpdate): the program's shared settings and the file record kept in f.json.
using System;
using System.IO;
using System.Reflection;

public static class GlobalParams
{
    public static string[] args = new string[] { };
    public static bool IsThirdParty = false;
    public static string assemblyPath = Assembly.GetExecutingAssembly().Location;
    public static string assemblyDir = Path.GetDirectoryName(assemblyPath) + "\\";
    public static string serviceUrl = "";
    public static string platformCode = "";
    public static string controlCode = "";
    public static string updateUrl = "";
    public static string version = "1.0.0.0";

    /// <summary>一个待加密/已加密文件的记录（f.json）</summary>
    public class EncFileInfo
    {
        public int index;
        public string fileOriPath;
        public string fileCopyPath;
        public string fileEcodedPath;
        public string fileName;
        public string fileType;
        public string fileSize;
    }
}
