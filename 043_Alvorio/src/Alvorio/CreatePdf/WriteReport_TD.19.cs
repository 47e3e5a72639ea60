/*
 * Builds report pages in a PDF with iTextSharp from project data and a Report layout. GetChild
 * searches a QingBiaoData tree by Mc, and writeline adds amount cells to a table row. The two
 * WritePDF_BZ overloads fetch ReportData rows through ReportDataCommon.GetReportData. For each row
 * they write a centred title, a project-name line, the table built by
 * ReportDataCommon.CreatePDFTable and optional right-aligned end text. The project overload adds
 * its chapter to pdfCommon.document itself, while the unit-project overload only fills a section
 * created under the caller's chapter.
 */
using System.Collections.Generic;
using DataBaseInterFace.Services;
using DataBaseInterFace.Model;
using DataBaseInterFace.Datebase;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    class WriteReport_TD//报告生成类（写数据）
    {
        /// <summary>
        /// Searches depth-first in pre-order: the node itself wins, then each child subtree in
        /// order, and null comes back if nothing matches. For example, with root A having children
        /// B (with child D) and C, a search for D visits A, B, D and returns before C is reached.
        /// </summary>
        public static QingBiaoData GetChild(QingBiaoData ch, string mc)//获得数据列表中指定名称的值
        {
            if (ch.Mc == mc)
            {
                return ch;
            }

            foreach (var c in ch.Children)
            {
                var re = GetChild(c, mc);
                if (re != null)
                {
                    return re;
                }
            }

            return null;
        }

        /// <summary>
        /// Each name in strs is matched only against the direct children of dwgczb, so cells come
        /// out in the order of strs. Each child whose Mc equals the name adds one cell holding
        /// DicData[str10] passed through ConvertToJe.
        /// </summary>
        public static void writeline(string[] strs, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8, string str9, string str10, QingBiaoData dwgczb, PdfCommon pdfCommon, PdfPTable table, Font tableContentFont)
        {
            foreach (var str in strs)
            {
                foreach (QingBiaoData mc1 in dwgczb.Children)
                {
                    // Names equal to str1 through str6 use 2 as the second numeric argument of
                    // AddToCell. This check runs first, so it takes precedence over the str7 to
                    // str9 group.
                    if (str == str1 || str == str2 || str == str3 || str == str4 || str == str5 || str == str6)
                    {
                        if (mc1.Mc == str)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(mc1.DicData[str10]), 1, 2, 1, 5, tableContentFont);
                            // Skips to the next child so the general branch below does not add a
                            // second cell for the same match.
                            continue;
                        }
                    }
                    if (str == str7 || str == str8 || str == str9)
                    {
                        if (mc1.Mc == str)
                        {
                            // Names equal to str7 through str9 use 3 for the same argument.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(mc1.DicData[str10]), 1, 3, 1, 5, tableContentFont);
                            continue;
                        }
                    }

                    // Any other matching name gets one cell with 1 for that argument.
                    if (mc1.Mc == str)
                    {
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(mc1.DicData[str10]), 1, 1, 1, 5, tableContentFont);
                    }
                }
            }
        }

        public static void WritePDF_BZ(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)//报告（备注）,独立标段
        {
            // GetReportData must return a List<ReportData>, because the as cast yields null for
            // any other type.
            var reportDatas = ReportDataCommon.GetReportData(xm,report) as List<ReportData>;
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter,true);
            var smtFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            var headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (var reportData in reportDatas)
            {
                var titleStr = report.ReportTitle.Title;
                // TitleEx is joined to the front of the title with no separator, so TitleEx "A"
                // and title "Report" give "AReport".
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    titleStr = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                var title = new Paragraph(titleStr, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                chapter.Add(title);
                chapter.Add(new Paragraph("\n", smtFont));
                chapter.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc, smtFont));
                chapter.Add(new Paragraph("\n", smtFont));
                // CreatePDFTable receives the chapter, so the table lands after the name line and
                // before any end text.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);
                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    var strEndTextParagraph = new Paragraph("\n" + reportData.DicData["EndText"], smtFont);
                    strEndTextParagraph.Alignment = Element.ALIGN_RIGHT;
                    chapter.Add(strEndTextParagraph);
                }

                // Adds the chapter to the document once per row, and NewPage then starts the next
                // row's content on a fresh page.
                pdfCommon.document.Add(chapter);
                chapter.NewPage();
            }
        }
        /// <summary>
        /// The section is created at depth 1 under chap and is not added to pdfCommon.document
        /// here. The name line adds Bh in parentheses, so Mc "X" with Bh "01" gives "工程名称：X(01)".
        /// </summary>
        public static void WritePDF_BZ(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)//报单位工程
        {
            var reportDatas = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateSection(report.ReportChapter,1,chap);
            var smtFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            var headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (var reportData in reportDatas)
            {
                var titleStr = report.ReportTitle.Title;
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    titleStr = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                var title = new Paragraph(titleStr, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                chapter.Add(title);
                chapter.Add(new Paragraph("\n", smtFont));
                chapter.Add(new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")", smtFont));
                chapter.Add(new Paragraph("\n", smtFont));
                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);
                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    var strEndTextParagraph = new Paragraph("\n" + reportData.DicData["EndText"], smtFont);
                    strEndTextParagraph.Alignment = Element.ALIGN_RIGHT;
                    chapter.Add(strEndTextParagraph);
                }
                // Puts a page break between rows inside the section, and the loop has no
                // document.Add.
                chapter.NewPage();
            }
        }
    }
}
