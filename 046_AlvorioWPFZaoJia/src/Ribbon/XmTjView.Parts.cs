// Own code written for the build: what 046's XmTjView (the project statistics window) uses and no part holds: the
// project file it shows (TzPath) and its task, the shared column choices, the print-page setting dialog, paper sizes,
// the page control and preview window, the project backup, the check-result and file-config tables of the project,
// the picture preview, the archive unpacking and the DataRow/column helpers. Each does the plain work its name says.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm;

namespace Alvorio.WPF.ZaoJia.Ribbon.Common.Core
{
    /// <summary>What the ribbon's windows share while the program runs.</summary>
    public static class Core
    {
        /// <summary>The statistics window's column choices, kept across its openings.</summary>
        public static List<JjcxColumns> JjcxColumns { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Ribbon.Xm
{
    public partial class XmTjView
    {
        /// <summary>The project file (archive) the statistics are of.</summary>
        public string TzPath { get; set; }

        /// <summary>The task the window was opened by; its TaskParent is the ribbon (RibbonRoot) and the owner window.</summary>
        public XmTjTask TaskItem { get; set; } = new XmTjTask();
    }

    public class XmTjTask
    {
        public object TaskParent { get; set; }
    }

    /// <summary>The ribbon root: DataBind binds its items again.</summary>
    public class RibbonRoot : Window
    {
        public event EventHandler DataBound;

        public void DataBind()
        {
            DataBound?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A summary node's row of the statistics grid.</summary>
    public class RowXmjc : Row
    {
        public RowXmjc(object dataItem) : base(dataItem) { }
    }

    public static class XmTjGridExtensions
    {
        public static void ToggleVisibility(this Column column)
        {
            column.Visible = !column.Visible;
        }

        /// <summary>The column's value as text ("" for DBNull or a missing column).</summary>
        public static string GetString(this DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return string.Empty;
            return Convert.ToString(row[column]);
        }

        public static void ImportRows(this DataTable table, DataTable rows)
        {
            foreach (DataRow r in rows.Rows)
                table.ImportRow(r);
        }
    }

    /// <summary>The program's own dialogs.</summary>
    public static class WPFCommon
    {
        public static bool? ShowCustomerDialog(Window window)
        {
            return window.ShowDialog();
        }

        public static void ShowCustomerInformationDialog(string text)
        {
            MessageBox.Show(text, "提示");
        }

        public static System.Windows.Forms.DialogResult ShowCustomerQuestionDialog(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes
                ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.No;
        }
    }

    /// <summary>The page settings of a print: orientation, margins, paper, and the heading text and its font.</summary>
    public class DefaultFixedPageSettingView : Window
    {
        private readonly CheckBox landscape = new CheckBox { Content = "横向" };
        private readonly ComboBox paper = new ComboBox { ItemsSource = new[] { "A4", "A3" }, SelectedIndex = 0 };

        public DefaultFixedPageSettingView(bool isLandscape)
        {
            Title = "页面设置";
            SizeToContent = SizeToContent.WidthAndHeight;
            landscape.IsChecked = isLandscape;
            var ok = new Button { Content = "确定", IsDefault = true };
            ok.Click += (s, e) => DialogResult = true;
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(landscape);
            panel.Children.Add(paper);
            panel.Children.Add(ok);
            Content = panel;
            Padding = new Thickness(20);
        }

        public bool IsLande { get { return landscape.IsChecked == true; } }
        /// <summary>The paper's name.</summary>
        public string ReturnV { get { return (string)paper.SelectedItem ?? "A4"; } }
        public string Font { get; set; } = "宋体";
        public FlowDocument Document { get; set; } = new FlowDocument();
        public Thickness Thickness { get; set; } = new Thickness(0);
    }

    public static class XmBase
    {
        /// <summary>The paper's size in device units (1/96 inch); landscape swaps the sides. Unknown names are A4.</summary>
        public static Size GetPaperSize(string paper, bool isLandscape)
        {
            const double mm = 96 / 25.4;
            Size size = paper == "A3" ? new Size(297 * mm, 420 * mm) : new Size(210 * mm, 297 * mm);
            return isLandscape ? new Size(size.Height, size.Width) : size;
        }

        /// <summary>A check column's heading is legal when it has text.</summary>
        public static bool HeaderColumnContentIsLegal(string header)
        {
            return !string.IsNullOrWhiteSpace(header);
        }
    }

    public static class CustomVersion
    {
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }

    /// <summary>A page's heading row: the edition and the row count.</summary>
    public class XmPrintPageHeader : StackPanel
    {
        public readonly TextBlock tbkEdition = new TextBlock();
        public readonly TextBlock tbkNum = new TextBlock();

        public XmPrintPageHeader()
        {
            Orientation = Orientation.Horizontal;
            Children.Add(tbkEdition);
            Children.Add(tbkNum);
        }
    }

    /// <summary>A page's foot: its number, and whether more pages follow.</summary>
    public class XmPrintPageFooter : StackPanel
    {
        public readonly TextBlock tbkPage = new TextBlock();

        public XmPrintPageFooter()
        {
            Children.Add(tbkPage);
        }
    }

    /// <summary>The heading text box of a page: its font family is set by name (Font).</summary>
    public class XmPrintRichText : RichTextBox
    {
        public System.Windows.Media.FontFamily Font
        {
            get { return FontFamily; }
            set { FontFamily = value; }
        }
    }

    /// <summary>One printed page of the statistics: title, heading text, header, the grid's rows, footer.</summary>
    public class XmPrintTaskControl : UserControl
    {
        public readonly TextBlock tbkt = new TextBlock();
        public readonly XmPrintRichText rich = new XmPrintRichText();
        public readonly XmPrintPageHeader FixedPageHeaderContent = new XmPrintPageHeader();
        public readonly XmPrintPageFooter FixedPageFooterContent = new XmPrintPageFooter();
        public readonly XmTjFlexGrid fgXm = new XmTjFlexGrid { AutoGenerateColumns = false, IsReadOnly = true };

        public XmPrintTaskControl(C1FlexGrid source, double width)
        {
            Width = width;
            var panel = new DockPanel();
            foreach (UIElement e in new UIElement[] { tbkt, rich, FixedPageHeaderContent })
            {
                DockPanel.SetDock(e, Dock.Top);
                panel.Children.Add(e);
            }
            DockPanel.SetDock(FixedPageFooterContent, Dock.Bottom);
            panel.Children.Add(FixedPageFooterContent);
            panel.Children.Add(fgXm);
            Content = panel;
        }

        public static void ChangeEdition(XmPrintPageHeader header, string version)
        {
            header.tbkEdition.Text = "版本：" + version + "  ";
        }

        public static void SetPage(XmPrintPageFooter footer, int page, bool more)
        {
            footer.tbkPage.Text = more ? $"第{page}页" : $"第{page}页（末页）";
        }

        /// <summary>Copies the source grid's visible columns and rows into the page's grid.</summary>
        public void QcGrid(C1FlexGrid source)
        {
            fgXm.Columns.Clear();
            fgXm.Rows.Clear();
            foreach (Column c in source.Columns.Where(c => c.Visible))
                fgXm.Columns.Add(new Column { ColumnName = c.ColumnName, Header = c.Header, Binding = c.Binding, DataType = c.DataType, Format = c.Format });
            foreach (Row r in source.Rows)
                fgXm.Rows.Add(new Row(r.DataItem) { Height = r.Height });
        }

        /// <summary>Sizes the page's content to the page.</summary>
        public void ReSetContent(FixedPage page)
        {
            Height = page.Height;
        }
    }

    /// <summary>The pages of a print preview.</summary>
    public class PrintPreviewRoot : FrameworkElement
    {
        public List<PageContent> Pages { get; } = new List<PageContent>();
        public object TaskItem { get; set; }
        public WindowType WindowType { get; set; }

        public void AddChild(PageContent page)
        {
            Pages.Add(page);
        }
    }

    /// <summary>Shows the document of a print preview.</summary>
    public class PrintPreviewWindow : Window
    {
        public PrintPreviewRoot Root { get; private set; }

        public PrintPreviewWindow(PrintPreviewRoot root, FixedDocument document)
        {
            Root = root;
            Title = "打印预览";
            Content = new DocumentViewer { Document = document };
        }
    }

    /// <summary>Backs a project file up.</summary>
    public class RootBase
    {
        public bool BackUpProject(string projectPath, string backupPath)
        {
            try
            {
                File.Copy(projectPath, backupPath, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>A check result of the project (表 tjb_xmjcjg): its key and heading.</summary>
    public class tjb_xmjcjg
    {
        public long fld_id { get; set; }
        public string fld_biaoti { get; set; }

        /// <summary>A copy of the result to insert again.</summary>
        public tjb_xmjcjg ConvertToPd()
        {
            return new tjb_xmjcjg { fld_id = fld_id, fld_biaoti = fld_biaoti };
        }
    }

    /// <summary>The project's check results, in the SQLite file at the path (table tjb_xmjcjg).</summary>
    public class Tjb_XmjcjgService
    {
        private const string Table = "tjb_xmjcjg";
        private readonly DBHelper db;

        public Tjb_XmjcjgService(string path)
        {
            db = new DBHelper(path);
            db.CreateTable(Table, typeof(tjb_xmjcjg));
        }

        public List<tjb_xmjcjg> GetList()
        {
            return db.GetList(typeof(tjb_xmjcjg), "select * from " + Table, Table).Cast<tjb_xmjcjg>().ToList();
        }

        public void Delete(tjb_xmjcjg item, SaveOptionalEnum save)
        {
            db.ExecuteNonQuery("delete from " + Table + " where fld_id = @id", new SQLiteParameter("@id", item.fld_id));
        }

        public void Insert(List<tjb_xmjcjg> items)
        {
            foreach (tjb_xmjcjg item in items)
            {
                db.ExecuteNonQuery("delete from " + Table + " where fld_id = @id", new SQLiteParameter("@id", item.fld_id));
                db.Insert(item, Table);
            }
        }
    }

    /// <summary>A picture of the project's files: the field it belongs to and its label (fld_cfgurl).</summary>
    public class TjbFileCf
    {
        public string fld_filefield { get; set; }
        public string fld_cfgurl { get; set; }
        public string fld_path { get; set; }
    }

    /// <summary>The file configuration of an unpacked project (Files/TjbFileCf.db under the folder; name chosen).</summary>
    public class TjbFileCfService
    {
        private const string Table = "tjb_filecf";
        private readonly string path;

        public TjbFileCfService(string folder)
        {
            path = Path.Combine(folder, "Files", "TjbFileCf.db");
        }

        public List<TjbFileCf> GetList()
        {
            if (!File.Exists(path))
                return new List<TjbFileCf>();
            var db = new DBHelper(path);
            if (!db.TabExist(Table))
                return new List<TjbFileCf>();
            return db.GetList(typeof(TjbFileCf), "select * from " + Table, Table).Cast<TjbFileCf>().ToList();
        }
    }

    /// <summary>Shows the pictures of a file entry.</summary>
    public class PictureFilePreview : Window
    {
        public PictureFilePreview(object entry)
        {
            DataContext = entry;
            Title = "图片查看";
            var cf = entry as TjbFileCf;
            Content = cf != null && File.Exists(cf.fld_path)
                ? (object)new Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(cf.fld_path)) }
                : new TextBlock { Text = cf == null ? string.Empty : cf.fld_cfgurl };
        }
    }

    public static class Zip
    {
        /// <summary>Unpacks the archive into the folder, leaving out the entries under the given folders (chosen: they
        /// hold the exported sheets, which the picture labels do not need); no password is supported.</summary>
        public static void Unzip2File(string archive, string folder, string[] skipFolders, string password, bool overwrite)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (skipFolders != null && skipFolders.Any(f => entry.FullName.StartsWith(f + "/", StringComparison.OrdinalIgnoreCase)))
                        continue;
                    string target = Path.Combine(folder, entry.FullName);
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (overwrite || !File.Exists(target))
                        entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
