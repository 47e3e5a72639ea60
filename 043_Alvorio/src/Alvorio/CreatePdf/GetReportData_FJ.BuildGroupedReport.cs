/*
 * Turns a unit project's cost items into TableContext objects for report tables. Each builder
 * creates a fresh context holding three things: a header map with the unit name, a list of row
 * dictionaries keyed by column names such as "Xmb", "Mc" and "Je", and a name list. The grouped
 * report writes a parent row, its child rows and, for three named categories, a closing subtotal
 * row. The total and fee reports write one row per item and put a rounded grand total in the
 * header map under "Je".
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildGroupedReport(Dwgc gc, string args1, string args2)
        {
            // The row list, header map and name list are set here, before any rows are added,
            // because the later code appends straight to what the getters return.
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            m.GetRowMap().Add("Dwmc", "单位名称:" + gc.Mc);

            // A new dictionary is made for each row because every row is added to the list by
            // reference, and adding a key that already exists to a Dictionary throws.
            Dictionary<string, string> dataModel = new Dictionary<string, string>();
            m.SetNameList(new List<string>());
            // Only items that pass the shared IsDataType13Second predicate are read, in the order
            // ListQtxmEx holds them.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType13Second))
            {
                // The three named categories are handled the same way: a header row with empty
                // "Gzn" and "Je", one row per child, then a subtotal row.
                if (qb.Lb == "综合税前造价")
                {
                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", qb.Xh);
                    dataModel.Add("Mc", qb.Mc);
                    dataModel.Add("Gzn", "");
                    dataModel.Add("Je", "");
                    m.GetRowMaps().Add(dataModel);

                    // The subtotal is a running sum of each child's raw Sl. It is rounded only
                    // once, at the end, so the rounding of each child's displayed amount does not
                    // add up. For example, children of 100.5 and 20.25 give 120.75, which is then
                    // passed to MathRound with 2 places.
                    decimal je = 0;

                    foreach (QingBiaoData child in qb.Children)
                    {
                        je = je + child.Sl;
                        dataModel = new Dictionary<string, string>();
                        dataModel.Add("Xmb", child.Xh);
                        dataModel.Add("Mc", child.Mc);
                        dataModel.Add("Gzn", child.Dw);
                        dataModel.Add("Je", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        m.GetRowMaps().Add(dataModel);
                    }

                    // The subtotal row fills three of its columns with the same marker text and
                    // puts the formatted sum in "Je". With no children, the sum stays 0.
                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", "其中");
                    dataModel.Add("Mc", "其中");
                    dataModel.Add("Gzn", "其中");
                    dataModel.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je,2).ToString()));
                    m.GetRowMaps().Add(dataModel);
                }
                else if (qb.Lb == "税金")
                {
                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", qb.Xh);
                    dataModel.Add("Mc", qb.Mc);
                    dataModel.Add("Gzn", "");
                    dataModel.Add("Je", "");
                    m.GetRowMaps().Add(dataModel);
                    decimal je = 0;
                    foreach (QingBiaoData child in qb.Children)
                    {
                        je = je + child.Sl;
                        dataModel = new Dictionary<string, string>();
                        dataModel.Add("Xmb", child.Xh);
                        dataModel.Add("Mc", child.Mc);
                        dataModel.Add("Gzn", child.Dw);
                        dataModel.Add("Je", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        m.GetRowMaps().Add(dataModel);
                    }

                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", "其中");
                    dataModel.Add("Mc", "其中");
                    dataModel.Add("Gzn", "其中");
                    dataModel.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
                    m.GetRowMaps().Add(dataModel);

                    
                }
                else if (qb.Lb == "工程总造价")
                {
                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", qb.Xh);
                    dataModel.Add("Mc", qb.Mc);
                    dataModel.Add("Gzn", "");
                    dataModel.Add("Je", "");
                    m.GetRowMaps().Add(dataModel);
                    decimal je = 0;
                    foreach (QingBiaoData child in qb.Children)
                    {
                        je = je + child.Sl;
                        dataModel = new Dictionary<string, string>();
                        dataModel.Add("Xmb", child.Xh);
                        dataModel.Add("Mc", child.Mc);
                        dataModel.Add("Gzn", child.Dw);
                        dataModel.Add("Je", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        m.GetRowMaps().Add(dataModel);
                    }

                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", "其中");
                    dataModel.Add("Mc", "其中");
                    dataModel.Add("Gzn", "其中");
                    dataModel.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
                    m.GetRowMaps().Add(dataModel);
                    
                }
                else
                {
                    // For any other category, the group title "Xh--Mc" fills all four columns. No
                    // subtotal row is written.
                    dataModel = new Dictionary<string, string>();
                    dataModel.Add("Xmb", qb.Xh + "--" + qb.Mc);
                    dataModel.Add("Mc", qb.Xh + "--" + qb.Mc);
                    dataModel.Add("Gzn", qb.Xh + "--" + qb.Mc);
                    dataModel.Add("Je", qb.Xh + "--" + qb.Mc);
                    m.GetRowMaps().Add(dataModel);
                    foreach (QingBiaoData child in qb.Children)
                    {
                        dataModel = new Dictionary<string, string>();
                        dataModel.Add("Xmb", child.Xh);
                        dataModel.Add("Mc", child.Mc);
                        dataModel.Add("Gzn", child.Dw);
                        dataModel.Add("Je", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        m.GetRowMaps().Add(dataModel);
                    }
                    // Only these other-category groups are recorded in the name list, in the order
                    // they were met, using the same "Xh--Mc" text as their title row.
                    m.GetNameList().Add(qb.Xh+"--"+qb.Mc);
                }
            }
            return m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildTotalReport(Dwgc gc, string args1, string args2)
        {
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            m.GetRowMap().Add("Dwmc", "单位名称:" + gc.Mc);

            Dictionary<string, string> dataModel = new Dictionary<string, string>();
            m.SetNameList(new List<string>());
            // The grand total adds up each listed item's Hj before any rounding. It is rounded and
            // formatted only once, after the loop.
            decimal je = 0;
            foreach (QingBiaoData qtxmdata in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType16First))
            {
                je = je + qtxmdata.Hj;
                dataModel = new Dictionary<string, string>();
                dataModel.Add("Xmb", qtxmdata.Xh);
                dataModel.Add("Mc", qtxmdata.Mc);
                dataModel.Add("Fxm", WriteCommon.ConvertToJe(qtxmdata.Dj.ToString()));
                // Reads the "Jsjc" entry of the item's DicData as the text for the "Fdw" column.
                dataModel.Add("Fdw", qtxmdata.DicData["Jsjc"]);
                dataModel.Add("Sl", WriteCommon.ConvertToFl(qtxmdata.Fl.ToString()));
                dataModel.Add("Je", WriteCommon.ConvertToJe(qtxmdata.Hj.ToString()));
                m.GetRowMaps().Add(dataModel);
            }
            // The total goes into the header map, not into a row. "Je" does not clash with "Dwmc",
            // which is the only other key added to that map.
            m.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je,2).ToString()));
            return m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildFeeReport2(Dwgc gc, string args1, string args2)
        {
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            m.GetRowMap().Add("Dwmc", "单位名称:" + gc.Mc);

            Dictionary<string, string> dataModel = new Dictionary<string, string>();
            m.SetNameList(new List<string>());

            decimal je = 0;
            // Reads every entry of ListGfsj, with no predicate applied.
            foreach (QingBiaoData qtxmdata in gc.ListGfsj)
            {
                // Only items whose Fylb is "1" or "9" count toward the total, but every item still
                // gets a row. For example, rows of Fylb "1" with Hj 50, Fylb "2" with Hj 30 and
                // Fylb "9" with Hj 20 give three rows and a total of 70.
                if (qtxmdata.Fylb == "1" || qtxmdata.Fylb == "9")
                {
                    je = je + qtxmdata.Hj;
                }
                dataModel = new Dictionary<string, string>();
                dataModel.Add("Xmxh", qtxmdata.Xh);
                dataModel.Add("Xmb", qtxmdata.Mc);
                // The "Fylb" column shows the text from DicData, not the raw Fylb code that was
                // tested above.
                dataModel.Add("Fylb", qtxmdata.DicData["Fylb"]);
                dataModel.Add("Sl", WriteCommon.ConvertToFl(qtxmdata.Fl.ToString()));
                dataModel.Add("Je", WriteCommon.ConvertToJe(qtxmdata.Hj.ToString()));
                m.GetRowMaps().Add(dataModel);
            }
            m.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je,2).ToString()));
            return m;
        }
    }
}
