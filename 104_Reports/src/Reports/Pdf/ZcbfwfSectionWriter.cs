/*
 * Builds the tender planning fee section: a heading, a line with the project name and number, then
 * a six-column fee table read from the COSTS elements of the cached document. WriteZcbfwf calls
 * CreateTable for the header row, writes one row per COSTS element and ends with a total row.
 * Cells go through the shared builder without naming the table, so every row must be written after
 * CreateTable and before the table is added to the section.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
namespace Reports.Pdf
{
    /// <summary>
    /// Writes the tender planning fee (service fee) section of the PDF.
    /// </summary>
    public class ZcbfwfSectionWriter
    {
        /// <summary>
        /// Creates the fee table and writes its header row.
        /// </summary>
        /// <param name="pdf">Instance of the builder PDF <see cref="PDFGenerate"/>.</param>
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont("TimesNewRomanPSMT", 10, 1);
            float[] widths = new float[] { 1, 4, 2, 2, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            // With one header row, iTextSharp repeats the header row on each page the table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工作内容");
            pdf.AddToCell2("计量单位");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("金额");
            pdf.AddToCell2("备注");
            return table;
        }
        /// <summary>
        /// Writes the cost rows and their total to the PDF.
        /// </summary>
        /// <param name="pdfGenerate">Instance of the builder PDF <see cref="PDFGenerate"/>.</param>
        /// <param name="globalCache">Reference of the local cache <see cref="GlobalCache"/></param>
        public static void WriteZcbfwf(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList nodes;
            Section section = pdfGenerate.CreateSection("招标策划费(服务费)", 1, globalCache.chap);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "招标策划费(服务费)"), section);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 12, 1);
            Phrase label = pdfGenerate.CreatePhrase("招标项目名称");
            pdfGenerate.SetFont("SimSun", 12);
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（项目编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateTable(pdfGenerate);
            // Drops the style argument used for the header, so the data rows use the builder's
            // default style.
            pdfGenerate.SetFont("TimesNewRomanPSMT", 10);
            nodes = globalCache.doc_temp.SelectNodes("/TBFILE/BD_DATA/COSTFEE/COSTS_LIST/COSTS");
            double total = 0;
            // With no COSTS elements, the table holds only the header row and a total of 0.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute("ORDERNO"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("FEEITEM"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("UNIT"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("FEEQUANTITY"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(element.GetAttribute("PRICE")), 1, 1);
                // An empty COST counts as zero, and any other value must parse as a number or
                // Double.Parse throws. For COST values "12.5" and "", the total becomes 12.5.
                total += Double.Parse(element.GetAttribute("COST") == "" ? "0" : element.GetAttribute("COST"));
                pdfGenerate.AddToCell2_Right(element.GetAttribute("COST"), 1, 1);
            }
            pdfGenerate.AddToCell2("合计", 1, 5);
            // Rounding removes binary noise from the sum: 0.1 plus 0.2 gives 0.30000000000000004,
            // which prints as 0.3.
            pdfGenerate.AddToCell2_Right(Math.Round(total, 2).ToString(), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
