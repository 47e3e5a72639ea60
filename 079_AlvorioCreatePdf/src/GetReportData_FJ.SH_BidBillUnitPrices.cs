/*
 * Builds the data behind several tabular reports for a Dwgc and draws one PDF section of per-item
 * breakdown tables. Each ReportData builder puts header strings and footer totals in DicData and
 * one dictionary per row in ListDicData, always under the same column keys; group names also go
 * into ListData. The bill builders walk FenBu groups with their direct children plus the QingDan
 * entries at a chosen level, summing Hj along the way. WriteZhdj_SH writes straight into the PDF
 * instead, calling the Insert helpers in a fixed order so that every row fills a twelve-column
 * grid. Dictionary indexers are used throughout, so a missing key such as "Bdh", "Qdtz" or "Gznr"
 * throws KeyNotFoundException.
 */
using System.Linq;
using DataBaseInterFace.Model;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = true)]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Rows follow gc.ListFbfx order: each FenBu gives a header row followed by one row per
        /// direct child, and a QingDan entry gives a row only when it sits at the level chosen
        /// below. args1 and args2 are never read. The footer "Hj" and "Rgpjj" values are sums taken
        /// over exactly the same rows that were emitted.
        /// </summary>
        public static ReportData WriteFbfx_Tb_SH(Dwgc gc, string args1, string args2)
        {
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // Needs gc.xmParent and its Xmxx to be set, and the indexer throws if Xmxx.DicData has
            // no "Bdh" entry.
            m.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            m.ListData = new List<string>();
            decimal Hj = 0;
            decimal Rgpjj = 0;
            // A value of -1 means the list holds no FenBu, and in that case every QingDan entry is
            // taken.
            int cclevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                // Takes the Level of the first FenBu in list order. FirstOrDefault cannot return
                // null here because Any has already found a match.
                cclevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData qbFb in gc.ListFbfx)
            {
                if (qbFb.DataType == EnumDataType.FenBu)
                {
                    // The FenBu header row uses its Mc for Bh, Mc and Xmtz and leaves every
                    // numeric key empty, so the row still carries the full key set the template
                    // reads.
                    tempDic = new Dictionary<string, string>();
                    tempDic.Add("Xh", "");
                    tempDic.Add("Bh", qbFb.Mc);
                    tempDic.Add("Mc", qbFb.Mc);
                    tempDic.Add("Xmtz", qbFb.Mc);
                    tempDic.Add("Gznr", "");
                    tempDic.Add("Dw", "");
                    tempDic.Add("Sl", "");
                    tempDic.Add("Dj", "");
                    tempDic.Add("Hj", "");
                    tempDic.Add("Rgf", "");
                    tempDic.Add("Zgj", "");
                    tempDic.Add("Bz", "");
                    m.ListDicData.Add(tempDic);
                    m.ListData.Add(qbFb.Mc);
                    // Only direct children become rows, and their DataType is not checked; any
                    // deeper levels are not walked here.
                    foreach (QingBiaoData qbFbChild in qbFb.Children)
                    {
                        tempDic = new Dictionary<string, string>();
                        tempDic.Add("Xh", qbFbChild.Xh);
                        tempDic.Add("Bh", qbFbChild.Bh);
                        tempDic.Add("Mc", qbFbChild.Mc);
                        tempDic.Add("Xmtz", qbFbChild.DicData["Qdtz"]);
                        tempDic.Add("Gznr", qbFbChild.DicData["Gznr"]);
                        tempDic.Add("Dw", qbFbChild.Dw);
                        tempDic.Add("Sl", WriteCommon.ConvertToJe(qbFbChild.Sl.ToString()));
                        tempDic.Add("Dj", WriteCommon.ConvertToJe(qbFbChild.Dj.ToString()));
                        tempDic.Add("Hj", WriteCommon.ConvertToJe(qbFbChild.Hj.ToString()));
                        // The labour figure for one item is built in two rounded steps. First, for
                        // each child, Rgf times Sl goes through MathRound with 2, and the results
                        // are summed. Then that sum is multiplied by the item's own Sl and rounded
                        // again. Example: children (Rgf 12.5, Sl 2) and (Rgf 3, Sl 0.5) give 25 +
                        // 1.5 = 26.5, and an item Sl of 10 gives 265.
                        decimal teRgfs = 0;
                        decimal teRgfzj = 0;
                        foreach (QingBiaoData qbRcj in qbFbChild.Children)
                        {
                            teRgfs += WriteCommon.MathRound(qbRcj.Rgf * qbRcj.Sl, 2);
                        }
                        teRgfzj = WriteCommon.MathRound(teRgfs * qbFbChild.Sl, 2);
                        tempDic.Add("Rgf", WriteCommon.ConvertToJe(teRgfzj.ToString()));
                        tempDic.Add("Zgj", "");
                        tempDic.Add("Bz", "");
                        m.ListDicData.Add(tempDic);
                        // The decimal property is added to the total, not the formatted string, so
                        // the footer is rounded only once at the end.
                        Hj += qbFbChild.Hj;

                        Rgpjj += teRgfzj;
                    }
                }
                else if (qbFb.DataType == EnumDataType.QingDan)
                {
                    // When a FenBu exists, QingDan entries at any other level add neither a row
                    // nor anything to the totals. Entries of other DataTypes are ignored entirely.
                    if (cclevel == -1 || qbFb.Level == cclevel)
                    {
                        tempDic = new Dictionary<string, string>();
                        tempDic.Add("Xh", qbFb.Xh);
                        tempDic.Add("Bh", qbFb.Bh);
                        tempDic.Add("Mc", qbFb.Mc);
                        tempDic.Add("Xmtz", qbFb.DicData["Qdtz"]);
                        tempDic.Add("Gznr", qbFb.DicData["Gznr"]);
                        tempDic.Add("Dw", qbFb.Dw);
                        tempDic.Add("Sl", WriteCommon.ConvertToJe(qbFb.Sl.ToString()));
                        tempDic.Add("Dj", WriteCommon.ConvertToJe(qbFb.Dj.ToString()));
                        tempDic.Add("Hj", WriteCommon.ConvertToJe(qbFb.Hj.ToString()));
                        // Same two-step labour computation as in the FenBu branch, applied to this
                        // entry's own children and its own Sl.
                        decimal teRgfs = 0;
                        decimal teRgfzj = 0;
                        foreach (QingBiaoData qbRcj in qbFb.Children)
                        {
                            teRgfs += WriteCommon.MathRound(qbRcj.Rgf * qbRcj.Sl, 2);
                        }
                        teRgfzj = WriteCommon.MathRound(teRgfs * qbFb.Sl, 2);
                        tempDic.Add("Rgf", WriteCommon.ConvertToJe(teRgfzj.ToString()));
                        tempDic.Add("Zgj", "");
                        tempDic.Add("Bz", "");
                        m.ListDicData.Add(tempDic);
                        Hj += qbFb.Hj;

                        Rgpjj += teRgfzj;
                    }
                }
            }
            // Both totals are rounded to two places with MathRound before formatting. The same
            // rule is applied in the other builders.
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            m.DicData.Add("Rgpjj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Rgpjj, 2).ToString()));
            return m;
        }
        /// <summary>
        /// Follows the same pattern as WriteFbfx_Tb_SH, but walks gc.ListCsxm and has no Rgf or Zgj
        /// columns, so only Hj is totalled. Its FenBu header row leaves Bh empty and repeats Mc
        /// under Mc, Xmtz and Gznr.
        /// </summary>
        public ReportData WriteDjcs_Tb_SH(Dwgc gc, string args1, string args2)
        {
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:" + gc.Mc);
            m.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            m.ListData = new List<string>();
            decimal Hj = 0;
            int cclevel = -1;
            // The existence check, the level and the loop consider only Cslb == 2 items.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                cclevel = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }
            // The Cslb filter applies only at this top level. Children added under a FenBu are
            // taken without checking their Cslb.
            foreach (QingBiaoData qbFb in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (qbFb.DataType == EnumDataType.FenBu)
                {
                    tempDic = new Dictionary<string, string>();
                    tempDic.Add("Xh", "");
                    tempDic.Add("Bh", "");
                    tempDic.Add("Mc", qbFb.Mc);
                    tempDic.Add("Xmtz", qbFb.Mc);
                    tempDic.Add("Gznr", qbFb.Mc);
                    tempDic.Add("Dw", "");
                    tempDic.Add("Sl", "");
                    tempDic.Add("Dj", "");
                    tempDic.Add("Hj", "");
                    tempDic.Add("Bz", "");
                    m.ListDicData.Add(tempDic);
                    m.ListData.Add(qbFb.Mc);
                    foreach (QingBiaoData qbFbChild in qbFb.Children)
                    {
                        tempDic = new Dictionary<string, string>();
                        tempDic.Add("Xh", qbFbChild.Xh);
                        tempDic.Add("Bh", qbFbChild.Bh);
                        tempDic.Add("Mc", qbFbChild.Mc);
                        tempDic.Add("Xmtz", qbFbChild.DicData["Qdtz"]);
                        tempDic.Add("Gznr", qbFbChild.DicData["Gznr"]);
                        tempDic.Add("Dw", qbFbChild.Dw);
                        tempDic.Add("Sl", WriteCommon.ConvertToJe(qbFbChild.Sl.ToString()));
                        tempDic.Add("Dj", WriteCommon.ConvertToJe(qbFbChild.Dj.ToString()));
                        tempDic.Add("Hj", WriteCommon.ConvertToJe(qbFbChild.Hj.ToString()));
                        tempDic.Add("Bz", "");
                        m.ListDicData.Add(tempDic);
                        Hj += qbFbChild.Hj;
                    }
                }
                else if (qbFb.DataType == EnumDataType.QingDan)
                {
                    // The level rule is the same as in WriteFbfx_Tb_SH, with cclevel taken from
                    // the first FenBu that has Cslb == 2.
                    if (cclevel == -1 || qbFb.Level == cclevel)
                    {
                        tempDic = new Dictionary<string, string>();
                        tempDic.Add("Xh", qbFb.Xh);
                        tempDic.Add("Bh", qbFb.Bh);
                        tempDic.Add("Mc", qbFb.Mc);
                        tempDic.Add("Xmtz", qbFb.DicData["Qdtz"]);
                        tempDic.Add("Gznr", qbFb.DicData["Gznr"]);
                        tempDic.Add("Dw", qbFb.Dw);
                        tempDic.Add("Sl", WriteCommon.ConvertToJe(qbFb.Sl.ToString()));
                        tempDic.Add("Dj", WriteCommon.ConvertToJe(qbFb.Dj.ToString()));
                        tempDic.Add("Hj", WriteCommon.ConvertToJe(qbFb.Hj.ToString()));
                        tempDic.Add("Bz", "");
                        m.ListDicData.Add(tempDic);
                        Hj += qbFb.Hj;
                    }
                }
            }
            // Only Hj is totalled here. There is no Rgpjj entry in DicData.
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return m;
        }

        //综合单价
        public static void WriteZhdj_SH(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            // All tables go into a single section created under chap, which starts after the page
            // break requested here.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p_BT = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p_BT.Alignment = Element.ALIGN_CENTER;
            sec.Add(p_BT);
            // The project and Bdh text are joined by a fixed run of spaces. The font is hardcoded
            // here rather than taken from report.
            Paragraph p_1 = new Paragraph("工程名称：" + gc.Mc + "                          标段：" + gc.xmParent.Xmxx.DicData["Bdh"], pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p_1.Alignment = Element.ALIGN_LEFT;
            sec.Add(p_1);

            // Twelve equal columns. In the _SH helpers, the second numeric argument to AddToCell
            // adds up to 12 on every row: InsertXM_SH uses 2+2+2+2+1+1+1+1, and InsertDeBt_SH uses
            // four singles plus two 4-wide nested tables. Changing the widths array means changing
            // those spans as well.
            float[] tableWidth = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable table = null;            
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Every QingDan in ListFbfx gets a table, even one whose Hj is zero. This pass pairs
            // InsertXM_SH with the InsertDeBt, InsertDeData and InsertClfMx helpers.
            foreach (QingBiaoData xm in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                table = pdfCommon.CreatePDFTable(tableWidth);
                InsertXM_SH(pdfCommon, table, xm, fontHeader);//项目信息
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, Element.ALIGN_MIDDLE, fontContent);//清单综合单价组成明细
                InsertDeBt(pdfCommon, table, fontContent);
                InsertDeData(pdfCommon, table, xm, fontContent, DQInfo);
                InsertClfMx(gc, pdfCommon, table, xm, fontContent);
                pdfCommon.AddInSection(table, sec);
            }
            // The measure items use the opposite mix: InsertXM together with the _SH header and
            // data helpers, and no material detail block.
            foreach (QingBiaoData xm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                // Measure items with a zero Hj produce no table at all.
                if (xm.Hj == 0) { continue; }
                table = pdfCommon.CreatePDFTable(tableWidth);
                InsertXM(pdfCommon, table, xm, fontHeader);//项目信息
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, 1, Element.ALIGN_MIDDLE, fontContent);//清单综合单价组成明细
                InsertDeBt_SH(pdfCommon, table, fontContent);
                InsertDeData_SH(pdfCommon, table, xm, fontContent, DQInfo);
                pdfCommon.AddInSection(table, sec);
            }
            // Closes the section with a page break so that whatever follows starts on a new page.
            sec.NewPage();
        }
        /// <summary>
        /// Fills one twelve-column row from the item's DicData rather than from its properties. Sl
        /// is parsed with ConvertToDecimal before formatting, while Bh, Mc and Dw are printed as
        /// stored.
        /// </summary>
        private static void InsertXM_SH(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]).ToString()), 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
        }
        /// <summary>
        /// Produces the column header row that InsertDeData_SH fills, in the same order: four plain
        /// cells, then unit prices and then totals. Each price or total block is a nested
        /// four-column table whose first row is a label spanning all four, placed into the outer
        /// table as a single cell spanning four.
        /// </summary>
        private static void InsertDeBt_SH(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "定额名称", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);

            float[] innerWidth2 = { 1f, 1f, 1f, 1f };
            PdfPTable table2 = pdfCommon.CreatePDFTable(innerWidth2);
            pdfCommon.AddToCell(table2, "单价", 1, 4, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table2, "人工费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table2, "材料费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table2, "机械费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table2, "管理费和利润", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, table2, 1, 4);

            PdfPTable table3 = pdfCommon.CreatePDFTable(innerWidth2);
            pdfCommon.AddToCell(table3, "合价", 1, 4, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table3, "人工费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table3, "材料费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table3, "机械费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table3, "管理费和利润", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, table3, 1, 4);
        }
        /// <summary>
        /// Adds one row per De child of fbfxQd and then three summary rows. Children of any other
        /// DataType are skipped, and they contribute nothing to the subtotals.
        /// </summary>
        private static void InsertDeData_SH(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            decimal glflr = 0;
            decimal je = 0;
            foreach (QingBiaoData xmqd in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, xmqd.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, xmqd.DicData["Mc"], 1, 1, 0, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, xmqd.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                // je holds the parsed Sl value and is used only for the quantity cell of this row.
                je = WriteCommon.ConvertToDecimal(xmqd.DicData["Sl"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                // Eight numeric cells follow, in the same order as the header blocks: Rgf, Clf,
                // Jxf and GlfLr, then their Hj counterparts.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["Rgf"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["Clf"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["Jxf"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["GlfLr"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["RgfHj"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["ClfHj"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["JxfHj"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(xmqd.DicData["GlfLrHj"]).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
                // The subtotals accumulate only the Hj columns, and they are not rounded before
                // display. Example: two De rows with RgfHj of 100 and 50.5 give 150.5 in the
                // labour subtotal cell.
                rgf += WriteCommon.ConvertToDecimal(xmqd.DicData["RgfHj"].ToString());
                clf += WriteCommon.ConvertToDecimal(xmqd.DicData["ClfHj"].ToString());
                jxf += WriteCommon.ConvertToDecimal(xmqd.DicData["JxfHj"].ToString());
                glflr += WriteCommon.ConvertToDecimal(xmqd.DicData["GlfLrHj"].ToString());
            }
            // Spans of 2 and 6, followed by four single cells, complete twelve columns. The four
            // cells line up under the total block of the header.
            pdfCommon.AddToCell(table, "人工单价", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 6, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clf.ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(glflr.ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, tableFont);
            // Rgpjj, Wjjcl and Dj are passed to ConvertToJe as stored strings, without the
            // ConvertToDecimal step used for the rows above. The next row uses spans of 2, 6 and
            // 4, and the last row uses 8 and 4.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Rgpjj"]) + "元/工日", 1, 2, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 6, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Wjjcl"]), 1, 4, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 8, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 4, 2, Element.ALIGN_MIDDLE, tableFont);
        }

        //主要材料
        public ReportData WriteZycl_SH(Dwgc gc, string args1, string args2)
        {
            // Produces one row for every ListRcj entry of every QingDan in ListFbfx, with no
            // merging. A resource that appears under two items therefore appears twice. No totals
            // are written, ListData is left unassigned, and args1 and args2 are unused.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:" + gc.Mc);
            m.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            int xhIndex = 1;
            foreach (QingBiaoData qbFb in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                foreach (QingBiaoData qbRcj in qbFb.ListRcj)
                {
                    tempDic = new Dictionary<string, string>();
                    // The post-increment makes numbering start at "1" and continue across all
                    // items instead of restarting for each one.
                    tempDic.Add("Xh", (xhIndex++).ToString());
                    tempDic.Add("Bh", qbRcj.DicData["RcjBm"]);
                    tempDic.Add("Mc", qbRcj.Mc);
                    tempDic.Add("Ggxh", qbRcj.DicData["Ggxh"]);
                    tempDic.Add("Dw", qbRcj.Dw);
                    tempDic.Add("Sl", WriteCommon.ConvertToJe(qbRcj.Sl.ToString()));
                    // Dj is formatted with ConvertToFl, while Sl and Hj use ConvertToJe.
                    tempDic.Add("Dj", WriteCommon.ConvertToFl(qbRcj.Dj.ToString()));
                    tempDic.Add("Hj", WriteCommon.ConvertToJe(qbRcj.Hj.ToString()));
                    m.ListDicData.Add(tempDic);
                }
            }
            return m;
        }

        //安全文明
        public ReportData WriteAqwm_SH(Dwgc gc, string args1, string args2)
        {
            // One row for every ListCsxm entry with Sublb == 1, whatever its DataType or Cslb.
            // ListData is created but stays empty.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:" + gc.Mc);
            m.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            m.ListData = new List<string>();
            decimal Hj = 0;
            foreach (QingBiaoData qbCs in gc.ListCsxm.Where(o => o.Sublb == 1))
            {
                tempDic = new Dictionary<string, string>();
                // Xh is copied from the entry itself, unlike WriteQtcs_SH, which renumbers its
                // rows.
                tempDic.Add("Xh", qbCs.Xh);
                tempDic.Add("Bh", qbCs.Bh);
                tempDic.Add("Mc", qbCs.Mc);
                tempDic.Add("Gznr", qbCs.DicData["Gznr"]);
                tempDic.Add("Hj", WriteCommon.ConvertToJe(qbCs.Hj.ToString()));
                // The raw decimal is summed and rounded once when the footer is written.
                Hj += qbCs.Hj;
                m.ListDicData.Add(tempDic);
            }

            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return m;
        }

        //其他措施
        public ReportData WriteQtcs_SH(Dwgc gc, string args1, string args2)
        {
            // Selects entries with Cslb == 1 whose Sublb is not 1. Because WriteAqwm_SH selects
            // Sublb == 1, no entry is listed by both reports.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:" + gc.Mc);
            m.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            m.ListData = new List<string>();
            // Rows are renumbered from 1 in output order rather than using the entry's own Xh. For
            // example, three matching entries are labelled "1", "2" and "3" even if they are not
            // adjacent in ListCsxm.
            int Xh = 1;
            decimal Hj = 0;
            foreach (QingBiaoData qbCs in gc.ListCsxm.Where(o => o.Cslb == 1 && o.Sublb != 1))
            {
                tempDic = new Dictionary<string, string>();
                tempDic.Add("Xh", (Xh++).ToString());
                tempDic.Add("Bh", qbCs.Bh);
                tempDic.Add("Mc", qbCs.Mc);
                tempDic.Add("Gznr", qbCs.DicData["Gznr"]);
                tempDic.Add("Hj", WriteCommon.ConvertToJe(qbCs.Hj.ToString()));
                Hj += qbCs.Hj;
                m.ListDicData.Add(tempDic);
            }

            // The footer total covers exactly the emitted rows. It is "0" formatted through
            // ConvertToJe when nothing matches.
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return m;
        }
    }
}
