/*
 * Writes a section whose rows come from the Djhzb elements of the cached XML and whose last row
 * holds a computed total. WritePscl emits the title and a project-name line carrying the currency
 * note, then takes the seven-column header table from CreateHeaderTable. It adds seven cells per
 * element and adds each element's Zhdj value to a running decimal. After the loop the sum is
 * rounded to two places and written in the total row. The table is then placed in the section
 * before a new page is started.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace PdfReports2
{
    public class PsclTotalsWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[]
            {
                1f,
                2f,
                4f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on each page the table runs
            // onto.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工作内容");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("备注");
            // Five single cells plus this two-column nested table make up the seven columns. Its
            // first cell spans both nested columns, above the two sub-headings.
            widths = new float[]
            {
                2f,
                2f
            };
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 2));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("计价"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("投标报价"));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 2);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePscl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("计日工表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase element = pdfGenerate.CreatePhrase("工程名称：");
            // The currency note is joined directly onto the project name, inside the same chunk.
            Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "金额单位：元");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Root//Djhzb");
            // This running total adds up the raw Zhdj attribute text, not the ConvertJE-formatted
            // values shown in the cells.
            decimal num = 0;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Gcbh"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Gcmc") + "\r\n" + xmlElement.GetAttribute("Cz"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Jldw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Gcl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Clfdj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zhdj")), 1, 1);
                // A missing or empty Zhdj counts as zero. Any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException, which stops the section. Parsing
                // follows the current culture.
                num += Convert.ToDecimal(xmlElement.GetAttribute("Zhdj") == "" ? "0" : xmlElement.GetAttribute("Zhdj"));
            }
            // The label spans the first six columns, so the total lands in the last column, the
            // same one the Zhdj values fill.
            pdfGenerate.AddToCell2("合计", 1, 6);
            // AwayFromZero pushes midpoints up in magnitude. A sum of 10.005 becomes 10.01, where
            // the default to-even rounding would give 10.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
