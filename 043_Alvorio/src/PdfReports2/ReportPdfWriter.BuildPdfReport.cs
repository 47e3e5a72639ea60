/*
 * Renders a fee summary table into the PDF for one project, choosing one of two layouts from the
 * project's "xmfl" classification. Both layouts follow the same path. Each switches orientation,
 * opens a chapter with a centred title and a project-name line, and builds a two-level header
 * whose right part is a nested table. It then writes one row per unit-project whose Ejlb is "取费",
 * optionally appends a totals row, then adds a page break and hands the chapter to p's document. A
 * classification that matches neither string adds nothing.
 */
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
		/// <summary>
		/// Takes project data m, report styling o and writer p; every font except the project-name
		/// line comes from one of o's style entries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		 public static void BuildPdfReport(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            // Exact string comparison; this layout has seven columns: submitted, deducted, reduced
            // and increased amounts after the cost column.
            if (m.Xmxx.DicData["xmfl"] == "公民用建筑")
            {
                p.SetOrientation(1);
                //单项取费表
                Chapter chapter = p.CreateChapter("工程项目取费表", true);
                Paragraph paragraph5 = new Paragraph("分部分项工程取费", p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                // Alignment 1 is iText's centre alignment.
                paragraph5.Alignment = 1;
                chapter.Add(paragraph5);
                // The label and the project name share one phrase, so they print on the same line
                // in the same fixed 9pt font.
                Phrase phrase33 = new Phrase("工程名称：", p.CreateFont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk8 = new Chunk(m.Xmxx.Mc, p.CreateFont("宋体", 9f, 0, Color.BLACK));
                phrase33.Add(chunk8);
                chapter.Add(phrase33);
                // Relative widths for seven columns: three plain header cells plus the four
                // columns under the nested header.
                float[] widths21 = new float[7]
                {
                    1f,
                    5f,
                    3f,
                    3f,
                    3f,
                    3f,
                    3f
                };
                Font ft = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                Font ft1 = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                PdfPTable pdfPTable2 = p.CreateTable(widths21);
                p.AddTableCell(pdfPTable2, "序号", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable2, "工程名称", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable2, "工程造价", 1, 1, 1, 5, ft, null);
                // Nested header: its first cell spans all four columns as a caption, and the next
                // four label the amount columns. Placing it under the outer table's last four
                // columns lines the two-level header up with the seven cells of each data row.
                PdfPTable pdfPTable3 = p.CreateTable(new float[4] { 2f, 2f, 2f, 2f });
                p.AddTableCell(pdfPTable3, "审核费用", 1, 4, 1, 5, ft, null);
                p.AddTableCell(pdfPTable3, "送审费用", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable3, "扣除费用", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable3, "核减费用", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable3, "核增费用", 1, 1, 1, 5, ft, null);
                p.AddElementCell(pdfPTable2, pdfPTable3, 1, 4);

                // Running totals for the sum row: szfy sums Zzj, shfy the szje entries, the others
                // the entries named in their comments.
                decimal szfy = 0;
                decimal shfy = 0;
                decimal hjfy = 0;//核减费用
                decimal hzfy = 0;//核增费用
                decimal kcfy = 0;//扣除费用

                // Row numbers start at 1; the post-increment prints the current value, then
                // advances, giving 1, 2, 3 and so on.
                int i = 1;
                // Each row writes exactly seven cells in header order, which keeps the table
                // aligned. Rows not tagged "取费" are skipped; if none match, the table holds only
                // the header and, if printed, a totals row of zeros.
                foreach (DataBaseInterFace.Model.Dwgc r in m.gGcList.Where(x => x.Ejlb == "取费"))
                {
                    p.AddTableCell(pdfPTable2, (i++).ToString(), 1, 1, 1, 5, ft1, null);
                    p.AddAlignedCell(pdfPTable2, r.Mc, 1, 1, 0, 5, ft1, "Left");
                    // Zzj is numeric, so it is turned into a string before ConvertToJe; the
                    // DicData entries are passed as they are.
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.Zzj.ToString()), 1, 1, 2, 5, ft1, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["szje"]), 1, 1, 2, 5, ft1, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["kcje"]), 1, 1, 2, 5, ft1, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["hjje"]), 1, 1, 2, 5, ft1, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["hzje"]), 1, 1, 2, 5, ft1, null);

                    // Example: rows with Zzj 100 and 250.5 leave szfy at 350.5, later printed
                    // through ConvertToJe("350.5").
                    szfy += r.Zzj;
                    shfy += WriteCommon.ConvertToDecimal(r.DicData["szje"]);
                    hzfy += WriteCommon.ConvertToDecimal(r.DicData["hzje"]);
                    hjfy += WriteCommon.ConvertToDecimal(r.DicData["hjje"]);
                    kcfy += WriteCommon.ConvertToDecimal(r.DicData["kcje"]);
                }
                // The totals row is optional. When printed, it also has seven cells: a blank
                // serial cell, the label, then the five sums in row order.
                if (o.ReportTableSum.IsPrint)
                {
                    Font ft22 = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, "合计:", 1, 1, 1, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(szfy.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(shfy.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(kcfy.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(hjfy.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(hzfy.ToString()), 1, 1, 2, 5, ft22, null);
                }

                chapter.Add(pdfPTable2);

                // Appends a page break at the end of the chapter; the chapter is given to the
                // document only after all of its content is in place.
                chapter.NewPage();
                p.PdfDocument.Add(chapter);
            }
            else if (m.Xmxx.DicData["xmfl"] == "附属或单体建筑")
            {
                p.SetOrientation(1);

                //单项取费表
                Chapter chapter = p.CreateChapter("工程项目取费表", true);
                Paragraph paragraph5 = new Paragraph("分部分项工程取费", p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                paragraph5.Alignment = 1;
                chapter.Add(paragraph5);
                Phrase phrase33 = new Phrase("工程名称：", p.CreateFont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk8 = new Chunk(m.Xmxx.Mc, p.CreateFont("宋体", 9f, 0, Color.BLACK));
                phrase33.Add(chunk8);
                chapter.Add(phrase33);
                // Five relative widths: three plain header cells plus the two columns under the
                // nested header.
                float[] widths21 = new float[5]
                {
                    1f,
                    5f,
                    3f,
                    3f,
                    3f
                };
                Font ft = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                Font ft1 = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                
                PdfPTable pdfPTable2 = p.CreateTable(widths21);
                p.AddTableCell(pdfPTable2, "序号", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable2, "工程名称", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable2, "工程造价", 1, 1, 1, 5, ft, null);

                // Same two-level header, two columns wide: a caption spanning both, then one label
                // per column.
                PdfPTable pdfPTable4 = p.CreateTable(new float[2] { 2f, 2f });
                p.AddTableCell(pdfPTable4, "审核费用", 1, 2, 1, 5, ft, null);
                p.AddTableCell(pdfPTable4, "核减费用", 1, 1, 1, 5, ft, null);
                p.AddTableCell(pdfPTable4, "审核费用", 1, 1, 1, 5, ft, null);

                // The span of 2 matches the nested table's two columns, so header and data rows
                // have five cells each.
                p.AddElementCell(pdfPTable2, pdfPTable4, 1, 2);

                // gczj totals Zzj, szfy totals the hjje entries and shfy the hzje entries, in the
                // order the row cells print them.
                decimal gczj = 0;//工程造价
                decimal szfy = 0;
                decimal shfy = 0;

                int i = 1;
                foreach (DataBaseInterFace.Model.Dwgc r in m.gGcList.Where(x => x.Ejlb == "取费"))
                {
                    p.AddTableCell(pdfPTable2, (i++).ToString(), 1, 1, 1, 5, ft1, null);
                    p.AddAlignedCell(pdfPTable2, r.Mc, 1, 1, 0, 5, ft1, "Left");
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.Zzj.ToString()), 1, 1, 2, 5, ft1, null);
                    // Only hjje and hzje are shown in this layout, in that order, under the two
                    // nested header labels.
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["hjje"]), 1, 1, 2, 5, ft1, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(r.DicData["hzje"]), 1, 1, 2, 5, ft1, null);
                   
                    gczj += r.Zzj;
                    szfy +=WriteCommon.ConvertToDecimal( r.DicData["hjje"]);
                    shfy += WriteCommon.ConvertToDecimal(r.DicData["hzje"]);
                }
                // The totals row has five cells to match: blank, label, then the three sums.
                if (o.ReportTableSum.IsPrint)
                {
                    Font ft22 = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, "合计:", 1, 1, 1, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(gczj.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(szfy.ToString()), 1, 1, 2, 5, ft22, null);
                    p.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(shfy.ToString()), 1, 1, 2, 5, ft22, null);
                }
                chapter.Add(pdfPTable2);
                // As in the first layout, the page break goes in before the chapter is handed to
                // the document.
                chapter.NewPage();
                p.PdfDocument.Add(chapter);
            }
        }
    }
}
