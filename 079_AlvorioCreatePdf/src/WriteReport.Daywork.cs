/*
 * Writes one section into the PDF: a title, a project line and an eight-column table built from
 * the items of gc.ListQtxmEx whose DataType is EnumDataType.Jrg. Each item is drawn according to
 * its DicData["Lb"] value. Values "1" to "3" each get a header row, one row per child and a
 * subtotal row. Value "4" gets a single row. Every subtotal, and each "4" item's Hj, is added to
 * rgf for an optional grand total row. PdfCommon supplies the fonts, cells and section, and
 * WriteCommon formats and rounds the amounts.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 写计日工
        /// </summary>
        public static void WriteJrg(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Breaks to a new page before the section is created; the title, project line and
            // table are all added to ss rather than directly to the document.
            pdfCommon.NewPage(1);
            var ss = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            var p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            p.Alignment = Element.ALIGN_CENTER;
            ss.Add(p);

            // The project line joins the label phrase with a chunk holding gc.Mc followed by gc.Bh
            // in parentheses, so Mc "A" and Bh "01" give "A(01)". Both parts use 9-point 宋体
            // whatever the report's table fonts are.
            var t1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            var c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            t1.Add(c1);
            ss.Add(t1);

            //创建table
            var arr = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            // Header and content fonts come from the report settings, while the title and project
            // line use fixed fonts. The widths {1,4,2,2,2,2,2,2} give eight columns, with the name
            // column twice as wide as each of the last six and four times the first.
            var fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(arr);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spans.
            // That row is six single cells plus the nested table below, which counts as one row
            // although it holds two.
            table.HeaderRows = 1;
            // In every AddToCell call the second number is the column span, and each row's spans
            // must add up to exactly eight, otherwise later cells slide into the wrong columns.
            // The third number is 0, 1 or 2, matching iTextSharp's left, center and right
            // alignment values: names use 0 and amounts use 2.
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "实际数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "综合单价", 1, 1, 1, 5, fontHeader);

            arr = new float[] { 2, 2 };
            // The 合价 header is a two-column sub-table, with a title cell spanning both columns
            // above 暂定 and 实际. It is placed in the outer table across its last two columns.
            PdfPTable table1 = pdfCommon.CreatePDFTable(arr);
            pdfCommon.AddToCell(table1, "合价（元）", 1, 2, 1, 5, fontHeader);
            pdfCommon.AddToCell(table1, "暂定", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table1, "实际", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, table1, 1, 2);

            // Running grand total across all items with Lb "1" to "4", kept unrounded until the 总计
            // row.
            decimal rgf = 0;

            //列出分部工程
            foreach (var pCurrQt in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))
            {
                // These sums restart for each item, and only the one matching the item's Lb branch
                // is used.
                decimal rgfFbgc = 0;
                decimal clfFbgc = 0;
                decimal jxfFbgc = 0;

                // Lb is compared as a string, so a null value throws on ToString. Any value other
                // than "1" to "4" writes no rows and adds nothing to rgf.
                if (pCurrQt.DicData["Lb"].ToString() == "1")
                {
                    pdfCommon.AddToCell(table, pCurrQt.DicData["Xh"], 1, 1, 1, 5, fontContent);
                    // The parent row shows the item's own Hj in the 暂定 合价 column. The subtotal row
                    // after the children is the sum of the child Hj values instead, so the two
                    // differ if Hj is not that sum.
                    pdfCommon.AddToCell(table, pCurrQt.Mc, 1, 1, 0, 5, fontContent, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(pCurrQt.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);

                    #region 写人工
                    // Each child row holds Xh, name, unit, Sl under 暂定数量, a blank 实际数量, the unit
                    // price Dj, Hj under 暂定合价 and a blank 实际合价. The "2" and "3" branches repeat
                    // this layout with their own accumulators.
                    foreach (var item in pCurrQt.Children)
                    {
                        pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, fontContent, "");
                        pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontContent, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        rgfFbgc += item.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    }
                    // The label spans the first six columns, so the amount lands under 暂定 and the
                    // trailing blank fills 实际.
                    pdfCommon.AddToCell(table, "人工小计", 1, 6, 1, 5, fontContent);
                    rgf += rgfFbgc;
                    // Rounding here is for display only, because rgf has already received the
                    // unrounded sum. For example, two subtotals of 1.004 add 2.008 to rgf, and
                    // that total is rounded once in the total row instead of summing two rounded
                    // values.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfFbgc, 2).ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    #endregion
                }
                else if (pCurrQt.DicData["Lb"].ToString() == "2")
                {
                    pdfCommon.AddToCell(table, pCurrQt.DicData["Xh"], 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, pCurrQt.Mc, 1, 1, 0, 5, fontContent, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(pCurrQt.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);

                    #region 写材料表
                    foreach (var item in pCurrQt.Children)
                    {
                        pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, fontContent, "");
                        pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontContent, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        clfFbgc += item.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    }
                    pdfCommon.AddToCell(table, "材料小计", 1, 6, 1, 5, fontContent);
                    // Material subtotals also go into rgf, so the grand total covers every
                    // category.
                    rgf += clfFbgc;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfFbgc, 2).ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    #endregion
                }
                else if (pCurrQt.DicData["Lb"].ToString() == "3")
                {
                    pdfCommon.AddToCell(table, pCurrQt.DicData["Xh"], 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, pCurrQt.Mc, 1, 1, 0, 5, fontContent, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(pCurrQt.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    #region 写机械表
                    foreach (var item in pCurrQt.Children)
                    {
                        pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, fontContent, "");
                        pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontContent, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        jxfFbgc += item.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    }
                    pdfCommon.AddToCell(table, "机械小计", 1, 6, 1, 5, fontContent);
                    rgf += jxfFbgc;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfFbgc, 2).ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    #endregion
                    
                }
                else if (pCurrQt.DicData["Lb"].ToString() == "4")
                {
                    // Lb "4" has no child rows. It writes a single row whose text joins Xh and
                    // DicData["Mc"] (not the item's Mc property) with "、", spanning six columns.
                    pdfCommon.AddToCell(table, pCurrQt.DicData["Xh"] + "、" + pCurrQt.DicData["Mc"], 1, 6, 0, 5, fontContent, "");
                    // The item's own Hj is added directly, with no subtotal row.
                    rgf += pCurrQt.Hj;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(pCurrQt.Hj.ToString()), 1, 1, 2, 5, fontContent);//增加金额的符号,保留2位小数
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                }
            }
            // The 总计 row, in its own font, appears only when IsPrint is set; rgf is computed
            // either way.
            if (report.ReportTableSum.IsPrint)
            {
                var fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "总计", 1, 6, 1, 5, fontSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontSum);
            }
            // The table is added to the section only after the loop and the optional total row
            // have filled it.
            pdfCommon.AddInSection(table, ss);
            // Ends the section with a page break, so whatever is written after it starts on a
            // fresh page.
            ss.NewPage();
        }

        
    }
}
