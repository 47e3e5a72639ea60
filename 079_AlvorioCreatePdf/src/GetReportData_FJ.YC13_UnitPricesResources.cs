/*
 * Turns the priced data of one Dwgc into flat row tables for PDF report templates. Each method
 * works the same way: it builds one ReportData, puts a project header built from gc.Mc and gc.Bh
 * into DicData["Mc"], and adds one string dictionary per table row to ListDicData, with a fixed
 * set of keys. Numbers are turned into display text with WriteCommon.ConvertToJe, and unit prices
 * with ConvertToFl. Each method returns a one-element list, except that the two itemised-price
 * methods return null for one value of gc.DicData["Jjms"]. The methods share no state, so they can
 * be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{   [System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds a single table from the ChengBaoRenZsCl entries of gc.ListQtxmEx, then adds one
        /// summary row below it. DicData["Hj"] is always set to "1" and is not a computed total.
        /// </summary>
        public static List<ReportData> WriteCbrZs_YC13(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            reportData.DicData = new Dictionary<string, string>();
            // Every method here puts the same header under "Mc": the label, then gc.Mc with gc.Bh
            // in parentheses, then two newlines that push the table down below the header.
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int num = 1;
            // Holds the QzA value shown in the closing row. If no entries match, it stays 0m, and
            // that zero is still formatted and printed.
            decimal secondWeight = 0m;
            // The query is deferred, so it filters gc.ListQtxmEx by DataType while the loop runs.
            // Rows keep the list's order.
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.ChengBaoRenZsCl
                                          select p)
            {

                dictionary = new Dictionary<string, string>();
                // Postfix increment: the first row gets "1", the second "2", and so on.
                dictionary.Add("Xh", num++.ToString());
                // Reads DicData["Gg"] through the indexer, so a matching entry without a "Gg" key
                // throws KeyNotFoundException. The same holds for "QzB", "QzA", "F0", "Ft" and
                // "Bz" below.
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);

                // QzB is parsed to decimal and turned back into a string before ConvertToJe. F0
                // and Ft are passed to ConvertToJe as their raw strings.
                decimal QzB = WriteCommon.ConvertToDecimal(item.DicData["QzB"]);
                // Overwritten on each pass, so after the loop it holds the QzA of the last
                // matching entry only. With QzA values "0.3" and "0.4" in that order, the summary
                // row shows the formatted 0.4.
                secondWeight = WriteCommon.ConvertToDecimal(item.DicData["QzA"]);
                dictionary.Add("QzB", WriteCommon.ConvertToJe(QzB.ToString()));
                dictionary.Add("F0", WriteCommon.ConvertToJe(item.DicData["F0"]));
                dictionary.Add("Ft", WriteCommon.ConvertToJe(item.DicData["Ft"]));
                // Bz is copied as-is, with no formatting.
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            // The closing row keeps the same six keys as the item rows so the template can render
            // it in the same columns. Only "Mc" and "QzB" are filled.
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "");
            dictionary.Add("Mc", "           定值权重A");
            // The closing row's QzB cell shows the QzA value kept from the loop.
            dictionary.Add("QzB", WriteCommon.ConvertToJe(secondWeight.ToString()));
            dictionary.Add("F0", "");
            dictionary.Add("Ft", "");
            dictionary.Add("Bz", "");
            reportData.ListDicData.Add(dictionary);
            reportData.DicData.Add("Hj", "1");
            list.Add(reportData);

            return list;
        }

        /// <summary>
        /// Lists the itemised unit-price breakdown of each QingDan entry of gc.ListFbfx and then of
        /// gc.ListCsxm, each followed by its children. This method and WriteFbfxZhdjQFY_YC13 each
        /// return null for one Jjms value: "2" suppresses this one and "1" suppresses the other,
        /// and any other value, such as "0", lets both produce a table.
        /// </summary>
        public static List<ReportData> WriteFbfxZhdj_YC13(Dwgc gc, string args1, string args2)
        {
            // gc.DicData must contain "Jjms". Otherwise the indexer throws before any rows are
            // built.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // ListData is created empty and left empty. The table goes only into ListDicData.
            reportData.ListData = new List<string>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int num = 1;
            // The top-level rows come from gc.ListFbfx entries whose DataType is QingDan. Entries
            // of other types are neither listed nor searched for children.
            foreach (QingBiaoData item in from o in gc.ListFbfx
                                          where o.DataType == EnumDataType.QingDan
                                          select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                dictionary.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                dictionary.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                dictionary.Add("Glf", WriteCommon.ConvertToJe(item.Glf.ToString()));
                dictionary.Add("Lr", WriteCommon.ConvertToJe(item.Lr.ToString()));
                // The "Xj" column is filled from item.Dj, so it shows the entry's unit price and
                // not a sum of the cells before it.
                dictionary.Add("Xj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                reportData.ListDicData.Add(dictionary);
                // Child rows come straight after their parent, so the table reads parent,
                // children, next parent. Children only get an empty "Xh", so the count runs over
                // top-level entries alone.
                foreach (QingBiaoData child in item.Children)
                {
                    // Only children whose Bh is not the empty string get a row. A child with Bh ""
                    // is dropped, while one with a null Bh still passes this test.
                    if (child.Bh != "")
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", "");
                        dictionary.Add("Bh", child.Bh);
                        dictionary.Add("Mc", child.Mc);
                        dictionary.Add("Dw", child.Dw);
                        dictionary.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dictionary.Add("Rgf", WriteCommon.ConvertToJe(child.Rgf.ToString()));
                        dictionary.Add("Clf", WriteCommon.ConvertToJe(child.Clf.ToString()));
                        dictionary.Add("Jxf", WriteCommon.ConvertToJe(child.Jxf.ToString()));
                        dictionary.Add("Glf", WriteCommon.ConvertToJe(child.Glf.ToString()));
                        dictionary.Add("Lr", WriteCommon.ConvertToJe(child.Lr.ToString()));
                        dictionary.Add("Xj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        reportData.ListDicData.Add(dictionary);
                    }
                }
            }
            // The same layout is repeated for gc.ListCsxm, appended after all ListFbfx rows in the
            // same table.
            foreach (QingBiaoData item2 in from o in gc.ListCsxm
                                           where o.DataType == EnumDataType.QingDan
                                           select o)
            {
                dictionary = new Dictionary<string, string>();
                // num is not reset here, so the count goes on from the ListFbfx part. With 3
                // ListFbfx entries, the first ListCsxm entry is numbered "4".
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item2.Bh);
                dictionary.Add("Mc", item2.Mc);
                dictionary.Add("Dw", item2.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                dictionary.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                dictionary.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                dictionary.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                dictionary.Add("Glf", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                dictionary.Add("Lr", WriteCommon.ConvertToJe(item2.Lr.ToString()));
                dictionary.Add("Xj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                reportData.ListDicData.Add(dictionary);
                foreach (QingBiaoData child2 in item2.Children)
                {
                    if (child2.Bh != "")
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", "");
                        dictionary.Add("Bh", child2.Bh);
                        dictionary.Add("Mc", child2.Mc);
                        dictionary.Add("Dw", child2.Dw);
                        dictionary.Add("Sl", WriteCommon.ConvertToJe(child2.Sl.ToString()));
                        dictionary.Add("Rgf", WriteCommon.ConvertToJe(child2.Rgf.ToString()));
                        dictionary.Add("Clf", WriteCommon.ConvertToJe(child2.Clf.ToString()));
                        dictionary.Add("Jxf", WriteCommon.ConvertToJe(child2.Jxf.ToString()));
                        dictionary.Add("Glf", WriteCommon.ConvertToJe(child2.Glf.ToString()));
                        dictionary.Add("Lr", WriteCommon.ConvertToJe(child2.Lr.ToString()));
                        dictionary.Add("Xj", WriteCommon.ConvertToJe(child2.Dj.ToString()));
                        reportData.ListDicData.Add(dictionary);
                    }
                }
            }
            // The list is returned even if no QingDan entries were found. It then holds a
            // ReportData with only the header and no rows.
            list.Add(reportData);

            return list;
        }

        /// <summary>
        /// Same two-list walk as WriteFbfxZhdj_YC13, but each row also has "Fy", "Zjcs", "Aqwmf",
        /// "Gf" and "Sj" columns. It is suppressed when Jjms is "1".
        /// </summary>
        public static List<ReportData> WriteFbfxZhdjQFY_YC13(Dwgc gc, string args1, string args2)
        {
            // This test mirrors the "2" check in WriteFbfxZhdj_YC13, so for Jjms "1" only that
            // method yields a table.
            if (gc.DicData["Jjms"] == "1")
            {
                return null;
            }
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            reportData.ListData = new List<string>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int num = 1;
            foreach (QingBiaoData item in from o in gc.ListFbfx
                                          where o.DataType == EnumDataType.QingDan
                                          select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                dictionary.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                dictionary.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                // Fy is a typed property like the other cost columns, while Zjcs, Gf and Sj below
                // are read from the entry's DicData.
                dictionary.Add("Fy", WriteCommon.ConvertToJe(item.Fy.ToString()));
                dictionary.Add("Glf", WriteCommon.ConvertToJe(item.Glf.ToString()));
                dictionary.Add("Lr", WriteCommon.ConvertToJe(item.Lr.ToString()));
                // Every listed entry and child must carry "Zjcs", "Gf" and "Sj" keys in its
                // DicData, or the indexer throws and no table is returned.
                dictionary.Add("Zjcs", WriteCommon.ConvertToJe(item.DicData["Zjcs"].ToString()));
                // "Aqwmf" is always written as an empty string, so the template gets the key but
                // the column stays blank.
                dictionary.Add("Aqwmf", "");
                dictionary.Add("Gf", WriteCommon.ConvertToJe(item.DicData["Gf"].ToString()));
                dictionary.Add("Sj", WriteCommon.ConvertToJe(item.DicData["Sj"].ToString()));
                dictionary.Add("Xj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                reportData.ListDicData.Add(dictionary);
                // Children are handled as in WriteFbfxZhdj_YC13: placed under their parent, with
                // no number, and skipped when Bh is "".
                foreach (QingBiaoData child in item.Children)
                {
                    if (child.Bh != "")
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", "");
                        dictionary.Add("Bh", child.Bh);
                        dictionary.Add("Mc", child.Mc);
                        dictionary.Add("Dw", child.Dw);
                        dictionary.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dictionary.Add("Rgf", WriteCommon.ConvertToJe(child.Rgf.ToString()));
                        dictionary.Add("Clf", WriteCommon.ConvertToJe(child.Clf.ToString()));
                        dictionary.Add("Jxf", WriteCommon.ConvertToJe(child.Jxf.ToString()));
                        dictionary.Add("Fy", WriteCommon.ConvertToJe(child.Fy.ToString()));
                        dictionary.Add("Glf", WriteCommon.ConvertToJe(child.Glf.ToString()));
                        dictionary.Add("Lr", WriteCommon.ConvertToJe(child.Lr.ToString()));
                        dictionary.Add("Zjcs", WriteCommon.ConvertToJe(child.DicData["Zjcs"].ToString()));
                        dictionary.Add("Aqwmf", "");
                        dictionary.Add("Gf", WriteCommon.ConvertToJe(child.DicData["Gf"].ToString()));
                        dictionary.Add("Sj", WriteCommon.ConvertToJe(child.DicData["Sj"].ToString()));
                        dictionary.Add("Xj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        reportData.ListDicData.Add(dictionary);
                    }
                }
            }
            // ListCsxm rows are appended after the ListFbfx rows, and num keeps counting across
            // both lists.
            foreach (QingBiaoData item2 in from o in gc.ListCsxm
                                           where o.DataType == EnumDataType.QingDan
                                           select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item2.Bh);
                dictionary.Add("Mc", item2.Mc);
                dictionary.Add("Dw", item2.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                dictionary.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                dictionary.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                dictionary.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                dictionary.Add("Fy", WriteCommon.ConvertToJe(item2.Fy.ToString()));
                dictionary.Add("Glf", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                dictionary.Add("Lr", WriteCommon.ConvertToJe(item2.Lr.ToString()));
                dictionary.Add("Zjcs", WriteCommon.ConvertToJe(item2.DicData["Zjcs"].ToString()));
                dictionary.Add("Aqwmf", "");
                dictionary.Add("Gf", WriteCommon.ConvertToJe(item2.DicData["Gf"].ToString()));
                dictionary.Add("Sj", WriteCommon.ConvertToJe(item2.DicData["Sj"].ToString()));
                dictionary.Add("Xj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                reportData.ListDicData.Add(dictionary);
                foreach (QingBiaoData child2 in item2.Children)
                {
                    if (child2.Bh != "")
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", "");
                        dictionary.Add("Bh", child2.Bh);
                        dictionary.Add("Mc", child2.Mc);
                        dictionary.Add("Dw", child2.Dw);
                        dictionary.Add("Sl", WriteCommon.ConvertToJe(child2.Sl.ToString()));
                        dictionary.Add("Rgf", WriteCommon.ConvertToJe(child2.Rgf.ToString()));
                        dictionary.Add("Clf", WriteCommon.ConvertToJe(child2.Clf.ToString()));
                        dictionary.Add("Jxf", WriteCommon.ConvertToJe(child2.Jxf.ToString()));
                        dictionary.Add("Fy", WriteCommon.ConvertToJe(child2.Fy.ToString()));
                        dictionary.Add("Glf", WriteCommon.ConvertToJe(child2.Glf.ToString()));
                        dictionary.Add("Lr", WriteCommon.ConvertToJe(child2.Lr.ToString()));
                        dictionary.Add("Zjcs", WriteCommon.ConvertToJe(child2.DicData["Zjcs"].ToString()));
                        dictionary.Add("Aqwmf", "");
                        dictionary.Add("Gf", WriteCommon.ConvertToJe(child2.DicData["Gf"].ToString()));
                        dictionary.Add("Sj", WriteCommon.ConvertToJe(child2.DicData["Sj"].ToString()));
                        dictionary.Add("Xj", WriteCommon.ConvertToJe(child2.Dj.ToString()));
                        reportData.ListDicData.Add(dictionary);
                    }
                }
            }
            // As in the other variant, a project with no QingDan entries still returns a
            // one-element list with a header and no rows.
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists gc.ListRcjhzMx in three groups, each opened by a header row, and puts the grand
        /// total of all listed rows into DicData["Hj"]. Group one takes Rcjlb "1", group two takes
        /// "2", "4", "5" or "6", and group three takes "3". Any other Rcjlb value is left out of
        /// both the table and the total.
        /// </summary>
        public static List<ReportData> WriteRcjhz_YC13(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int num = 1;
            // Running total of the raw, unrounded Hj of every listed row across all three groups.
            // It is rounded only once, at the end.
            decimal d = 0m;
            // Group header row: its "Xh" holds an ordinal label instead of a number and its other
            // cells are blank. Header rows are not counted by num.
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "一、");
            dictionary.Add("Bh", "");
            dictionary.Add("Mc", "人工");
            dictionary.Add("Dw", "");
            dictionary.Add("Sl", "");
            dictionary.Add("Dj", "");
            dictionary.Add("Hj", "");
            reportData.ListDicData.Add(dictionary);
            // Entries with Sl equal to 0 are skipped, so they appear neither as rows nor in the
            // total d.
            foreach (QingBiaoData item in from o in gc.ListRcjhzMx
                                          where o.Rcjlb == "1" && o.Sl != 0m
                                          select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                // Dj goes through ConvertToFl while Sl and Hj go through ConvertToJe, so the unit
                // price is formatted differently from the quantity and amount.
                dictionary.Add("Dj", WriteCommon.ConvertToFl(item.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                // Example: listed rows with Hj 100.5, 20.25 and 3 give d = 123.75, which is then
                // rounded to two places for DicData["Hj"].
                d += item.Hj;
            }
            // The count restarts at 1 for each group, so every group is numbered 1, 2, 3, and so
            // on.
            num = 1;
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "二、");
            dictionary.Add("Bh", "");
            dictionary.Add("Mc", "材料");
            dictionary.Add("Dw", "");
            dictionary.Add("Sl", "");
            dictionary.Add("Dj", "");
            dictionary.Add("Hj", "");
            reportData.ListDicData.Add(dictionary);
            // Rcjlb "5" entries fall in this group, and they are also the only entries listed by
            // WriteDwsb_YC13.
            foreach (QingBiaoData item2 in from o in gc.ListRcjhzMx
                                           where (o.Rcjlb == "2" || o.Rcjlb == "4" || o.Rcjlb == "5" || o.Rcjlb == "6") && o.Sl != 0m
                                           select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item2.Bh);
                dictionary.Add("Mc", item2.Mc + " " + item2.DicData["Gg"]);
                dictionary.Add("Dw", item2.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToFl(item2.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                d += item2.Hj;
            }
            // Reset again so the third group also starts at "1".
            num = 1;
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "三、");
            dictionary.Add("Bh", "");
            dictionary.Add("Mc", "机械");
            dictionary.Add("Dw", "");
            dictionary.Add("Sl", "");
            dictionary.Add("Dj", "");
            dictionary.Add("Hj", "");
            reportData.ListDicData.Add(dictionary);
            // Only Rcjlb "3" entries with a non-zero Sl are listed here.
            foreach (QingBiaoData item3 in from o in gc.ListRcjhzMx
                                           where o.Rcjlb == "3" && o.Sl != 0m
                                           select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Bh", item3.Bh);
                dictionary.Add("Mc", item3.Mc + " " + item3.DicData["Gg"]);
                dictionary.Add("Dw", item3.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToFl(item3.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item3.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                d += item3.Hj;
            }
            // The total is rounded to two places with WriteCommon.MathRound before formatting. If
            // no rows qualify, d stays 0m and the formatted zero is still stored.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
            list.Add(reportData);

            return list;
        }

        /// <summary>
        /// Lists only the Rcjlb "5" entries of gc.ListRcjhzMx and stores their rounded total in
        /// DicData["Hj"]. Unlike WriteRcjhz_YC13, it has no group header rows and no "Bh" column.
        /// </summary>
        public static List<ReportData> WriteDwsb_YC13(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int num = 1;
            decimal d = 0m;
            // Here Sl is not tested, so entries with Sl equal to 0 are listed and their Hj is
            // added to the total. WriteRcjhz_YC13 skips such entries.
            foreach (QingBiaoData item in from o in gc.ListRcjhzMx
                                          where o.Rcjlb == "5"
                                          select o)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToFl(item.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                // Sums the raw Hj values, so the printed total can differ in the last digit from
                // the sum of the formatted cells.
                d += item.Hj;
            }
            // Rounded to two places before formatting, as in WriteRcjhz_YC13. With no Rcjlb "5"
            // entries, the total is the formatted 0.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
            list.Add(reportData);

            return list;
        }
    }
}
