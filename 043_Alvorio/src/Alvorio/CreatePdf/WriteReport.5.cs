/*
 * Each public method here writes one report as a new section under the given chapter and follows
 * the same order: it starts a page, adds a centred title, adds a project-name line built from
 * gc.Mc and gc.Bh, and fills an iTextSharp table with rows read from the gc lists through string
 * keys in DicData. If report.ReportTableSum.IsPrint is set, a total row is added, and then the
 * table goes into the section, followed by a page break. InsertClfMx works differently: it creates
 * no section and appends a material-fee block for one bill item to a table the caller already
 * owns. Amounts are parsed with WriteCommon.ConvertToDecimal or Convert.ToDecimal, passed through
 * WriteCommon.MathRound and formatted with WriteCommon.ConvertToJe. In every table, the spans in
 * each row add up to the table's column count.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using IPdfFormat.Interface;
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
        /// Appends the material-fee block for bill item fbfxQd to the caller's table, in this
        /// order: a header row, one row per main material, an "other materials" row, a subtotal
        /// row, then a borderless spacer.
        /// </summary>
        private static void InsertClfMx(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only materials whose Zyclbz is the exact string "true" are listed, so a value such
            // as "True" is left out.
            List<QingBiaoData> lstRcj = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            //构建材料费明细表
            int clfRsTotal = lstRcj.Count + 3;
            // The line breaks stack the label's characters vertically in its narrow column.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", clfRsTotal, 1, 1, 5, tableFont);
            // The header spans are 7+1+1+1+2+1+1 = 14. Together with the one-column label that
            // makes 15, the same width the closing spacer passes.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);

            // These locals are reassigned only when a summary match is found. Both totals collect
            // the unrounded hj of matched rows only.
            string mc = "";
            string dw = "";
            Decimal dj = 0;
            Decimal hj = 0;
            Decimal totalJe = 0;
            Decimal totalZgJe = 0;
            QingBiaoData rcjChild = null;
            foreach (var rcj in lstRcj)
            {
                // The match compares the summary entry's RcjId, turned into a string, with the
                // RcjId string stored on the material, and the first match wins. Name, unit and
                // unit price come from the summary entry; quantity and total come from the
                // material's own entry.
                rcjChild = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjChild != null)
                {
                    // Name and spec are joined with no separator, unlike WriteClzg, which puts a
                    // space between them.
                    mc = rcjChild.DicData["Mc"] + rcjChild.DicData["Gg"];
                    dw = rcjChild.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(rcjChild.DicData["Dj"]);
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);

                    pdfCommon.AddToCell(table, mc, 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, dw, 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont);

                    // Only the exact string "false" puts the amounts in the normal unit-price and
                    // total columns and adds to totalJe. Any other value, including "true" or an
                    // empty string, goes to the tentative columns and totalZgJe.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        totalJe += hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj,2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()), 1, 2, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    }
                    else
                    {
                        // Here the normal columns are left blank (1 and 2 wide) so the tentative
                        // price and total land in the last two columns.
                        totalZgJe += hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()), 1, 1, 2, 5, tableFont);
                    }
                }
                else
                {
                    // When no summary entry matches, seven blank cells still fill the 14 columns,
                    // so the row count behind clfRsTotal stays right. Neither total changes.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                }
            }

            #region 材料费小计
            Decimal clfHj = 0;
            Decimal clfDj = 0;
            Decimal dwsl = 0;
            Decimal qtclfDj = 0;
            Decimal qtclfhj = 0;
            Decimal zgclfHj = 0;
            // clfHj is the item's Clf value, and clfDj starts from its Zgj value before being
            // divided by the quantity Sl.
            clfHj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            clfDj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            dwsl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            // A zero quantity sets clfDj to 0 instead of dividing, because decimal division by
            // zero would throw DivideByZeroException.
            if (dwsl != 0)
                clfDj = clfDj / dwsl;
            else
                clfDj = 0;
            // Example: Clf 120, Zgj 60 and Sl 2 give clfDj 30 and zgclfHj 90. With totalJe 70,
            // qtclfhj is 20; with totalZgJe 25, qtclfDj is 5.
            zgclfHj = clfHj-clfDj;
            qtclfhj = zgclfHj - totalJe;
            qtclfDj = clfDj - totalZgJe;
            // The 9-column label covers the name, unit and quantity columns. Of the two "--"
            // cells, the first sits under 单价 and the second under 暂估单价. The first amount lands
            // under 合价 and the second under 暂估合价.
            pdfCommon.AddToCell(table, "其它材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtclfhj,2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtclfDj,2).ToString()), 1, 1, 2, 5, tableFont);

            // The subtotal row uses the same layout, with zgclfHj under 合价 and clfDj under 暂估合价.
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgclfHj,2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfDj,2).ToString()), 1, 1, 2, 5, tableFont);
            #endregion

            // A borderless blank cell spanning the block's width separates this block from
            // whatever the caller appends next.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }

        /// <summary>
        /// 单位工程措施项目表
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="chap">前置章节</param>
        /// <param name="report">单个报表物理信息</param>
        /// <param name="pdfCommon">文件输出对象</param>
        public static void WriteCsxm1(Dwgc gc, iTextSharp.text.Chapter chap, Report report,  PdfCommon pdfCommon)
        {
            // Starts the page and the section that the title, the project line and the table are
            // then added to, in that order.
            pdfCommon.NewPage(1);
            Section clfsection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph clfParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            clfParagraph.Alignment = Element.ALIGN_CENTER;
            clfsection.Add(clfParagraph);
            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project line uses a fixed 9-point 宋体 font rather than the report's fonts. It
            // reads "工程名称：" followed by name(code).
            Phrase phr = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ck = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phr.Add(ck);
            clfsection.Add(phr);

            // Nine relative widths, one for each of the nine header cells below.
            float[] widths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // iTextSharp repeats the first row at the top of each page the table runs onto.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableFont);
            // Only measure items with Cslb equal to 1 are listed.
            List<QingBiaoData> lstCsxm = gc.ListCsxm.Where(o => o.Cslb == 1).ToList();

            decimal fl = 0;
            decimal je = 0;
            decimal totalje = 0;
            foreach (var item in lstCsxm)
            {
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableFont);
                // The rate and amount go through MathRound with 4, while the rate is formatted by
                // ConvertToFl rather than ConvertToJe.
                fl = WriteCommon.ConvertToDecimal(item.DicData["Fl"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, 5, tableFont);
                je = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                // Only top-level amounts are added to the total. Child rows are printed but not
                // summed, so a parent of 100 with children of 60 and 40 adds 100.
                totalje += je;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 4).ToString()), 1, 1, 2, 5, tableFont);
                // The three blank cells fill the adjusted-rate, adjusted-amount and remark
                // columns.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                if (item.Children.Any())
                {
                    foreach (var item2 in item.Children)
                    {
                        // Child rows leave 序号 and 项目编码 blank and fill the same seven remaining
                        // columns as their parent.
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, item2.DicData["Mc"], 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, item2.DicData["Jsjc"], 1, 1, 0, 5, tableFont);
                        fl = WriteCommon.ConvertToDecimal(item2.DicData["Fl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, 5, tableFont);
                        je = WriteCommon.ConvertToDecimal(item2.DicData["Hj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 4).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    }
                }
            }

            #region 合计行
            // The total row is added only if the report asks for it. "合计" spans the first five
            // columns so the total lands under 金额, and three blanks close the nine columns.
            if (report.ReportTableSum.IsPrint)
            {
                var tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalje, 4).ToString()), 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
            }
            #endregion
            // The page break is added to the section after the table, so the next report starts on
            // a fresh page.
            pdfCommon.AddInSection(table, clfsection);
            clfsection.NewPage();
        }

        /// <param name="gc">单位工程</param>
        /// <param name="chap">前置章节</param>
        /// <param name="report">单个报表物理数据</param>
        /// <param name="pdfCommon">PDF对象</param>
        public static void WriteQtxm(Dwgc gc, iTextSharp.text.Chapter chap, Report report,  PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section clfsection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph clfParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            clfParagraph.Alignment = Element.ALIGN_CENTER;
            clfsection.Add(clfParagraph);


            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phr = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ck = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phr.Add(ck);
            clfsection.Add(phr);

            // Five columns: number, name, amount, settlement amount and remark.
            float[] widths = { 1.0f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            // Unlike WriteCsxm1, the header row here uses the report's header font.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableHeaderFont);
            Decimal je = 0;
            Decimal tempje = 0;
            foreach (var item in gc.ListQtxm)
            {
                // Each amount is rounded before it is both shown and summed, so the total is the
                // sum of the rounded values.
                tempje = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                // Items whose Xmlb contains a dot, such as "1.1", are shown but not summed. For
                // example, "1" at 100 and "1.1" at 40 give a total of 100.
                if (item.DicData["Xmlb"].IndexOf(".") < 0)
                    je += tempje;
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(tempje.ToString()), 1, 1, 2, 5, tableFont);
                // The settlement-amount column is left blank for every row.
                pdfCommon.AddToCell(table, "", 1, 1, 0, 2, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, tableFont);
            }

            #region 合计行
            if (report.ReportTableSum.IsPrint)
            {
                var tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the number and name columns, the total sits under 金额(元), and two
                // blanks close the row. The total uses MathRound with 2, while the rows used 4.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()), 1, 1, 2, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
            }
            #endregion
            pdfCommon.AddInSection(table, clfsection);
            clfsection.NewPage();
        }
        /// <param name="gc">单位工程</param>
        /// <param name="chap">前置章节</param>
        /// <param name="report">单个报表物理数据</param>
        /// <param name="pdfCommon">PDF对象</param>
        public static void WriteZlje(Dwgc gc, iTextSharp.text.Chapter chap, Report report,  PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section clfsection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph clfParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            clfParagraph.Alignment = Element.ALIGN_CENTER;
            clfsection.Add(clfParagraph);


            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phr = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ck = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phr.Add(ck);
            clfsection.Add(phr);

            float[] widths = { 1.0f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "暂定金额(元)", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableHeaderFont);
            decimal je = 0;
            // Only ListQtxmEx entries of type Je are listed. WriteClzg reads the same list
            // filtered by Zgclf.
            List<QingBiaoData> qtxmEx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Je).ToList();
            decimal currentJe = 0;
            foreach (var item in qtxmEx)
            {
                // An empty Hj counts as 0. Convert.ToDecimal parses with the current culture and
                // throws FormatException on non-numeric text. The row shows this parsed value
                // without rounding.
                currentJe = Convert.ToDecimal(item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]);
                je += currentJe;
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(currentJe.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, tableFont);
            }
            #region 合计行
            if (report.ReportTableSum.IsPrint)
            {
                var tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the number, name and unit columns, so the total lands under 暂定金额(元).
                pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, tableSumFont);
                // Rounding away from zero turns 2.345 into 2.35, where Math.Round's default
                // to-even mode would give 2.34.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
            }
            #endregion
            pdfCommon.AddInSection(table, clfsection);
            clfsection.NewPage();
        }
        /// <param name="gc">单位工程</param>
        /// <param name="chap">前置章</param>
        /// <param name="report">单个报表</param>
        /// <param name="pdfCommon">PDF输出对象</param>
        public static void WriteClzg(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon, ClassLog log)
        {
            pdfCommon.NewPage(1);
            Section clfsection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph clfParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            clfParagraph.Alignment = Element.ALIGN_CENTER;
            clfsection.Add(clfParagraph);


            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phr = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ck = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phr.Add(ck);
            clfsection.Add(phr);

            // There are 13 columns: four single columns, four two-column groups (quantity,
            // tentative, confirmed, difference) and the remark.
            float[] widths = { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "材料编码", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableHeaderFont);
            // Each two-column group is a nested 2-column table: a caption spanning both columns
            // over two sub-labels. It is added spanning two outer columns, so the whole header
            // stays a single outer row that HeaderRows = 1 repeats.
            float[] widths_ = { 2, 2 };
            PdfPTable tableChild = pdfCommon.CreatePDFTable(widths_);
            pdfCommon.AddToCell(tableChild, "数量", 1, 2, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "投标", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "确认", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, tableChild, 1, 2);

            // A fresh width array and nested table are built for each group.
            widths_ = new float[] { 2, 2 };
            tableChild = pdfCommon.CreatePDFTable(widths_);
            pdfCommon.AddToCell(tableChild, "暂估（元）", 1, 2, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "单价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "合价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, tableChild, 1, 2);

            widths_ = new float[] { 2, 2 };
            tableChild = pdfCommon.CreatePDFTable(widths_);
            pdfCommon.AddToCell(tableChild, "确认（元）", 1, 2, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "单价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "合价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, tableChild, 1, 2);

            widths_ = new float[] { 2, 2 };
            tableChild = pdfCommon.CreatePDFTable(widths_);
            pdfCommon.AddToCell(tableChild, "差额±（元）", 1, 2, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "单价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(tableChild, "合价", 1, 1, 1, 5, tableHeaderFont);
            pdfCommon.AddToCell(table, tableChild, 1, 2);

            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableHeaderFont);
            Decimal totalHj = 0;
            Decimal currentSl;
            // Only ListQtxmEx entries of type Zgclf are listed.
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zgclf))
            {
                // The quantity is reset to 0 on every pass, so a missing or empty Sl prints 0
                // instead of the previous item's quantity.
                currentSl = 0;
                if (item.DicData.ContainsKey("Sl"))
                {
                    currentSl = Convert.ToDecimal(item.DicData["Sl"] == "" ? "0" : item.DicData["Sl"]);
                }
                else
                {
                    // The log message lists the keys the entry does have, and the row continues
                    // with quantity 0.
                    log.WriteLog("key:sl不存在。" + string.Join(",",item.DicData.Keys));
                }
                // The total adds each raw Hj unrounded, with an empty string counted as 0. It is
                // rounded with 2 only when printed.
                totalHj += Convert.ToDecimal(item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]);
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"] + " " + item.DicData["Gg"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, tableFont);
                // The bid quantity goes through MathRound with 6 before formatting.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(currentSl, 6).ToString()), 1, 1, 2, 5, tableFont);
                // The confirmed-quantity column is left blank.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                // The unit price and total are printed from their stored strings without being
                // parsed or rounded.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Dj"].ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"].ToString()), 1, 1, 2, 5, tableFont);
                // The four blanks are the confirmed unit price and total and the difference unit
                // price and total. The remark follows.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, tableFont);
            }
            #region 合计行
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the first four columns. Three blanks cover the two quantity columns
                // and the tentative unit price, the total lands under the tentative 合价, and five
                // blanks close the 13 columns.
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()), 1, 1, 2, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableSumFont);
            }
            #endregion
            // As in the other writers, the table goes into the section before the page break that
            // ends this report.
            pdfCommon.AddInSection(table, clfsection);
            clfsection.NewPage();
        }


    }
}
