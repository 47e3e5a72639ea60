/*
 * Builds one section of a PDF report inside globalCache.chap, made of a large heading, an
 * information line and a six-column table. The information line is built from
 * globalCache.strDwgcMC and globalCache.strDwgcBH. The table has one row per child of a node read
 * from globalCache.doc_temp and ends with a total row. CreateHeaderTable creates the table and
 * writes the header row, and WriteCsxm1 then writes the body rows. No cell call names the table,
 * so the cells reach it through state held inside PDFGenerate, and the order of the calls sets the
 * order of the cells.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Creates the table with relative column widths 1:3:4:4:2:2 and writes six header cells in
        /// the font set here with style argument 1. HeaderRows = 1 marks that first row as the
        /// header that iTextSharp repeats when the table breaks across pages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            float[] colWidths = new float[] { 1, 3, 4, 4, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(6, colWidths);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringTable.GetString(8));
            pdf.AddToCell2(StringResources.StringTable.GetString(4206));
            pdf.AddToCell2(StringResources.StringTable.GetString(16));
            pdf.AddToCell2(StringResources.StringTable.GetString(28));
            pdf.AddToCell2(StringResources.StringTable.GetString(4218));
            pdf.AddToCell2(StringResources.StringTable.GetString(4232));
            return table;
        }

        /// <summary>
        /// Writes the heading at 18 pt, the information phrase and the table, then one row of six
        /// cells per child element. The last two cells of each row pass through
        /// PDFGenerate.ConvertJE, and the sixth attribute is also summed as a decimal for the total
        /// row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4246), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4246)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122)
                                                        + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNode rootnode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4270));
            decimal num;
            num = 0;

            foreach (XmlNode node in rootnode.ChildNodes)
            {
                // Every child must be an element; a comment or text child makes this cast throw.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.GetString(622)));
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.GetString(4306)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                pdfGenerate.AddToCell2_Right(element.GetAttribute(StringResources.StringTable.GetString(4318)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.GetString(226))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
                // An empty attribute is replaced by string-table entry 242 before
                // Convert.ToDecimal, and text that does not parse as a number throws
                // FormatException. Example: values 1.125 and 1.000 sum to 2.125, which the total
                // row prints as 2.13.
                num += Convert.ToDecimal(element.GetAttribute(StringResources.StringTable.GetString(234)) == "" ? StringResources.StringTable.GetString(242) : element.GetAttribute(StringResources.StringTable.GetString(234)));

            }
            // The label cell spans one row and five columns, so together with the total cell it
            // fills all six columns. The total is printed with plain ToString rather than through
            // ConvertJE.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 5);
            pdfGenerate.AddToCell2_Right(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
