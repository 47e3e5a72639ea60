/*
 * Builds the table data for three PDF reports from a project's measure items in xm.xmdw.ListCsxm.
 * Each method makes its own new TableContext and shares no state with the others. Each one
 * installs an empty row list and an empty header map first, because every later add goes through
 * GetRowMaps and GetRowMap. It puts the project name and construction unit into the header, then
 * adds one string dictionary per row, choosing items through PredicateCache filters. The first two
 * methods also write a rounded total under "Je" in the header, while the third lays out parent
 * rows, each followed by its child rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获得PDF
    /// </summary>
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 通过Aqwm_Xm_ShBh生产PDF
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteAqwm_Xm_ShBh(XmData xm, string args1, string args2)
        {
            TableContext saveData = new TableContext();
            saveData.SetRowMaps(new List<Dictionary<string, string>>());
            saveData.SetRowMap(new Dictionary<string, string>());
            saveData.GetRowMap().Add("项目名称", "项目名称：" + xm.Xmxx.Mc);
            saveData.GetRowMap().Add("施工单位", "施工单位：" + xm.Xmxx.DicData["deploydwid_mc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            saveData.SetNameList(new List<string>());
            decimal dcSum = 0;

            foreach (QingBiaoData q in xm.xmdw.ListCsxm.Where(PredicateCache.Instance.IsSublbOneD))
            {
                // The Count check keeps the "gfitemtype" lookup from running on an empty
                // dictionary; a non-empty one without that key still throws KeyNotFoundException,
                // and the else branch leaves "Sl" blank when the dictionary is empty.
                if (q.DicData.Count > 0 && q.DicData["gfitemtype"] == "2")
                {
                    // Only items whose gfitemtype is "2" add to the total and get an amount. For
                    // example, type-2 items with Hj 10.5 and 4.25 plus one other item give dcSum
                    // 14.75, and the other item still gets a row with a blank Je.
                    dcSum += q.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", q.Xh);
                    dic.Add("Bh", q.Bh);
                    dic.Add("Dw", q.Dw);
                    dic.Add("Mc", q.Mc);
                    // In this branch DicData is known to be non-empty, so gfitemamount is read
                    // directly without the fallback the else branch uses.
                    dic.Add("Sl", q.DicData["gfitemamount"]);
                    dic.Add("Je", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    saveData.GetRowMaps().Add(dic);
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", q.Xh);
                    dic.Add("Bh", q.Bh);
                    dic.Add("Dw", q.Dw);
                    dic.Add("Mc", q.Mc);
                    dic.Add("Sl", q.DicData.Count > 0 ? q.DicData["gfitemamount"] : "");
                    dic.Add("Je", "");
                    saveData.GetRowMaps().Add(dic);
                }
            }
            // The total goes into the header map, not into a row. It is rounded to two places
            // before ConvertToJe formats it, and it stays 0 when no item qualifies.
            saveData.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(dcSum, 2).ToString()));

            return saveData;
        }

        /// <summary>
        /// 通过aqwm_qtcs_dj_shbh生产PDF
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_Xm_ShBh(XmData xm, string args1, string args2)
        {
            TableContext saveData = new TableContext();
            saveData.SetRowMaps(new List<Dictionary<string, string>>());
            saveData.SetRowMap(new Dictionary<string, string>());
            saveData.GetRowMap().Add("项目名称", "项目名称：" + xm.Xmxx.Mc);
            saveData.GetRowMap().Add("施工单位", "施工单位：" + xm.Xmxx.DicData["deploydwid_mc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            saveData.SetNameList(new List<string>());
            // Xh is a running number starting at 1 in filter order, so it does not copy q.Xh as
            // the first method does.
            int rowNum = 1;
            decimal dcSum = 0;

            foreach (QingBiaoData q in xm.xmdw.ListCsxm.Where(PredicateCache.Instance.IsCslbOneNotSublbOne))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", rowNum++.ToString());
                dic.Add("Bh", q.Bh);
                dic.Add("Mc", q.Mc);
                // There is no DicData.Count guard here, so each filtered item's DicData is read
                // for both gfitemamount and gfitemtype.
                dic.Add("Sl", q.DicData["gfitemamount"]);
                dic.Add("Je", WriteCommon.ConvertToJe(q.Hj.ToString()));
                // Every row shows its own amount, but only type-"2" items count toward the total.
                // For example, rows with Hj 100 (type "2") and 50 (type "1") both appear, and
                // dcSum is 100.
                if (q.DicData["gfitemtype"] == "2") dcSum += q.Hj;
                saveData.GetRowMaps().Add(dic);
            }
            // The total is written to the header map under "Je" after the loop, in the same way as
            // WriteAqwm_Xm_ShBh.
            saveData.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(dcSum, 2).ToString()));

            return saveData;
        }

        /// <summary>
        /// 通过djcsfxb_tbxm_shbh生产PDF
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildHierarchyReport(XmData xm, string args1, string args2)
        {
            TableContext saveData = new TableContext();
            saveData.SetRowMaps(new List<Dictionary<string, string>>());
            saveData.SetRowMap(new Dictionary<string, string>());
            saveData.GetRowMap().Add("项目名称", "项目名称：" + xm.Xmxx.Mc);
            saveData.GetRowMap().Add("施工单位", "施工单位：" + xm.Xmxx.DicData["deploydwid_mc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            saveData.SetNameList(new List<string>());

            // A value of -1 means no level filter: every COMMON item is emitted. If any item
            // matches IsDataType1CslbTwoB, COMMON items are emitted only when they sit at that
            // first match's level.
            int level = -1;
            if (xm.xmdw.ListCsxm.Any(PredicateCache.Instance.IsDataType1CslbTwoB))
            {
                // The Any check above ensures FirstOrDefault finds a match here rather than
                // returning a default.
                level = xm.xmdw.ListCsxm.FirstOrDefault(PredicateCache.Instance.IsDataType1CslbTwoB)
                    .Level;
            }

            // Only CATALOG and COMMON items produce output, and a CATALOG item itself gets no row;
            // only its direct children and their filtered children do.
            foreach (QingBiaoData q in xm.xmdw.ListCsxm.Where(PredicateCache.Instance.IsCslbTwo2))
            {
                if (q.DataType == EnumDataType.CATALOG)
                {
                    foreach (QingBiaoData q1 in q.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", q1.Xh);
                        dic.Add("Bh", q1.Bh);
                        dic.Add("Dgdh", "");
                        dic.Add("Mc", q1.Mc);
                        dic.Add("Dw", q1.Dw);
                        // Parent rows leave Dgdh blank and put the unit price Dj in Summary, while
                        // the child rows below them put their Bh into Dgdh and Hj into Summary.
                        dic.Add("Sl", WriteCommon.ConvertToJe(q1.Sl.ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(q1.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(q1.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(q1.Jxf.ToString()));
                        dic.Add("Glf", WriteCommon.ConvertToJe(q1.Glf.ToString()));
                        dic.Add("Summary", WriteCommon.ConvertToJe(q1.Dj.ToString()));
                        saveData.GetRowMaps().Add(dic);

                        // Each child row is added right after its parent row, so the list order
                        // keeps the parent-then-children grouping.
                        foreach (QingBiaoData q2 in q1.Children.Where(PredicateCache.Instance.IsDataTypeSix))
                        {
                            dic = new Dictionary<string, string>();
                            // Xh and Bh are left blank so these rows read as sub-lines of the row
                            // added just before them.
                            dic.Add("Xh", "");
                            dic.Add("Bh", "");
                            dic.Add("Dgdh", q2.Bh);
                            dic.Add("Mc", q2.Mc);
                            dic.Add("Dw", q2.Dw);
                            dic.Add("Sl", WriteCommon.ConvertToJe(q2.Sl.ToString()));
                            dic.Add("Rgf", WriteCommon.ConvertToJe(q2.Rgf.ToString()));
                            dic.Add("Clf", WriteCommon.ConvertToJe(q2.Clf.ToString()));
                            dic.Add("Jxf", WriteCommon.ConvertToJe(q2.Jxf.ToString()));
                            dic.Add("Glf", WriteCommon.ConvertToJe(q2.Glf.ToString()));
                            dic.Add("Summary", WriteCommon.ConvertToJe(q2.Hj.ToString()));
                            saveData.GetRowMaps().Add(dic);
                        }
                    }
                }
                else if (q.DataType == EnumDataType.COMMON)
                {
                    // When level is set, COMMON items at any other level are skipped, together
                    // with their children.
                    if (level == -1 || q.Level == level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", q.Xh);
                        dic.Add("Bh", q.Bh);
                        dic.Add("Dgdh", "");
                        dic.Add("Mc", q.Mc);
                        dic.Add("Dw", q.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(q.Sl.ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(q.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(q.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(q.Jxf.ToString()));
                        dic.Add("Glf", WriteCommon.ConvertToJe(q.Glf.ToString()));
                        dic.Add("Summary", WriteCommon.ConvertToJe(q.Dj.ToString()));
                        saveData.GetRowMaps().Add(dic);

                        // This branch selects children with IsDataTypeSixAlt, not the
                        // IsDataTypeSix filter used under CATALOG items.
                        foreach (QingBiaoData q1 in q.Children.Where(PredicateCache.Instance.IsDataTypeSixAlt))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Bh", "");
                            dic.Add("Dgdh", q1.Bh);
                            dic.Add("Mc", q1.Mc);
                            dic.Add("Dw", q1.Dw);
                            dic.Add("Sl", WriteCommon.ConvertToJe(q1.Sl.ToString()));
                            dic.Add("Rgf", WriteCommon.ConvertToJe(q1.Rgf.ToString()));
                            dic.Add("Clf", WriteCommon.ConvertToJe(q1.Clf.ToString()));
                            dic.Add("Jxf", WriteCommon.ConvertToJe(q1.Jxf.ToString()));
                            dic.Add("Glf", WriteCommon.ConvertToJe(q1.Glf.ToString()));
                            dic.Add("Summary", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                            saveData.GetRowMaps().Add(dic);
                        }
                    }
                }
            }

            // Unlike the other two methods, this one adds no total to the header map, so the
            // header holds only the project name and construction unit.
            return saveData;
        }
    }
}
