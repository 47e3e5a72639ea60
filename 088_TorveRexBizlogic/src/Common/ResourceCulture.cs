// Written for TorveRex.Bizlogic: the UI language helper. The program's string tables are not
// in the repository, so GetString returns its key (Chinese keys are the Chinese text itself).
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Common
{
    public static class ResourceCulture
    {
        public enum LanguageType
        {
            Chinese,
            English
        }

        /// <summary>Language of the app setting Language ("English" or "en"), else Chinese.</summary>
        public static LanguageType GetDefaultLanguageType()
        {
            string value = System.Configuration.ConfigurationManager.AppSettings["Language"] ?? "";
            return value.StartsWith("en", StringComparison.OrdinalIgnoreCase) ? LanguageType.English : LanguageType.Chinese;
        }

        /// <summary>Sets the UI culture of the current thread (zh-CN or en-US).</summary>
        public static void SetCurrentCulture(LanguageType type)
        {
            CultureInfo ci = new CultureInfo(type == LanguageType.English ? "en-US" : "zh-CN");
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Folder of the automatic project backups: app setting AutoSavePath, else
        /// "My Documents\<SysName or area>\AutoSave" (older callers: getAutoSavePath).
        /// </summary>
        public static string GetAutoSavePath()
        {
            string path = System.Configuration.ConfigurationManager.AppSettings["AutoSavePath"];
            if (!string.IsNullOrEmpty(path))
            {
                return path;
            }
            string name = global.BasicDB.Instance.SysName;
            if (string.IsNullOrEmpty(name)) name = global.BasicDB.Instance.SoftWareArea;
            if (string.IsNullOrEmpty(name)) name = "TorveRex";
            return System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ComFunction.ReplaceFileName(name)), "AutoSave");
        }

        public static string getAutoSavePath()
        {
            return GetAutoSavePath();
        }

        /// <summary>
        /// Folder the bid-check tool backs its projects up to (081 frmSetting): the app setting
        /// UserProjectBakPath the user chose, else the automatic backups' folder.
        /// </summary>
        public static string GetUserProjectBakPath()
        {
            string path = System.Configuration.ConfigurationManager.AppSettings["UserProjectBakPath"];
            return string.IsNullOrEmpty(path) ? GetAutoSavePath() : path;
        }

        /// <summary>Keeps the chosen backup folder in the program's settings (app setting UserProjectBakPath).</summary>
        public static void SetUserProjectBakPath(string path)
        {
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("UserProjectBakPath");
            config.AppSettings.Settings.Add("UserProjectBakPath", path);
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>Text of a UI string key in the current language; the key itself when no table holds it.</summary>
        public static string GetString(string key)
        {
            return key;
        }

        /// <summary>Sets the texts of the buttons in the panel (and below) to their current-language texts ("设置按钮文字").</summary>
        public static void SetButtonUI(Control panel)
        {
            if (panel == null)
            {
                return;
            }
            foreach (Control child in panel.Controls)
            {
                if (child is ButtonBase && !string.IsNullOrEmpty(child.Text))
                {
                    child.Text = GetString(child.Text);
                }
                SetButtonUI(child);
            }
        }

        /// <summary>Replaces the texts of a control and its children by their current-language texts.</summary>
        public static void SetUIChanges(Control control)
        {
            if (control == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(control.Text))
            {
                control.Text = GetString(control.Text);
            }
            foreach (Control child in control.Controls)
            {
                SetUIChanges(child);
            }
        }
            /// <summary>Minutes between automatic saves: app setting AutoSaveSpan; 10 when it is missing, not a number or not above 0.</summary>
        public static int GetAutoSaveSpan()
        {
            int span;
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["AutoSaveSpan"], out span);
            return span > 0 ? span : 10;
        }

        /// <summary>Whether the user is told before an automatic save: app setting AutoSaveNotice ("true").</summary>
        public static bool GetAutoSaveNotice()
        {
            return string.Equals(System.Configuration.ConfigurationManager.AppSettings["AutoSaveNotice"], "true", StringComparison.OrdinalIgnoreCase);
        }

        public static void SetAutoSaveSpan(int minutes)
        {
            SaveAppSetting("AutoSaveSpan", minutes.ToString());
        }

        public static void SetAutoSaveNotice(string notice)
        {
            SaveAppSetting("AutoSaveNotice", notice);
        }

        /// <summary>Writes an app setting into the program's .config file and reloads the section.</summary>
        static void SaveAppSetting(string key, string value)
        {
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
