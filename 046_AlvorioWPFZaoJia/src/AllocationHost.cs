// Own code written for the build: the document host, caches and helpers that 046's AllocationTabControl (安装费率,
// another program's installation-fee page) calls and no part holds, written from those calls: documents opened in a
// named area of the main view, the cached bill document, the fee tabs and detail rows of the open project (none
// until the fee data fills them), the page's grid columns, and a method table reached by key. The fee diagram
// builder (DataHelper.ZsCreateImages) is a renderer: a plain stand-in that draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alvorio.CustomRibbon;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>The document areas of the main view.</summary>
    public static class MEntry
    {
        /// <summary>询标 (bid clarification) area; value chosen.</summary>
        public const string m_xb = "xb";
    }

    /// <summary>An open document: its area, page, name and icon.</summary>
    public class MDocumentItem
    {
        public string Area;
        public UserControl Content;
        public string Name;
        public ImageSource Icon;
    }

    public static class MDocument
    {
        public static List<MDocumentItem> Documents { get; } = new List<MDocumentItem>();

        public static void AddDoc(string area, UserControl content, string name, object owner, object parameter, ImageSource icon)
        {
            Documents.Add(new MDocumentItem { Area = area, Content = content, Name = name, Icon = icon });
        }

        public static ImageSource GetIcon(string uri)
        {
            return new BitmapImage(new Uri(uri));
        }
    }

    /// <summary>The bill document last opened (none yet).</summary>
    public static class CacheTable
    {
        public static CachedDocument CacheDoc { get; set; }
    }

    public class CachedDocument
    {
        public string DocName { get; set; }
    }

    public static class CorrectChar
    {
        /// <summary>The name an item's page is tagged with: its type's name.</summary>
        public static string GetName(object item)
        {
            return item.GetType().Name;
        }
    }

    /// <summary>The installation-fee tabs and their detail rows of the open project.</summary>
    public static class DataCache
    {
        public static ObservableCollection<ZaoJia_GC_TabAzfy> Tabs { get; } = new ObservableCollection<ZaoJia_GC_TabAzfy>();
        public static Dictionary<string, ObservableCollection<ZaoJia_GC_LnAzfyMx>> Details { get; } = new Dictionary<string, ObservableCollection<ZaoJia_GC_LnAzfyMx>>();

        public static ObservableCollection<ZaoJia_GC_TabAzfy> Tablnazfy()
        {
            return Tabs;
        }

        public static ObservableCollection<ZaoJia_GC_LnAzfyMx> LnAzfyMx(string zdmID)
        {
            ObservableCollection<ZaoJia_GC_LnAzfyMx> rows;
            return zdmID != null && Details.TryGetValue(zdmID, out rows) ? rows : new ObservableCollection<ZaoJia_GC_LnAzfyMx>();
        }
    }

    public static class ExcelCache
    {
        /// <summary>Builds the grid's columns for fee tab fymc (名称, 根数, 安装费) and binds its detail rows.</summary>
        public static void CreateColumn(C1FlexGrid grid, string zdmID, string fymc)
        {
            grid.Columns.Clear();
            grid.Columns.Add(new Column { ColumnName = "ZdzName", Header = fymc, Binding = new Binding("ZdzName"), IsReadOnly = true });
            grid.Columns.Add(new Column { ColumnName = "Gs", Header = "根数", Binding = new Binding("Gs") });
            grid.Columns.Add(new Column { ColumnName = "Azf", Header = "安装费", Binding = new Binding("Azf") });
            grid.ItemsSource = DataCache.LnAzfyMx(zdmID);
        }
    }

    public static class DataHelper
    {
        /// <summary>Draws the design diagrams of a detail row (a renderer: plain stand-in, nothing is drawn).</summary>
        public static void ZsCreateImages(ZaoJia_GC_LnAzfyMx row, bool redraw)
        {
        }
    }

    public static class ZddmConfig
    {
        /// <summary>The field whose rows take an installation fee edit; value chosen.</summary>
        public const int Cs37 = 37;
    }

    /// <summary>The cell of a grid row: its bound item.</summary>
    public class GridCellInfo
    {
        public object Value { get; set; }
    }

    internal static class AllocationGridExtensions
    {
        /// <summary>The item of row <paramref name="row"/>; null outside the rows.</summary>
        public static GridCellInfo GetCellInfo(this C1FlexGrid grid, int row)
        {
            return row >= 0 && row < grid.Rows.Count ? new GridCellInfo { Value = grid.Rows[row].DataItem } : null;
        }
    }
}

namespace Alvorio.WPF.ZaoJia
{
    /// <summary>The main view's shared parts: its document area and the method table reached by key.</summary>
    public static class FzCache
    {
        public static FzView FZGCView { get; } = new FzView();

        /// <summary>Methods registered by key (e.g. "setazfy").</summary>
        public static Dictionary<string, Action<object, string>> Methods { get; } = new Dictionary<string, Action<object, string>>();

        /// <summary>Calls the method registered under key; nothing when none is.</summary>
        public static void CallMethod(string key, object sender, string caption)
        {
            Action<object, string> method;
            if (Methods.TryGetValue(key, out method))
                method(sender, caption);
        }
    }

    public class FzView
    {
        public DocumentArea fengZhuangArea { get; } = new DocumentArea();
    }

    public class DocumentArea
    {
        public List<DocConObject> Documents { get; } = new List<DocConObject>();

        public void AddDocument(DocConObject document)
        {
            Documents.Add(document);
        }
    }
}

namespace Alvorio.CustomRibbon
{
    /// <summary>A page placed in a document area, with its title and small icon.</summary>
    public class DocConObject
    {
        public DocConObject(object content)
        {
            Content = content;
        }

        public object Content { get; private set; }
        public string Title { get; set; }
        public ImageSource SmallImage { get; set; }
    }
}
