/*
 * Fills a second instance of this window with cost rows taken from the row double-clicked in the
 * fgMb or fgGj grid, then shows that instance modally. Each double-click handler builds a new
 * window and passes it, with the source grid, to MbDoubleClick or GjDoubleClick. That method first
 * checks this window's tab and the clicked cell. It then prunes the new window's ZhysData table
 * with a DataTable filter, appends one row per source row and refreshes the new window's fgZhys
 * binding before calling ShowDialog. Rows that match a cost-category rule get blanked descriptive
 * fields and a GetCostType label, while other rows copy their descriptive fields.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// AutoMbgjView.xaml 的交互逻辑
    /// </summary>
    public partial class AutoMbgjView : Window
    {
        /// <summary>
        /// InitializeComponent creates the named elements such as tabMbgj, fgMb, fgGj and fgZhys.
        /// MbDoubleClick and GjDoubleClick reach into those fields on a second instance, so that
        /// instance is usable only after its constructor has run.
        /// </summary>
        public AutoMbgjView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds a new, not yet shown window on every double-click of fgMb and hands it over.
        /// MbDoubleClick decides from this window's state whether that window is filled and shown
        /// or simply dropped.
        /// </summary>
        private void fgMb_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            AutoMbgjView win = new AutoMbgjView();
            MbDoubleClick(fgMb, win);
        }

        /// <summary>
        /// Same pattern for fgGj: a fresh window per double-click, filled and shown by
        /// GjDoubleClick only if its checks pass, otherwise left unshown.
        /// </summary>
        private void fgGj_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            AutoMbgjView win = new AutoMbgjView();

            GjDoubleClick(fgGj, win);
        }
        
        /// <summary>
        /// Reads the top row of fgMb's selection and fills win's ZhysData table from it. The order
        /// matters: the gates run first, the table is then pruned with one of two filters, new rows
        /// are appended, and win is shown only after the binding refresh, so the dialog opens on
        /// the finished table. win's own tab index picks the rule. Index 0 uses the six-category
        /// rule with the jjcode override, and any other index uses the three-category rule read
        /// from Selection.Rows[1].
        /// </summary>
        public void MbDoubleClick(C1FlexGrid fgMb, AutoMbgjView win)
        {
            // Tests this window's tab, not win's. When another tab is selected the method returns
            // without showing win.
            if (tabMbgj.SelectedIndex == 0)
            {
                // A TopRow above Rows.FixedTop means the click landed on a header row, which has
                // no DataRowView behind it. The IsMbsfds column is also excluded, so a
                // double-click there opens nothing.
                if (fgMb.Selection.TopRow >= fgMb.Rows.FixedTop && fgMb.CurrentCell.Column.Name!= "IsMbsfds")
                {
                    // The value comes from the grid indexer by row and column index, for column
                    // IsMbsfjsss on the top selected row.
                    object str = fgMb[fgMb.Selection.TopRow, fgMb.Columns["IsMbsfjsss"].Index];
                    // The table is looked up on win, not on this window, and the cast throws
                    // InvalidCastException if the resource is not a DataTable. Everything below
                    // edits this table, and win's fgZhys is refreshed after each edit.
                    DataTable dt = (DataTable)win.FindResource("ZhysData");


                    // Only null, or a value whose text is exactly "0", lets the method go on. "1",
                    // an empty string or any other text returns before win is shown; for example,
                    // a cell holding 0 passes and one holding 2 stops here.
                    if (str != null && str.ToString() != "0")
                    {
                        // Returning here leaves win created but never displayed.
                        return;
                    }
                    // win's tab index picks the rule set: 0 leads to the six-category rule, and
                    // any other index leads to the three-category rule in the else branch.
                    if (win.tabMbgj.SelectedIndex == 0)
                    {
                        // DataItem must be a DataRowView; otherwise the as-cast yields null and
                        // the .Row access throws NullReferenceException.
                        DataRow data = (fgMb.Selection.Rows[fgMb.Selection.TopRow].DataItem as DataRowView).Row;
                        string MbText = data["watext"].ToString();
                        // The cast unboxes, so thid must be stored as Int32. A long, decimal or
                        // string value throws InvalidCastException, and so does DBNull.
                        int  Mbthid = (int)data["thid"];
                        // jjcode is taken once from the clicked row and is applied below to every
                        // category row built in this call, whichever source row that row came
                        // from.
                        string MbjjimaTH = data["jjcode"].ToString();
                        // A match needs both the text and one of its listed thids. For example,
                        // 材料费 with thid 8 matches, while 材料费 with thid 4 or 福利费 with thid 3 does
                        // not. A match keeps only rows flagged iswzwbbzs=0, and anything else
                        // keeps only rows with an empty coummnsswzl.
                        if ((MbText == "材料费" && (Mbthid == 3 || Mbthid == 8)) || (MbText == "辅助费" && (Mbthid == 4 || Mbthid == 11)) || (MbText == "水电费" && (Mbthid == 5 || Mbthid == 12)) || (MbText == "其他费" && (Mbthid == 6 || Mbthid == 13)) || (MbText == "折旧费" && (Mbthid== 7 || Mbthid ==14)) || (MbText == "福利费" && Mbthid == 10))
                        {
                            // Select returns an array of the matching rows before Clear runs, so
                            // the kept rows survive the clear. Re-adding their ItemArray values
                            // puts new rows with the same values back into the table. Category
                            // rows added below with iswzwbbzs 0 are the ones this filter keeps.
                            DataRow[] wr = dt.Select("iswzwbbzs=0");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            // GetBindingExpression returns null when fgZhys.ItemsSource has no
                            // binding, so this line needs one. UpdateTarget makes the grid read
                            // its source again after the table was rebuilt, and Refresh redraws
                            // it.
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        else
                        {
                            // Keeps rows whose coummnsswzl equals the empty string; a DBNull in
                            // that column does not equal '' and is dropped. Every row this method
                            // appends sets coummnsswzl to string.Empty, so rows it built pass this
                            // filter.
                            DataRow[] wr = dt.Select("coummnsswzl=''");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        // Holds only the row currently being built; each pass overwrites it before
                        // adding it to dt.
                        DataRow dataRow1 = null;
                        //一行都没选,全选
                        if (dt.Rows.Count == 0)
                        {
                            // Reached when the filter left dt empty. The loop walks every row of
                            // the DataTable taken from the first selected row's DataSource, not
                            // just the selected rows. DataSource must be a DataTable; otherwise
                            // the as-cast gives null and the foreach throws
                            // NullReferenceException.
                            foreach (DataRow item in (fgMb.Selection.Rows[0].DataSource as DataTable).Rows)
                            {
                                // Uses the same pairs as the clicked-row test, but checks each
                                // item on its own watext and thid, so one call can produce both
                                // kinds of row.
                                if ((item["watext"].ToString() == "材料费" && ((int)item["thid"] == 3 || (int)item["thid"] == 8))
                                    || (item["watext"].ToString() == "辅助费" && ((int)item["thid"] == 4 || (int)item["thid"] == 11)) 
                                    || (item["watext"].ToString() == "水电费" && ((int)item["thid"] == 5 || (int)item["thid"] == 12))
                                    || (item["watext"].ToString() == "其他费" && ((int)item["thid"] == 6 || (int)item["thid"] == 13))
                                    || (item["watext"].ToString() == "折旧费" && ((int)item["thid"] == 7 || (int)item["thid"] == 14))
                                    || (item["watext"].ToString() == "福利费" && (int)item["thid"] == 10))
                                {
                                    // NewRow gives a detached row with dt's columns, and the row
                                    // joins the table only at Rows.Add. Values are assigned as
                                    // strings and must be convertible to each column's type, or
                                    // the assignment throws.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                    dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                    // Category rows carry no descriptive text: these four fields
                                    // are blanked rather than copied from item.
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["wawzje"].ToString();
                                    dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                    // 0 marks a category row, which the iswzwbbzs=0 filter keeps
                                    // on a later pass over this table, unless the jjcode check
                                    // below turns the flag into 1.
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    // The source column is xh; nrxh receives it in every loop of
                                    // this method.
                                    dataRow1["nrxh"] = item["xh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    // Category rows store a single space, not an empty string;
                                    // other rows copy dppx from item.
                                    dataRow1["dppx"] = " ";
                                    // GetCostType maps the thid text, which need not agree with
                                    // watext. Thid "3" gives 材料费, "6" gives 综合费 for a 其他费 row, and
                                    // "8" or any unlisted id gives an empty string.
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());
                                    // The clicked row's jjcode, not item's, is compared by exact,
                                    // case-sensitive string equality. A listed code such as "B5"
                                    // sets iswzwbbzs to 1 for every category row in this call,
                                    // while "B4" or "b5" leaves it at 0. Rows set to 1 are dropped
                                    // by the iswzwbbzs=0 filter on a later pass.
                                    if (MbjjimaTH == "A4" || MbjjimaTH == "B3" || MbjjimaTH == "B5" || MbjjimaTH == "B6" || MbjjimaTH == "B7" || MbjjimaTH == "B9" || MbjjimaTH == "B10" || MbjjimaTH == "C3" || MbjjimaTH == "C6" || MbjjimaTH == "C9" || MbjjimaTH == "C12" || MbjjimaTH == "C13" || MbjjimaTH == "C14" || MbjjimaTH == "C16")
                                    {
                                        dataRow1["iswzwbbzs"] = 1;
                                    }

                                    dt.Rows.Add(dataRow1);
                                    // Skips the full-copy block, so each source row yields exactly
                                    // one new row.
                                    continue;
                                }
                                // Non-category rows copy every descriptive field from item instead
                                // of blanking them.
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                dataRow1["cooooqthkh"] = item["cooooqthkh"].ToString();
                                dataRow1["scooooqms"] = item["scooooqms"].ToString();
                                dataRow1["coooozjms"] = item["coooozjms"].ToString();
                                dataRow1["coooogjms"] = item["coooogjms"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                dataRow1["wawzje"] = item["wawzje"].ToString();
                                dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                // 1 marks a copied row: the iswzwbbzs=0 filter drops it on a later
                                // category pass, while the coummnsswzl='' filter keeps it.
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["nrid"].ToString();
                                dataRow1["nrxh"] = item["xh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                // watextth is copied from item here rather than derived through
                                // GetCostType.
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                            }
                        }
                        else
                        {
                            // dt still holds the rows kept by the filter, so new rows are appended
                            // after them. The source table comes from the row at TopRow instead of
                            // row 0, and the loop again covers every row of that table.
                            foreach (DataRow item in (fgMb.Selection.Rows[fgMb.Selection.TopRow].DataSource as DataTable).Rows)
                            {
                                // Same per-item category test as in the empty-table branch.
                                if ((item["watext"].ToString() == "材料费" && ((int)item["thid"] == 3 || (int)item["thid"] == 8))
                                    || (item["watext"].ToString() == "辅助费" && ((int)item["thid"] == 4 || (int)item["thid"] == 11))
                                    || (item["watext"].ToString() == "水电费" && ((int)item["thid"] == 5 || (int)item["thid"] == 12))
                                    || (item["watext"].ToString() == "其他费" && ((int)item["thid"] == 6 || (int)item["thid"] == 13))
                                    || (item["watext"].ToString() == "折旧费" && ((int)item["thid"] == 7 || (int)item["thid"] == 14))
                                    || (item["watext"].ToString() == "福利费" && (int)item["thid"] == 10))
                                {
                                    // Built exactly like the category row above, so both branches
                                    // give dt identical rows for the same source data.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                    dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["wawzje"].ToString();
                                    dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["xh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());
                                    // Same jjcode override as above, again driven by the clicked
                                    // row.
                                    if (MbjjimaTH == "A4" || MbjjimaTH == "B3" || MbjjimaTH == "B5" || MbjjimaTH == "B6" || MbjjimaTH == "B7" || MbjjimaTH == "B9" || MbjjimaTH == "B10" || MbjjimaTH == "C3" || MbjjimaTH == "C6" || MbjjimaTH == "C9" || MbjjimaTH == "C12" || MbjjimaTH == "C13" || MbjjimaTH == "C14" || MbjjimaTH == "C16")
                                    {
                                        dataRow1["iswzwbbzs"] = 1;
                                    }

                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                // The copy branch is identical to the one used when dt was empty.
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                dataRow1["cooooqthkh"] = item["cooooqthkh"].ToString();
                                dataRow1["scooooqms"] = item["scooooqms"].ToString();
                                dataRow1["coooozjms"] = item["coooozjms"].ToString();
                                dataRow1["coooogjms"] = item["coooogjms"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                dataRow1["wawzje"] = item["wawzje"].ToString();
                                dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["nrid"].ToString();
                                dataRow1["nrxh"] = item["xh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                            }
                        }
                        // Second refresh, now after the append, so fgZhys shows the kept rows
                        // followed by the new ones.
                        BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                        win.fgZhys.Refresh();
                    }
                    else
                    {

                        // Rows[1] is a fixed index rather than TopRow, so the category test below
                        // uses that row whatever was double-clicked. Its DataItem must be a
                        // DataRowView, or the cast throws InvalidCastException.
                        DataRowView dataRowview = (DataRowView)fgMb.Selection.Rows[1].DataItem;
                        DataRow data1 = dataRowview.Row;
                        string watext = data1["watext"].ToString();
                        // Second rule set: 材料费 with thid 1 or 9, 辅助费 with 2 or 10, 人工费 with 4 or
                        // 14. The same text can need other ids than under the first rule; for
                        // example, 辅助费 with thid 4 matches there but not here.
                        if ((watext == "材料费" && ((int)data1["thid"] == 1 || (int)data1["thid"] == 9))
                                || (watext == "辅助费" && ((int)data1["thid"] == 2 || (int)data1["thid"] == 10))
                                || (watext == "人工费" && ((int)data1["thid"] == 4 || (int)data1["thid"] == 14)))
                        {
                            // Same filters and rebuild as in the first branch; only the rule that
                            // chooses between them differs.
                            DataRow[] wr = dt.Select("iswzwbbzs=0");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        else
                        {
                            DataRow[] wr = dt.Select("coummnsswzl=''");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        // dataRow serves the empty-table loop and dataRow1 the other loop; each
                        // holds only the row being built.
                        DataRow dataRow1 = null;
                        DataRow dataRow = null;
                        //一行都没选,全选
                        if (dt.Rows.Count == 0)
                        {
                            // As before, every row of the DataTable behind the first selected row
                            // is copied when the filter left dt empty.
                            foreach (DataRow item in (fgMb.Selection.Rows[0].DataSource as DataTable).Rows)
                            {
                                // Per-item test with the second rule set.
                                if ((item["watext"].ToString() == "材料费" && ((int)item["thid"] == 1 || (int)item["thid"] == 9))
                                   || (item["watext"].ToString() == "辅助费" && ((int)item["thid"] == 2 || (int)item["thid"] == 10))
                                   || (item["watext"].ToString() == "人工费" && ((int)item["thid"] == 4 || (int)item["thid"] == 14)))
                                {
                                    // Category rows here get iswzwbbzs 0 with no jjcode override,
                                    // so the iswzwbbzs=0 filter keeps them.
                                    dataRow = dt.NewRow();
                                    dataRow["coummnsswzl"] = string.Empty;
                                    dataRow["coummnswzhj"] = item["coummnswzhj"].ToString();
                                    dataRow["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                    dataRow["cooooqthkh"] = string.Empty;
                                    dataRow["scooooqms"] = string.Empty;
                                    dataRow["coooozjms"] = string.Empty;
                                    dataRow["coooogjms"] = string.Empty;
                                    dataRow["watext"] = item["watext"].ToString();
                                    dataRow["wawzje"] = item["wawzje"].ToString();
                                    dataRow["wawzdj"] = item["wawzdj"].ToString();
                                    dataRow["wawzcbsl"] = item["wawzcbsl"].ToString();
                                    dataRow["iswzwbbzs"] = 0;
                                    dataRow["zhxh"] = item["zhxh"].ToString();
                                    dataRow["nrid"] = item["nrid"].ToString();
                                    dataRow["nrxh"] = item["xh"].ToString();
                                    dataRow["thid"] = item["thid"].ToString();
                                    dataRow["dppx"] = " ";
                                    // Of this rule set's ids, only "4" and "10" are mapped. A 人工费
                                    // row with thid 4 gets 辅助费, a 辅助费 row with thid 10 gets 福利费,
                                    // and ids 1, 9, 2 and 14 give an empty string.
                                    dataRow["watextth"] = GetCostType(item["thid"].ToString());

                                    dt.Rows.Add(dataRow);
                                    continue;
                                }
                                // Non-category rows are copied in full with iswzwbbzs 1, as in the
                                // first branch.
                                dataRow = dt.NewRow();
                                dataRow["coummnsswzl"] = string.Empty;
                                dataRow["coummnswzhj"] = item["coummnswzhj"].ToString();
                                dataRow["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                dataRow["cooooqthkh"] = item["cooooqthkh"].ToString();
                                dataRow["scooooqms"] = item["scooooqms"].ToString();
                                dataRow["coooozjms"] = item["coooozjms"].ToString();
                                dataRow["coooogjms"] = item["coooogjms"].ToString();
                                dataRow["watext"] = item["watext"].ToString();
                                dataRow["wawzje"] = item["wawzje"].ToString();
                                dataRow["wawzdj"] = item["wawzdj"].ToString();
                                dataRow["wawzcbsl"] = item["wawzcbsl"].ToString();
                                dataRow["iswzwbbzs"] = 1;
                                dataRow["zhxh"] = item["zhxh"].ToString();
                                dataRow["nrid"] = item["nrid"].ToString();
                                dataRow["nrxh"] = item["xh"].ToString();
                                dataRow["thid"] = item["thid"].ToString();
                                dataRow["dppx"] = item["dppx"].ToString();
                                dataRow["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow);
                            }
                        }
                        else
                        {
                            // With rows left in dt, the source table comes from the row at TopRow,
                            // and the new rows follow the kept ones.
                            foreach (DataRow item in (fgMb.Selection.Rows[fgMb.Selection.TopRow].DataSource as DataTable).Rows)
                            {
                                // Same second-rule test per item.
                                if ((item["watext"].ToString() == "材料费" && ((int)item["thid"] == 1 || (int)item["thid"] == 9))
                                   || (item["watext"].ToString() == "辅助费" && ((int)item["thid"] == 2 || (int)item["thid"] == 10))
                                   || (item["watext"].ToString() == "人工费" && ((int)item["thid"] == 4 || (int)item["thid"] == 14)))
                                {
                                    // Same category row as in the empty-table loop, also without
                                    // the jjcode override.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                    dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["wawzje"].ToString();
                                    dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["xh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());
                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                // Same full copy as in the empty-table loop.
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["coummnswzhj"].ToString();
                                dataRow1["coummnswzlstd"] = item["coummnswzlstd"].ToString();
                                dataRow1["cooooqthkh"] = item["cooooqthkh"].ToString();
                                dataRow1["scooooqms"] = item["scooooqms"].ToString();
                                dataRow1["coooozjms"] = item["coooozjms"].ToString();
                                dataRow1["coooogjms"] = item["coooogjms"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                dataRow1["wawzje"] = item["wawzje"].ToString();
                                dataRow1["wawzdj"] = item["wawzdj"].ToString();
                                dataRow1["wawzcbsl"] = item["wawzcbsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["nrid"].ToString();
                                dataRow1["nrxh"] = item["xh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                            }
                        }
                        // Refreshes after appending, so the dialog opens on the final table.
                        BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                        win.fgZhys.Refresh();
                    }
                    // Modal: blocks until win is closed by OK_Click, Cancel_Click or the window
                    // frame. This line is reached whenever the gates pass, whichever tab branch
                    // ran.
                    win.ShowDialog();
                }
            }            
        }

        /// <summary>
        /// Follows the same flow as MbDoubleClick for the fgGj grid, with different gates and
        /// columns. Category rows take their values from the gj-prefixed columns. Other rows copy
        /// wzbm and wzmc and set wawzje to nsl times dj, or nsl times jcdj in the second-rule
        /// branch. With one selected row, source rows come from that row's table; otherwise they
        /// are child rows of a parent row found through fgGj.Tag.
        /// </summary>
        public void GjDoubleClick(C1FlexGrid fgGj, AutoMbgjView win)
        {
            // Acts only when this window shows the tab at index 1.
            if (tabMbgj.SelectedIndex == 1)
            {
                // Header rows and the Gjxz and Gjbgxz columns do not open the dialog.
                if (fgGj.Selection.TopRow >= fgGj.Rows.FixedTop && fgGj.CurrentCell.Column.Name != "Gjxz" && fgGj.CurrentCell.Column.Name != "Gjbgxz")
                {
                    // The Gjxh cell of the top row gates as before: only null or "0" lets the
                    // method continue.
                    object str = fgGj[fgGj.Selection.TopRow, fgGj.Columns["Gjxh"].Index];
                    DataTable dt = (DataTable)win.FindResource("ZhysData");
                    if (str != null && str.ToString() != "0")
                    {
                        return;
                    }
                    // win's tab index 1 selects the six-category rule; any other index goes to the
                    // three-category rule below.
                    if (win.tabMbgj.SelectedIndex == 1)
                    {
                        DataRow data = (fgGj.Selection.Rows[fgGj.Selection.TopRow].DataItem as DataRowView).Row;
                        string MbText = data["watext"].ToString();
                        int Mbthid = (int)data["thid"];
                        string MbjjimaTH = data["jjcode"].ToString();
                        // Same first rule and filters as in MbDoubleClick, applied to the
                        // double-clicked row.
                        if ((MbText == "材料费" && (Mbthid == 3 || Mbthid == 8)) || (MbText == "辅助费" && (Mbthid == 4 || Mbthid == 11)) || (MbText == "水电费" && (Mbthid == 5 || Mbthid == 12)) || (MbText == "其他费" && (Mbthid == 6 || Mbthid == 13)) || (MbText == "折旧费" && (Mbthid == 7 || Mbthid == 14)) || (MbText == "福利费" && Mbthid == 10))
                        {
                            DataRow[] wr = dt.Select("iswzwbbzs=0");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        else
                        {
                            DataRow[] wr = dt.Select("coummnsswzl=''");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        DataRow dataRow1 = null;
                        // A Selection.Rows.Count of exactly 1 reads source rows from the table
                        // behind the selected row. Any other count switches to the child rows of
                        // one parent row.
                        if (fgGj.Selection.Rows.Count == 1)
                        {
                            // Walks every row of the DataTable taken from the top selected row's
                            // DataSource, which must be a DataTable.
                            foreach (DataRow item in (fgGj.Selection.Rows[fgGj.Selection.TopRow].DataSource as DataTable).Rows)
                            {
                                // The test uses MbText and Mbthid from the clicked row, not item's
                                // values. Within one call every item therefore takes the same
                                // branch: all become category rows, or all become copies.
                                if ((MbText == "材料费" && (Mbthid == 3 || Mbthid == 8)) || (MbText == "辅助费" && (Mbthid == 4 || Mbthid == 11)) || (MbText == "水电费" && (Mbthid == 5 || Mbthid == 12)) || (MbText == "其他费" && (Mbthid == 6 || Mbthid == 13)) || (MbText == "折旧费" && (Mbthid == 7 || Mbthid == 14)) || (MbText == "福利费" && Mbthid == 10))
                                {
                                    // Category rows use the gj columns: gjwzje fills both
                                    // coummnswzhj and wawzje, gjwzsl fills both coummnswzlstd and
                                    // wawzcbsl, gjdj fills wawzdj, and gjxh fills nrxh.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                    dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["gjwzje"].ToString();
                                    dataRow1["wawzdj"] = item["gjdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["gjwzsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["gjxh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());

                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                // Copy rows take cooooqthkh from wzbm and both scooooqms and
                                // coooogjms from wzmc; coooozjms stays empty.
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                dataRow1["cooooqthkh"] = item["wzbm"].ToString();
                                dataRow1["scooooqms"] = item["wzmc"].ToString();
                                dataRow1["coooozjms"] = string.Empty;
                                dataRow1["coooogjms"] = item["wzmc"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                // A DBNull in either dj or nsl stores 0 in wawzje instead of
                                // parsing.
                                if (item["dj"] is DBNull || item["nsl"] is DBNull)
                                {
                                    dataRow1["wawzje"] = 0;
                                }
                                else
                                {
                                    // Both cells are cast to string, so the columns must hold
                                    // strings or the cast throws InvalidCastException.
                                    // decimal.Parse uses the current culture and throws
                                    // FormatException on non-numeric text. Example: nsl "2.5" and
                                    // dj "4" give 10.0.
                                    dataRow1["wawzje"] = decimal.Parse((string)item["nsl"]) * decimal.Parse((string)item["dj"]);
                                }
                                // dj and nsl are copied as text; a DBNull gives an empty string
                                // here, while wawzje is 0.
                                dataRow1["wawzdj"] = item["dj"].ToString();
                                dataRow1["wawzcbsl"] = item["nsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] =item["zhxh"].ToString();
                                // In copy rows nrid comes from wzbh and nrxh from wzxh, whereas
                                // category rows use nrid and gjxh.
                                dataRow1["nrid"] = item["wzbh"].ToString();
                                dataRow1["nrxh"] = item["wzxh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                                continue;
                            }
                        }
                        else
                        {
                        // flag is the grid row whose child rows are copied.
                        int flag = 0;
                        // If the selection covers the Gjxz cell of the first data row, flag is
                        // TopRow; otherwise it is the row above TopRow. Example: TopRow 5, with
                        // that cell outside the selection, gives flag 4.
                        if(fgGj.Selection.Contains(fgGj.Rows.FixedTop, fgGj.Columns["Gjxz"].Index))
                        {
                         flag =  fgGj.Selection.TopRow;
                        }else
                        {
                            flag = fgGj.Selection.TopRow-1;
                        }
                            // fgGj.Tag must hold a DataTable with at least two child relations;
                            // the second one, at index 1, links the row at flag to its child rows.
                            // That row's DataItem must be a DataRowView whose table is the parent
                            // of that relation, or GetChildRows throws ArgumentException.
                            foreach (DataRow item in (fgGj.Rows[flag].DataItem as DataRowView).Row.GetChildRows((fgGj.Tag as DataTable).ChildRelations[1]))
                            {
                                // Again tested on the clicked row, so all child rows take the same
                                // branch.
                                if ((MbText == "材料费" && (Mbthid == 3 || Mbthid == 8)) || (MbText == "辅助费" && (Mbthid == 4 || Mbthid == 11)) || (MbText == "水电费" && (Mbthid == 5 || Mbthid == 12)) || (MbText == "其他费" && (Mbthid == 6 || Mbthid == 13)) || (MbText == "折旧费" && (Mbthid == 7 || Mbthid == 14)) || (MbText == "福利费" && Mbthid == 10))
                                {
                                    // Same category row shape as in the single-row loop.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                    dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["gjwzje"].ToString();
                                    dataRow1["wawzdj"] = item["gjdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["gjwzsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["gjxh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());

                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                // Same copy row shape as in the single-row loop, with wawzje taken
                                // from nsl and dj.
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                dataRow1["cooooqthkh"] = item["wzbm"].ToString();
                                dataRow1["scooooqms"] = item["wzmc"].ToString();
                                dataRow1["coooozjms"] = string.Empty;
                                dataRow1["coooogjms"] = item["wzmc"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                if (item["dj"] is DBNull || item["nsl"] is DBNull)
                                {
                                    dataRow1["wawzje"] = 0;
                                }
                                else
                                {
                                    // Same string casts and parsing as in the single-row loop.
                                    dataRow1["wawzje"] = decimal.Parse((string)item["nsl"]) * decimal.Parse((string)item["dj"]);
                                }
                                dataRow1["wawzdj"] = item["dj"].ToString();
                                dataRow1["wawzcbsl"] = item["nsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["wzbh"].ToString();
                                dataRow1["nrxh"] = item["wzxh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                                continue;
                            }
                        }
                        // Refreshes after appending.
                        BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                        win.fgZhys.Refresh();
                    }
                    else
                    {
                        // As in MbDoubleClick, the second rule set reads the row at
                        // Selection.Rows[1], not the top row.
                        DataRowView dataRowview = (DataRowView)fgGj.Selection.Rows[1].DataItem;
                        DataRow data1 = dataRowview.Row;
                        string watext = data1["watext"].ToString();
                        // The second rule set chooses the filter.
                        if ((watext == "材料费" && ((int)data1["thid"] == 1 || (int)data1["thid"] == 9))
                                || (watext == "辅助费" && ((int)data1["thid"] == 2 || (int)data1["thid"] == 10))
                                || (watext == "人工费" && ((int)data1["thid"] == 4 || (int)data1["thid"] == 14)))
                        {
                            DataRow[] wr = dt.Select("iswzwbbzs=0");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        else
                        {
                            DataRow[] wr = dt.Select("coummnsswzl=''");
                            dt.Rows.Clear();
                            foreach (DataRow item in wr)
                                dt.Rows.Add(item.ItemArray);
                            BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                            win.fgZhys.Refresh();
                        }
                        DataRow dataRow1 = null;
                        // Same split on the number of selected rows.
                        if (fgGj.Selection.Rows.Count == 1)
                        {
                            foreach (DataRow item in (fgGj.Selection.Rows[fgGj.Selection.TopRow].DataSource as DataTable).Rows)
                            {
                                // Tested on data1 from Rows[1], so every item in the loop takes
                                // the same branch.
                                if ((watext == "材料费" && ((int)data1["thid"] == 1 || (int)data1["thid"] == 9))
                                || (watext == "辅助费" && ((int)data1["thid"] == 2 || (int)data1["thid"] == 10))
                                || (watext == "人工费" && ((int)data1["thid"] == 4 || (int)data1["thid"] == 14)))
                                {
                                    // Category rows are built from the gj columns exactly as under
                                    // the first rule.
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                    dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["gjwzje"].ToString();
                                    dataRow1["wawzdj"] = item["gjdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["gjwzsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["gjxh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());
                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                dataRow1["cooooqthkh"] = item["wzbm"].ToString();
                                dataRow1["scooooqms"] = item["wzmc"].ToString();
                                dataRow1["coooozjms"] = string.Empty;
                                dataRow1["coooogjms"] = item["wzmc"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                // This branch reads jcdj instead of dj; a DBNull in jcdj or nsl
                                // stores 0.
                                if (item["jcdj"] is DBNull || item["nsl"] is DBNull)
                                {
                                    dataRow1["wawzje"] = 0;
                                }
                                else
                                {
                                    // Example: nsl "3" and jcdj "1.5" give 4.5. Non-string cells
                                    // throw InvalidCastException, and non-numeric text throws
                                    // FormatException.
                                    dataRow1["wawzje"] = decimal.Parse((string)item["nsl"]) * decimal.Parse((string)item["jcdj"]);
                                }
                                // wawzdj receives jcdj's text, so the stored value matches the one
                                // used in the product.
                                dataRow1["wawzdj"] = item["jcdj"].ToString();
                                dataRow1["wawzcbsl"] = item["nsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["wzbh"].ToString();
                                dataRow1["nrxh"] = item["wzxh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                                continue;
                            }
                        }
                            else
                        {
                        // Same choice of parent row as in the first-rule branch.
                        int flag = 0;
                        if(fgGj.Selection.Contains(fgGj.Rows.FixedTop, fgGj.Columns["Gjxz"].Index))
                        {
                         flag =  fgGj.Selection.TopRow;
                        }else
                        {
                            flag = fgGj.Selection.TopRow-1;
                        }
                            // Reads child rows through the second relation of the table in
                            // fgGj.Tag, as before.
                            foreach (DataRow item in (fgGj.Rows[flag].DataItem as DataRowView).Row.GetChildRows((fgGj.Tag as DataTable).ChildRelations[1]))
                            {
                                // Again a clicked-row test, not a per-item one.
                                if ((watext == "材料费" && ((int)data1["thid"] == 1 || (int)data1["thid"] == 9))
                               || (watext == "辅助费" && ((int)data1["thid"] == 2 || (int)data1["thid"] == 10))
                               || (watext == "人工费" && ((int)data1["thid"] == 4 || (int)data1["thid"] == 14)))
                                {
                                    dataRow1 = dt.NewRow();
                                    dataRow1["coummnsswzl"] = string.Empty;
                                    dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                    dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                    dataRow1["cooooqthkh"] = string.Empty;
                                    dataRow1["scooooqms"] = string.Empty;
                                    dataRow1["coooozjms"] = string.Empty;
                                    dataRow1["coooogjms"] = string.Empty;
                                    dataRow1["watext"] = item["watext"].ToString();
                                    dataRow1["wawzje"] = item["gjwzje"].ToString();
                                    dataRow1["wawzdj"] = item["gjdj"].ToString();
                                    dataRow1["wawzcbsl"] = item["gjwzsl"].ToString();
                                    dataRow1["iswzwbbzs"] = 0;
                                    dataRow1["zhxh"] = item["zhxh"].ToString();
                                    dataRow1["nrid"] = item["nrid"].ToString();
                                    dataRow1["nrxh"] = item["gjxh"].ToString();
                                    dataRow1["thid"] = item["thid"].ToString();
                                    dataRow1["dppx"] = " ";
                                    dataRow1["watextth"] = GetCostType(item["thid"].ToString());
                                    dt.Rows.Add(dataRow1);
                                    continue;
                                }
                                dataRow1 = dt.NewRow();
                                dataRow1["coummnsswzl"] = string.Empty;
                                dataRow1["coummnswzhj"] = item["gjwzje"].ToString();
                                dataRow1["coummnswzlstd"] = item["gjwzsl"].ToString();
                                dataRow1["cooooqthkh"] = item["wzbm"].ToString();
                                dataRow1["scooooqms"] = item["wzmc"].ToString();
                                dataRow1["coooozjms"] = string.Empty;
                                dataRow1["coooogjms"] = item["wzmc"].ToString();
                                dataRow1["watext"] = item["watext"].ToString();
                                // jcdj again replaces dj in this loop.
                                if (item["jcdj"] is DBNull || item["nsl"] is DBNull)
                                {
                                    dataRow1["wawzje"] = 0;
                                }
                                else
                                {
                                    dataRow1["wawzje"] = decimal.Parse((string)item["nsl"]) * decimal.Parse((string)item["jcdj"]);
                                }
                                dataRow1["wawzdj"] = item["jcdj"].ToString();
                                dataRow1["wawzcbsl"] = item["nsl"].ToString();
                                dataRow1["iswzwbbzs"] = 1;
                                dataRow1["zhxh"] = item["zhxh"].ToString();
                                dataRow1["nrid"] = item["wzbh"].ToString();
                                dataRow1["nrxh"] = item["wzxh"].ToString();
                                dataRow1["thid"] = item["thid"].ToString();
                                dataRow1["dppx"] = item["dppx"].ToString();
                                dataRow1["watextth"] = item["watextth"].ToString();
                                dt.Rows.Add(dataRow1);
                                continue;
                            }
                            }
                        // Refreshes once the child rows are appended.
                        BindingOperations.GetBindingExpression(win.fgZhys, C1.WPF.FlexGrid.C1FlexGrid.ItemsSourceProperty).UpdateTarget();
                        win.fgZhys.Refresh();
                    }
                    // Shown modally after either rule branch; returns when win closes.
                    win.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OK_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching ZhysData, so the caller's ShowDialog returns with the table
            // as this window left it.
            this.Close();
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Works like OK: it only closes the window, and nothing removes rows that were
            // appended before the dialog opened.
            this.Close();
        }

        /// <summary>
        /// Maps a thid given as text to a category label. "3", "4", "5", "7" and "10" give the same
        /// labels the category rules use, "6" gives 综合费 rather than 其他费, and any other text,
        /// including "8" or "13", gives an empty string.
        /// </summary>
        private string GetCostType(string type)
        {
            switch (type)
            {
                case "3": return "材料费";
                case "4": return "辅助费";
                case "5": return "水电费";
                case "6": return "综合费";
                case "7": return "折旧费";
                case "10": return "福利费";
                default: return "";
            }
        }
    }
}
