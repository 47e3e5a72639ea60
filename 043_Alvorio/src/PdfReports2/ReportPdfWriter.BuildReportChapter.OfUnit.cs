/*
 * Writes one report chapter as a PDF section with a centred title, a label followed by the unit
 * name from m.Mc, and a four-column table of fee items with an optional total row. For every child
 * of every group in m.ListJjcx it adds a heading row. Under that heading it lists the m.ListQtxm
 * entries that a DicDataReferenceFilter on that child matches, keeping only five Xmlb codes. One
 * running total is shared across all groups. The table is added to the section last, and a new
 * page follows it.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReportChapter(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 1, o);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // In iTextSharp an alignment of 1 means centred, so the title is centred.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase("项目建设单位：", s.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(m.Mc, s.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // These are relative column widths: of nine parts, the index column gets one, the name
            // column four, and the amount and remark columns two each.
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable pdfPTable = s.CreateTable(widths);
            // The first row is marked as a header, so iTextSharp repeats it when the table breaks
            // across pages.
            pdfPTable.HeaderRows = 1;
            s.AddTableCell(pdfPTable, "序号", 1, 1, 1, 5, font, null);
            s.AddTableCell(pdfPTable, p.ReportPrice.PriceTitle, 1, 1, 1, 5, font, null);
            s.AddTableCell(pdfPTable, "金额（元）", 1, 1, 1, 5, font, null);
            s.AddTableCell(pdfPTable, "备注", 1, 1, 1, 5, font, null);
            decimal num;
            // This total runs across every group and child and is never reset inside the loops.
            num = default(decimal);
            foreach (DataBaseInterFace.Model.QingBiaoData group in m.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData current in group.Children)
                {
                    // A fresh filter is made for each child, so the query below matches entries
                    // against this child only.
                    DicDataReferenceFilter filter = new DicDataReferenceFilter();
                    filter.Reference = current;
                    // The heading row fills only the name column, using the child's DataValue1;
                    // its other three cells stay empty.
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
                    s.AddTableCell(pdfPTable, filter.Reference.DicData["DataValue1"], 1, 1, 0, 5, font2, null);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
                    // Numbering restarts at 1 under each child heading: two children with three
                    // matching items each are numbered 1,2,3 and then 1,2,3.
                    int num2 = 1;
                    foreach (DataBaseInterFace.Model.QingBiaoData item in from d in m.ListQtxm
                                                                          where filter.MatchesDicData(d)
                                                                          select d)
                    {
                        // An item whose Xmlb is not one of these five codes gets no row and no
                        // number, and it is not counted in the total.
                        if (Array.IndexOf<string>(new string[]
                        {
                            "Fee1",
                            "Fee5",
                            "Fee6",
                            "Fee8",
                            "Fee9"
                        }, item.Xmlb) >= 0)
                        {
                            // Fee5 items are still listed and numbered but are left out of the
                            // total: a Fee1 of 100 and a Fee5 of 50 give a total of 100.
                            if (item.Xmlb != "Fee5")
                            {
                                num += item.Hj;
                            }
                            // The post-increment uses the current number for this row and moves
                            // the counter on for the next row.
                            int num3 = num2++;

                            s.AddTableCell(pdfPTable, num3.ToString(), 1, 1, 1, 5, font2, null);
                            s.AddAlignedTableCell(pdfPTable, item.Mc, 1, 1, 0, 5, font2, "left", null);
                            s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, font2, null);
                            s.AddAlignedTableCell(pdfPTable, item.DicData["DataValue1"], 1, 1, 0, 5, font2, "left", null);

                        }
                    }
                }
            }
            // The total is always computed, but its row is only written when IsPrint is set.
            if (p.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font3, null);
                s.AddTableCell(pdfPTable, "合计", 1, 1, 1, 5, font3, null);
                s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(num, 2).ToString()), 1, 1, 2, 5, font3, null);
                s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font3, null);
            }
            s.AddElementToSection(pdfPTable, section);
            // The new page keeps the next chapter's content off the page that ends this table.
            section.NewPage();
        }
    }
}
