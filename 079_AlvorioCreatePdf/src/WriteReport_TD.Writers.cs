/*
 * Builds report pages with iTextSharp from report data. A recursive lookup finds a node by its Mc
 * value in a QingBiaoData tree, and a row writer emits one amount cell per matching child, with a
 * numeric argument picked by which name group the child matches. Two WritePDF_BZ overloads turn
 * each ReportData item into a centred title, a project-name line, a table from
 * ReportDataCommon.CreatePDFTable and optional right-aligned closing text. The project overload
 * adds its chapter to the document after each item; the Dwgc overload writes into a section under
 * the caller's chapter and never adds anything to the document itself.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Depth-first search that checks the node itself before its children and returns the first
        /// match, or null when no node in the subtree has that Mc. Every visited node needs a
        /// non-null Children collection, because foreach over null throws.
        /// </summary>
        public static QingBiaoData GetChild(QingBiaoData ch, string mc)
        {
            if (ch.Mc == mc)
            {
                return ch;
            }
            else
            {
                foreach (QingBiaoData chiren in ch.Children)
                {
                    QingBiaoData ren = GetChild(chiren, mc);
                    // A null result only means this branch had no match, so the search goes on to
                    // the next sibling.
                    if (ren != null)
                    {
                        return ren;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// For each name in strs, in order, every direct child of dwgczb whose Mc equals it gets a
        /// cell holding its DicData[str10] value formatted by ConvertToJe. Two children with the
        /// same Mc produce two cells.
        /// </summary>
        public static void writeline(string[] strs, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8, string str9, string str10, QingBiaoData dwgczb, PdfCommon pdfCommon, PdfPTable table, Font tableContentFont)
        {
            foreach (string a in strs)
            {
                foreach (QingBiaoData child in dwgczb.Children)
                {
                    // Names equal to one of str1–str6 use 2 as the second numeric argument. A name
                    // that also equals one of str7–str9 still gets 2, because this check runs
                    // first.
                    if (a == str1 || a == str2 || a == str3 || a == str4 || a == str5 || a == str6)
                    {
                        if (child.Mc == a)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData[str10]), 1, 2, 1, 5, tableContentFont);
                            // The continue stops the later checks from adding a second cell for
                            // the same child.
                            continue;
                        }
                    }
                    if (a == str7 || a == str8 || a == str9)
                    {

                        if (child.Mc == a)
                        {
                            // Names in the str7–str9 group use 3 in the same position.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData[str10]), 1, 3, 1, 5, tableContentFont);
                            continue;
                        }
                    }
                    // Any other name listed in strs uses 1.
                    if (child.Mc == a)
                    {
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData[str10]), 1, 1, 1, 5, tableContentFont);
                    }
                }
            }
        }

        public static void WritePDF_BZ(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The loop below needs GetReportData to return a List<ReportData>; the as cast gives
            // null for any other type.
            List<ReportData> datas = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;
            pdfCommon.NewPage();

            var chap = pdfCommon.CreateChapter(report.ReportChapter);
            Font xmFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);

            var tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (var reData in datas)
            {
                //Create Title Chapter
                string title = report.ReportTitle.Title;

                // TitleEx is prepended with no separator. For example, "A" plus a title "Report"
                // gives "AReport".
                if (reData.DicData != null && reData.DicData.ContainsKey("TitleEx"))
                {
                    title = reData.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                var p1 = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

                p1.Alignment = Element.ALIGN_CENTER;

                chap.Add(p1);

                //add xm
                chap.Add(new Paragraph("\n", xmFont));
                // The project name from xm.Xmxx.Mc sits between two blank paragraphs.
                chap.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc, xmFont));
                chap.Add(new Paragraph("\n", xmFont));

                ReportDataCommon.CreatePDFTable(report, pdfCommon, reData, chap);

                // A leading newline puts the closing text below the table.
                if (reData.DicData != null && reData.DicData.ContainsKey("EndText"))
                {
                    var pend = new Paragraph("\n" + reData.DicData["EndText"], xmFont);
                    pend.Alignment = Element.ALIGN_RIGHT;
                    chap.Add(pend);
                }

                // The same chapter object is added again after every item.
                pdfCommon.document.Add(chap);
                // Marks a page break so the next item starts on a fresh page.
                chap.NewPage();
            }
        }

        /// <summary>
        /// Works like the project overload, but for one Dwgc it writes into a level-1 section
        /// created under chap.
        /// </summary>
        public static void WritePDF_BZ(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            List<ReportData> datas = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage();

            var chap1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Font xmFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);

            var tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (var reData in datas)
            {
                //Create Title Chapter
                string title = report.ReportTitle.Title;

                if (reData.DicData != null && reData.DicData.ContainsKey("TitleEx"))
                {
                    title = reData.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                var p1 = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

                p1.Alignment = Element.ALIGN_CENTER;

                chap1.Add(p1);

                //add xm
                chap1.Add(new Paragraph("\n", xmFont));
                // The number follows the name in brackets, so Mc "X" with Bh "01" gives
                // "工程名称：X(01)".
                chap1.Add(new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")", xmFont));
                chap1.Add(new Paragraph("\n", xmFont));

                ReportDataCommon.CreatePDFTable(report, pdfCommon, reData, chap1);

                if (reData.DicData != null && reData.DicData.ContainsKey("EndText"))
                {
                    var pend = new Paragraph("\n" + reData.DicData["EndText"], xmFont);
                    pend.Alignment = Element.ALIGN_RIGHT;
                    chap1.Add(pend);
                }

                // Page break between items inside the section.
                chap1.NewPage();
            }
        }
    }
}
