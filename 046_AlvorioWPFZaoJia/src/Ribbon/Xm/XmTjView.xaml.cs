/*
 * Shows project statistics in a grid with a side panel of selectable extension columns, keeps
 * those selections in step with a static list on Common.Core.Core, prints the grid page by page
 * into a fixed document for preview, backs up the project file, and opens a picture preview after
 * resolving display names from an XML catalog. The constructor creates the view model, then either
 * copies earlier saved selections into it or seeds the static list with the view model's own
 * column objects. The Loaded handler copies them again, or picks default columns by display index,
 * and then calls the overridable InitFgXm. Closing the window asks the view model to refresh.
 * ProjectInfoFlexGrid makes each bound row a RowXmjc.
 */
using ActiproSoftware.Windows.Themes;
using C1.WPF;
using C1.WPF.FlexGrid;
using DotZLib;
using Alvorio.Wpf;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Ribbon.Xm
{
    /// <summary>
    /// XmTjView.xaml 的交互逻辑
    /// </summary>
    public partial class XmTjView : Window
    {
        /// <summary>
        /// View model created in the constructor and also used as the DataContext, so XAML bindings
        /// and this code-behind share one instance.
        /// </summary>
        public XmTjViewModel VM;
        private bool isInitialized;
        /// <summary>
        /// True when the static column list already existed at construction; the Loaded handler
        /// uses it to choose between restoring saved selections and applying defaults.
        /// </summary>
        private bool hasSavedColumns;
        public XmTjView()
        {
            InitializeComponent();

            this.DataContext = VM = new XmTjViewModel();
            this.Closed += Window_Closed;
            // The static list is null only before any such window has been constructed; on that
            // first open it is seeded instead of read.
            if (Common.Core.Core.JjcxColumns != null)
            {
                hasSavedColumns = true;
                // Matching is by ColumnName: saved entries with no match in the view model are
                // ignored, and view-model columns absent from the saved list keep their own
                // IsSelected.
                Common.Core.Core.JjcxColumns.ForEach(c =>
                {
                    if (VM.JjcxColumns.Exists(o => o.ColumnName == c.ColumnName))
                    {
                        VM.JjcxColumns.First(o => o.ColumnName == c.ColumnName).IsSelected = c.IsSelected;
                    }
                });
            }
            else
            {
                Common.Core.Core.JjcxColumns = new List<JjcxColumns>();
                // The static list receives the same column objects the view model holds, since
                // property assignment through First() here compiles only for reference types, so
                // later selection changes are seen by the next window that reads the list.
                VM.JjcxColumns.ForEach(c => Common.Core.Core.JjcxColumns.Add(c));
            }
            this.Loaded += new RoutedEventHandler(XmTjView_Loaded);
        }
        #region 扩展列

        /// <summary>
        /// Handles checkbox clicks in the column panel and does nothing while the grid has no rows
        /// or when the event did not come from a CheckBox.
        /// </summary>
        private void IsSelectedCheckBoxEdit(object sender, RoutedEventArgs e)
        {
            if (FgXm.Rows.Count == 0) return;
            if (!(e.OriginalSource is CheckBox)) return;
            var chk = e.OriginalSource as CheckBox;
            var dr = (chk.DataContext as JjcxColumns);
            // Flips the visibility of the grid column whose Name equals the clicked row's
            // ColumnName, so one click on "fld_jd" hides or shows that column.
            FgXm.Columns.Where(c => c.Name == dr.ColumnName)?.First().ToggleVisibility();
        }
        #endregion

        /// <summary>
        /// Callback supplied from outside; JumpTo forwards an item to it and does nothing when
        /// either the item or the callback is null.
        /// </summary>
        public Action<ProjectInfoItem> JumpToAction;
        void JumpTo(ProjectInfoItem element)
        {
            if (element == null || JumpToAction == null) return;
            JumpToAction(element);
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        void Preview(object sender, RoutedEventArgs e)
        {
            // The page settings dialog comes first; unless it returns true, the method exits
            // before any grid column is touched.
            var defaultFixedPageSettingView = new DefaultFixedPageSettingView(false);
            WPFCommon.ShowCustomerDialog(defaultFixedPageSettingView);
            if (defaultFixedPageSettingView.DialogResult != true)
            {
                return;
            }
            //获取方向
            var isLandscape = defaultFixedPageSettingView.IsLande;

            var thickness = defaultFixedPageSettingView.Padding;

            //默认页面尺寸
            var pageSize = defaultFixedPageSettingView.ReturnV;

            // Paper dimensions come from the chosen page size and orientation, and every FixedPage
            // and PageContent below uses them.
            var paperSize = XmBase.GetPaperSize(pageSize, isLandscape);
            //预览打印结果 用原始比例显示预览
            var pvr = new PrintPreviewRoot() { Width = paperSize.Width, Height = paperSize.Height };

            var fixedDocument = new FixedDocument();
            var fgDataBinding = VM.FgDataBinding;

            // These four columns are taken out of the bound grid so they do not appear on the
            // printed pages; they are put back after the page loop.
            fgDataBinding.Columns.Remove(FgXm.Columns["DjStatus"]);
            fgDataBinding.Columns.Remove(FgXm.Columns["fld_jd"]);
            fgDataBinding.Columns.Remove(FgXm.Columns["fld_szm200"]);
            fgDataBinding.Columns.Remove(FgXm.Columns["fld_btnAddXmInfo"]);

            #region 生成FixedPage内部对象
            // Starts from the measured viewport of all rows; each loop pass builds one page and
            // recomputes this height, and the loop stops only when the height reaches zero.
            var size = fgDataBinding.MeasureViewportOfRows();
            var pageI = 1;
            while (size.Height > 0)
            {
                // Content width subtracts each side's padding twice, so a 794-wide page with left
                // and right padding of 20 gives 794 - 40 - 40 = 714.
                var fixedPageContent = new XmPrintTaskControl(FgXm,
                    paperSize.Width - thickness.Left * 2 - thickness.Right * 2);
                fixedPageContent.tbkt.Text = Title;
                fixedPageContent.rich.Font = new FontFamily(defaultFixedPageSettingView.Font);
                fixedPageContent.rich.FontSize = defaultFixedPageSettingView.FontSize;
                fixedPageContent.rich.Foreground = defaultFixedPageSettingView.Foreground;
                fixedPageContent.rich.Document = defaultFixedPageSettingView.Document;
                fixedPageContent.rich.Padding = defaultFixedPageSettingView.Thickness;
                fixedPageContent.rich.Cursor = Cursors.Arrow;

                var fixedPage = new FixedPage
                {
                    Width = paperSize.Width,
                    Height = paperSize.Height
                };
                fixedPage.Children.Add(fixedPageContent);

                var pageContent = new PageContent
                {
                    Height = paperSize.Height,
                    Width = paperSize.Width,
                    Child = fixedPage
                };

                XmPrintTaskControl.ChangeEdition(fixedPageContent.FixedPageHeaderContent, CustomVersion.GetVersion());
                // The header count is the row count of the whole grid, so every page shows the
                // same total rather than its own rows.
                fixedPageContent.FixedPageHeaderContent.tbkNum.Text = $"数量：{FgXm.Rows.Count}";

                // Page numbers start at 1 and go up by one per pass through pageI.
                XmPrintTaskControl.SetPage(fixedPageContent.FixedPageFooterContent, pageI, size.Height > 0);

                fixedPageContent.QcGrid(FgXm);


                fixedPageContent.fgXm.FontSize = 14;
                fixedPageContent.fgXm.FontFamily = new FontFamily("等线");
                fixedPageContent.fgXm.Measure(new Size(fixedPageContent.ActualWidth, fixedPageContent.ActualHeight));
                fixedPageContent.Measure(new Size(pageContent.Width, pageContent.Height));
                // Finds how many rows fit the current viewport; the top of that row, measured from
                // size.Top, becomes the height the next pass works with.
                int myRows = fixedPageContent.fgXm.GetRowCountByViewportSize(size);

                fixedPageContent.fgXm.Rows.DefaultSize = size.Height;

                size.Height = Math.Abs(fixedPageContent.fgXm.GetRectangle(myRows, 0, myRows, fixedPageContent.fgXm.Columns.Count - 1).Top -
                                       size.Top);

                // The page is measured, arranged and laid out before it is added so its size and
                // content are final in both the document and the preview.
                fixedPageContent.ReSetContent(fixedPage);
                fixedPage.Measure(new Size(paperSize.Width, paperSize.Height));
                fixedPage.Arrange(new Rect(new Point(), new Size(paperSize.Width, paperSize.Height)));
                fixedPage.UpdateLayout();

                // The same PageContent goes into the printable document and into the preview root,
                // so what is previewed is what gets printed.
                fixedDocument.Pages.Add(pageContent);
                pvr.AddChild(pageContent);

                pageI++;
            }
            #endregion

            // Restores the removed columns with DjStatus first and the other three appended in the
            // order fld_szm200, fld_jd, fld_btnAddXmInfo, whatever their earlier positions were.
            fgDataBinding.Columns.Insert(0, FgXm.Columns["DjStatus"]);
            fgDataBinding.Columns.Add(FgXm.Columns["fld_szm200"]);
            fgDataBinding.Columns.Add(FgXm.Columns["fld_jd"]);
            fgDataBinding.Columns.Add(FgXm.Columns["fld_btnAddXmInfo"]);

            // The preview is modal and owned by this window, so the statistics window stays
            // blocked until the preview closes.
            var previewWindow = new PrintPreviewWindow(pvr, fixedDocument);
            pvr.TaskItem = pvr;
            pvr.WindowType = WindowType.PrintPreview_XmTongJi;
            previewWindow.Owner = this;
            previewWindow.ShowDialog();
        }
        /// <summary>
        /// Toggles the side panel between collapsed and visible; Cancel_Click always collapses it.
        /// </summary>
        void Adjust(object sender, RoutedEventArgs e)
        {
            if (PanelBack.Visibility == System.Windows.Visibility.Collapsed)
            {
                PanelBack.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                PanelBack.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            PanelBack.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 备份工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BeiFenGC(object sender, RoutedEventArgs e)
        {
            // Uses the WinForms save dialog; cancelling does nothing, and only a false result from
            // BackUpProject shows a message.
            var sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Title = "保存备份文件";
            sfd.Filter = "文本文件(*.dat)|*.dat|所有文件(*.*)|*.*";
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var root = new RootBase();
                if (!root.BackUpProject(TzPath, sfd.FileName))
                {
                    WPFCommon.ShowCustomerInformationDialog("保存失败!");
                }
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        void Window_Closed(object sender, EventArgs e)
        {
            // Runs on every close, including closes that follow a preview or backup.
            VM.RefreshFDBindingXm();
        }
        /// <summary>
        /// 放量阈值开启全选
        /// </summary>
        void FltzCheck_Checked(object sender, RoutedEventArgs e)
        {
            // The select-all checkbox drives only the view model's visibility value;
            // FgFltz_CellEditEnded detaches these handlers while it syncs the box.
            VM.IsAllCheckedFltz = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// 放量阈值关闭全选
        /// </summary>
        void FltzCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            VM.IsAllCheckedFltz = System.Windows.Visibility.Collapsed;
        }
        private void XmTjView_Loaded(object sender, RoutedEventArgs e)
        {
            //将校验列信息反馈至列表数据 需在grid Loaded后执行
            if (hasSavedColumns)
            {
                // Repeats the constructor's restore once the grid exists, with the same name
                // matching and the same skipping of unknown names.
                Common.Core.Core.JjcxColumns.ForEach(c =>
                {
                    if (VM.JjcxColumns.Exists(o => o.ColumnName == c.ColumnName))
                    {
                        VM.JjcxColumns.First(o => o.ColumnName == c.ColumnName).IsSelected = c.IsSelected;
                    }
                });
            }
            else
            {
                try
                {
                    // Default selection: a column is selected when its grid column sits at display
                    // index 0 to 4; when no grid column has that name the lifted comparison null
                    // <= 4 is false, so it stays unselected.
                    VM.JjcxColumns.ForEach(c =>
                    {
                        if (FgXm.Columns.FirstOrDefault(a => a.Name == c.ColumnName)?.DisplayIndex <= 4)
                            c.IsSelected = true;
                    });
                }
                catch (Exception ex)
                {
                    // The question's answer is checked before deleting rows and before rebinding
                    // the ribbon at the end of this block.
                    System.Windows.Forms.DialogResult dialogResult = WPFCommon.ShowCustomerQuestionDialog("检测到有错误项，是否删除。\r\n错误信息：" + ex.Message);
                    try
                    {
                        // Reads every row of the project's check-result table from the file at
                        // TzPath.
                        var entity = new Tjb_XmjcjgService(TzPath);
                        var list = entity.GetList();
                        var plists = new List<tjb_xmjcjg>();
                        // Rows whose fld_biaoti passes HeaderColumnContentIsLegal are kept and
                        // converted for reinsertion. The others are deleted straight away with
                        // AlwaysSaving when the answer is Yes.
                        for (int i = 0; i < list.Count; i++)
                        {
                            var selectedItem = list[i];
                            if (XmBase.HeaderColumnContentIsLegal(selectedItem.fld_biaoti))
                            {
                                plists.Add(selectedItem.ConvertToPd());
                            }
                            else if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                entity.Delete(selectedItem, SaveOptionalEnum.AlwaysSaving);
                            }
                        }
                        // In this recovery pass the listed left, right, opm and yqr columns are
                        // skipped before the same display-index default is applied, so they are
                        // never preselected here even within the first five positions.
                        VM.JjcxColumns.ForEach(c =>
                        {
                            if (c.ColumnName == "fld_zmgc_ys" ||
                                c.ColumnName == "fld_dj_ys" ||
                                c.ColumnName == "fld_fd_ys" ||
                                c.ColumnName == "fld_qc_ys" ||
                                c.ColumnName == "fld_gs_ys"

                                || c.ColumnName == "fld_zmgc_ys_l"
                                || c.ColumnName == "fld_zmgc_ys_r"
                                || c.ColumnName == "fld_dj_ys_l"
                                || c.ColumnName == "fld_dj_ys_r"
                                || c.ColumnName == "fld_fd_ys_l"
                                || c.ColumnName == "fld_fd_ys_r"
                                || c.ColumnName == "fld_qc_ys_l"
                                || c.ColumnName == "fld_qc_ys_r"
                                || c.ColumnName == "fld_gs_ys_l"
                                || c.ColumnName == "fld_gs_ys_r"

                                || c.ColumnName == "fld_zmgc_opm"
                                || c.ColumnName == "fld_dj_opm"
                                || c.ColumnName == "fld_fd_opm"
                                || c.ColumnName == "fld_qc_opm"
                                || c.ColumnName == "fld_gs_opm"

                                || c.ColumnName == "fld_zmgc_yqr"
                                || c.ColumnName == "fld_dj_yqr"
                                || c.ColumnName == "fld_fd_yqr"
                                || c.ColumnName == "fld_qc_yqr"
                                || c.ColumnName == "fld_gs_yqr")
                                return;
                            if (FgXm.Columns.FirstOrDefault(a => a.Name == c.ColumnName)?.DisplayIndex <= 4)
                                c.IsSelected = true;
                        });
                        // The kept, converted rows are inserted whether the answer was Yes or No;
                        // only the deletions and the rebinding depend on the answer.
                        entity.Insert(plists);
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                            ((RibbonRoot)TaskItem.TaskParent).DataBind();
                    }
                    catch
                    {
                        //ignored
                    }
                }
            }
            // Runs on every path, after the column selections are settled.
            InitFgXm();
        }


        /// <summary>
        /// Empty hook that subclasses override to finish grid setup after Loaded.
        /// </summary>
        protected virtual void InitFgXm()
        {
        }
        private void FgFltz_CellEditEnded(object sender, CellEditEventArgs e)
        {
            // Only edits in nullable-bool columns, the selection checkboxes, trigger the sync.
            if (FgFltz.Columns[e.Column].DataType == typeof(bool?))
            {
                // Handlers are detached so setting IsChecked does not fire Checked or Unchecked
                // and overwrite the view model's select-all visibility; they are reattached
                // straight after.
                FltzCheck.Unchecked -= FltzCheck_Unchecked;
                FltzCheck.Checked -= FltzCheck_Checked;
                // Checked only when every column of Type "阈值" is selected; TrueForAll returns true
                // for an empty list, so no such columns also yields checked.
                FltzCheck.IsChecked = VM.JjcxColumns.FindAll(o => o.Type == "阈值").TrueForAll(o => o.IsSelected);
                FltzCheck.Checked += FltzCheck_Checked;
                FltzCheck.Unchecked += FltzCheck_Unchecked;
            }
        }

        /// <summary>
        /// 图片查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only file records whose fld_filefield is one of these five names are renamed below.
            var fields = new List<string> { "BldgZc", "BldgZg", "TxtGettp", "TxtAppltp", "TxtEngitp" };
            // Extracts the project archive into a "Files" folder under the temp path before the
            // file records are read from there.
            Zip.Unzip2File(TzPath, Path.Combine(Path.GetTempPath(), "Files"), new[] { "@excels" }, null, true);
            var entity = new TjbFileCfService(Path.GetTempPath());
            var list = entity.GetList().FindAll(c => fields.Contains(c.fld_filefield));
            var dir = new DirectoryInfo(Path.GetTempPath());
            // Searches the whole temp folder recursively; with zero or several "baogao.dat"
            // matches the renaming is skipped and the preview opens with the records unchanged.
            var files = dir.GetFiles("baogao.dat", SearchOption.AllDirectories);
            if (files.Length == 1)
            {
                if (list.Count > 0)
                {
                    if (files[0].Exists)
                    {
                        // When unzipping, finding no "TjbML" table or finding no root rows, the
                        // method returns early and no preview window is shown.
                        byte[] outBytes = Alvorio.WPF.ZaoJia.Common.ZipHelper.Unzip(files[0].FullName);
                        if (outBytes == null)
                        {
                            return;
                        }
                        var dataset = new DataSet();
                        dataset.ReadXml(new MemoryStream(outBytes));
                        var dataTable = dataset.Tables["TjbML"];
                        if (dataTable == null)
                        {
                            return;
                        }
                        // The dataset is emptied while dataTable stays referenced, and the table
                        // is used standalone from here.
                        dataset.Tables.Clear();
                        dataTable.Columns.Add("ParentName");
                        dataTable.Columns.Add("FieldName");
                        DataRow[] array = dataTable.Select("node_order=0");
                        if (array.Length == 0)
                        {
                            return;
                        }
                        foreach (DataRow row in array)
                        {
                            // Quotes in field_no are doubled so the value stays inside the
                            // single-quoted filter literal.
                            DataRow[] array2 = dataTable.Select(string.Format("parent_node_key='{0}'", row["field_no"].ToString().Replace("'", "''")));
                            foreach (DataRow dataRow2 in array2)
                            {
                                dataRow2.SetField("ParentName", row["field_no"]);
                                // Nodes of type "7" are labelled report_value:root_code, or
                                // root_code alone when report_value is empty; report_value "A" and
                                // root_code "B" give "A:B". Other types use field_name.
                                if (dataRow2.GetString("node_type") == "7")
                                {
                                    string @string = dataRow2.GetString("root_code");
                                    string string2 = dataRow2.GetString("report_value");
                                    if (string.IsNullOrEmpty(string2))
                                    {
                                        dataRow2.SetField("FieldName", @string);
                                    }
                                    else
                                    {
                                        dataRow2.SetField("FieldName", string2 + ":" + @string);
                                    }
                                }
                                else
                                {
                                    dataRow2.SetField("FieldName", dataRow2.GetString("field_name"));
                                }
                            }
                            // Builds a copy of the same children ordered by START_ROW ascending
                            // and passes it to ImportRows.
                            dataTable.ImportRows(new DataView(dataTable, $"parent_node_key = '{row["field_no"].ToString().Replace("'", "''")}'", "START_ROW ASC", DataViewRowState.CurrentRows).ToTable());
                        }
                        foreach (var item in list)
                        {
                            // A record matches when its fld_cfgurl equals a row's field_name and
                            // its fld_filefield equals that row's ParentName; only the first match
                            // is used.
                            var atz = dataTable.Select($"field_name='{item.fld_cfgurl?.Replace("'", "''")}' AND ParentName='{item.fld_filefield?.Replace("'", "''")}'");
                            if (atz.Length > 0)
                            {
                                item.fld_cfgurl = atz[0].GetString("FieldName");
                                // When the matched label is empty, the name comes from
                                // collectTransName, and "检测" is used where that yields null;
                                // records with no match get "检测" directly.
                                if (item.fld_cfgurl == "")
                                {
                                    item.fld_cfgurl = collectTransName(atz[0].GetString("field_no"), dataTable) ?? "检测";
                                }
                            }
                            else
                            {
                                item.fld_cfgurl = "检测";
                            }
                        }
                        dataset = null;
                    }
                }
            }
            // The preview receives the clicked element's DataContext and is owned by the task's
            // parent window, which must be a Window for the cast to succeed.
            var fp = new PictureFilePreview(((FrameworkElement)sender).DataContext);
            fp.Owner = (Window)TaskItem.TaskParent;
            fp.ShowDialog();
        }

        /// <summary>
        /// Walks up the parent chain from fieldNo while each parent has node_type "7", then returns
        /// the table_type of the last row reached; if a row or its parent is not found it returns
        /// "". For X whose parent P is type 7 and whose grandparent Q is type 3, the first pass
        /// moves to P and the second returns P's table_type.
        /// </summary>
        private string collectTransName(string fieldNo, DataTable tjbMlds)
        {
            string[] array = new string[6];
            string result = "";
            while (true)
            {
                DataRow[] array2 = tjbMlds.Select("field_no='" + fieldNo?.Replace("'", "''") + "'");
                if (array2.Length == 0)
                {
                    break;
                }
                string @string = array2[0].GetString("parent_node_key");
                DataRow[] array3 = tjbMlds.Select("field_no='" + @string?.Replace("'", "''") + "'");
                if (array3.Length == 0)
                {
                    break;
                }
                string string2 = array3[0].GetString("node_type");
                if (string2 != "7")
                {
                    result = array2[0]["table_type"].ToString();
                    break;
                }
                fieldNo = @string;
            }
            return result;
        }

    }

    /// <summary>
    /// Grid with mouse-wheel zoom turned off that wraps each bound data item in a RowXmjc; Dispose
    /// does nothing.
    /// </summary>
    public class ProjectInfoFlexGrid : C1FlexGrid, IDisposable
    {
        public ProjectInfoFlexGrid()
        {
            MouseWheelZoomEnabled = false;
        }

        protected override Row CreateBoundRow(object dataItem)
        {
            return new RowXmjc(dataItem);
        }

        public void Dispose()
        {
        }
    }
}
