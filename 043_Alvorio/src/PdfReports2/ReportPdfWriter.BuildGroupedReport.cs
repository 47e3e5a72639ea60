/*
 * Renders two cost-summary chapters into a PDF through the PdfReportWriter helper. Each chapter
 * has a centred title, a 建设单位 line taken from model.Xmxx.Mc, and one seven-column table. Both
 * methods follow the same order: check for a new page, create the chapter, build fonts from the
 * ReportEntry settings, write a header whose last four columns come from a nested four-column
 * table, add one row per qualifying project item, optionally add a totals row, then add a page
 * break and hand the chapter to the underlying document. BuildGroupedReport reads figures from
 * fixed DicData keys and adds rows for QtxxList, while BuildCategorizedReport classifies each
 * item's ListDwhz, ListQtxm and ListCsxm entries by their type or hsLable values.
 */
using System;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;

using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes one chapter with a row for every gGcList item flagged isHasPrintData, followed by
        /// one row per QtxxList entry. Items without print data produce no row and do not affect
        /// the totals.
        /// </summary>
        public static void BuildGroupedReport(XmData model, ReportEntry SqlConfig, PdfReportWriter pdfDocument)
        {
            //开始编写文档
            pdfDocument.CheckNewPage(1);

            #region 创建章节
            ////创建章节1
            Chapter chapter = pdfDocument.CreateChapter(SqlConfig.ReportChapter, true);

            //标题
            Paragraph TitleParagraph = new Paragraph(SqlConfig.ReportTitle.Title, pdfDocument.NewFont(SqlConfig.ReportTitle.Font, SqlConfig.ReportTitle.FontSize, SqlConfig.ReportTitle.FontStyle, SqlConfig.ReportTitle.FontColor));
            TitleParagraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(TitleParagraph);


            // The label and the project name use a fixed 9-point 宋体 font rather than the
            // ReportEntry settings, and they go into the chapter as one phrase under the title.
            Phrase p = new Phrase("建设单位：", pdfDocument.NewFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk jsType = new Chunk(model.Xmxx.Mc, pdfDocument.NewFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p.Add(jsType);
            chapter.Add(p);
            #endregion

            #region 表格制作

            // Seven relative widths, one for each cell of a data row: index, name, then five
            // amounts. The header fills them with three caption cells plus the nested table for
            // the remaining four.
            float[] widths = new float[] { 1f, 4, 2f, 2f, 2f, 2f, 2f };

            Font tableHeadFont = pdfDocument.NewFont(SqlConfig.ReportTableHeader.Font, SqlConfig.ReportTableHeader.FontSize, SqlConfig.ReportTableHeader.FontStyle, SqlConfig.ReportTableHeader.FontColor);
            Font tableContentFont = pdfDocument.NewFont(SqlConfig.ReportTableContent.Font, SqlConfig.ReportTableContent.FontSize, SqlConfig.ReportTableContent.FontStyle, SqlConfig.ReportTableContent.FontColor);
            PdfPTable table = pdfDocument.CreateTable(widths);

            pdfDocument.AddTableCell(table, "序号", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table, "单项工程名称", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableHeadFont);

            // The widths array is reused for the nested header table. The 1, 4 arguments on its
            // first caption match its four columns, so 单位工程名称 sits on its own row above the four
            // fee captions.
            widths = new float[] { 2f, 2f, 2f,2f };
            PdfPTable table_bj = pdfDocument.CreateTable(widths);
            pdfDocument.AddTableCell(table_bj, "单位工程名称", 1, 4, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "建筑工程费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "安装工程费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "设备购置费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "总价（万元）", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddElementCell(table, table_bj, 1, 4);

            // Row counter shared by both loops below, so QtxxList rows continue the numbering
            // after the gGcList rows. For example, three printed items give the first QtxxList row
            // the number 4.
            decimal index_a = 1;  //序号

            // Column totals for the optional 合计 row. sum_jzgcf also collects the se amounts that
            // QtxxList rows print in the same column.
            decimal sum_jzgcf = 0, sum_azgcf = 0, sum_sbzzf = 0, sum_dxfhtf = 0, sum_hj = 0;


            #region 结算拆分数据
            //类别
            foreach (var item in model.gGcList.Where(x => x.isHasPrintData))
            {

                pdfDocument.AddTableCell(table, (index_a++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfDocument.AddStyledCell(table, item.DicData["gcqd_name"], 1, 1, 0, 5, tableContentFont, "cell_style");

                // Amounts are printed with decimal.ToString and are not rounded here, so the
                // decimal's scale shows through: 12.50m prints as "12.50".
                decimal jzgcf = WriteCommon.ConvertToDecimal(item.DicData["gcqd_jzgcf"]);
                sum_jzgcf += jzgcf;
                pdfDocument.AddTableCell(table, jzgcf.ToString(), 1, 1, 2, 5, tableContentFont);

                decimal azgcf = WriteCommon.ConvertToDecimal(item.DicData["azgcf"]);
                sum_azgcf += azgcf;
                pdfDocument.AddTableCell(table, azgcf.ToString(), 1, 1, 2, 5, tableContentFont);

                decimal sbzzf = WriteCommon.ConvertToDecimal(item.DicData["sbzzf"]);
                sum_sbzzf += sbzzf;
                pdfDocument.AddTableCell(table, sbzzf.ToString(), 1, 1, 2, 5, tableContentFont);

                decimal dxfhtf = WriteCommon.ConvertToDecimal(item.DicData["dxfhtf"]);
                sum_dxfhtf += dxfhtf;
                pdfDocument.AddTableCell(table, dxfhtf.ToString(), 1, 1, 2, 5, tableContentFont);

                // The last column is not read from DicData. It adds Hj for every ListDwhz entry
                // typed "jzgcf" across all of the item's Children: two such entries of 3 and 4.5
                // give 7.5, and an item with no children prints 0.
                decimal hj = 0;
                foreach (ReportData dwclist in item.Children)
                {
                    foreach (var lb in dwclist.ListDwhz.Where(x => x.DicData["type"] == "jzgcf"))
                    {
                        hj += lb.Hj;
                    }
                }
                sum_hj += hj;
                pdfDocument.AddTableCell(table, hj.ToString(), 1, 1, 2, 5, tableContentFont);
            }
            //增存费
            foreach (QingBiaoData item in model.QtxxList)
            {
                // QtxxList rows are added for every entry, with no isHasPrintData filter, and they
                // reuse the running index.
                pdfDocument.AddTableCell(table, (index_a++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfDocument.AddTableCell(table, item.DicData["mc"], 1, 1, 0, 5, tableContentFont);

                decimal se = 0;
                // If se cannot be parsed, TryParse leaves it at 0, so the row shows 0 and 0 is
                // added to the total instead of an exception being thrown.
                decimal.TryParse(item.DicData["se"], out se);
                sum_jzgcf += se;
                pdfDocument.AddTableCell(table, se.ToString(), 1, 1, 2, 5, tableContentFont);

                // Four blank cells fill the remaining amount columns so the row still holds seven
                // cells and the following rows do not shift.
                pdfDocument.AddTableCell(table, "", 1, 1, 2, 5, tableHeadFont);
                pdfDocument.AddTableCell(table, "", 1, 1, 2, 5, tableHeadFont);
                pdfDocument.AddTableCell(table, "", 1, 1, 2, 5, tableHeadFont);
                pdfDocument.AddTableCell(table, "", 1, 1, 2, 5, tableHeadFont);
            }

            #endregion

            if (SqlConfig.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfDocument.NewFont(SqlConfig.ReportTableSum.Font, SqlConfig.ReportTableSum.FontSize, SqlConfig.ReportTableSum.FontStyle, SqlConfig.ReportTableSum.FontColor);
                // The label takes 1, 2 where data cells take 1, 1, so the label plus five totals
                // make up the seven cells of a row, with the totals under the five amount columns.
                pdfDocument.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                pdfDocument.AddTableCell(table, sum_jzgcf.ToString(), 1, 1, 2, 5, sumFont);
                pdfDocument.AddTableCell(table, sum_azgcf.ToString(), 1, 1, 2, 5, sumFont);
                pdfDocument.AddTableCell(table, sum_sbzzf.ToString(), 1, 1, 2, 5, sumFont);
                pdfDocument.AddTableCell(table, sum_dxfhtf.ToString(), 1, 1, 2, 5, sumFont);
                pdfDocument.AddTableCell(table, sum_hj.ToString(), 1, 1, 2, 5, sumFont);


            }
            #endregion
            // Nothing reaches the PDF until the chapter is added to PdfDocument at the end, so the
            // table and the page break must be added to the chapter first. NewPage puts later
            // content on a fresh page.
            chapter.Add(table);
            chapter.NewPage();
            pdfDocument.PdfDocument.Add(chapter);
        }

        /// <summary>
        /// Uses the same layout as BuildGroupedReport, but only items with IsConclude equal to "1"
        /// and isHasPrintData produce rows, and no QtxxList rows are added. Each amount is gathered
        /// from the item's classified sub-lists and passed through WriteCommon.MathRound with 2.
        /// </summary>
        public static void BuildCategorizedReport(XmData model, ReportEntry SqlConfig, PdfReportWriter pdfDocument)
        {
            //生成报告文件模板
            pdfDocument.CheckNewPage(1);

            #region 创建章节
            //创建章节1
            Chapter chapter = pdfDocument.CreateChapter(SqlConfig.ReportChapter, true);

            //标题
            Paragraph TitleParagraph = new Paragraph(SqlConfig.ReportTitle.Title, pdfDocument.NewFont(SqlConfig.ReportTitle.Font, SqlConfig.ReportTitle.FontSize, SqlConfig.ReportTitle.FontStyle, SqlConfig.ReportTitle.FontColor));
            TitleParagraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(TitleParagraph);

            Phrase p = new Phrase("建设单位：", pdfDocument.NewFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk jsType = new Chunk(model.Xmxx.Mc, pdfDocument.NewFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p.Add(jsType);
            chapter.Add(p);
            #endregion

            #region 表格制作

            // Same seven columns as BuildGroupedReport, except the third is wider (3 instead of
            // 2).
            float[] widths = new float[] { 1f, 4, 3f, 2f, 2f, 2f, 2f };

            Font tableHeadFont = pdfDocument.NewFont(SqlConfig.ReportTableHeader.Font, SqlConfig.ReportTableHeader.FontSize, SqlConfig.ReportTableHeader.FontStyle, SqlConfig.ReportTableHeader.FontColor);
            Font tableContentFont = pdfDocument.NewFont(SqlConfig.ReportTableContent.Font, SqlConfig.ReportTableContent.FontSize, SqlConfig.ReportTableContent.FontStyle, SqlConfig.ReportTableContent.FontColor);
            PdfPTable table = pdfDocument.CreateTable(widths);

            pdfDocument.AddTableCell(table, "序号", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table, "单项工程名称", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableHeadFont);

            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable table_bj = pdfDocument.CreateTable(widths);
            pdfDocument.AddTableCell(table_bj, "单位工程名称", 1, 4, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "建筑工程费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "安装工程费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "设备购置费", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddTableCell(table_bj, "总价（万元）", 1, 1, 1, 5, tableHeadFont);
            pdfDocument.AddElementCell(table, table_bj, 1, 4);

            // Totals per amount column. Each receives every amount added to the matching row value
            // below.
            decimal sum_jzgcf = 0, sum_azgcf = 0, sum_sbccf = 0, sum_dxgcf = 0, sum_qt = 0;

            int index = 1;

            #region 单独组合
            //类别
            foreach (var item in model.gGcList.Where(x => x.IsConclude == "1" && x.isHasPrintData))
            {
                // Per-row values start at 0 for each item, so a column with no matching entry
                // prints 0.
                decimal rowjzgcf = 0;
                decimal rowazgcf = 0;
                decimal rowsbccf = 0;
                decimal rowdxgcf = 0;
                decimal rowqt = 0;

                pdfDocument.AddTableCell(table, index.ToString(), 1, 1, 1, 5, tableContentFont);
                pdfDocument.AddStyledCell(table, item.DicData["gcqd_name"], 1, 1, 0, 5, tableContentFont, "cell_style");

                //计算每一行的信息
                foreach (QingBiaoData lb in item.ListDwhz)
                {
                    // Dispatch on the entry's type: jzgcf, dxgcf, type_total and sbccf read
                    // fbfy_amount, while type "2" reads the azgcf key instead. Entries of any
                    // other type are ignored.
                    if (lb.DicData["type"] == "jzgcf")
                    {
                        // A null or empty fbfy_amount becomes "0" before Convert.ToDecimal. A
                        // non-numeric string would throw FormatException and end the report.
                        rowjzgcf = Convert.ToDecimal(string.IsNullOrEmpty(lb.DicData["fbfy_amount"]) ? "0" : lb.DicData["fbfy_amount"]);
                        sum_jzgcf += rowjzgcf;
                    }
                    else if (lb.DicData["type"] == "dxgcf")
                    {
                        rowdxgcf = Convert.ToDecimal(string.IsNullOrEmpty(lb.DicData["fbfy_amount"]) ? "0" : lb.DicData["fbfy_amount"]);
                        sum_dxgcf += rowdxgcf;
                    }
                    else if (lb.DicData["type"] == "type_total")
                    {
                        rowqt = Convert.ToDecimal(string.IsNullOrEmpty(lb.DicData["fbfy_amount"]) ? "0" : lb.DicData["fbfy_amount"]);
                        sum_qt += rowqt;
                    }
                    else if (lb.DicData["type"] == "2")
                    {
                        rowazgcf = Convert.ToDecimal(string.IsNullOrEmpty(lb.DicData["azgcf"]) ? "0" : lb.DicData["azgcf"]);
                        sum_azgcf += rowazgcf;
                    }
                    else if (lb.DicData["type"] == "sbccf")
                    {
                        rowsbccf = Convert.ToDecimal(string.IsNullOrEmpty(lb.DicData["fbfy_amount"]) ? "0" : lb.DicData["fbfy_amount"]);
                        sum_sbccf += rowsbccf;
                    }
                }
                // The jzgcf cell can be written straight after the ListDwhz pass because the later
                // loops only change rowazgcf and rowsbccf. The cell order (jzgcf, azgcf, sbccf,
                // dxgcf, qt) must stay matched to the totals row.
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(rowjzgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);

                foreach (QingBiaoData xm in item.ListQtxm)
                {
                    // ListQtxm entries with hsLable "1" add their fbfy_amount on top of any type
                    // "2" amount. For example, an azgcf of 100 plus entries of 5 and 2.5 prints
                    // 107.5.
                    if (xm.DicData["hsLable"] == "1")
                    {
                        rowazgcf += Convert.ToDecimal(string.IsNullOrEmpty(xm.DicData["fbfy_amount"]) ? "0" : xm.DicData["fbfy_amount"]);
                        sum_azgcf += Convert.ToDecimal(string.IsNullOrEmpty(xm.DicData["fbfy_amount"]) ? "0" : xm.DicData["fbfy_amount"]);
                    }
                }
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(rowazgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);

                foreach (QingBiaoData xm in item.ListCsxm)
                {
                    string hsLable = null;
                    // TryGetValue accepts entries that have no hsLable key. A missing or empty
                    // value becomes "" and never matches "2".
                    xm.DicData.TryGetValue("hsLable", out hsLable);
                    if (string.IsNullOrEmpty(hsLable))
                    {
                        hsLable = "";
                    }
                    // ListCsxm entries with hsLable "2" feed the sbccf column in the same way that
                    // ListQtxm feeds azgcf.
                    if (hsLable == "2")
                    {
                        rowsbccf += Convert.ToDecimal(string.IsNullOrEmpty(xm.DicData["fbfy_amount"]) ? "0" : xm.DicData["fbfy_amount"]);
                        sum_sbccf += Convert.ToDecimal(string.IsNullOrEmpty(xm.DicData["fbfy_amount"]) ? "0" : xm.DicData["fbfy_amount"]);
                    }
                }
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(rowsbccf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(rowdxgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(rowqt, 2).ToString(), 1, 1, 2, 5, tableContentFont);

                // index advances only after a row is written, so items removed by the filter leave
                // no gaps in the numbering.
                index++;
            }
            #endregion

            if (SqlConfig.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfDocument.NewFont(SqlConfig.ReportTableSum.Font, SqlConfig.ReportTableSum.FontSize, SqlConfig.ReportTableSum.FontStyle, SqlConfig.ReportTableSum.FontColor);
                pdfDocument.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                // The label uses sumFont, but these totals use tableContentFont and go through the
                // same MathRound call as the row cells.
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(sum_jzgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(sum_azgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(sum_sbccf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(sum_dxgcf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
                pdfDocument.AddTableCell(table, WriteCommon.MathRound(sum_qt, 2).ToString(), 1, 1, 2, 5, tableContentFont);
            }
            #endregion
            // Closes as BuildGroupedReport does: the table and the page break join the chapter
            // before the chapter is added to the document.
            chapter.Add(table);
            chapter.NewPage();
            pdfDocument.PdfDocument.Add(chapter);
        }
    }
}
