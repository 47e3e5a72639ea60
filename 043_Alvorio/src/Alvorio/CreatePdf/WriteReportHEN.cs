/*
 * Builds PDF report pages with iTextSharp from a Dwgc object's data. Each page is a new section
 * under a given chapter, with a centered title and one table. The two public Write…Cs methods take
 * the items in gc.ListCsxm that are work items with Cslb equal to 2. They pass each item to a
 * private Insert helper, which appends a header block, one row per distinct RcjId and a total row
 * to a single shared table. The two helpers differ only in the price that feeds the amount: the
 * _HN helper scales CsXxj by a category factor, and the _JY_HN helper uses HsXxj directly.
 * WriteQdfyjs_HN uses the same page setup but walks gc.ListFbfx and builds a table with six
 * widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// Starts a new page and section, then fills one table from every qualifying item. The
        /// table is added to the section only after all items are written, so every item's block
        /// lands in the same table. Only the content font is passed to the helper; the title gets
        /// its own font.
        /// </summary>
        public static void WriteQdrcjylydjCs_HN(XmData xm, Dwgc gc, Chapter chap, Model.Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);

            // Ten relative widths. The helper's left-aligned info cells come in pairs spanning 6
            // and 4, which together fill the ten.
            float[] widthstable = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widthstable);
            // When gc.ListRcjhzMx is empty, no item block is written, not even its header. The
            // empty table is still added, and the section still ends with a new page.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData qd in gc.ListCsxm.Where(p => p.DataType == EnumDataType.WorkItem && p.Cslb == 2))
                {
                    InsertQdrcjylydjCs_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// Appends one item's block to the shared table: info cells from gc and qd, a two-level
        /// column header, one row per distinct RcjId found in gc.ListRcjhzMx, and a total row.
        /// </summary>
        private static void InsertQdrcjylydjCs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // Each label is joined with the raw value, so qd.Sl appears in its default ToString
            // form with no rounding.
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 4);

            // Most header cells pass 2,1, while the market price cell passes 1,2. The two cells
            // after it are the 含税 and 除税 sub-headings, and each row's price cells follow them in
            // that order.
            pdfCommon.AddToCell(table, "序号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "编码", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称(材料、机械规格型号)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价\r(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 2, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "含税", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "除税", 1, 1, 1, 5, tableContentFont);

            // Keyed by RcjId. Each entry holds strings for one row: the accumulated quantity under
            // "Rcjhl", plus descriptive and price fields copied from the first matching summary
            // record.
            Dictionary<string, Dictionary<string, string>> rcjdic = new Dictionary<string, Dictionary<string, string>>();

            foreach (QingBiaoData child in qd.Children)
            {
                foreach (QingBiaoData rcjhl in child.ListRcj)
                {
                    // Looks up the summary record by RcjId. The first match wins, and an entry
                    // with no match is left out of the table entirely.
                    QingBiaoData rcj = gc.ListRcjhzMx.Where(p => p.RcjId == rcjhl.RcjId).FirstOrDefault();

                    if (rcj != null)
                    {
                        if (!rcjdic.ContainsKey(rcjhl.RcjId))
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            // The quantity contribution is the entry's Sl times its parent child's
                            // Sl. For example, 1.5 per unit on a child with Sl 2 gives 3.
                            dic.Add("Rcjhl", (rcjhl.Sl * child.Sl).ToString());
                            dic.Add("Mc", rcj.Mc);
                            dic.Add("Dw", rcj.Dw);
                            dic.Add("Dj", rcj.Dj.ToString());
                            dic.Add("CsXxj", rcj.DicData["CsXxj"]);
                            dic.Add("HsXxj", rcj.DicData["HsXxj"]);
                            dic.Add("Bh", rcj.Bh);
                            dic.Add("RcjlbMx", rcj.DicData["RcjlbMx"]);
                            rcjdic.Add(rcjhl.RcjId, dic);
                        }
                        else
                        {
                            // A repeated RcjId only adds to the stored quantity, which is parsed
                            // back from its string with an empty string read as 0. Continuing the
                            // example, a second child with Sl 4 and an entry Sl of 0.5 adds 2, for
                            // a stored total of 5. The other fields keep their values from the
                            // first match.
                            decimal oldrcjgl = Convert.ToDecimal(rcjdic[rcjhl.RcjId]["Rcjhl"] == "" ? "0" : rcjdic[rcjhl.RcjId]["Rcjhl"]);
                            rcjdic[rcjhl.RcjId]["Rcjhl"] = (oldrcjgl + rcjhl.Sl * child.Sl).ToString();
                        }
                    }
                }
            }

            int xh = 1;
            decimal hzhj = 0;
            // Rows follow the dictionary's key enumeration, and xh numbers them from 1 within this
            // item only.
            foreach (string key in rcjdic.Keys)
            {
                // The quantity is shown rounded to 3 places, but the unrounded value is what
                // multiplies the price below.
                decimal rcjgl = Convert.ToDecimal(rcjdic[key]["Rcjhl"] == "" ? "0" : rcjdic[key]["Rcjhl"]);

                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Mc"], 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjgl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjdic[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjdic[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // The 除税 unit price starts from CsXxj, with empty read as 0. It is scaled by 0.92
                // when RcjlbMx is "51" and by 0.95 when it is "52"; any other value leaves it
                // unchanged.
                decimal csdj = Convert.ToDecimal(rcjdic[key]["CsXxj"] == "" ? "0" : rcjdic[key]["CsXxj"]);
                if (rcjdic[key]["RcjlbMx"] == "51")
                {
                    csdj = csdj * Convert.ToDecimal("0.92");
                }
                else if (rcjdic[key]["RcjlbMx"] == "52")
                {
                    csdj = csdj * Convert.ToDecimal("0.95");
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csdj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The amount is the scaled price times the quantity, rounded to 2 places. For
                // example, CsXxj 100 under "51" gives 92, and 92 × 5 = 460.00.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csdj * rcjgl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);

                // The total adds each row's rounded amount rather than the unrounded product, so
                // it matches the sum of the amounts printed in the rows.
                hzhj += WriteCommon.MathRound(csdj * rcjgl, 2);
            }
            // Total row: the label cell passes 1,2 like the market price heading, the rounded
            // total goes in the amount position, and the other cells are blank.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hzhj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }

        /// <summary>
        /// Same page, section and item selection as WriteQdrcjylydjCs_HN, but each item goes to
        /// InsertQdrcjylydjCs_JY_HN.
        /// </summary>
        public static void WriteQdrcjylydjCs_JY_HN(XmData xm, Dwgc gc, Chapter chap, Model.Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);

            float[] widthstable = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widthstable);
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData qd in gc.ListCsxm.Where(p => p.DataType == EnumDataType.WorkItem && p.Cslb == 2))
                {
                    InsertQdrcjylydjCs_JY_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// Same header, lookup and quantity accumulation as InsertQdrcjylydjCs_HN; only the price
        /// used for amounts differs.
        /// </summary>
        private static void InsertQdrcjylydjCs_JY_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 4);

            pdfCommon.AddToCell(table, "序号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "编码", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称(材料、机械规格型号)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价\r(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 2, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "含税", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "除税", 1, 1, 1, 5, tableContentFont);

            // Entries and accumulation follow the same rules as the other helper. The first
            // matching record supplies the fields, and each repeated RcjId adds its Sl times the
            // child's Sl.
            Dictionary<string, Dictionary<string, string>> rcjdic = new Dictionary<string, Dictionary<string, string>>();

            foreach (QingBiaoData child in qd.Children)
            {
                foreach (QingBiaoData rcjhl in child.ListRcj)
                {
                    QingBiaoData rcj = gc.ListRcjhzMx.Where(p => p.RcjId == rcjhl.RcjId).FirstOrDefault();

                    if (rcj != null)
                    {
                        if (!rcjdic.ContainsKey(rcjhl.RcjId))
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Rcjhl", (rcjhl.Sl * child.Sl).ToString());
                            dic.Add("Mc", rcj.Mc);
                            dic.Add("Dw", rcj.Dw);
                            dic.Add("Dj", rcj.Dj.ToString());
                            dic.Add("CsXxj", rcj.DicData["CsXxj"]);
                            dic.Add("HsXxj", rcj.DicData["HsXxj"]);
                            dic.Add("Bh", rcj.Bh);
                            dic.Add("RcjlbMx", rcj.DicData["RcjlbMx"]);
                            rcjdic.Add(rcjhl.RcjId, dic);
                        }
                        else
                        {
                            decimal oldrcjgl = Convert.ToDecimal(rcjdic[rcjhl.RcjId]["Rcjhl"] == "" ? "0" : rcjdic[rcjhl.RcjId]["Rcjhl"]);
                            rcjdic[rcjhl.RcjId]["Rcjhl"] = (oldrcjgl + rcjhl.Sl * child.Sl).ToString();
                        }
                    }
                }
            }

            int xh = 1;
            decimal hzhj = 0;
            foreach (string key in rcjdic.Keys)
            {
                decimal rcjgl = Convert.ToDecimal(rcjdic[key]["Rcjhl"] == "" ? "0" : rcjdic[key]["Rcjhl"]);

                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Mc"], 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdic[key]["Dw"], 1, 1, 1, 5, tableContentFont);
                // The displayed quantity is rounded to 3 places, while the unrounded sum is used
                // in the amount below.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjgl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjdic[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjdic[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // Here the amount price is HsXxj with no category scaling, whatever the variable's
                // name; empty is read as 0.
                decimal csdj = Convert.ToDecimal(rcjdic[key]["HsXxj"] == "" ? "0" : rcjdic[key]["HsXxj"]);
                // The 除税 price cell is left blank in this helper, so the row shows only the 含税
                // price.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csdj * rcjgl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);

                // The total sums the rounded per-row amounts. For example, HsXxj 10.5 with
                // quantity 3 adds 31.50.
                hzhj += WriteCommon.MathRound(csdj * rcjgl, 2);
            }
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hzhj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }

        /// <summary>
        /// Same page and title setup, but the table has six relative widths. Items come from
        /// gc.ListFbfx, filtered only on DataType being WorkItem, with no Cslb check.
        /// </summary>
        public static void WriteQdfyjs_HN(XmData xm, Dwgc gc, Chapter chap, Model.Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);

            //表头制作
            float[] widthstable = { 1, 3, 4, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widthstable);

            // As in the other writers, items are passed on only when gc.ListRcjhzMx has entries.
            // Every call to InsertQdfyjs_HN receives the same table.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData qd in gc.ListFbfx.Where(p => p.DataType == EnumDataType.WorkItem))
                {
                    InsertQdfyjs_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            // The table is added after all items are written, and then the section ends with a new
            // page.
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }
    }
}
