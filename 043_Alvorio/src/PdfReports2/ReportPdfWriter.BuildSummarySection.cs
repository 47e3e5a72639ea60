/*
 * Builds two report sections into an iTextSharp chapter through the PdfReportWriter helper: a
 * summary section holding one eight-column table, and a detail section holding one fifteen-column
 * table per selected item. Both methods open a section under the given chapter with AddSection2,
 * add a centered title and a heading line built from data.Mc and data.Bh, fill their tables, and
 * end with NewPage. Summary rows come from ListQtxmEx and each item's Children, while detail
 * tables come from ListFbfx followed by ListCsxm. Only items whose IsSg is true are written, and
 * table fonts come from the ReportEntry settings.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;   //导入itextsharp类库
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
     internal partial class ReportPdfWriter  
    {     
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it always runs as its own frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildSummarySection(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer) {
            writer.lxofETHI4S(1);
            iTextSharp.text.Section section1 = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // The title text comes from entry.ReportTitle, but its font is fixed here (size 18,
            // style 1, black) rather than read from the title settings, unlike BuildDetailSection.
            iTextSharp.text.Paragraph p1 = new iTextSharp.text.Paragraph(entry.ReportTitle.Title, writer.hinf9qYtcN(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 18, 1, Alvorio.CreatePdf.Color.BLACK));
   
            // Alignment 1 is iText's centered alignment.
            p1.Alignment = 1;
            section1.Add(p1);

            // The decoded prefix and the appended chunk with data.Mc and data.Bh share one 9-point
            // black font, so they read as a single heading line.
            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.hinf9qYtcN(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(data.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(17068), writer.hinf9qYtcN(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            section1.Add(phrase);
   


            // Eight width entries, with the second four times the first. Every row written below
            // is built to fill exactly eight slots, so the cell counts and spans must keep adding
            // up to eight.
            float[] fs = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f ,2f};
            // Header cells use font1 and body cells use font2, both built from the entry's table
            // settings.
            Font font1 = writer.hinf9qYtcN(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.hinf9qYtcN(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            iTextSharp.text.pdf.PdfPTable table1 = writer.CreateTable(fs);
            // HeaderRows = 1 makes iText repeat the first row on every page the table spans. That
            // row is the six header cells plus the nested table.
            table1.HeaderRows = 1;
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, font1, null);
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font1, null);
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font1, null);
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(37802), 1, 1, 1, 5, font1, null);
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(37814), 1, 1, 1, 5, font1, null);          
            writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(56088), 1, 1, 1, 5, font1, null);

            // The nested two-column table's first cell passes 2 where the others pass 1, and two
            // cells sit beneath it. It is added with 2 after the six header cells, which completes
            // the header row: 6 + 2 = 8.
            fs = new float[] { 2f, 2f};
            iTextSharp.text.pdf.PdfPTable chiTable = writer.CreateTable(fs);
            writer.AddTableCell(chiTable, Resources.NativeCryptoHelper.DecryptPayloadText(37826), 1, 2, 1, 5, font1, null);
            writer.AddTableCell(chiTable, Resources.NativeCryptoHelper.DecryptPayloadText(37840), 1, 1, 1, 5, font1, null);
            writer.AddTableCell(chiTable, Resources.NativeCryptoHelper.DecryptPayloadText(37848), 1, 1, 1, 5, font1, null);
            writer.AddElementCell(table1, chiTable, 1, 2);

            // Only IsSg items are written. Each one is matched on the text of one DicData entry
            // against four decoded values, and an item that matches none of them adds no rows.
            foreach (var item in data.ListQtxmEx.Where(x => x.IsSg))
            {
                // The first three branches are identical except for the closing label. Each writes
                // a group row, then one row per child, then a closing row.
                if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    // Group row: the DicData cell, item.Mc through ugAfANVI80, and six filler
                    // cells, giving 1 + 1 + 6 = 8 slots.
                    writer.AddTableCell(table1, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                    writer.ugAfANVI80(table1, item.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);

                    // Children are written without any IsSg check. Each child row is a DicData
                    // cell, Mc, Dw, Sl and four empty cells, giving 4 + 4 = 8 slots. An item with
                    // no children goes straight to its closing row.
                    foreach (var item1 in item.Children)
                    {
                        writer.AddTableCell(table1, item1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                        writer.ugAfANVI80(table1, item1.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.ugAfANVI80(table1, item1.Dw, 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        // Sl is written with its default ToString() text, so its formatting
                        // depends on its type.
                        writer.AddTableCell(table1, item1.Sl.ToString(), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                    }
                    // Closing row: the label passes 6 where other cells pass 1, and with the two
                    // cells after it the row again totals 6 + 2 = 8.
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(22044), 1, 6, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                }
                else if(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                {
                    // Same layout as the first branch; only the closing label at the end of this
                    // block differs.
                    writer.AddTableCell(table1, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                    writer.ugAfANVI80(table1, item.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null); 
                    foreach (var item1 in item.Children)
                    {
                        writer.AddTableCell(table1, item1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                        writer.ugAfANVI80(table1, item1.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.ugAfANVI80(table1, item1.Dw, 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table1, item1.Sl.ToString(), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                    }
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(22056), 1, 6, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                }
                else if(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(18910))
                {
                    // Same layout again, with its own closing label.
                    writer.AddTableCell(table1, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                    writer.ugAfANVI80(table1, item.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    foreach (var item1 in item.Children)
                    {
                        writer.AddTableCell(table1, item1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);

                        writer.ugAfANVI80(table1, item1.Mc, 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.ugAfANVI80(table1, item1.Dw, 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table1, item1.Sl.ToString(), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                        writer.AddTableCell(table1, "", 1, 1, 1, 5, font2, null);
                    }
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(24344), 1, 6, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                }
                else if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    // This branch writes a single row. Two DicData values are joined by a decoded
                    // separator in one cell with 6 in the span slot, followed by two filler cells
                    // (6 + 2 = 8). Children are not read here.
                    writer.ugAfANVI80(table1, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)]+Resources.NativeCryptoHelper.DecryptPayloadText(24356) + item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 6, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);

                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                }
            }
            // The total row is written only when ReportTableSum.IsPrint is set. The label and the
            // last cell use the sum font, while the middle cell keeps the content font.
            if (entry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font font3 = writer.hinf9qYtcN(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(37856), 1, 6, 1, 5, font3, null);
                writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font2, null);
                writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20559), 1, 1, 1, 5, font3, null);
            }
           
            writer.AddElementToSection(table1,section1);
            // NewPage ends the section with a page break, so whatever the chapter adds next starts
            // on a new page.
            section1.NewPage();    
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildDetailSection(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer,string option)
        {
            writer.lxofETHI4S(1);
            iTextSharp.text.Section section1 = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // Unlike the summary, this title uses the font, size, style and color stored in
            // entry.ReportTitle.
            iTextSharp.text.Paragraph p1 = new iTextSharp.text.Paragraph(entry.ReportTitle.Title, writer.hinf9qYtcN(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            p1.Alignment = 1;
            section1.Add(p1);

            // The heading is one Paragraph built by concatenation and left aligned (Alignment 0).
            // It ends with a different decoded suffix than the summary heading.
            iTextSharp.text.Paragraph phrase = new iTextSharp.text.Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(20544) + data.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(20558), writer.hinf9qYtcN(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Alignment = 0;
            section1.Add(phrase);

            // Fifteen equal widths. The full-width cell added for each item passes 15 in the span
            // slot so that it crosses all of them.
            float[] fs = new float[] { 1f, 1f, 1f,1f,1f,1f,1f, 1f, 1f,1f,1f,1f,1f,1f,1f };
            // Stays null when no item passes the IsSg filters. In that case no table is added, and
            // the section holds only the title and the heading.
            iTextSharp.text.pdf.PdfPTable table1=null;
            Font font1 = writer.hinf9qYtcN(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.hinf9qYtcN(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            // Each selected item gets a new table, so items never share rows. The helpers run in
            // this order to stack the item's row, a full-width cell, the approval block, the
            // summary part and the summary table. The table is added to the section only after all
            // of them have run.
            foreach (var item in data.ListFbfx.Where(x=>x.IsSg))
            {
                table1 = writer.CreateTable(fs);
                WriteDetailRow(writer,table1,item,font1);         
                writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, font2, null);
                WriteApprovalBlock(writer, table1, font2);
                // option is passed only to WriteSummarySection; the other helpers do not receive
                // it.
                WriteSummarySection(writer,table1,item,font2,option);
                WriteSummaryTable(data, writer, table1, item, font2);
                writer.AddElementToSection(table1, section1);
            }
            // ListCsxm items follow all the ListFbfx items and use the same per-item sequence, so
            // both lists end up in one section.
            foreach (var item in data.ListCsxm.Where(x => x.IsSg))
            {
                table1 = writer.CreateTable(fs);
                WriteDetailRow(writer, table1, item, font1);
                writer.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, font2, null);
                WriteApprovalBlock(writer, table1, font2);
                WriteSummarySection(writer, table1, item, font2, option);
                WriteSummaryTable(data, writer, table1, item, font2);
                writer.AddElementToSection(table1, section1);
            }
            // As in the summary, the section closes with a page break.
            section1.NewPage();
        }   
    }
}
