/*
 * Two static writers each lay out one PDF section with iTextSharp: a centered title, a label
 * phrase followed by m.Mc, then a table whose first row repeats on every page. Rows come from
 * m.ListQtxmEx filtered by a predicate on PredicateCache.SharedInstance, and each record fills one
 * row from its DicData entries. WriteBasicReport uses six columns, sums an amount column while
 * writing rows, and ends with a remainder row and an optional sum row; with no matching records it
 * writes fixed placeholder rows instead. WriteNumberedReport uses eight columns with a running row
 * number and an optional sum row. Both finish by adding the table to the section and starting a
 * new page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteBasicReport(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            // Declared outside the loop and reassigned for each record; it is only read inside the
            // loop.
            DataBaseInterFace.Model.QingBiaoData data = null;
            // ToList builds the filtered list once, so the Count check and the indexed loop below
            // see the same records; an empty result takes the placeholder branch.
            List<DataBaseInterFace.Model.QingBiaoData> data1 = m.ListQtxmEx.Where(new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.SharedInstance.MatchesDataType38Rule54)).ToList();

            // Both writers set page mode 1 first, before any section or content is created.
            s.SetPageMode(1);
            // Everything below goes into this new section under the chapter passed in; the table
            // itself is attached only at the end.
            Section sectionList = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph p1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            p1.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            sectionList.Add(p1);

            // Header and body fonts come from the report entry's style settings, so changing those
            // settings restyles the table without touching this code.
            Font fontHeader = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontContext = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);


            // The label phrase and the m.Mc chunk appended to it share a fixed font of size 9,
            // style 0 and black, independent of the report entry's settings.
            Phrase p2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));

            Chunk c2 = new Chunk(m.Mc, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));

            p2.Add(c2);
            sectionList.Add(p2);

            // Six relative widths summing to 13, so the second column gets 4/13 of the table and
            // the first 1/13; every row below must supply exactly six single cells.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable dataTable = s.CreateTable(widths);

            //表头，重复页眉
            dataTable.HeaderRows = 1;
            //写入表头
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38276), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38290), 1, 1, 1, 5, fontHeader);

            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38310), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, fontHeader);

            // With no matching records the table gets two fixed six-cell rows shaped like the
            // remainder and sum rows of the normal path, but the remainder's amount cell is blank
            // and the sum row is written even when ReportTableSum.IsPrint is false.
            if (data1.Count == 0)
            {
                s.AddTableCell(dataTable, "", 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);

                // The early return skips the normal path, so this branch must attach the table and
                // start the new page itself.
                s.AddElementToSection(dataTable, sectionList);
                sectionList.NewPage();
                return;
            }

            // Collects the first amount column of every record for the remainder row; decimal
            // keeps the sum free of binary rounding.
            decimal priceSum = 0;
  
            for (int i = 0; i < data1.Count; i++)
            {
                data = data1[i];
                // Each record writes exactly six cells, one per column width.
                s.AddTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContext);
                // Column two joins two DicData entries with a fixed separator text and goes
                // through the formatted-cell path with the same format text as the last column.
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + data.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));
                // Only this first amount entry is read again for priceSum; the other two amount
                // columns are displayed but not summed.
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(22264)]), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(22272)]), 1, 1, 2, 5, fontContext);
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));

                // An empty amount is swapped for a fixed fallback text before Convert.ToDecimal,
                // which throws FormatException on an empty string; any other non-numeric text
                // still throws and stops the report. For example, amounts 0.3 and 0.25 give
                // priceSum 0.55.
                priceSum += Convert.ToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(22254)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : data.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]);
            }
 
                // This six-cell row is added after the data rows whether or not the sum row below
                // is printed. It shows the remaining share, 1 minus the summed amounts.
                s.AddTableCell(dataTable, "", 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, fontContext);
                // With priceSum 0.55 this prints ConvertToJe of "0.45"; a sum above one, such as
                // 1.2, gives -0.2. ToString uses the current culture.
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe((decimal.One - priceSum).ToString()), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
            
            // Unlike the empty-record branch, this row depends on IsPrint; its label uses the sum
            // font while its value cells are fixed texts, so priceSum appears only in the
            // remainder row.
            if (p.ReportTableSum.IsPrint)
            {
                Font font1 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font1);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
            } 

            // The table is attached only after all rows exist; NewPage then makes the next report
            // begin on a fresh page.
            s.AddElementToSection(dataTable, sectionList);
            sectionList.NewPage();
        }
        /// <summary>
        /// Keeps the JIT from inlining this writer, as with WriteBasicReport.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteNumberedReport(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            // Same preamble as WriteBasicReport: page mode, section, centered title, then the
            // fixed-font label phrase.
            s.SetPageMode(1);
            Section sectionList = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph p1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            p1.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            sectionList.Add(p1);

            Font fontHeader = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontContext = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);


            Phrase p2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));

            Chunk c2 = new Chunk(m.Mc, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));

            p2.Add(c2);
            sectionList.Add(p2);
            
            // Eight relative widths summing to 17, so every data row writes exactly eight cells.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable dataTable = s.CreateTable(widths);

            //表头，重复页眉
            dataTable.HeaderRows = 1;
            //写入表头
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(37644), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, fontHeader);

            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38122), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(38134), 1, 1, 1, 5, fontHeader);
            s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, fontHeader);
            // Row numbers start at 1 and are post-incremented per record, so three records are
            // numbered 1, 2 and 3.
            int i = 1;
            // Uses a different predicate from WriteBasicReport and has no empty-list branch, so
            // with no matches the table holds only the header row plus the optional sum row.
            foreach (DataBaseInterFace.Model.QingBiaoData data in m.ListQtxmEx.Where(new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.SharedInstance.MatchesDataType19Rule55)).ToList())
            {
                //序号
                s.AddTableCell(dataTable, (i++).ToString(), 1, 1, 1, 5, fontContext);
                // Unlike WriteBasicReport, the two entries are joined with no separator text.
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + data.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));

                // Two amount columns go through ConvertToJe; this writer keeps no running total.
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, fontContext);
                s.AddTableCell(dataTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, fontContext);

                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(22172)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(22184)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));
                s.AddFormattedTableCell(dataTable, data.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, fontContext, NativeCryptoHelper.DecryptPayloadText(26516));

            }
            if (p.ReportTableSum.IsPrint)
            {
                Font font1 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // Counting the 4 passed here as the label's width, the label plus the four blank
                // cells fills the eight columns; a change to either must keep that total of eight,
                // or the row shifts into the next.
                s.AddTableCell(dataTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font1);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
                s.AddTableCell(dataTable, "", 1, 1, 0, 5, fontContext);
            }

                // The table is attached and a new page started whatever the record count.
                s.AddElementToSection(dataTable, sectionList);
                sectionList.NewPage();
            
        }
       
    }
}
