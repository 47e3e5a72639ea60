// Own code written for the build: the host services the unit-summary base GchzBase calls (no part holds them),
// written from its uses: the global connection (pricing procedures, record locks, calculation methods,
// configuration), the host message queue and its messages, the message box, the parameters handed to a panel
// and the XML fee templates, and the language strings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Global
{
    /// <summary>Process-wide objects: G is the one instance, connect its connection to the loaded data.</summary>
    public class GlobalVar
    {
        public static GlobalVar G { get; } = new GlobalVar();

        public GlobalConnect connect { get; } = new GlobalConnect();
    }

    /// <summary>The connection the summary pages read the loaded project data through (DataSearch's tables)
    /// and the configuration.</summary>
    public class GlobalConnect
    {
        /// <summary>The pricing procedures loaded (their rows carry no unit key, so all of them).</summary>
        public List<CostQueryList> GetJjcx(string gongChengId)
        {
            string err;
            return DataSearch.SelectData<CostQueryList>(null, o => true, out err);
        }

        /// <summary>The user who holds the record lock of the page's unit: this single-user build shares its
        /// data with nobody, so no one does (null).</summary>
        public string DJUserId(string tagGuid)
        {
            return null;
        }

        /// <summary>The loaded summary rows (calculation methods) whose formula is the given one.</summary>
        public List<ZaoJia_GC_Dwhz> GetSolsatia(string solsatia)
        {
            string err;
            return DataSearch.SelectData<ZaoJia_GC_Dwhz>(null, o => string.Equals(o.Solsatia, solsatia, StringComparison.OrdinalIgnoreCase), out err);
        }

        /// <summary>The configured value of key (appSettings), or null.</summary>
        public string GetConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>A message to the host: the sending page's tag, what is asked, and its arguments.</summary>
    public class Message
    {
        public Message(string tagGuid, string name, List<object> args)
        {
            TagGuid = tagGuid;
            Name = name;
            Args = args;
        }

        public string TagGuid { get; private set; }
        public string Name { get; private set; }
        public List<object> Args { get; private set; }
    }

    /// <summary>The queue of messages to the host. No host in the build takes them, so none is kept.</summary>
    public static class MsgList
    {
        public static void Enqueue(Message msg)
        {
        }
    }

    public static class WindowMessages
    {
        public static void Show(string text)
        {
            MessageBox.Show(text, "提示", MessageBoxButton.OK);
        }
    }

    /// <summary>The parameters handed to a panel before it is shown, and the fee templates' XML tables.</summary>
    public static class parameter
    {
        /// <summary>Hands the parameters to the panel of that file name. No panel in the build reads them, so none
        /// are kept.</summary>
        public static void AddMsg(string panel, Dictionary<string, object> args)
        {
        }

        /// <summary>The named table of the XML file (an empty table of that name when the file has none).</summary>
        public static DataTable GetignorChange_Xml(string path, string tableName)
        {
            DataSet ds = new DataSet();
            if (File.Exists(path))
                ds.ReadXml(path);
            return ds.Tables.Contains(tableName) ? ds.Tables[tableName] : new DataTable(tableName);
        }
    }

    /// <summary>Keys of the interface's language strings; each key is its Chinese text.</summary>
    public enum LangStr
    {
        清选择一行
    }

    public static class StringNullExtensions
    {
        public static string ConvertIsNullToEmpty(this string text)
        {
            return text ?? string.Empty;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    using Alvorio.WPF.ZaoJia.Global;

    public partial class GchzBase
    {
        /// <summary>The text of a language string.</summary>
        protected string GetLangStr(LangStr key)
        {
            return key.ToString();
        }

        /// <summary>Click of the import menu item DlfInput hands to the host: the host runs the import, the
        /// page does nothing more.</summary>
        private void item_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
