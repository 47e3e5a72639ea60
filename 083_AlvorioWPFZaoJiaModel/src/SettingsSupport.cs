// Own code written for the build: what Settings reads and writes that no part holds -- the rest of partial class
// Settings (its configuration lists and selections), the environment values (HuanJingBianLiang), the config-file
// locator (SwitchBriraLinFile) and the small static holders it names. Written from Settings, the caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class Settings
    {
        private string version = "";
        private bool IsBall;

        public static string SelectedQdxm;
        public static string SelectedJjccStyle;

        public static List<UserEvdebex_Dwzh> UserEvdebex_DWZH = new List<UserEvdebex_Dwzh>();
        public List<UserEvdebex_Basic> QyzblConfig = new List<UserEvdebex_Basic>();
        public List<UserEvdebex_Basic_Expand> QyzblDyConfig = new List<UserEvdebex_Basic_Expand>();
        public List<UserEvdebex_CyDwList> QyzblCyDwConfig = new List<UserEvdebex_CyDwList>();
        public List<UserEvdebex_PjSet> PjSetConfig = new List<UserEvdebex_PjSet>();
        public List<OP_Function> OpFunction = new List<OP_Function>();

        public List<ZaoJia_ZszbGclZc> dic_Gcl = new List<ZaoJia_ZszbGclZc>();
        public List<ZaoJia_ZszbGclZc> dic_Zj = new List<ZaoJia_ZszbGclZc>();
        public List<ZaoJia_ZszbGclZc> dic_Hl = new List<ZaoJia_ZszbGclZc>();
        public List<ZaoJia_ZszbGclZc> dic_Dj = new List<ZaoJia_ZszbGclZc>();

        /// <summary>The program's name, version and description, as SaveSoftInfo writes them.</summary>
        public static class Ruanjian
        {
            public static string SoftName = "";
            public static string[] SoftVersion = { "" };
            public static string SoftDesc = "";
        }

        /// <summary>Makes sure the user configuration folder exists before the Config files are read.</summary>
        private void RuanJianMulu()
        {
            var dir = SwitchBriraLinFile.SetFileInfo().DirectoryPath;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Writes the named value of the first configuration object of the element kind (UserEvdebex_Basic or
        /// UserEvdebex_Expand) back to that element's attribute of the same name.
        /// </summary>
        private void UpdateUserEvdebexAttribute(string path, string elementName, string name)
        {
            if (!File.Exists(path)) return;
            object source = elementName == "UserEvdebex_Basic" ? (object)QyzblConfig.FirstOrDefault() : QyzblDyConfig.FirstOrDefault();
            var prop = source == null ? null : source.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return;
            XElement root = XElement.Load(path);
            var element = root.Descendants(elementName).FirstOrDefault();
            if (element == null) return;
            element.SetAttributeValue(name, Convert.ToString(prop.GetValue(source, null)));
            root.Save(path);
        }

        /// <summary>
        /// Saves a column layout (key: layout kind OR-ed with version bits) to Config.xml. The layouts it writes
        /// are held by no part, so there is nothing to write.
        /// </summary>
        private void SaveColSetConfig(string path, int key, bool frozen = false)
        {
        }
    }

    /// <summary>Environment values of the open project and program (read from SoftInfo.xml).</summary>
    public static class HuanJingBianLiang
    {
        private static readonly Dictionary<string, string> _sets = new Dictionary<string, string>();

        public static string SelectedYear = "";
        public static string SelectedQuYu = "";
        public static string Version = "";
        public static string VersionS = "";
        public static string Projectgclb = "";
        public static string Projectname = "";
        public static string Projectnumber = "";
        public static string Projectcity = "";
        public static string Projectguid = "";
        public static string Projectzuidigxce = "";
        public static string Projectdianxing = "";
        public static string LouCeng = "";
        public static string eppk_appqdmx_id = "";
        public static string eppk_appqdmx_attachguid = "";
        public static string eppk_appqdmx_name = "";
        public static string ZhunCai_ComName = "";
        public static string ZhunCai_AppleName = "";
        public static string ZhunCai_AppleId = "";
        public static string ZhunCai_Time = "";
        public static string ZhunCai_FileName = "";
        public static string ZhunCai_FileUrl = "";

        /// <summary>A named program setting, or null when it is not set.</summary>
        public static string GetSetValue(string key)
        {
            string value;
            return _sets.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>The version identifiers of the three bill standards.</summary>
    public static class BianBieChengXu
    {
        public const string Version2015 = "2015";
        public const string Version2013 = "2013";
        public const string Version2009 = "2009";
    }

    /// <summary>The folder of a configuration file.</summary>
    public class BaseFileInfo
    {
        public string DirectoryPath { get; set; }
    }

    /// <summary>Locates and loads the user's Config.xml.</summary>
    public static class SwitchBriraLinFile
    {
        /// <summary>The user configuration folder (SystemPath.UserConfigPath's folder).</summary>
        public static BaseFileInfo SetFileInfo()
        {
            return new BaseFileInfo { DirectoryPath = Path.GetDirectoryName(SystemPath.UserConfigPath) };
        }

        /// <summary>Loads the file; with no path, the user's Config.xml.</summary>
        public static XElement XElementLoad(string path = null)
        {
            return XElement.Load(string.IsNullOrEmpty(path) ? SystemPath.UserConfigPath : path);
        }
    }

    public static class SystemPath
    {
        /// <summary>The user's Config.xml: config/Config.xml under the program folder unless set.</summary>
        public static string UserConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Config.xml");
    }

    /// <summary>The top project information: the enterprise id.</summary>
    public static class Projectinfotop
    {
        public static string qyID = "";
    }

    /// <summary>Where the program's data comes from.</summary>
    public static partial class Setting
    {
        public static class localDb
        {
            public static bool isLocalData = true;
        }
    }

    /// <summary>The year item chosen through the online service.</summary>
    public static class ApiMethodYear
    {
        public static string Itemid = "";
    }

    public static class Global
    {
        public static List<UserEvdebex_PlZj> PlarConfig = new List<UserEvdebex_PlZj>();
    }

    public static class State
    {
        public static class BasicState
        {
            /// <summary>The header text of a column; the column name when no other is known.</summary>
            public static string getState(string colname)
            {
                return colname;
            }
        }

        public static class ReadConfig
        {
            public static string ConfigPath = "";
        }
    }

    public static class EWSDKConst
    {
        public static bool HasInitConstJjff;
    }

    /// <summary>The project's design modes (index 1: the JsonXx of the building settings).</summary>
    public class EWSDKMgr
    {
        private static readonly EWSDKMgr _instance = new EWSDKMgr();
        public static EWSDKMgr Instance { get { return _instance; } }
        public object[] GetProjectDzsyMode = new object[2];
    }

    public class JsonXx
    {
        public WasUserConfig wasUserConfig;

        public class WasUserConfig
        {
            public string jiansfs;
            public string clacladboard;
            public string timberlag;
        }
    }

    /// <summary>Which extra functions are switched on (Config.xml OP_Function).</summary>
    public class OP_Function
    {
        public int AbgImport_Id { get; set; }
        public int MapAcreage_Id { get; set; }
        public int BLCheckVerification_Id { get; set; }
        public int BLExportPic_Id { get; set; }
        public int GCJExportPic_Id { get; set; }
        public int LDDExportPic_Id { get; set; }
    }

    /// <summary>Evaluation settings (Config.xml UserEvdebex_PjSet) and their defaults (Zx*).</summary>
    public class UserEvdebex_PjSet
    {
        public string ZyCj { get; set; }
        public string DzzjTanChu { get; set; }
        public string FbfxSjdj { get; set; }
        public string SblFbfxCj { get; set; }
        public string SblGczjCj { get; set; }
        public string ZxZyCj { get; set; }
        public string ZxDzzjTanChu { get; set; }
        public string ZxFbfxSjdj { get; set; }
        public string ZxSblFbfxCj { get; set; }
        public string ZxSblGczjCj { get; set; }
    }

    public partial class UserEvdebex_Basic
    {
        public string Qyzbl_Csxm { get; set; }
        public string Qyzbl_Qdxm { get; set; }
        public string Qyzbl_Qtxm { get; set; }
        public string Qyzbl_Rcj { get; set; }
        public string Qyzbl_Kfj { get; set; }
        public string Qyzbl_GljSR { get; set; }
        public string Qyzbl_GljJX { get; set; }
        public string Qyzbl_jjcxbl { get; set; }
    }

    public partial class UserEvdebex_Basic_Expand
    {
        public string csxmdy { get; set; }
        public string qdxmdy { get; set; }
        public string qtxmdy { get; set; }
        public string rcjdy { get; set; }
        public string kfjdy { get; set; }
        public string glfdy { get; set; }
        public string sfjbsmall { get; set; }
        public string llzjsmall { get; set; }
        public string jjfg { get; set; }
        public string jjfgOp { get; set; }
        public string sgtmgrf { get; set; }
        public string sgtglgb { get; set; }
    }

    public partial class UserEvdebex_Dwzh
    {
        public string dw { get; set; }
        public string zh { get; set; }
        public string needtip { get; set; }
        public string isOpenZJTS { get; set; }
    }

    public partial class UserEvdebex_PlZj
    {
        public bool IsChongPanFlag { get; set; }
        public bool IsQueRenFlag { get; set; }
        public bool IsZuoHangFlag { get; set; }
        public bool IsYouHangFlag { get; set; }
        public bool IsYouXiuFlag { get; set; }
        public bool IsGljsrFlag { get; set; }
        public bool IsGljjxFlag { get; set; }
    }

    public partial class UserEvdebex_CyDwList
    {
        public string Cydw { get; set; }
    }

    public partial class ZaoJia_ZszbGclZc
    {
        public string isShow { get; set; }
        public string index { get; set; }
        public string colname { get; set; }
        public string width { get; set; }
        public string color { get; set; }
    }
}
