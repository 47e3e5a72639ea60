/*
 * Writes one PDF section with a heading, a project line and a four-column table filled from two
 * cached XML node lists. WriteSummarySection builds the section from gCache.chap, gets the header
 * table from CreateHeaderTable, and then appends rows in order. First come the nodes of the first
 * list whose attribute 23276 matches resource value 2308, each with a rounded amount, followed by
 * every node of the second list with its amount and last cells left blank. Each row adds exactly
 * four cells through pdfWriter, which keeps the columns aligned.
 */
using System;
using System.Text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;

namespace Reports.Summary
{
    class SummaryReportWriter
    {
        /// <summary>
        /// Header row of four bold cells that match the widths 2, 6, 3, 3; unlike the detail table,
        /// no HeaderRows is set here.
        /// </summary>
        static PdfPTable CreateHeaderTable(PDFGenerate pdfWriter)
        {
            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            float[] fileWidth1 = new float[] { 2, 6, 3, 3 };
            PdfPTable pdfPTable = pdfWriter.CreatePDFTable(4, fileWidth1);
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(2206));
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(22928));
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(130));
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(206));

            return pdfPTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate pdfWriter, PdfWriterDialog.GlobalCache gCache)
        {
            iTextSharp.text.Section sec = pdfWriter.CreateSection(StringResources.StringTable.GetString(4514), 1, gCache.chap);

            pdfWriter.SetFont(StringResources.StringTable.GetString(478), 16, 1);
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(1, StringResources.StringTable.GetString(4514)), sec);

            pdfWriter.SetFont(StringResources.StringTable.GetString(478), 12, 1);
            iTextSharp.text.Phrase p1 = pdfWriter.CreatePhrase(StringResources.StringTable.GetString(1086));

            // The chunk joins the project name and number, with resource strings 4198 and 4204
            // placed between and after them.
            iTextSharp.text.Chunk ck1 = pdfWriter.CreateChunk(gCache.strDwgcMC + StringResources.StringTable.GetString(4198) + gCache.strDwgcBH + StringResources.StringTable.GetString(4204));

            pdfWriter.AddInSection(pdfWriter.AddChunk(p1, ck1), sec);

            PdfPTable pdfPTable = CreateHeaderTable(pdfWriter);
            // Switched after the header is built, so the bold header font does not carry into the
            // data rows.
            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 10);

            XmlNodeList nodes1 = gCache.ReadNodes(StringResources.StringTable.GetString(23498));

            for (int i = 0; i < nodes1.Count; i++)
            {
                XmlNode node = nodes1[i];
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute(StringResources.StringTable.GetString(23276)) == StringResources.StringTable.GetString(2308))
                {
                    pdfWriter.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(346)));
                    pdfWriter.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                    double myJe = Convert.ToDouble(xe.GetAttribute(StringResources.StringTable.GetString(260)) == @"" ? StringResources.StringTable.GetString(386) : xe.GetAttribute(StringResources.StringTable.GetString(260)));
                    // Rounds to two decimals before formatting, so 3.14159 becomes 3.14 and then
                    // goes through ConvertJE.
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(myJe, 2).ToString()), 1, 1);
                    pdfWriter.AddToCell2("");
                }
            }

            // Rows from the second list are not filtered, and they follow all first-list rows.
            XmlNodeList nodes2 = gCache.ReadNodes(StringResources.StringTable.GetString(23554));

            for (int i = 0; i < nodes2.Count; i++)
            {
                XmlNode node = nodes2[i];
                XmlElement xe = (XmlElement)node;

                pdfWriter.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(346)));
                pdfWriter.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                // The amount and last cells stay empty, so each row still holds four cells.
                pdfWriter.AddToCell2_Right("", 1, 1);
                pdfWriter.AddToCell2("");
            }

            pdfWriter.AddInSection(pdfPTable, sec);
            pdfWriter.NewSectionPage(sec);
        }
    }
}
