// Own code written for the build: what 077's ZaoJiaWorkflow (the load-data collection workflow) and its
// WelrimexViewModel call and no part holds, written from those callers: the tree node's members, the workflow's
// database helpers (TL, ClientModel: the collection database is SQLite, IsSqlite), its log, the progress window
// (MainWindow: step name, progress bar, elapsed time; in a namespace of its own, which ZaoJiaWorkflow names, so
// that it doesn't clash with GalnoRia's MainWindow) and the message-box forms it shows.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class PropNodeItem
    {
        public PropNodeItem()
        {
        }

        /// <summary>A node shown under its name, with an empty list of children.</summary>
        public PropNodeItem(string name, string icon, bool isExpanded)
        {
            Name = name;
            Label = name;
            Icon = icon;
            IsExpanded = isExpanded;
            Children = new ObservableCollection<PropNodeItem>();
        }

        /// <summary>The name the tree's click handler keeps as the selection.</summary>
        public string Name { get; set; }

        /// <summary>The kind of sheet the node opens (e.g. "MQB").</summary>
        public string mztype { get; set; }

        /// <summary>Whether the node's sheet is exchanged with the tender side.</summary>
        public bool isexchange { get; set; }

        /// <summary>Called with the node when it is clicked.</summary>
        public Action<object> CallBack { get; set; }
    }

    public partial class WelrimexViewModel
    {
        public WelrimexViewModel()
        {
        }

        /// <summary>A workflow for the new (IsNewQb) or the old bill check.</summary>
        public WelrimexViewModel(bool isNewQb)
        {
            IsNewQb = isNewQb;
        }

        public bool IsNewQb { get; set; }
    }

    /// <summary>The collection database the workflow works on, and its version stamps.</summary>
    public class ClientModel
    {
        public static ClientModel GetInstance { get; } = new ClientModel();

        public ClientTable dtb { get; } = new ClientTable();

        /// <summary>Plain SQL on the collection database file.</summary>
        public DBHelper db
        {
            get { return new DBHelper(dtb.FilePath); }
        }

        public SoftwareVersionInfo SoftwareVersion { get; } = new SoftwareVersionInfo();
    }

    /// <summary>The bid-index and tender format versions stamped on an imported project (values chosen: "1").</summary>
    public class SoftwareVersionInfo
    {
        public string ZB_VERSION { get; set; } = "1";
        public string TB_VERSION { get; set; } = "1";
    }

    /// <summary>Writes model rows into the table of their class's name.</summary>
    public class ClientTable
    {
        /// <summary>The collection database file (beside the program, value chosen).</summary>
        public string FilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Client.db");

        /// <summary>Inserts or replaces the row: each of its public simple properties that the table has as a column.</summary>
        public void Update(object row)
        {
            string table = row.GetType().Name;
            var db = new DBHelper(FilePath);
            var columns = db.GetDataTable("PRAGMA table_info([" + table + "])").Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToList();
            var props = row.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && columns.Contains(p.Name)).ToList();
            if (props.Count == 0)
                return;
            string sql = "INSERT OR REPLACE INTO [" + table + "] (" + string.Join(",", props.Select(p => "[" + p.Name + "]")) + ") VALUES ("
                + string.Join(",", props.Select((p, i) => "@p" + i)) + ")";
            db.ExecuteNonQuery(sql, props.Select((p, i) => new SQLiteParameter("@p" + i, p.GetValue(row, null) ?? DBNull.Value)).ToArray());
        }
    }

    /// <summary>Runs queued work on the UI thread.</summary>
    public class DispatcherHelper
    {
        /// <summary>Lets the UI thread process what is queued before the caller goes on.</summary>
        public void Begin()
        {
            var dispatcher = Application.Current?.Dispatcher;
            dispatcher?.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }
    }

    /// <summary>The workflow's database and conversion helpers.</summary>
    public static class TL
    {
        public static DispatcherHelper dispatcherHelper { get; } = new DispatcherHelper();

        public static T getModelFromXml<T>(string path)
        {
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static object qSql(string sql)
        {
            return ClientModel.GetInstance.db.ExecuteScalar(sql);
        }

        public static object ExecuteFirst(string sql)
        {
            return ClientModel.GetInstance.db.ExecuteScalar(sql);
        }

        public static int ExecuteNonQuery(string sql)
        {
            return ClientModel.GetInstance.db.ExecuteNonQuery(sql);
        }

        public static DataView getDataView(string sql)
        {
            return ClientModel.GetInstance.db.GetDataTable(sql).DefaultView;
        }

        public static string getGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>A value that is no number counts 0.</summary>
        public static int toInt(object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString(), out result) ? result : 0;
        }

        /// <summary>A value that is no number counts 0.</summary>
        public static decimal toDecimal(object value)
        {
            decimal result;
            return value != null && decimal.TryParse(value.ToString(), out result) ? result : 0m;
        }
    }

    /// <summary>The workflow's log file (log.txt beside the program).</summary>
    public static class log
    {
        public static void WriteLogToFile(string text)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"), DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }
    }

    /// <summary>The message-box forms the workflow shows.</summary>
    public static class WorkflowMessageBoxes
    {
        extension(MessageBox)
        {
            public static MessageBoxResult Error(string text)
            {
                return MessageBox.Show(text, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            public static MessageBoxResult Information(string text)
            {
                return MessageBox.Show(text, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            /// <summary>A message over the owner window (the active one when null).</summary>
            public static MessageBoxResult Pop(Window owner, string text)
            {
                return owner == null ? MessageBox.Show(text) : MessageBox.Show(owner, text);
            }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Workflow
{
    /// <summary>The workflow's main window: the step being run, its progress and elapsed time.</summary>
    public class MainWindow : Window
    {
        public TextBlock stepName { get; } = new TextBlock();
        public ProgressBar processbar { get; } = new ProgressBar { Height = 16, Maximum = 100 };
        public TextBlock stepUserTime { get; } = new TextBlock();

        public MainWindow()
        {
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(stepName);
            panel.Children.Add(processbar);
            panel.Children.Add(stepUserTime);
            Content = panel;
        }
    }
}
