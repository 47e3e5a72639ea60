/*
 * Builds one report section of a PDF from XML held in a GlobalCache, in two variants that differ
 * in which nodes they select and whether they filter them. Each public method creates a section
 * under globalCache.chap, writes a large title and an info line built from strDwgcMC and
 * strDwgcBH, then gets a six-column table from CreateHeaderTable. One row is added per XML
 * element, holding a running number, three text fields and three numeric fields, and the last
 * numeric attribute is added to a decimal total. A closing row shows that total rounded to two
 * places, then the table is added to the section and NewSectionPage is called. The font is state
 * kept on pdfGenerate, so each step sets its font before it creates content.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

namespace PdfWriterDialog.Reports
{
    public class ReportWriter
    {
        /// <summary>
        /// Sets a size 9 font with style 1, builds the six-column table with relative widths
        /// 1:3:5:2:2:2 and adds six header cells through pdfGenerate; the font stays in that state
        /// when it returns, which is why callers set it again afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            float[] widths = { 1f, 3f, 5f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable dataTable = pdfGenerate.CreatePDFTable(6, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table spans.
            dataTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4206));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(16));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(28));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(52));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(66));
            return dataTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteNewReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(175580), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(175580)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);

            // Sets size 9 without the style argument, replacing the font state CreateHeaderTable
            // left, so the data cells do not use the header font.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(4832));
            // rowNumber starts at 1 and is post-incremented, so the first data row shows 1.
            int rowNumber = 1;
            decimal total = 0;
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;
                // The amount is read once and used both for its display cell and for the running
                // total.
                string amount = element.GetAttribute(StringResources.StringTable.GetString(234));

                pdfGenerate.AddToCell2((rowNumber++).ToString());
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.GetString(6246)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.GetString(214))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringResources.StringTable.GetString(226))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount), 1, 1);
                // An empty amount is replaced by a fixed resource string before conversion,
                // because Convert.ToDecimal throws FormatException on an empty string; other
                // non-numeric text still throws here.
                total += Convert.ToDecimal(amount == "" ? StringResources.StringTable.GetString(242) : amount);
            }

            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 5);
            // Only the final sum is rounded, and away from zero: 12.345 becomes 12.35, where the
            // default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is added to the section only after every data row and the totals row are
            // in, and NewSectionPage is then called on the finished section.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Same layout as WriteNewReport, but it reads a different node set and leaves out elements
        /// whose flag attribute matches one of five resource strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(175580), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(175580)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            iTextSharp.text.Phrase phBK = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            iTextSharp.text.Chunk chBK = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phBK, chBK), section);

            iTextSharp.text.pdf.PdfPTable dataTable = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNodeList nlData;
            nlData = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(5288));
            int iCount = 1;
            decimal djjTotal = 0;
            for (int i = 0; i < nlData.Count; i++)
            {
                XmlNode node = nlData[i];
                XmlElement ele = (XmlElement)node;
                string iFlag = ele.GetAttribute(StringResources.StringTable.GetString(4644));
                // Skipped elements add no row and nothing to djjTotal, and iCount advances only
                // for kept rows, so numbering has no gaps: flags skip, keep, keep give rows 1 and
                // 2.
                if (iFlag == StringResources.StringTable.GetString(696) || iFlag == StringResources.StringTable.GetString(4718) || iFlag == StringResources.StringTable.GetString(4826) || iFlag == StringResources.StringTable.GetString(4876) || iFlag == StringResources.StringTable.GetString(4886))
                    continue;

                pdfGenerate.AddToCell2(iCount++.ToString());
                pdfGenerate.AddToCell2(ele.GetAttribute(StringResources.StringTable.GetString(6246)));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(214))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(226))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
                // Uses the same substitution of an empty value as WriteNewReport, but reads the
                // attribute again instead of keeping it in a local.
                djjTotal += Convert.ToDecimal(ele.GetAttribute(StringResources.StringTable.GetString(234)) == "" ? StringResources.StringTable.GetString(242) : ele.GetAttribute(StringResources.StringTable.GetString(234)));
            }

            // The totals row puts a label cell with arguments 1, 5 before the rounded sum, the
            // same as in WriteNewReport.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(djjTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(dataTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
