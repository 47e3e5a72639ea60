/*
 * Builds cost-report pages in a PDF with iTextSharp, drawing every cell through the PdfCommon
 * helpers and formatting numbers with WriteCommon. Each public writer follows the same sequence:
 * open a new page, create a section under the given chapter, add a centred title and a "工程名称"
 * line, build a table from one of the Dwgc lists, optionally add a totals row, then add the table
 * to the section and break the page. That sequence matters because the table is only placed in the
 * section after all of its cells exist. InsertClfMx instead appends a material-cost breakdown
 * block to a table that the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport_TD
    {
        #region 经济标
        /// <summary>
        /// Appends a 15-column block to the caller's table. The first column is a vertical label
        /// spanning every row of the block. Next come one header row, one row per main material, an
        /// "other materials" row and a subtotal row, followed by a borderless spacer. The caller's
        /// table must be 15 columns wide for the cells to line up.
        /// </summary>
        private static void InsertClfMx(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only resource entries flagged as main materials get their own rows. The flag is
            // compared as the literal string "true".
            List<QingBiaoData> listZyrcj = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            // The label's row span is the header, one row per main material, the other-materials
            // row and the subtotal row. For example, 2 main materials give 5 rows.
            int num = listZyrcj.Count + 3;

            // The later cells' column spans add up to 14 (7+1+1+1+2+1+1). Together with this
            // spanning label column, that fills 15 columns.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", num, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            string mcgg = "";
            string dw = "";
            decimal dj = 0;
            decimal hj = 0;
            decimal zgHeji = 0;
            decimal hjSum = 0;
            QingBiaoData rcjxx = null;
            // Row values come from the project-wide resource summary (name, spec, unit, unit
            // price). Quantity and line total come from the item's own resource entry.
            foreach (QingBiaoData rcj in listZyrcj)
            {
                // The lookup compares RcjId as text, because the entry stores its id as a string.
                // The first match wins.
                rcjxx = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjxx != null)
                {
                    // Name and spec are joined with no separator.
                    mcgg = rcjxx.DicData["Mc"] + rcjxx.DicData["Gg"];
                    dw = rcjxx.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(rcjxx.DicData["Dj"]);
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);

                    pdfCommon.AddToCell(table, mcgg, 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, dw, 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont);

                    // When Zgjbz is "false", the amounts go into the ordinary unit-price and total
                    // columns and are summed into zgHeji. Any other value puts them in the
                    // provisional columns and sums them into hjSum. The two running sums feed the
                    // "other materials" row below.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        zgHeji = zgHeji + hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 2, 2, 5, tableFont);
                        // Blank cells fill the two provisional columns so that every row keeps 14
                        // cells after the label.
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    }
                    else
                    {
                        hjSum = hjSum + hj;
                        // Here the ordinary columns are left blank and only the provisional price
                        // columns are filled.
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, tableFont);
                    }
                }
                else
                {
                    // When no summary record matches, seven empty cells are still written. This
                    // keeps the row count equal to the label's row span and keeps the grid
                    // aligned.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                }
            }
            decimal clfJe = 0;
            decimal sl = 0;
            decimal shzgf = 0;
            decimal shClf = 0;
            decimal zgHeji2 = 0;
            decimal hjSum2 = 0;

            // Clf is the item's material cost. Zgj is the item's provisional material amount, and
            // Sl is the item quantity.
            clfJe = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            shzgf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            sl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            // Zgj is divided by the quantity, while Clf is used as it is. A zero quantity sets the
            // provisional part to 0 rather than dividing by zero.
            if (sl != 0)
            {
                shzgf = shzgf / sl;
            }
            else
            {
                shzgf = 0;
            }
            // Example: Clf=100, Zgj=60, Sl=2 gives shzgf=30 and shClf=70.
            shClf = clfJe - shzgf;
            // The other-materials values are the remainders not covered by the listed rows.
            // Continuing the example, listed ordinary totals of 50 leave 20, and listed
            // provisional totals of 25 leave 30-25=5.
            zgHeji2 = shClf - zgHeji;
            hjSum2 = shzgf - hjSum;
            // This cell spans 9 columns, covering the name, unit, quantity and unit-price columns,
            // so the row again totals 14 cells after the label.
            pdfCommon.AddToCell(table, "其它材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgHeji2, 2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjSum2, 2).ToString()), 1, 1, 2, 5, tableFont);

            // The subtotal row shows the full shClf and shzgf values, so the listed rows plus the
            // other-materials row add up to these figures.
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(shClf, 2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(shzgf, 2).ToString()), 1, 1, 2, 5, tableFont);

            // A borderless cell spanning all 15 columns separates this block from whatever the
            // caller adds next.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }
        /// <summary>
        /// 造价计程序Excel模板中[其他].工程项目一览表
        /// </summary>
        public static void WriteCsxm1(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //开启新页
            pdfCommon.NewPage(1);
            // NewPage must run before the section is created so that the section starts on a fresh
            // page.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The title is centred and added first, so it sits above the project name line and the
            // table.
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font bodyFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            //工程名称
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            // The project name is shown with its code in parentheses, for example "Name(001)".
            Chunk gcmcVal = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            gcmc.Add(gcmcVal);
            section.Add(gcmc);
            // The nine relative widths match the nine header cells below, and each data row also
            // writes exactly nine cells.
            float[] widths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row as a header whenever the
            // table breaks across pages.
            table.HeaderRows = 1;
            //第1行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, PdfPCell.BOX, bodyFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, PdfPCell.BOX, bodyFont);
            //内容
            decimal fl = 0;
            decimal sum = 0;
            // Only measure items with Cslb equal to 1 are listed. Any other category is left out
            // of this table and out of its total.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 1))
            {
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                // The rate is rounded to 4 places and formatted as a rate. The amount below is
                // also rounded to 4 places.
                fl = WriteCommon.ConvertToDecimal(item.DicData["Fl"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                decimal hj = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                // Only top-level items add to the total. Child rows are displayed but never added
                // to sum.
                sum += hj;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                // Child rows leave the sequence number and code columns empty, so they appear as
                // sub-entries under their parent row.
                if (item.Children.Any())
                {
                    foreach (QingBiaoData child in item.Children)
                    {
                        pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, child.DicData["Mc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, child.DicData["Jsjc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                        fl = WriteCommon.ConvertToDecimal(child.DicData["Fl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                        hj = WriteCommon.ConvertToDecimal(child.DicData["Hj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                    }
                }
            }
            // The totals row is written only when the report settings ask for it.
            if (report.ReportTableSum.IsPrint)
            {
                //合值
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans the first five columns, which places the total under the amount
                // column. The remaining three cells complete the 9-column row.
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 4).ToString()), 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
            }
            // The table is placed into the section only after all rows are written, and then the
            // section breaks to a new page for the next report.
            pdfCommon.AddInSection(table, section);
            section.NewPage();

        }
        /// <summary>
        /// 造价计程序Excel模板中[其他].其他项目一览表
        /// </summary>
        public static void WriteQtxm(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //开启新页
            pdfCommon.NewPage(1);
            // Same page-and-section setup as the other writers, with the section created right
            // after the page break.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font bodyFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            //工程名称
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk gcmcVal = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            gcmc.Add(gcmcVal);
            section.Add(gcmc);

            // Five columns: sequence number, name, amount, settlement amount and remarks.
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            //第1行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, PdfPCell.BOX, headFont);
            //内容
            decimal sum = 0;
            decimal hj = 0;
            // Every entry in the other-items list becomes a row, including sub-entries.
            foreach (QingBiaoData item in gc.ListQtxm)
            {
                // The amount is rounded to 4 places before it is displayed and summed, so the
                // total is built from the rounded values.
                hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                // Only entries whose Xmlb has no dot add to the total. For example, "1" is counted
                // and "1.2" is not, so sub-entries are not counted twice.
                if (item.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    sum += hj;
                }
                // Every entry still gets a row, whether or not it added to the total.
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 2, bodyFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, PdfPCell.BOX, bodyFont);
            }
            if (report.ReportTableSum.IsPrint)
            {
                //合值
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans the sequence number and name columns, so the total lands in the
                // amount column. The total is rounded to 2 places.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();

        }
        /// <summary>
        /// 造价计程序Excel模板中[其他].暂列金额明细表
        /// </summary>
        public static void WriteZlje(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //开启新页
            pdfCommon.NewPage(1);
            // Same page-and-section setup as the other writers.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font bodyFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk gcmcVal = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            gcmc.Add(gcmcVal);
            section.Add(gcmc);
            // Five columns: sequence number, name, unit, provisional amount and remarks.
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            //第1行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "暂定金额(元)", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, PdfPCell.BOX, headFont);
            //内容
            decimal sum = 0;
            decimal hj;
            // Only entries of type ZIDING_QD_QT from the extended other-items list are shown.
            foreach (QingBiaoData rec in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ZIDING_QD_QT)) //暂列金额
            {
                // An empty Hj counts as 0. Any other text must parse as a decimal, or
                // Convert.ToDecimal throws.
                hj = Convert.ToDecimal(rec.DicData["Hj"] == "" ? "0" : rec.DicData["Hj"]);
                sum += hj;
                pdfCommon.AddToCell(table, rec.DicData["Xh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Mc"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Dw"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Bz"], 1, 1, 0, PdfPCell.BOX, bodyFont);
            }
            if (report.ReportTableSum.IsPrint)
            {
                //合值
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans three columns, so the sum lands in the provisional-amount
                // column.
                pdfCommon.AddToCell(table, "合计", 1, 3, 1, PdfPCell.BOX, sumFont);
                // MidpointRounding.AwayFromZero rounds halves up in size. For example, 12.345
                // becomes 12.35, where the default banker's rounding would give 12.34.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
        /// <summary>
        /// 造价计程序Excel模板中[其他].材料暂估单价表
        /// </summary>
        public static void WriteClzg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon,ClassLog log)
        {
            //开启新页
            pdfCommon.NewPage(1);
            // Same page-and-section setup as the other writers. The extra log argument is used
            // only when a row lacks a quantity key.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font bodyFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk gcmcVal = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            gcmc.Add(gcmcVal);
            section.Add(gcmc);
            // Thirteen columns: four single header cells, four two-column groups and the remarks
            // column.
            float[] widths = { 1f, 3f, 5f, 2f,2f,2f,2f,2f,2f,2f,2f,2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            //第1行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "材料编码", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, PdfPCell.BOX, headFont);
            // Each grouped heading is built as its own 2-column table: a title cell spanning both
            // columns above two sub-heading cells. That nested table is then added to the main
            // table spanning 2 columns.
            widths = new[] {2f,2f };
            PdfPTable shuliangTable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(shuliangTable, "数量", 1, 2, 1, PdfPCell.BOX, headFont);  //表头横向合并2列
            pdfCommon.AddToCell(shuliangTable, "投标", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(shuliangTable, "确认", 1, 1, 1, PdfPCell.BOX, headFont);
            // The quantity group covers the bid and confirmed quantity columns.
            pdfCommon.AddToCell(table, shuliangTable,1,2);
            widths = new[] { 2f, 2f};
            PdfPTable zanguTable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(zanguTable, "暂估（元）", 1, 2, 1, PdfPCell.BOX, headFont); //表头横向合并2列
            pdfCommon.AddToCell(zanguTable, "单价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(zanguTable, "合价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, zanguTable, 1, 2);
            widths = new[] { 2f, 2f };
            PdfPTable querenTable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(querenTable, "确认（元）", 1, 2, 1, PdfPCell.BOX, headFont); //表头横向合并2列
            pdfCommon.AddToCell(querenTable, "单价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(querenTable, "合价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, querenTable, 1, 2);
            widths = new[] { 2f, 2f };
            PdfPTable chaETable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(chaETable, "差额±（元）", 1, 2, 1, PdfPCell.BOX, headFont);  //表头横向合并2列
            pdfCommon.AddToCell(chaETable, "单价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(chaETable, "合价", 1, 1, 1, PdfPCell.BOX, headFont);
            pdfCommon.AddToCell(table, chaETable, 1, 2);
            // Adding up the header gives 4 + 4×2 + 1 = 13 cells, which matches the 13 widths.
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, PdfPCell.BOX, headFont);
            decimal sum = 0;
            decimal sl;
            //材料暂估单价表取数
            //项目类型 10
            foreach (QingBiaoData rec in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ZIDING_QD_JQ))
            {
                sl = 0;
                // When the Sl key is absent, the quantity shows as 0 and the record's key names
                // are written to the log, so the report still renders.
                if (rec.DicData.ContainsKey("Sl"))
                {
                    sl = Convert.ToDecimal(rec.DicData["Sl"] == "" ? "0" : rec.DicData["Sl"]);
                }
                else
                {
                    log.WriteLog("key:sl不存在。" + string.Join(",", rec.DicData.Keys));
                }
                // The total adds each raw Hj value, with empty text counted as 0. Rounding is
                // applied only to the final sum.
                sum += Convert.ToDecimal(rec.DicData["Hj"] == "" ? "0" : rec.DicData["Hj"]);
                pdfCommon.AddToCell(table, rec.DicData["Xh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Bh"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                // Name and spec are joined with a space.
                pdfCommon.AddToCell(table, rec.DicData["Mc"]+" "+rec.DicData["Gg"], 1, 1, 0, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Dw"], 1, 1, 1, PdfPCell.BOX, bodyFont);
                // The bid quantity is rounded to 6 places and then formatted by ConvertToJe.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 6).ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                // Unit price and line total are formatted from the stored text without rounding
                // first.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rec.DicData["Dj"].ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rec.DicData["Hj"].ToString()), 1, 1, 2, PdfPCell.BOX, bodyFont);
                // The confirmed price and difference columns are left empty, making 13 cells per
                // row.
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, bodyFont);
                pdfCommon.AddToCell(table, rec.DicData["Bz"], 1, 1, 0, PdfPCell.BOX, bodyFont);
            }
            if (report.ReportTableSum.IsPrint)
            {
                //合值
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label covers the first four columns. The sum then goes in the fourth single
                // cell after it, which is column 8, the provisional total column.
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
                // Nine single cells after the 4-column label bring the totals row to 13 columns.
                pdfCommon.AddToCell(table, "", 1, 1, 1, PdfPCell.BOX, sumFont);
               
            }
            // The table is added only once the header, rows and totals are complete, and the
            // section then breaks the page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
        #endregion 经济标
    }
}
