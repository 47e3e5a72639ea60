/*
 * Extends the base view model for a grid bound to LstGficsz, a list of AssessmentRecord rows.
 * After loading and after a tree double-click it sets each row's Fldlb code from its Fldygsl and
 * Fldsgsl quantities. Edit handlers decide per row and column whether editing is allowed, then
 * react to column 10 edits. Menu commands either call into other view-model or window actions, or
 * append rows built from a fetched DataTable and rebind the grid. The edit handlers look up
 * LstGficsz by grid row index, so the grid's row order must match the list order.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Ribbon.Helper;
using Alvorio.WPF.ZaoJia.View.Yss;
using Alvorio.WPF.ZaoJia.ViewModel;
using Microsoft.Practices.ServiceLocation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Yss
{
    public class QdxmViewModel_Hun : QdxmViewModel
    {
        /// <summary>
        /// Runs the base load, then two passes over the rows; rows matching no rule keep their
        /// loaded Fldlb. For example, Fldygsl=0 and Fldsgsl=4 gives "3" in the first pass.
        /// Fldygsl=5 and Fldsgsl=0, with FldXMFL ending in the first suffix, gives "3" in the
        /// second pass.
        /// </summary>
        public override void LoadData(string guid)
        {
            base.LoadData(guid);
            // First pass: both quantities zero gives "0", and only Fldygsl zero gives "3".
            this.LstGficsz.ForEach(delegate(AssessmentRecord o)
            {
                if ((o.Fldygsl == 0M) && (o.Fldsgsl == 0M))
                {
                    o.Fldlb = "0";
                }
                else if (o.Fldygsl == 0M)
                {
                    o.Fldlb = "3";
                }
            });
            foreach (AssessmentRecord zhys in this.LstGficsz)
            {
                if ((zhys.Fldygsl == 0M) && (zhys.Fldsgsl == 0M))
                {
                    zhys.Fldlb = "0";
                }
                else if ((zhys.Fldsgsl == 0M) && (zhys.FldXMFL.Length > 21))
                {
                    string fldXMFL = zhys.FldXMFL;
                    if (fldXMFL.EndsWith("10011003001800018000") || fldXMFL.EndsWith("100110030018000100010001"))
                    {
                        zhys.Fldlb = "3";
                    }
                }
            }
        }

        /// <summary>
        /// Applies the base rules, then overrides e.Cancel for columns 1 to 7 and 10; other columns
        /// keep the base decision.
        /// </summary>
        public override void GridBeginningEdit(object sender, CellEditEventArgs e)
        {
            base.GridBeginningEdit(sender, e);
            // If column 1 of the row is empty, editing is blocked for every column of that row.
            object obj2 = this.GridGc.GetValue(e.Row.Index, 1);
            if ((obj2 == null) || (obj2.ToString() == string.Empty))
            {
                e.Cancel = true;
            }
            else
            {
                object obj3 = this.GridGc.GetValue(e.Row.Index, 15);
                string str = "3";
                // flag is true only when column 15 holds the text "3"; it is used to block column
                // 10 below.
                bool flag = (obj3 != null) && (obj3.ToString() == str);
                AssessmentRecord item = this.LstGficsz[e.Row.Index];
                string fldClasscode = item.FldCLASSCODE;
                if (e.Col == 1)
                {
                    if (!item.Fldsfgl)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if ((e.Col == 2) || (e.Col == 3))
                {
                    if (flag)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if ((e.Col == 4) || (e.Col == 5))
                {
                    // This is a substring test, so any class code containing "9-10" anywhere
                    // unlocks columns 4 and 5.
                    if (fldClasscode.Contains("9-10"))
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if ((e.Col == 6) || (e.Col == 7))
                {
                    // Columns 6 and 7 open only for the five exact class codes listed, or when
                    // FldPdmc equals the given text.
                    if ((((fldClasscode == "1-1-5") || (fldClasscode == "1-1-1")) || ((fldClasscode == "1-1-2") || (fldClasscode == "1-1-3"))) || ((fldClasscode == "1-1-4") || (item.FldPdmc == "变压器安装")))
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if ((e.Col == 10) && flag)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// After a column 10 edit, Fldzlkg is first cleared. It is set again and OpenZlkg runs for
        /// Fldlb "0", "2" or "3". Fldlb "1" only shows a message, and any other value leaves it
        /// false silently. SumGcsl is then recomputed over all rows.
        /// </summary>
        public override void GridCellEdited(object fg, CellEditEventArgs e)
        {
            base.GridCellEdited(fg, e);
            if (e.Col == 10)
            {
                AssessmentRecord item = this.LstGficsz[e.Row.Index];
                item.Fldzlkg = false;
                switch (item.Fldlb)
                {
                    case "0":
                    case "2":
                    case "3":
                        item.Fldzlkg = true;
                        this.OpenZlkg(item);
                        break;

                    case "1":
                        MessageService.ShowMessage("该条目不能使用保护换算");
                        break;
                }
                this.SumGcsl = this.LstGficsz.Sum<AssessmentRecord>(o => o.Fldzgsl);
            }
        }

        public override void DoubleClickDeTree<T>(List<T> LstSelDwgj)
        {
            // The cast happens before the base call. If T is not AssessmentRecord, list is null
            // and the reclassification is skipped.
            List<AssessmentRecord> list = LstSelDwgj as List<AssessmentRecord>;
            base.DoubleClickDeTree<T>(LstSelDwgj);
            if (list != null)
            {
                // Same rule as the first pass in LoadData; the suffix-based second pass is not
                // repeated here.
                this.LstGficsz.ForEach(delegate(AssessmentRecord o)
                {
                    if ((o.Fldygsl == 0M) && (o.Fldsgsl == 0M))
                    {
                        o.Fldlb = "0";
                    }
                    else if (o.Fldygsl == 0M)
                    {
                        o.Fldlb = "3";
                    }
                });
            }
        }

        /// <summary>
        /// Dispatches on the control's Tag. "shsdyq" always goes to the main window's button
        /// handler. Every other tag acts only when CurrentZaoJiaType is Gcs.
        /// </summary>
        public override void MenuItemClick(Control control)
        {
            base.MenuItemClick(control);
            DwSheetView view = ServiceLocator.Current.GetInstance<IMainWindow>() as DwSheetView;
            string isFrom = Convert.ToString(control.Tag);
            if (isFrom == "shsdyq")
            {
                view.btnGcsl_Click(null, null);
            }
            else if (this.CurrentZaoJiaType == ZaoJiaType.Gcs)
            {
                DataTable dt = new DataTable();
                if (isFrom == "0")
                {
                    dt = new ExcelExtendClass().GetDataTable(string.Empty);
                }
                else
                {
                    // Tags "4", "5" and "6" run their action and return. Any unrecognised tag also
                    // returns without loading.
                    if (((isFrom != "1") && (isFrom != "2")) && (isFrom != "3"))
                    {
                        if ((isFrom == "4") || (isFrom == "5"))
                        {
                            this.GridGc_SelectionChanged(null, null);
                        }
                        else if (isFrom == "6")
                        {
                            this.DissolveFbfx();
                        }
                        return;
                    }
                    // The key is "LOAD" plus the tag, with "zz" appended for the FromDc load
                    // style. For example, tag "2" under FromDc requests "LOAD2zz", otherwise
                    // "LOAD2".
                    dt = this.GetDataTable(string.Concat(new object[] { "LOAD", isFrom, (base.LoadStyle == ZaoJiaLoadStyle.FromDc) ? "zz" : string.Empty }));
                }
                // A null or empty table adds nothing and leaves the grid untouched.
                if ((dt != null) && (dt.Rows.Count != 0))
                {
                    string str2 = "计算器";
                    if (isFrom == "0")
                    {
                        str2 = "常用工料机 手工输入";
                    }
                    else if (isFrom == "1")
                    {
                        str2 = "S 简单地形";
                    }
                    else if (isFrom == "2")
                    {
                        str2 = "C 复杂地形";
                    }
                    else if (isFrom == "3")
                    {
                        str2 = "PQ 平整场地";
                    }
                    // One label per loaded batch is recorded in _CurreenPost, chosen by the tag.
                    this._CurreenPost.Add(str2);
                    // Numbering restarts at zero for each batch, so a three-row table gives Fldbm
                    // "0", "1" and "2", whatever rows already exist.
                    int num = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        AssessmentRecord item = new AssessmentRecord();
                        // Under the FromExcel load style, default-constructed records are appended
                        // without reading the row.
                        if (base.LoadStyle != ZaoJiaLoadStyle.FromExcel)
                        {
                            item.Fldbm = num++.ToString();
                            item.Fldmc = row["工程名称"].ToString();
                            item.Fldsm = row["工程描述"].ToString();
                            item.FldCLASSCODE = row["分类码"].ToString();
                            item.Fldzgsl = row["总工时"].ToDecimal();
                            item.Fldzbfy = row["装饰工程费"].ToDecimal();
                            item.Fldxcsgf = row["现场施工费"].ToDecimal();
                            item.FldXMDWFZR = "";
                            item.Fldrhgsl = 0M;
                            item.Fldsgsl = row["市工时"].ToDecimal();
                            item.Fldhsgsl = "";
                            item.Fldygsl = row["县工时"].ToDecimal();
                            item.Fldhygsl = "";
                            item.Fldjgzsl = 0M;
                            // This overwrites the zero assigned on the previous line with the
                            // value from the 下浮系数 column.
                            item.Fldjgzsl = row["下浮系数"].ToDecimal();
                            item.Fldlb = "0";
                            item.Fldsfgl = (isFrom != "7") || (base.CurrentZaoJiaType != ZaoJiaType.Gcs);
                        }
                        this.LstGficsz.Add(item);
                    }
                    this.GridGc.ItemsSource = this.LstGficsz;
                    // Setting the source to null and back makes the grid rebind to the same list
                    // instance, so the appended rows appear.
                    this.GridGc.ItemsSource = null;
                    this.GridGc.ItemsSource = this.LstGficsz;
                    // The cursor goes to column 2 of the second-to-last row when that row's
                    // Fldsfgl is false, otherwise to the last row. For example, with five rows and
                    // row 3 not flagged, SelectCell(3, 2) runs. With a single row, row 0 is
                    // selected.
                    if ((this.LstGficsz.Count > 1) && !this.LstGficsz[this.LstGficsz.Count - 2].Fldsfgl)
                    {
                        this.SelectCell(this.LstGficsz.Count - 2, 2);
                    }
                    else
                    {
                        this.SelectCell(this.LstGficsz.Count - 1, 2);
                    }
                }
            }
        }
    }
}
