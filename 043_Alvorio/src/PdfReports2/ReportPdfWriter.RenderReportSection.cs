/*
 * Renders one report section into the PDF as an eight-column table of ListQtxmEx rows, choosing
 * its layout from the "DWGCModel" value in reportData.DicData. Each branch follows the same order:
 * set page orientation, add a level-1 section under chapter, add the centered title and a 宋体 9pt
 * line ending with reportData.Mc, then build the table. The table gets one header row, one row per
 * filtered item and an optional footer row. The table is then appended to the section and a new
 * page is started. If "DWGCModel" matches neither value, nothing is written.
 */
using System.Linq;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using Resources;
using Alvorio.CreatePdf;


namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderReportSection(XmData projectData, ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            // The "汇总清单" layout takes its section name and title text from entry; the "单位清单"
            // branch below uses fixed text instead.
            if (reportData.DicData["DWGCModel"] == "汇总清单")
            {
                // Both branches pass the same orientation code 1.
                writer.SetPageOrientation(1);
                Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
                Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                section.Add(title);


                {
                    Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
                    Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);


                    // The opening text and reportData.Mc are created with separately made fonts of
                    // identical settings, so they render in one style on one line.
                    Phrase majorPhrase = new Phrase("（专业：", writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
                    Chunk majorChunk = new Chunk(reportData.Mc, writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
                    majorPhrase.Add(majorChunk);
                    section.Add(majorPhrase);



                    // Relative widths summing to 17. The name column gets 4/17, about 23.5% of the
                    // table width, and the number column 1/17, about 5.9%. The header row, each
                    // data row and the footer row all add exactly eight cells. Adding or dropping
                    // one cell shifts every later cell into the wrong column.
                    float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table = writer.CreateTable(widths);
                    // In iTextSharp, HeaderRows = 1 repeats the first row at the top of each page
                    // when the table breaks across pages.
                    table.HeaderRows = 1;

                    // The header cells are centered and use the same span and spacing arguments as
                    // the data cells.
                    writer.AddTableCell(table, "序号", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "工程名称", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "总造价(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "造价(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "人工费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "安全文明施工措施费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "规费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "建筑面积(㎡)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    // The counter numbers only rows that pass the filter. The post-increment
                    // prints the current value first, so the first item shows "1" and the second
                    // "2".
                    int row = 1;
                    // Only items whose "QTXMModel" is "按建筑面积" are listed. If none match, the table
                    // holds just the header row and, if enabled, the footer row.
                    foreach (QingBiaoData item in reportData.ListQtxmEx.Where(tx => tx.DicData["QTXMModel"] == "按建筑面积"))
                    {
                        writer.AddTableCell(table, (row++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentFont);
                        // The name cell joins two fields with a hyphen. For example, "A" and "B"
                        // give "A-B". Every formatted cell in the row passes the same format
                        // argument, returned by the DecryptPayloadText(26516) call.
                        writer.AddFormattedTableCell(table, item.DicData["Z_XMMC"] + "-" + item.DicData["Z_YSNLX"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_JZMJ"], 1, 1, Element.ALIGN_CENTER, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        // Only these two fields go through WriteCommon.ConvertToJe and are
                        // right-aligned. The remaining value cells use AddFormattedTableCell with
                        // alignment 0.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Z_XMZYSJZ"]), 1, 1, Element.ALIGN_RIGHT, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Z_XMZZJ"]), 1, 1, Element.ALIGN_RIGHT, 5, contentFont);
                        writer.AddFormattedTableCell(table, item.DicData["Z_QDZJ"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_RGF"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_AQWMSGCSF"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));

                        
                    }

                    // The footer row is written only when entry.ReportTableSum.IsPrint is set. It
                    // puts the "合  计" label in column two in its own font and leaves the other
                    // seven cells empty; no totals are computed here.
                    if (entry.ReportTableSum.IsPrint)
                    {
                        Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "合  计", 1, 1, Element.ALIGN_CENTER, 5, sumFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);

                    }

                    // The table is appended only after all rows are added, so the section reads
                    // title, specialty line, table. NewPage then starts a fresh page after the
                    // table.
                    writer.AddElementToSection(table, section);
                    section.NewPage();

                }
                // Ends the method after the "汇总清单" layout so the second layout is not also
                // rendered.
                return;
            }
            // This layout repeats the one above with three differences: the fixed section name and
            // title "其他项目表", a different column-two header, and the filter value "未按建筑面积". Items
            // with any other "QTXMModel" value appear in neither layout.
            if (reportData.DicData["DWGCModel"] == "单位清单")
            {
                writer.SetPageOrientation(1);
                Section section = writer.AddSection2("其他项目表", 1, chapter);
                Paragraph title = new Paragraph("其他项目表", writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                section.Add(title);


                {
                    Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
                    Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

                    Phrase majorPhrase = new Phrase("（专业：", writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
                    Chunk majorChunk = new Chunk(reportData.Mc, writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
                    majorPhrase.Add(majorChunk);
                    section.Add(majorPhrase);

                    float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table = writer.CreateTable(widths);
                    table.HeaderRows = 1;

                    writer.AddTableCell(table, "序号", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "单项工程名字", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "总造价(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "造价(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "人工费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "安全文明施工措施费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "规费(元)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);
                    writer.AddTableCell(table, "建筑面积(㎡)", 1, 1, Element.ALIGN_CENTER, 5, headerFont);

                    int row = 1;
                    // Items are numbered from 1 again, separately from the other layout.
                    foreach (QingBiaoData item in reportData.ListQtxmEx.Where(tx => tx.DicData["QTXMModel"] == "未按建筑面积"))
                    {
                        writer.AddTableCell(table, (row++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentFont);
                        writer.AddFormattedTableCell(table, item.DicData["Z_XMMC"] + "-" + item.DicData["Z_YSNLX"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_JZMJ"], 1, 1, Element.ALIGN_CENTER, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Z_XMZYSJZ"]), 1, 1, Element.ALIGN_RIGHT, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Z_XMZZJ"]), 1, 1, Element.ALIGN_RIGHT, 5, contentFont);
                        writer.AddFormattedTableCell(table, item.DicData["Z_QDZJ"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_RGF"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddFormattedTableCell(table, item.DicData["Z_AQWMSGCSF"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                    }

                    // This footer row has the same eight-cell shape as the footer above and is
                    // shown only when IsPrint is set.
                    if (entry.ReportTableSum.IsPrint)
                    {
                        Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "合  计", 1, 1, Element.ALIGN_CENTER, 5, sumFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);

                    }
                    // The table is attached and a new page is started, as in the first layout; no
                    // return is needed because the method ends here.
                    writer.AddElementToSection(table, section);
                    section.NewPage();
                }

            }
        }



    }
}
