// Own code written for the build: the helpers the other-items account view (065's QtxmAccountView_Hun) calls, in the
// namespaces its using lines name, with only the members it calls. The I18nhz texts and GlobalVar's defaults are chosen.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model.ShuJu;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>Process-wide state the account view reads.</summary>
    public static class GlobalVar
    {
        /// <summary>Set while a main-thread job runs; menus and keys stay inactive then.</summary>
        public static bool IsMainThread { get; set; }
        /// <summary>The configured key of this installation (none by default).</summary>
        public static string Key { get; set; } = "";
    }

    /// <summary>Writes the account view's errors and trace lines to the trace output.</summary>
    public static class LogHelper
    {
        public static void Write(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex);
        }

        public static void Write(string title, string text)
        {
            System.Diagnostics.Trace.WriteLine(title + ": " + text);
        }
    }

    /// <summary>The record lock of an account entry dialog: entered before the dialog opens, left when disposed.</summary>
    public class RLCtroller : IDisposable
    {
        public static readonly RLCtroller instance = new RLCtroller();

        /// <summary>The item being inserted (null for a new blank one) while the lock is held.</summary>
        public object InsertItem { get; private set; }
        public bool IsInserting { get; private set; }

        public void SureEnterInsert(object item)
        {
            InsertItem = item;
            IsInserting = true;
        }

        public void Dispose()
        {
            InsertItem = null;
            IsInserting = false;
        }
    }

    /// <summary>Hands a person's changed entries on to the summary (汇总) views that listen.</summary>
    public class HlhzHelper
    {
        public static event Action<Brxx> Sent;

        public void zjbglSend(Brxx brxx)
        {
            Sent?.Invoke(brxx);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model.ShuJu
{
    /// <summary>The card import (卡片导入) exchange table: one row per entry (ID, BrID, AcctAmount).</summary>
    public static class JzxxKpdrModel
    {
        public static void updateGczddjCelljshcx(DataTable table, QtxmModel item, string brId)
        {
            if (table == null) return;
            foreach (DataRow row in table.Rows)
            {
                if (table.Columns.Contains("BrID") && brId != null && Convert.ToString(row["BrID"]) != brId) continue;
                if (item != null && table.Columns.Contains("ID") && Convert.ToString(row["ID"]) != item.ID) continue;
                if (item != null && table.Columns.Contains("AcctAmount")) row["AcctAmount"] = item.AcctAmount;
            }
            table.AcceptChanges();
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Resource
{
    /// <summary>The account view's menu texts (chosen).</summary>
    public static class I18nhz
    {
        public static string OptionAcct_ { get { return "调账选项"; } }
        public static string AcctInput_ { get { return "账目录入"; } }
        public static string DeleteAcctRow_ { get { return "删除账目行"; } }
        public static string Reviewed_ { get { return "已审核"; } }
    }
}

namespace Alvorio.WPF.ZaoJia.View.Common
{
    /// <summary>A context menu entry: its text.</summary>
    public class ContextMenuModel
    {
        public ContextMenuModel(string header)
        {
            Header = header;
        }

        public string Header { get; private set; }
    }

    /// <summary>Builds a context menu of the entries given, each click going to the handler.</summary>
    public static class MenuControl
    {
        public static ContextMenu GetMenu(List<ContextMenuModel> list, RoutedEventHandler click)
        {
            var menu = new ContextMenu();
            foreach (var m in list)
            {
                var item = new MenuItem { Header = m.Header, Tag = m };
                if (click != null) item.Click += click;
                menu.Items.Add(item);
            }
            return menu;
        }
    }

    /// <summary>A text column whose cell colour marks an entry being edited.</summary>
    public class TextBoxField : Column
    {
        public Brush OnColor { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.View
{
    public static class CommonMethod
    {
        /// <summary>The item of type T an element shows: its own or its nearest parent's DataContext.</summary>
        public static T GetItemTag<T>(DependencyObject source) where T : class
        {
            for (var d = source; d != null; d = d is Visual || d is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d))
            {
                if (d is C1FlexGrid grid) return grid.CurrentRow?.DataItem as T;
                if (d is FrameworkElement fe && fe.DataContext is T t) return t;
            }
            return null;
        }

        /// <summary>A new window of type T titled as given, owned by the main window when asked.</summary>
        public static T OpenWindow<T>(string title, bool owned) where T : Window, new()
        {
            var w = new T { Title = title };
            if (owned && Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow != w)
                w.Owner = Application.Current.MainWindow;
            return w;
        }
    }
}

namespace Interface
{
    /// <summary>The other-items service: a page of its entries.</summary>
    public interface IQtxmService
    {
        DataTable PagedData(string strWhere, string fields, string orderField, string orderType, int pageIndex, int pageSize);
    }

    /// <summary>The services by kind; a service is registered by the host that holds it.</summary>
    public class FactoryContainer
    {
        public static readonly FactoryContainer instance = new FactoryContainer();
        readonly Dictionary<FactoryEnum, object> _services = new Dictionary<FactoryEnum, object>();

        public object Factory(FactoryEnum kind)
        {
            object s;
            return _services.TryGetValue(kind, out s) ? s : null;
        }
    }
}
