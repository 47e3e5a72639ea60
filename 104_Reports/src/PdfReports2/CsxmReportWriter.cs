/*
 * Builds the 初审意见 section of a PDF report: a heading, a line naming the unit from
 * globalCache.strDwgcMC, then a three-column amounts table. WriteCsxm totals the XMMC attributes
 * of every CSXMZS element and every CSXMLY element in globalCache.doc_temp. It writes those totals
 * and their sum as the table rows. The cell calls take no table argument and go through
 * pdfGenerate straight after CreateCsxmTable, so no other table should be created in between.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
    public class CsxmReportWriter
    {
        /// <summary>
        /// Column widths are relative (1:6:2). HeaderRows = 1 makes iTextSharp repeat the header
        /// row on each page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCsxmTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("song", 9f, 1);
            float[] widths = new float[]
            {
                1f,
                6f,
                2f
            };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(3, widths);
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("处室(投资审计机构)");
            pdfGenerate.AddToCell2("金额");
            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("初审意见", 1, globalCache.chap);
            pdfGenerate.SetFont("song", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "初审意见"), section);
            pdfGenerate.SetFont("song", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("监督单位工程初审：");
            Chunk content_chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content_chunk), section);
            PdfPTable csxmTable = CsxmReportWriter.CreateCsxmTable(pdfGenerate);
            // Resets the font after the header cells, so the body rows do not use the header
            // style.
            pdfGenerate.SetFont("song", 9f);
            XmlNodeList xmlNodes = globalCache.doc_temp.SelectNodes("//CSXMZS");
            decimal num = 0m;
            decimal num2 = 0m;
            for (int i = 0; i < xmlNodes.Count; i++)
            {
                XmlNode xmlNode = xmlNodes[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                // GetAttribute returns "" for a missing attribute, and Convert.ToDecimal("") would
                // throw, so empty becomes 0. A non-numeric value still throws. With no matching
                // elements, both totals stay 0.
                num += Convert.ToDecimal((xmlElement.GetAttribute("XMMC") == "") ? "0" : xmlElement.GetAttribute("XMMC"));
            }
            xmlNodes = globalCache.doc_temp.SelectNodes("//CSXMLY");
            for (int j = 0; j < xmlNodes.Count; j++)
            {
                XmlNode xmlNode2 = xmlNodes[j];
                XmlElement xmlElement2 = (XmlElement)xmlNode2;
                num2 += Convert.ToDecimal((xmlElement2.GetAttribute("XMMC") == "") ? "0" : xmlElement2.GetAttribute("XMMC"));
            }
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Left("送审金额", 1, 1);
            // AwayFromZero rounds 2.345 to 2.35, where banker's rounding would give 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("审减合计");
            pdfGenerate.AddToCell2_Left("审减金额", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("审定金额", 1, 2);
            // The third amount is rounded only after adding the unrounded totals, so it can differ
            // by 0.01 from the sum of the two rounded figures shown above it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num + num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Adds the table only after its last row is written.
            pdfGenerate.AddInSection(csxmTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
