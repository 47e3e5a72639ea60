/*
 * Builds one PDF section holding a six-column table filled from the row elements that
 * `globalCache.doc_temp` holds under `QD_SEGMENTLIST[@fllx='1']`. `WriteCsxm1` adds a title and a
 * label line to a new section, gets the header-only table from `CreateSummaryTable`, and then
 * scans the same row list twice. The first pass takes rows whose `dlm1` is "工料机合计" and the second
 * takes rows whose `dlm1` is "专业工程暂估价", each group under its own label row. Font and cell output
 * go through the shared `pdfGenerate` object, so each `SetFont` call must come before the cells it
 * styles. A decimal total gathered in both passes fills the closing row, and then the table is
 * placed in the section and a new page starts.
 */
using System;
using System.Xml;

using Alvorio.ZTB;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
public partial class ReportSectionWriter
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate) {
        // Style 1 here is used for the header cells only, so the caller must set the font again
        // before it writes body cells.
        pdfGenerate.SetFont("微软雅黑", 9f, 1);
        // These are relative widths that add up to 15 parts, so the first column gets 1/15 of the
        // table width and the second gets 4/15.
        float[] widths = new float[] {
            1f,
            4f,
            2f,
            2f,
            3f,
            3f
        };
        PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
        // In iTextSharp, `HeaderRows = 1` repeats the first row at the top of each page the table
        // runs onto.
        table.HeaderRows = 1;
        pdfGenerate.AddToCell2("序号");
        pdfGenerate.AddToCell2("工程量清单项目名称");
        pdfGenerate.AddToCell2("暂估价（元）");
        pdfGenerate.AddToCell2("合同价（元）");
        widths = new float[] {
            2f,
            2f
        };
        // This two-column inner table fills the last header cell. Its first cell spans both inner
        // columns and the next two cells sit side by side beneath it.
        PdfPTable adjustTable = pdfGenerate.CreatePDFTable(widths);
        adjustTable.AddCell(pdfGenerate.CreateCell2("调整理由", 1, 2));
        adjustTable.AddCell(pdfGenerate.CreateCell2("调增"));
        adjustTable.AddCell(pdfGenerate.CreateCell2("调减"));
        // The inner table goes in as one cell with the span arguments 1, 2, which brings the
        // header to six columns next to the four single cells before it.
        pdfGenerate.AddToCell2(adjustTable, 1, 2);
        // Only the header is filled here, and the caller appends every body row.
        return table;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache) {
        XmlNodeList rows;
        Section section = pdfGenerate.CreateSection("合同价款调增（减）汇总表", 1, globalCache.chap);
        pdfGenerate.SetFont("微软雅黑", 18f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "合同价款调增（减）汇总表"), section);
        pdfGenerate.SetFont("微软雅黑", 9f);
        Phrase phrase = pdfGenerate.CreatePhrase("标段(项目名称):");
        Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
        PdfPTable table = CreateSummaryTable(pdfGenerate);
        pdfGenerate.SetFont("微软雅黑", 9f);
        // The row list is selected once and scanned by both loops below. If it is empty, the table
        // holds only the two label rows and a closing total of 0.
        rows = globalCache.doc_temp.SelectNodes(".//QD_SEGMENTLIST[@fllx='1']/rows/row");
        decimal adjustAmount;
        // `total` accumulates across both loops. `adjustAmount` and `contractAmount` are
        // reassigned from each row before they are used.
        adjustAmount = default(decimal);
        decimal contractAmount;
        contractAmount = default(decimal);
        decimal total;
        total = default(decimal);
        // Each row, label rows included, writes exactly six cells so it lines up with the six
        // column widths. A row with a different count would shift every later cell.
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2_Left("暂估价:", 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        for (int i = 0; i < rows.Count; i++) {
            XmlNode node = rows[i];
            XmlElement row = (XmlElement) node;
            // Declared for each row, so a row with a zero adjustment amount shows a ratio of 0.
            decimal ratio = default(decimal);
            if (row.GetAttribute("dlm1") == "工料机合计") {
                // When `fladdorsubtract` is "1" or "调增", the row shows its `clf_tj_tiaojiejine`
                // amount and leaves the last two columns blank. Its amounts are not parsed and not
                // added to `total`.
                if (row.GetAttribute("fladdorsubtract") == "1" || row.GetAttribute("fladdorsubtract") == "调增") {
                    pdfGenerate.AddToCell2(row.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(row.GetAttribute("clf_tj_tiaojielixi"), 1, 1);
                    pdfGenerate.AddToCell2(row.GetAttribute("dlf_je"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("clf_tj_tiaojiejine")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else {
                    // `IndexOf` returns -1 when "合计" is absent from `序号`, so this branch handles
                    // ordinary rows. Rows whose `序号` contains "合计" go to the else branch.
                    if (row.GetAttribute("序号").IndexOf("合计") < 0) {
                        pdfGenerate.AddToCell2(row.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(row.GetAttribute("clf_tj_tiaojielixi"), 1, 1);
                        pdfGenerate.AddToCell2(row.GetAttribute("dlf_je"));
                        // An empty attribute is read as "0". A non-numeric value makes
                        // `Convert.ToDecimal` throw a `FormatException`, which ends the whole
                        // section.
                        adjustAmount = System.Convert.ToDecimal(row.GetAttribute("clf_tj_tiaojiejine") == "" ? "0" : row.GetAttribute("clf_tj_tiaojiejine"));
                        contractAmount = System.Convert.ToDecimal(row.GetAttribute("clf_tj_hetongjine") == "" ? "0" : row.GetAttribute("clf_tj_hetongjine"));
                        if (adjustAmount != decimal.Zero) {
                            // For example, with `contractAmount` at 1500 and `adjustAmount` at
                            // 1200, `ratio` is 1.25. When `adjustAmount` is 0, the division is
                            // skipped and the ratio stays 0.
                            ratio = contractAmount / adjustAmount;
                        }
                        // Only this branch and its counterpart in the second loop add to `total`,
                        // so rows whose `序号` contains "合计" are shown but never summed.
                        total = total + contractAmount;
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("clf_tj_tiaojiejine")), 1, 1);
                        // `ratio` is rounded to two places with midpoint values moving away from
                        // zero, so 2.005 becomes 2.01 and -2.005 becomes -2.01. The result is then
                        // formatted like the money columns.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("clf_tj_hetongjine")), 1, 1);
                    }
                    else {
                        // These rows get the same six cells and ratio as ordinary rows, but their
                        // contract amount is left out of `total`.
                        pdfGenerate.AddToCell2(row.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(row.GetAttribute("clf_tj_tiaojielixi"), 1, 1);
                        pdfGenerate.AddToCell2(row.GetAttribute("dlf_je"));
                        adjustAmount = System.Convert.ToDecimal(row.GetAttribute("clf_tj_tiaojiejine") == "" ? "0" : row.GetAttribute("clf_tj_tiaojiejine"));
                        contractAmount = System.Convert.ToDecimal(row.GetAttribute("clf_tj_hetongjine") == "" ? "0" : row.GetAttribute("clf_tj_hetongjine"));
                        if (adjustAmount != decimal.Zero) {
                            ratio = contractAmount / adjustAmount;
                        }
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("clf_tj_tiaojiejine")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("clf_tj_hetongjine")), 1, 1);
                    }
                }
            }
        }
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2_Left("专业工程暂估", 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        // The second pass runs over the same list in document order, so these rows print after
        // every row of the first group, whatever their position in the XML.
        for (int j = 0; j < rows.Count; j++) {
            XmlElement specialRow = (XmlElement) rows[j];
            // `ratio` is reset for each row so that a zero adjustment here does not show the ratio
            // of an earlier row.
            decimal ratio = default(decimal);
            if (specialRow.GetAttribute("dlm1") == "专业工程暂估价") {
                if (specialRow.GetAttribute("序号").IndexOf("合计") < 0) {
                    pdfGenerate.AddToCell2(specialRow.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(specialRow.GetAttribute("clf_tj_tiaojielixi"), 1, 1);
                    pdfGenerate.AddToCell2(specialRow.GetAttribute("dlf_je"));
                    adjustAmount = System.Convert.ToDecimal(specialRow.GetAttribute("clf_tj_tiaojiejine") == "" ? "0" : specialRow.GetAttribute("clf_tj_tiaojiejine"));
                    contractAmount = System.Convert.ToDecimal(specialRow.GetAttribute("clf_tj_hetongjine") == "" ? "0" : specialRow.GetAttribute("clf_tj_hetongjine"));
                    if (adjustAmount != decimal.Zero) {
                        ratio = contractAmount / adjustAmount;
                    }
                    total = total + contractAmount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(specialRow.GetAttribute("clf_tj_tiaojiejine")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(specialRow.GetAttribute("clf_tj_hetongjine")), 1, 1);
                }
                else {
                    pdfGenerate.AddToCell2(specialRow.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(specialRow.GetAttribute("clf_tj_tiaojielixi"), 1, 1);
                    pdfGenerate.AddToCell2(specialRow.GetAttribute("dlf_je"));
                    adjustAmount = System.Convert.ToDecimal(specialRow.GetAttribute("clf_tj_tiaojiejine") == "" ? "0" : specialRow.GetAttribute("clf_tj_tiaojiejine"));
                    contractAmount = System.Convert.ToDecimal(specialRow.GetAttribute("clf_tj_hetongjine") == "" ? "0" : specialRow.GetAttribute("clf_tj_hetongjine"));
                    if (adjustAmount != decimal.Zero) {
                        ratio = contractAmount / adjustAmount;
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(specialRow.GetAttribute("clf_tj_tiaojiejine")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(specialRow.GetAttribute("clf_tj_hetongjine")), 1, 1);
                }
            }
        }
        // In the closing row, the first five cells hold only a text label and the rounded `total`
        // goes in the sixth column. For example, contract amounts of 1000.125 and 200 give
        // 1200.125, which prints as 1200.13.
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("火灾自动报警系统");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        // The table is added only after all rows are written. `NewSectionPage` is called last so
        // that the next content starts on a fresh page.
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }
}
}
