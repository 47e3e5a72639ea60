// Own code written for the build: the print page's view model that the column dialog (ColumnsSetViewModel)
// edits, and the column members it copies, which no part holds. Only the members it calls, doing what their
// names and the dialog say. A column's Name, Header and Displayindex are its ColName, DisName and SerialNo.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using static Alvorio.WPF.ZaoJia.Print.Models.ReportTemplate;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public static partial class ReportTemplate
    {
        public partial class BodyCol
        {
            public string Name { get { return ColName; } set { ColName = value; } }
            public string Header { get { return DisName; } set { DisName = value; } }
            public int Displayindex { get { return SerialNo; } set { SerialNo = value; } }
            public bool IsContinue { get; set; }
            public bool IsBold { get; set; }
            public bool IsGroup { get; set; }
            /// <summary>The total kind picked in the column dialog ("SUM" totals the column).</summary>
            public string IsFoot { get; set; }
            public bool HaveFooter { get; set; }
            public bool IsHaveFooter { get; set; }
            public string TableBand { get; set; }
            /// <summary>What the footer shows: "合计" a page total, "汇总" a grand total.</summary>
            public string Footer { get; set; }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>A print page: its report rows (dtSource) shown in gridReport under the columns ghDeletail.</summary>
    public class PrintViewModel : ModelBase
    {
        public List<BodyCol> ghDeletail { get; set; } = new List<BodyCol>();
        public List<BodyCol> footCol { get; set; } = new List<BodyCol>();
        public List<BodyCol> pageTotal { get; set; }
        public List<string> comGroupSUM { get; } = new List<string>();
        /// <summary>The header of the column the report is totalled on; empty for none.</summary>
        public string Summarytype { get; set; } = "";
        public DataTable dtSource { get; set; } = new DataTable();

        // The page's controls, made when first used (the column rules need none of them).
        private PrintPage _page;
        private PrintPage Page { get { return _page ?? (_page = new PrintPage()); } }

        public ComboBox cbxHJ { get { return Page.cbxHJ; } set { Page.cbxHJ = value; } }
        public C1FlexGrid gridReport { get { return Page.gridReport; } set { Page.gridReport = value; } }
        public RadioButton syLx { get { return Page.syLx; } set { Page.syLx = value; } }

        public Visibility IsShowSelSum
        {
            get { return Page.IsShowSelSum; }
            set { Page.IsShowSelSum = value; OnPropertyChanged("IsShowSelSum"); }
        }

        private class PrintPage
        {
            public ComboBox cbxHJ = new ComboBox();
            public C1FlexGrid gridReport = new C1FlexGrid();
            public RadioButton syLx = new RadioButton();
            public Visibility IsShowSelSum = Visibility.Collapsed;
        }

        /// <summary>The page is (re)loaded: the report rows are shown as they are.</summary>
        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            gridReport.ItemsSource = dtSource.DefaultView;
        }

        /// <summary>Takes the columns' total flags over: the totalled columns carry a footer and make footCol.</summary>
        public List<BodyCol> SetAllHourSum(List<BodyCol> cols)
        {
            foreach (var col in cols)
                col.HaveFooter = col.IsHaveFooter;
            footCol = cols.Where(c => c.IsHaveFooter).ToList();
            return cols;
        }

        /// <summary>Shows the rows with a total row under them: the columns whose headers are summaryType and
        /// sumHeaders are summed; the first column of that row says 合计.</summary>
        public void initTotalCount(DataTable dt, string summaryType, List<string> sumHeaders)
        {
            DataTable shown = dt.Copy();
            DataRow total = shown.NewRow();
            var headers = new List<string>(sumHeaders) { summaryType };
            foreach (var col in ghDeletail.Where(c => headers.Contains(c.Header) && shown.Columns.Contains(c.Name)))
            {
                DataColumn dc = shown.Columns[col.Name];
                decimal sum = 0, v;
                foreach (DataRow r in dt.Rows)
                    if (decimal.TryParse(Convert.ToString(r[col.Name]), out v))
                        sum += v;
                total[dc] = dc.DataType == typeof(string) ? (object)sum.ToString() : Convert.ChangeType(sum, dc.DataType);
            }
            if (shown.Columns.Count > 0 && shown.Columns[0].DataType == typeof(string))
                total[0] = "合计";
            shown.Rows.Add(total);
            gridReport.ItemsSource = shown.DefaultView;
        }
    }
}
