/*
 * Keeps the program's shared settings in static members and moves them between memory and two
 * stores: the appSettings section of the executable's .config file, and the SystemOption section
 * of an INI file. The update URLs are built from the UpdateServer setting, and CheckVersion
 * decides whether a dotted version string is newer than another. GetStyle and SetStyle load and
 * save the shared SkinStyle as one semicolon-joined entry, while Read and Save move the SysOption
 * struct key by key. Every caller sees the same SkinStyle and SysOption, so a load changes what
 * all later readers get. Save reads each SysOption field, so those fields should be filled,
 * normally by Read, before it runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Configuration;
using Alvorio.QB.ZLGLAdvEntity;
using Alvorio.QB.ZLGLAdvBizlogic;
using System.Drawing;
using Error = TelneRa.Error;

namespace Alvorio.QB.ZLGLAdvCommon
{
    public class AppSetting
    {
        /// <summary>
        /// 资源
        /// </summary>
        private static System.Resources.ResourceManager _myResourceManager;
        /// <summary>
        /// Plain static slot that stays null until a caller assigns it; nothing in this class reads
        /// it.
        /// </summary>
        public static System.Resources.ResourceManager MyResourceManager
        {
            get
            {
                return AppSetting._myResourceManager; 
            }
            set
            {
                AppSetting._myResourceManager = value;
            }
        }

        public static string UpdateXml
        {
            get
            {
                // ConfigGetValue returns null for a missing key, and null concatenates as an empty
                // string, so without UpdateServer the result is just update.xml; the server value
                // needs a trailing separator for the path to join.
                return ConfigGetValue("UpdateServer") + "update.xml";
            }
        }

        /// <summary>
        /// 客户升级包下载地址
        /// </summary>
        public static string UpdateDownPath
        {
            get
            {
               // Built the same way as UpdateXml, giving the server value followed by
               // exportInfo/update.zip.
               return ConfigGetValue("UpdateServer")+"exportInfo/update.zip";
            }
        }

        /// <summary>
        /// 检查是否有新版本
        /// </summary>
        /// <param name="newver">新版本</param>
        /// <param name="curVer">当前版本</param>
        /// <returns></returns>

        public static bool CheckVersion(string newver, string curVer)
        {
            // The dot-separated parts are compared as numbers from left to right, and a missing
            // part counts as 0. For example, "1.2.4" is newer than "1.2.3". A null argument
            // throws at Split.
            string[] n = newver.Split('.');
            string[] c = curVer.Split('.');
            for (int i = 0; i < Math.Max(n.Length, c.Length); i++)
            {
                long a = i < n.Length ? Utils.StrToLong(n[i]) : 0;
                long b = i < c.Length ? Utils.StrToLong(c[i]) : 0;
                if (a != b)
                {
                    return a > b;
                }
            }
            // Reached only when every part matched, so equal versions such as 1.2 and 1.2.0 count
            // as not newer.
            return false;
        }

        /// <summary>
        ///     从config中获取指定 AppKey 的值
        /// </summary>
        /// <param name="appKey">AppKey</param>
        /// <returns></returns>
        public static string ConfigGetValue(string appKey)
        {
            try
            {
                // ConfigurationManager loads the section once and caches it, so a value written by
                // ConfigSetValue during this run may not show here until the section is refreshed.
                return ConfigurationManager.AppSettings[appKey];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///     设置config对应AppKey的value
        /// </summary>
        /// <param name="AppKey"></param>
        /// <param name="AppValue"></param>
        public static void ConfigSetValue(string AppKey, string AppValue)
        {
            XmlDocument xDoc = new XmlDocument();
            // Edits the file on disk directly rather than through ConfigurationManager; Load
            // throws if the .config file is missing.
            xDoc.Load(Application.ExecutablePath + ".config");
            XmlNode xNode = xDoc.SelectSingleNode("//appSettings");
            // The path starts with //, so it searches the whole document and updates the first add
            // element with this key; when none is found, a new one is appended under appSettings.
            XmlElement xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
            if (xElem1 != null)
            {
                xElem1.SetAttribute("value", AppValue);
            }
            else
            {
                XmlElement xElem2 = xDoc.CreateElement("add");
                xElem2.SetAttribute("key", AppKey);
                xElem2.SetAttribute("value", AppValue);
                xNode.AppendChild(xElem2);
            }
            // Saving rewrites the whole file with the edited document.
            xDoc.Save(Application.ExecutablePath + ".config");
        }

        /// <summary>
        /// 系统界面配置信息文件名
        /// </summary>
        public static string IniFileName = @".\Skin\StyleConfig.ini";

        /// <summary>
        /// 检查界面配置文件是否存在
        /// </summary>
        private static void CheckStyleFile()
        {
            File.Exists(IniFileName);
        }

        /// <summary>
        /// 界面名称
        /// </summary>
        public static string SkinName = string.Empty;

        /// <summary>
        /// 界面样式(颜色、背景色)
        /// </summary>
        public static Style SkinStyle = new Style();

        /// <summary>
        /// 根据 ini 文件中的颜色设置获取界面样式
        /// </summary>
        /// <param name="iniFileName">配置文件</param>
        /// <param name="styleName">数据节点</param>
        public static void GetStyle(string iniFileName,string styleName)
        {
            // The entry is read as name;back;fore;selectBack;selectFore;row;backGroup. Parts
            // beyond the end of a short entry are skipped, and the matching SkinStyle colors keep
            // their earlier values. For example, Dark;Black;White sets the name to Dark, BackColor
            // to Black and ForeCoor to White, and leaves the other four colors unchanged.
            string[] s = Utils.SplitString(Utils.IniRead("SystemOption", styleName, iniFileName), ";");

            SkinStyle.SkinName = s[0];
            if (s.Length > 1)
            {
                SkinStyle.BackColor = s[1] == "" ? Color.Gainsboro : GetCustomColor(s[1]);
            }
            if (s.Length > 2)
            {
                SkinStyle.ForeCoor = s[2] == "" ? Color.White : GetCustomColor(s[2]);
            }
            if (s.Length > 3)
            {
                SkinStyle.SelectBackColor = s[3] == "" ? Color.White : GetCustomColor(s[3]);
            }
            if (s.Length > 4)
            {
                SkinStyle.SelectForeColor = s[4] == "" ? Color.White : GetCustomColor(s[4]);
            }
            if (s.Length > 5)
            {
                SkinStyle.RowColor = s[5] == "" ? Color.White : GetCustomColor(s[5]);
            }
            if (s.Length > 6)
            {
                SkinStyle.BackGroupColor = s[6] == "" ? Color.White : GetCustomColor(s[6]);
            }
        }

        /// <summary>
        /// 根据 ini 文件中的颜色设置保存界面样式
        /// </summary>
        /// <param name="iniFileName">配置文件</param>
        /// <param name="styleName">数据节点</param>

        public static void SetStyle(string iniFileName, string styleName)
        {
            if (!File.Exists(iniFileName))
            {
                // File.Create returns an open stream; closing it at once releases the new empty
                // file so IniWrite can write to it.
                File.Create(iniFileName).Close();
            }
            try
            {
                // For named colors Color.Name gives the known name, such as White, which
                // GetCustomColor turns back into the same color through Color.FromName.
                string s = SkinStyle.SkinName + ";" + SkinStyle.BackColor.Name.ToString()
                    + ";" + SkinStyle.ForeCoor.Name.ToString()
                    + ";" + SkinStyle.SelectBackColor.Name.ToString() + ";" + SkinStyle.SelectForeColor.Name.ToString()
                    + ";" + SkinStyle.RowColor.Name.ToString() + ";" + SkinStyle.BackGroupColor.Name.ToString();
                // Any exception while building or writing the entry is caught and dropped, so the
                // caller gets no sign that the save failed.
                Utils.IniWrite("SystemOption", styleName, s, iniFileName);
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// A struct held in a static field: Read assigns its fields in place, and until then every
        /// field is null.
        /// </summary>
        public static SystemOption SysOption;

        public static void Read()
        {
            CheckStyleFile();
            try
            {

                // If a read throws, the message is shown and the fields already assigned keep
                // their new values.
                SysOption.IsOnlyRun = Utils.IniRead("SystemOption", "IsOnlyRun", IniFileName);//是否只允许单用户登录
                SysOption.IsAutoUpdate = Utils.IniRead("SystemOption", "IsAutoUpdate", IniFileName);
                SysOption.UpdateTime = Utils.IniRead("SystemOption", "UpdateTime", IniFileName);

                // UpdateDownUrl is cleared on every Read instead of being taken from the file, and
                // struct fields not assigned here keep their current values.
                SysOption.UpdateDownUrl = "";//AlvorioM2下载服务器地址
                // The INI holds LogUrl in the form written by MD5.Secret in Save, and DeSecret is
                // the matching call on the way back.
                SysOption.LogUrl = MD5.DeSecret(Utils.IniRead("SystemOption", "LogUrl", IniFileName));//提交反馈内容
                SysOption.EMail = Utils.IniRead("SystemOption", "EMail", IniFileName);
                SysOption.Version = Utils.IniRead("SystemOption", "Version", IniFileName);
                SysOption.ServerUrl = Utils.IniRead("SystemOption", "ServerUrl", IniFileName);
                SysOption.LastUpdateTime = Utils.IniRead("SystemOption", "LastUpdateTime", IniFileName);
            }
            catch
            {
                Error.ErrorMsg("系统参数设置读取错误！");
            }
        }

        public static void Save()
        {
            CheckStyleFile();
            try
            {
                // Each key is written separately, so an exception, such as one from calling
                // ToString on a field left null, stops the remaining writes, and the empty catch
                // below hides it.
                Utils.IniWrite("SystemOption", "IsOnlyRun", SysOption.IsOnlyRun.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "IsAutoUpdate", SysOption.IsAutoUpdate.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "UpdateTime", SysOption.UpdateTime.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "LogUrl", MD5.Secret(SysOption.LogUrl.ToString()), IniFileName);
                Utils.IniWrite("SystemOption", "EMail", SysOption.EMail.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "Version", SysOption.Version.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "ServerUrl", SysOption.ServerUrl.ToString(), IniFileName);
                Utils.IniWrite("SystemOption", "LastUpdateTime", SysOption.LastUpdateTime.ToString(), IniFileName);
            }
            catch (System.Exception)
            {
            }

        }

        private static Color GetCustomColor(string color)
        {
            // GetStyle replaces empty parts before it calls this, so from there only a null part
            // reaches the WhiteSmoke result.
            if (string.IsNullOrEmpty(color))
            {
                return Color.WhiteSmoke;
            }

            // Color.FromName accepts known names such as Red; an unrecognized name gives a color
            // whose ARGB value is 0 instead of throwing.
            return Color.FromName(color);
        }

        /// <summary>
        /// Every option is held as a string, including flags and times, and Read and Save store and
        /// write them without converting.
        /// </summary>
        public struct SystemOption
        {
            public string Version;
            public string IsOnlyRun;//是否只允许单用户登录
            public string IsOpenFormOnControls;//系统启动无窗体
            public string IsAutoUpdate;
            public string ServerUrl;
            public string UpdateTime;
            public string UpdateDownUrl;//AlvorioM2下载服务器地址
            public string ShowInformationTime;
            public string ShowErrorFlag;//启用报错提示
            public string IsSentLogTime;//信息自动定时提交
            public string LogUrl;//提交反馈内容
            public string EMail;
            public string LastUpdateTime;
        }

        /// <summary>
        /// 版权输出
        /// </summary>
        public static string CopyRight = "版权所有：示例软件有限公司 ©1996-" + DateTime.Now.Year.ToString() + "";
        /// <summary>
        /// Both stay empty until code outside this class assigns them.
        /// </summary>
        public static string SystemName = string.Empty;
        public static string SystemTitle = string.Empty;

        /// <summary>
        /// 客户端升级服务器告知url
        /// </summary>
        public static string UpdateDownUrl = string.Empty;
    }


}
