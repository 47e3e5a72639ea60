/*
 * Snapshots the print view model's column list into ReportCol, lets a grid edit each column's
 * footer flag, and writes the result back to the print view model. The constructor copies every
 * entry of pv.ghDeletail into new BodyCol objects, so edits do not reach pv until Preview_Click or
 * Ok_Click assigns them. Listcomb holds the headers of footer columns and feeds the group-total
 * choice. EidtingCell updates footer flags and sets IsFootChange. Ok_Click reads that flag to
 * choose between saving and previewing, and Preview_Click pushes the settings into pv and rebinds
 * its grid.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using static Alvorio.WPF.ZaoJia.Print.Models.ReportTemplate;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// 字段设置商议模式
    /// </summary>
    public class ColumnsSetViewModel : ModelBase
    {
        #region  设置页面关闭委托
        public delegate void WindowClosed_Handler();
        public event WindowClosed_Handler WindowClosed;
        #endregion

        private PrintViewModel pv;

        public List<BodyCol> ReportCol
        {
            get;
            set;
        }
        /// <summary>
        /// 组合下拉框
        /// </summary>
        public List<string> Listcomb
        {
            get { return _listcomb; }
            set { _listcomb = value;OnPropertyChanged("Listcomb"); }
        }
        private List<string> _listcomb;

        /// <summary>
        /// cmb选中值
        /// </summary>
        public string cmbText
        {
            get;
            set;
        }
        /// <summary>
        /// The vmPV reference is kept in pv because the edit and click handlers all write back into
        /// it.
        /// </summary>
        public ColumnsSetViewModel(PrintViewModel vmPV)
        {
            this.pv = vmPV;
            ReportCol = vmPV.ghDeletail.Select(x => new BodyCol()
            {
                Name = x.Name,
                Header = x.Header,
                Displayindex = x.Displayindex,
                Width = x.Width,
                IsContinue = x.IsContinue,
                IsBold = x.IsBold,
                IsGroup = x.IsGroup,
                IsFoot = x.IsFoot,
                HaveFooter = x.HaveFooter,
                IsHaveFooter = x.IsHaveFooter,
                TableBand=x.TableBand,
            }).ToList();
            // Example: columns A (IsHaveFooter true), B (false) and C (true) give ["A","C"," "].
            // Choosing the blank entry makes cmbText whitespace, which sends Preview_Click to the
            // plain data view.
            Listcomb = ReportCol.Where(x => x.IsHaveFooter == true).Select(x => x.Header).ToList();
            Listcomb.Add(" ");          
        }

        #region 是否统计总计

        public bool IsCanPageTotal
        {
            get;
            set;
        }

        public bool IsPageTotal
        {
            get;
            set;
        }
        #endregion

        #region 表格自定义编辑
        private List<BodyCol> Detaillist;

        private List<BodyCol> _bodycol;
        private List<string> r;
        private List<string> u;
        private List<string> a;
        private string selected;
        /// <summary>
        /// Set when an IsFoot cell gets a non-empty value. Ok_Click reads it to decide whether to
        /// ask before saving.
        /// </summary>
        private bool IsFootChange;
        private bool IsGroupChange;

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="e"></param>
        public void BeginningEdit(object e)
        {
            List<BodyCol> _bodycol=ReportCol.Where(x=>x.IsHaveFooter==false).ToList();
            List<string> r = _bodycol.Select(x => x.Header).ToList();//获取表格所有列头
            //获取表格内容
            var a = r.ToList();
            a.Add(" ");
            
        }

        public void EidtingCell(object e, object value)
        {
            List<string> r = ReportCol.Select(x => x.Header).ToList();//获取表格所有列头
            //获取表格内容
            var a = r.ToList();
            a.Add(" ");
            var u = r.Where(x => x != value).ToList();

            CellRangeEventArgs args = e as CellRangeEventArgs;
            BodyCol item = args.Panel.Rows[args.Row].DataItem as BodyCol;
            // The switch is keyed on the edited column's binding path. Only "IsFoot" is handled,
            // so edits to other columns change nothing here.
            switch (args.Panel.Columns[args.Column].Binding.Path.Path)
            {
                #region 合计

                case "IsFoot":
                    // A null or empty value, or one that is not a string, leaves the flags alone.
                    // "SUM" turns the footer on, and any other text turns it off, on both the row
                    // item and the ReportCol entry with the same Name.
                    if (!string.IsNullOrEmpty(value as string))
                    {
                        BodyCol bodycol = ReportCol.Where(x => x.Name == item.Name).FirstOrDefault();
                        if (value as string == "SUM")
                        {
                            item.IsHaveFooter = true;
                            bodycol.IsHaveFooter = true;
                        }
                        else
                        {
                            item.IsHaveFooter = false;
                            bodycol.IsHaveFooter = false;
                        }
                        IsFootChange = true;
                        //表格合计完要刷新组件
                        pv.cbxHJ.Items.Clear();
                        // Unlike the constructor, this rebuild appends no blank entry.
                        Listcomb = ReportCol.Where(x => x.IsHaveFooter == true).Select(x => x.Header).ToList();
                    }

                    break;
                #endregion
            }


        }
        #region 自定义方法
        /// <summary>
        /// 设置表格是否组合与合计
        /// </summary>
        /// <param name="e"></param>
        /// <param name="f"></param>
        private void SetData(BodyCol e, string f)
        {
            // ToList forces the lazy Select to run, which performs the assignments. If f equals
            // e.Header, the column ends up with a footer because the second line runs last.
            ReportCol.Where(x => x.Header == e.Header).Select(x => { x.IsHaveFooter = false; return x; }).ToList();
            ReportCol.Where(x => x.Header == f).Select(x => { x.IsHaveFooter = true; return x; }).ToList();

        }
        #endregion
        #endregion
        #region 点击事件

        #region 预览
        public void Preview_Click()
        {
            //成功，切换
            pv.UserControl_Loaded(null, null);

            pv.Summarytype = cmbText;
            Detaillist = ReportCol;
            // ghDeletail is replaced by what SetAllHourSum returns for ReportCol. This happens
            // after UserControl_Loaded has run.
            pv.ghDeletail = pv.SetAllHourSum(ReportCol);

            //合计行
            List<BodyCol> _footcol = pv.footCol;
            // If pv has no footer columns, the ReportCol entries flagged IsHaveFooter are used.
            // These are the same objects, so the Footer text set below lands on them too.
            if (_footcol == null || _footcol.Count == 0)
            {
                _footcol = ReportCol.Where(x => x.IsHaveFooter == true).ToList();
            }
            var PageColumn = _footcol.Where(x => x.Footer == null).ToList();
            foreach (var item in PageColumn)
            {
                item.Footer = "汇总";
            }
            // Only columns whose Footer is "合计" become page totals. An empty result is stored as
            // null rather than an empty list.
            pv.pageTotal = _footcol.Where(x => x.Footer == "合计").ToList();
            if (pv.pageTotal == null || pv.pageTotal.Count == 0)
            {
                pv.pageTotal = null;
            }


            // The list is cleared first so that repeated previews do not pile up headers. It is
            // refilled from Listcomb, including its blank entry, only when IsPageTotal is set.
            pv.comGroupSUM.Clear();
            if (IsPageTotal == true)
            {
                pv.comGroupSUM.AddRange(Listcomb);
            }

            // A null or blank cmbText shows the plain data view instead of the grouped-total
            // path.
            if (!string.IsNullOrWhiteSpace(pv.Summarytype))
            {
                pv.initTotalCount(pv.dtSource, pv.Summarytype, pv.comGroupSUM);
            }
            else
            {
                pv.gridReport.ItemsSource = pv.dtSource.DefaultView;
            }
            if (IsPageTotal == true)
            {
                pv.IsShowSelSum = Visibility.Visible;
                pv.IsShowSelSum = Visibility.Visible;
            }
            else
            {
                pv.IsShowSelSum = Visibility.Collapsed;
            }
            pv.syLx.IsChecked = true;
        }
        #endregion

        #region 取消
        public void Cancel_Click()
        {

        }
        #endregion

        #region 保存
        public void Ok_Click()
        {
            bool flg = false;//更改表格内容的标识
            // A No answer leaves pv unchanged. A Yes stores the ReportCol list itself in
            // pv.ghDeletail, not a copy.
            if (IsFootChange || IsGroupChange)
            {
                flg = true;
            }
            if (flg)
            {
                MessageBoxResult mdr = MessageBox.Show("是否确实将表格设置保存格式？\r\n选择【是】可以保存设置的格式\r\n选择【否】退出设置表格结构", "提醒", MessageBoxButton.YesNo);
                if (mdr == MessageBoxResult.Yes)
                {
                    //选择是
                    pv.ghDeletail = ReportCol;
                }
                else
                {
                    //选择否

                }
            }
            else
            {
                Preview_Click();
            }
        }
        #endregion

        #region 页面关闭
        public void Window_Closed()
        {
            // The null check lets the window close even when no handler is attached.
            if (this.WindowClosed != null)
            {
                this.WindowClosed();
            }
        }
        #endregion

        #endregion


    }
}
