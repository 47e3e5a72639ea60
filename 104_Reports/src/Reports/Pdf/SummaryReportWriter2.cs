/*
 * Writes a PDF section with a seven-column item table read from globalCache.doc_temp, followed by
 * a right-aligned signature line and a date line. WriteQtxm adds the title and an underlined
 * project and unit line, gets the header row from CreateItemTable, then writes each selected item
 * as one row of seven cells. Two of those cells are filled only under a condition that compares an
 * item with the one after it. The footer cells are appended to the same table before the table is
 * added to the section.
 */
namespace Reports.Pdf
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;

    public class SummaryReportWriter2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.Get(320), 9f, 1);
            // Relative widths summing to 16: the second column gets 4/16, a quarter of the width,
            // and each other column 2/16.
            float[] widths = new float[7] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            pdf.AddToCell2(StringTable.Get(328));
            pdf.AddToCell2(StringTable.Get(614));
            pdf.AddToCell2(StringTable.Get(360));
            pdf.AddToCell2(StringTable.Get(6012));
            pdf.AddToCell2(StringTable.Get(13414));
            pdf.AddToCell2(StringTable.Get(10764));
            pdf.AddToCell2(StringTable.Get(412));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string FileType)
        {
            Section section = pdfGenerate.CreateSection(StringTable.Get(8312), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(8312)), section);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Chunk(StringTable.Get(13050), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            Chunk projectChunk = new Chunk($"{globalCache.strXMMC}{StringTable.Get(13064)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            // Thickness 0.1 and offset -2, drawing the line just below the baseline.
            projectChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(projectChunk);
            paragraph.Add(new Chunk(StringTable.Get(13108), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            Chunk unitChunk = new Chunk($"{globalCache.strDwgcMC}{StringTable.Get(13064)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            unitChunk.SetUnderline(0.1f, -2f);
            // The project chunk was added to paragraph above; the unit chunk joins it through
            // AddChunk, whose result is what goes into the section.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, unitChunk), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            PdfPTable table = CreateItemTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            System.Xml.XmlNodeList items = globalCache.doc_temp.SelectNodes(StringTable.Get(16686));
            for (int index = 0; index < items.Count; index++)
            {
                System.Xml.XmlElement item = (System.Xml.XmlElement)items[index];
                pdfGenerate.AddToCell2(item.GetAttribute(StringTable.Get(328)));
                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringTable.Get(614)), 1, 1);
                pdfGenerate.AddToCell2(item.GetAttribute(StringTable.Get(360)));
                // Every branch from here adds exactly two cells, so each row keeps seven cells and
                // the columns stay aligned.
                if (item.GetAttribute(StringTable.Get(6380)) == StringTable.Get(11526))
                {
                    // For an item that is not last, an empty compared attribute is replaced by the
                    // looked-up default before Convert.ToDecimal, which throws FormatException on
                    // other non-numeric text. Amounts are shown when this item's value is at least
                    // the next one's: 3 then 2 shows them, 1 then 2 gives two blank cells.
                    if (index < items.Count - 1)
                    {
                        System.Xml.XmlElement nextItem = (System.Xml.XmlElement)items[index + 1];
                        decimal nextValue = System.Convert.ToDecimal(nextItem.GetAttribute(StringTable.Get(16732)) == "" ? StringTable.Get(704) : nextItem.GetAttribute(StringTable.Get(16732)));
                        if (System.Convert.ToDecimal(item.GetAttribute(StringTable.Get(16732)) == "" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(16732))) >= nextValue)
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.Get(6012))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.Get(2348))), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (index == items.Count - 1)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.Get(6012))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.Get(2348))), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.Get(2356))), 1, 1);
                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringTable.Get(412)), 1, 1);
            }

            string signLabel = "";
            // The label before the signer name depends only on whether FileType equals one
            // looked-up value.
            if (FileType == StringTable.Get(13146))
            {
                signLabel = StringTable.Get(13154);

            }
            else
            {
                signLabel = StringTable.Get(13166);
            }

            paragraph = new Paragraph();
            paragraph.Add(new Chunk(signLabel, pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            Chunk signerChunk = new Chunk($"{globalCache.strTBDW}{StringTable.Get(2836)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            signerChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(signerChunk);
            paragraph.Add(new Chunk(StringTable.Get(13178), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            // Border 0 hides the cell outline; vertical alignment 5 is iTextSharp's middle
            // alignment.
            PdfPCell cell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2, // 2 for right
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 8,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            table.AddCell(cell);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            paragraph = new Paragraph();
            // TbrDFSS should contain all three markers in year, month, day order. A part whose
            // markers are missing or out of order is left blank.
            int yearIndex = globalCache.TbrDFSS.IndexOf(StringTable.Get(13194));
            int monthIndex = globalCache.TbrDFSS.IndexOf(StringTable.Get(13200));
            int dayIndex = globalCache.TbrDFSS.IndexOf(StringTable.Get(13206));
            // Year text is everything before the year marker, or empty when that marker is
            // missing.
            string yearText = (yearIndex >= 0) ? globalCache.TbrDFSS.Substring(0, yearIndex) : "";
            // Each part is wrapped in the same looked-up text on both sides and underlined,
            // whether or not it is empty.
            Chunk yearChunk = new Chunk($"{StringTable.Get(2836)}{yearText}{StringTable.Get(2836)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            yearChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(yearChunk);
            paragraph.Add(new Chunk(StringTable.Get(13194), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            // Month text starts one character after the year marker, so a one-character marker is
            // assumed: with yearIndex 4 and monthIndex 7 this is Substring(5, 2).
            string monthText = (yearIndex >= 0 && monthIndex > yearIndex) ? globalCache.TbrDFSS.Substring(yearIndex + 1, monthIndex - (yearIndex + 1)) : "";
            Chunk monthChunk = new Chunk($"{StringTable.Get(2836)}{monthText}{StringTable.Get(2836)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            monthChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(monthChunk);
            paragraph.Add(new Chunk(StringTable.Get(13200), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            // The day needs only the month marker before the day marker: with monthIndex 7 and
            // dayIndex 10 it is Substring(8, 2), even when the year marker is absent.
            string dayText = (monthIndex >= 0 && dayIndex > monthIndex) ? globalCache.TbrDFSS.Substring(monthIndex + 1, dayIndex - (monthIndex + 1)) : "";
            Chunk dayChunk = new Chunk($"{StringTable.Get(2836)}{dayText}{StringTable.Get(2836)}", pdfGenerate.SetFont(StringTable.Get(320), 9f));
            dayChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(dayChunk);
            paragraph.Add(new Chunk(StringTable.Get(13206), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
            cell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2, // 2 for right
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 8,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            // The date cell becomes the table's last cell, and only then is the table added to the
            // section.
            table.AddCell(cell);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
