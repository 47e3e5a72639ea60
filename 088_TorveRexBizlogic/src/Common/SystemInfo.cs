// Written for TorveRex.Bizlogic: the environment checks the module forms make before they
// edit Word files or open file dialogs (IsAllowEdit/AllowEditMsg: is Word installed; GetOfficeVersion;
// GetFilter: a dialog filter for a list of patterns). Written from the callers.
using System;
using Microsoft.Win32;

namespace TorveRex.Bizlogic.Common
{
    public static class SystemInfo
    {
        /// <summary>True when Word is installed (Word.Application is registered).</summary>
        public static bool IsAllowEdit()
        {
            return !string.IsNullOrEmpty(GetOfficeVersion());
        }

        /// <summary>Empty when Word files can be edited, else the message that says why not.</summary>
        public static string AllowEditMsg()
        {
            return IsAllowEdit() ? "" : "未检测到Office办公软件（Word），无法编辑Word文件，请先安装Office后再操作！";
        }

        /// <summary>
        /// Version of the installed Word, from HKCR\Word.Application\CurVer ("Word.Application.14" gives
        /// "14.0"; Office 2003, version 11, gives "Office03"); empty when none is installed.
        /// </summary>
        public static string GetOfficeVersion()
        {
            try
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Word.Application\CurVer"))
                {
                    string value = key == null ? null : key.GetValue("") as string;
                    if (string.IsNullOrEmpty(value))
                    {
                        return "";
                    }
                    string ver = value.Substring(value.LastIndexOf('.') + 1);
                    return ver == "11" ? "Office03" : ver + ".0";
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取Office版本出错", ex);
                return "";
            }
        }

        /// <summary>A file-dialog filter for patterns such as "*.pdf;*.jpg" (a bare "pdf" means "*.pdf").</summary>
        public static string GetFilter(string patterns)
        {
            string[] items = patterns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                items[i] = item.StartsWith("*.") ? item : "*." + item.TrimStart('.');
            }
            string joined = string.Join(";", items);
            return "支持文件类型(" + joined + ")|" + joined;
        }
    }
}
