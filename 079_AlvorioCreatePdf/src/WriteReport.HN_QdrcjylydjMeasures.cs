/*
 * Builds, for a unit project, a PDF table that lists each bill item's resources with merged
 * quantities, base price, market prices and amounts, plus a total per item. The two public writers
 * open a new page and section, add a centered title and create one ten-column table. For each
 * measure bill item with Cslb 2 they call a private inserter that appends rows to that shared
 * table, and the table is attached to the section only after all items are written. The inserters
 * differ only in the price they multiply: two use the tax-inclusive HsXxj value and leave the
 * tax-exclusive cell blank, while InsertQdrcjylydjCs_HN fills the tax-exclusive cell from CsXxj,
 * scaled by the RcjlbMx category. Quantities are merged per RcjId into string dictionaries before
 * any resource row is written.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Appends one bill item's block to the shared table: label cells, a column header, one row
        /// per distinct resource and a total row, with amounts priced from the tax-inclusive HsXxj
        /// value. Only resources found in gc.ListRcjhzMx appear, so an item whose sub-items match
        /// none still gets its header and a total of 0.
        /// </summary>
        private static void InsertQdrcjylydj_JY_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // The trailing 6 and 4 of each pair add up to ten, matching the ten widths the caller
            // gives the table, so the three pairs give three label lines.
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 4);

            // 市场价 is the only header given 1,2 rather than 2,1. The 含税 and 除税 cells added after
            // the other headers are its two sub-columns, matching the two market price cells in
            // each data row.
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

            //获取工程的材料表，以便取相关信息
            Dictionary<string, Dictionary<string, string>> clList = new Dictionary<string, Dictionary<string, string>>();
            // A resource's quantity in a sub-item is its per-unit amount clhl.Sl times the
            // sub-item quantity qddx.Sl, summed over all sub-items. For example, 1.5 × 2 = 3 in
            // one sub-item plus 0.5 × 4 = 2 in another gives Rcjhl 5.
            foreach (QingBiaoData qddx in qd.Children)
            {
                foreach (QingBiaoData clhl in qddx.ListRcj)
                {
                    // Descriptive data comes from the first summary entry with the same RcjId.
                    // Resources with no summary entry are skipped, so they add neither a row nor
                    // anything to the total.
                    QingBiaoData cl = gc.ListRcjhzMx.Where(p => p.RcjId == clhl.RcjId).FirstOrDefault();
                    if (cl == null)
                    {
                        continue;
                    }

                    // The first occurrence fixes the name, unit and prices, and later occurrences
                    // only add to Rcjhl.
                    if (!clList.ContainsKey(clhl.RcjId))
                    {
                        Dictionary<string, string> dicList = new Dictionary<string, string>();
                        dicList.Add("Rcjhl", ((clhl.Sl) * (qddx.Sl)).ToString());
                        dicList.Add("Mc", cl.Mc);
                        dicList.Add("Dw", cl.Dw);
                        dicList.Add("Dj", cl.Dj.ToString());
                        dicList.Add("CsXxj", cl.DicData["CsXxj"]);
                        dicList.Add("HsXxj", cl.DicData["HsXxj"]);
                        dicList.Add("Bh", cl.Bh);
                        dicList.Add("RcjlbMx", cl.DicData["RcjlbMx"]);
                        clList.Add(clhl.RcjId, dicList);
                    }
                    else
                    {
                        // oldHsXxj holds the quantity accumulated so far, not a price; the stored
                        // string is parsed back, with an empty string read as 0.
                        decimal oldHsXxj = Convert.ToDecimal(clList[clhl.RcjId]["Rcjhl"] == "" ? "0" : clList[clhl.RcjId]["Rcjhl"]);
                        clList[clhl.RcjId]["Rcjhl"] = (oldHsXxj + clhl.Sl * qddx.Sl).ToString();
                    }
                }
            }
            // idx numbers the resource rows from 1 within this bill item, and allDj sums their
            // amounts.
            int idx = 1;
            decimal allDj = 0;//累计合价
            // Rows follow the key enumeration order of clList, and each pass emits ten cells, one
            // per column width.
            foreach (string key in clList.Keys)
            {
                decimal Rcjhl = Convert.ToDecimal(clList[key]["Rcjhl"] == "" ? "0" : clList[key]["Rcjhl"]);
                pdfCommon.AddToCell(table, (idx++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, clList[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, (clList[key]["Mc"]), 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, clList[key]["Dw"], 1, 1, 1, 5, tableContentFont, "");
                // The quantity is shown rounded to 3 places, but the unrounded Rcjhl is used for
                // the amount.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rcjhl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                decimal HsXxj = Convert.ToDecimal(clList[key]["HsXxj"] == "" ? "0" : clList[key]["HsXxj"]);

                // In this method the 除税 cell is left blank.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
                // The amount is the tax-inclusive price times the quantity, rounded to 2 places;
                // for example, 12.4 × 5 gives 62.00.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((HsXxj) * Rcjhl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);

                // The total adds the rounded row amounts, so it equals the sum of the figures
                // printed in the rows above.
                allDj += WriteCommon.MathRound((HsXxj) * Rcjhl, 2);
            }

            // In the total row, 累    计 is given 1,2 like the 市场价 header, and the cells around it
            // place the sum in the 合价 position.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(allDj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }

        /// <summary>
        /// Writes the whole report as one section: a new page, a section in chap, a centered title,
        /// then a single table shared by every qualifying bill item.
        /// </summary>
        public static void WriteQdrcjylydjCs_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec_tableCs = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //设置字体
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Only the table content font is kept and passed to the inserter for every cell.
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //插入标题
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title,
                 pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            sec_tableCs.Add(pTitle);

            // There are ten relative widths, and every row the inserter writes fills these ten
            // columns.
            float[] widths = new float[] { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // With an empty resource summary no item is written, but the empty table is still
            // added to the section.
            if (gc.ListRcjhzMx.Count > 0)//判断人材机汇总表是否为空
            {
                // Only measure entries of type QingDan with Cslb equal to 2 are included, in list
                // order, and each one appends its own label lines, header and total row.
                foreach (QingBiaoData qd in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertQdrcjylydjCs_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            // The table is added once all items are in it, and then the section ends with a page
            // break so that later content starts on a new page.
            pdfCommon.AddInSection(table, sec_tableCs);
            sec_tableCs.NewPage();

            //清单人材机一览单价表
        }

        /// <summary>
        /// Uses the same layout and quantity merging as InsertQdrcjylydj_JY_HN, but prices the
        /// tax-exclusive column. The 含税 cell shows HsXxj as stored, while the 除税 cell and the
        /// amount use CsXxj adjusted by category.
        /// </summary>
        private static void InsertQdrcjylydjCs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 4);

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

            //获取工程的材料表，以便取相关信息
            Dictionary<string, Dictionary<string, string>> clList = new Dictionary<string, Dictionary<string, string>>();
            foreach (QingBiaoData qddx in qd.Children)
            {
                foreach (QingBiaoData clhl in qddx.ListRcj)
                {
                    // A resource missing from the summary is skipped here as well, so it is absent
                    // from both the rows and the total.
                    QingBiaoData cl = gc.ListRcjhzMx.Where(p => p.RcjId == clhl.RcjId).FirstOrDefault();
                    if (cl == null)
                    {
                        continue;
                    }

                    if (!clList.ContainsKey(clhl.RcjId))
                    {
                        Dictionary<string, string> dicList = new Dictionary<string, string>();
                        dicList.Add("Rcjhl", ((clhl.Sl) * (qddx.Sl)).ToString());
                        dicList.Add("Mc", cl.Mc);
                        dicList.Add("Dw", cl.Dw);
                        dicList.Add("Dj", cl.Dj.ToString());
                        dicList.Add("CsXxj", cl.DicData["CsXxj"]);
                        dicList.Add("HsXxj", cl.DicData["HsXxj"]);
                        dicList.Add("Bh", cl.Bh);
                        dicList.Add("RcjlbMx", cl.DicData["RcjlbMx"]);
                        clList.Add(clhl.RcjId, dicList);
                    }
                    else
                    {
                        // oldHsXxj again holds the running quantity, parsed from its string with
                        // an empty string read as 0.
                        decimal oldHsXxj = Convert.ToDecimal(clList[clhl.RcjId]["Rcjhl"] == "" ? "0" : clList[clhl.RcjId]["Rcjhl"]);
                        clList[clhl.RcjId]["Rcjhl"] = (oldHsXxj + clhl.Sl * qddx.Sl).ToString();
                    }
                }
            }
            int idx = 1;
            decimal allDj = 0;//累计合价
            foreach (string key in clList.Keys)
            {
                decimal Rcjhl = Convert.ToDecimal(clList[key]["Rcjhl"] == "" ? "0" : clList[key]["Rcjhl"]);
                pdfCommon.AddToCell(table, (idx++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, clList[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, (clList[key]["Mc"]), 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, clList[key]["Dw"], 1, 1, 1, 5, tableContentFont, "");
                // The quantity is rounded to 3 places only for display.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rcjhl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // Despite its name, HsXxj here starts from the CsXxj value, with an empty string
                // read as 0.
                decimal HsXxj = Convert.ToDecimal(clList[key]["CsXxj"] == "" ? "0" : clList[key]["CsXxj"]);
                // RcjlbMx "51" scales the price by 0.92 and "52" by 0.95, and any other category
                // uses CsXxj unchanged. For example, CsXxj 100 with "51" gives 92, and with
                // quantity 5 an amount of 460.00.
                if (clList[key]["RcjlbMx"] == "51")
                {
                    HsXxj *= Convert.ToDecimal("0.92");
                }
                else if (clList[key]["RcjlbMx"] == "52")
                {
                    HsXxj *= Convert.ToDecimal("0.95");
                }
                // The scaled price is shown rounded to 2 places, but the amount multiplies the
                // unrounded scaled price by the unrounded quantity.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(HsXxj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((HsXxj) * Rcjhl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);

                // The total adds the rounded row amounts, so it matches the printed 合价 cells.
                allDj += WriteCommon.MathRound((HsXxj) * Rcjhl, 2);
            }

            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            // The accumulated total is placed in the 合价 position of the 累    计 row.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(allDj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }

        /// <summary>
        /// Follows the same flow as WriteQdrcjylydjCs_HN, except that each item is written by
        /// InsertQdrcjylydjCs_JY_HN, so amounts use tax-inclusive prices.
        /// </summary>
        public static void WriteQdrcjylydjCs_JY_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec_tableCs = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //设置字体
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //插入标题
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title,
                 pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            sec_tableCs.Add(pTitle);

            float[] widths = new float[] { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // An empty resource summary again leaves the table without rows, but it is still
            // added.
            if (gc.ListRcjhzMx.Count > 0)//判断人材机汇总表是否为空
            {
                // Uses the same filter: QingDan entries with Cslb 2, in list order.
                foreach (QingBiaoData qd in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertQdrcjylydjCs_JY_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            pdfCommon.AddInSection(table, sec_tableCs);
            // The page break keeps the content that follows off this table's last page.
            sec_tableCs.NewPage();

            //清单人材机一览单价表
        }

        /// <summary>
        /// The body matches InsertQdrcjylydj_JY_HN: the tax-inclusive HsXxj drives each amount and
        /// the total, and the 除税 cell stays blank.
        /// </summary>
        private static void InsertQdrcjylydjCs_JY_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 4);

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

            //获取工程的材料表，以便取相关信息
            Dictionary<string, Dictionary<string, string>> clList = new Dictionary<string, Dictionary<string, string>>();
            foreach (QingBiaoData qddx in qd.Children)
            {
                foreach (QingBiaoData clhl in qddx.ListRcj)
                {
                    // Lookup is by RcjId in the project summary, and the first match wins;
                    // unmatched resources are skipped.
                    QingBiaoData cl = gc.ListRcjhzMx.Where(p => p.RcjId == clhl.RcjId).FirstOrDefault();
                    if (cl == null)
                    {
                        continue;
                    }

                    // The first occurrence supplies the descriptive fields, and later ones only
                    // add quantity.
                    if (!clList.ContainsKey(clhl.RcjId))
                    {
                        Dictionary<string, string> dicList = new Dictionary<string, string>();
                        dicList.Add("Rcjhl", ((clhl.Sl) * (qddx.Sl)).ToString());
                        dicList.Add("Mc", cl.Mc);
                        dicList.Add("Dw", cl.Dw);
                        dicList.Add("Dj", cl.Dj.ToString());
                        dicList.Add("CsXxj", cl.DicData["CsXxj"]);
                        dicList.Add("HsXxj", cl.DicData["HsXxj"]);
                        dicList.Add("Bh", cl.Bh);
                        dicList.Add("RcjlbMx", cl.DicData["RcjlbMx"]);
                        clList.Add(clhl.RcjId, dicList);
                    }
                    else
                    {
                        // oldHsXxj is the running quantity, not a price.
                        decimal oldHsXxj = Convert.ToDecimal(clList[clhl.RcjId]["Rcjhl"] == "" ? "0" : clList[clhl.RcjId]["Rcjhl"]);
                        clList[clhl.RcjId]["Rcjhl"] = (oldHsXxj + clhl.Sl * qddx.Sl).ToString();
                    }
                }
            }
            int idx = 1;
            decimal allDj = 0;//累计合价
            foreach (string key in clList.Keys)
            {
                decimal Rcjhl = Convert.ToDecimal(clList[key]["Rcjhl"] == "" ? "0" : clList[key]["Rcjhl"]);
                pdfCommon.AddToCell(table, (idx++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, clList[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, (clList[key]["Mc"]), 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, clList[key]["Dw"], 1, 1, 1, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rcjhl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clList[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // The tax-inclusive price is parsed from its string, with an empty string read as
                // 0, and multiplied by the unrounded quantity.
                decimal HsXxj = Convert.ToDecimal(clList[key]["HsXxj"] == "" ? "0" : clList[key]["HsXxj"]);

                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((HsXxj) * Rcjhl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);

                // Rounded row amounts are summed, so the total agrees with the printed rows.
                allDj += WriteCommon.MathRound((HsXxj) * Rcjhl, 2);
            }

            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            // The total is shown rounded to 2 places in the 合价 position of the 累    计 row.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(allDj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }
    }
}
