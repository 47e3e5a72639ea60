/*
 * Writes a section of the PDF report that lists rows from the cached XML document in a five-column
 * table ending with a computed total. WriteZlje picks one of two titles from Jsfs and writes the
 * project line. It then calls ZLJETable for the header and emits five cells per selected node,
 * summing one amount attribute into Hj.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports2
{
    /// <summary>
    /// 分立的控制价/清标价
    /// </summary>
    public class SummaryPdfWriter
    {
        /// <summary>
        /// Writes the five header cells in column order. The widths are relative, so the second
        /// column is four times as wide as the first, and body rows must supply cells in the same
        /// five-per-row order.
        /// </summary>
        private static PdfPTable ZLJETable(PDFGenerate pdfGenerate)
        {   //设置表格的宽度 
            float[] widths = { 1, 4, 2, 2, 3 };
            PdfPTable tablezlje = pdfGenerate.CreatePDFTable(5, widths);
            tablezlje.HeaderRows = 1;//设置表格的头行数 
            //写列名信息
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1912));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(151704));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));

            return tablezlje;
        }

        /// <summary>
        /// 写汇总表中的明细
        /// </summary>
        /// <param name="pdfGenerate">PDF文档</param>
        /// <param name="globalCache">全局对象</param>
        /// <param name="Jsfs">计算方式</param>
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section sectionZLJE = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(150914), 1, globalCache.chap);
            
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, Font.BOLD);
            // Only an exact match of Jsfs with the string-table entry picks the first title; any
            // other value, including null or empty, gets the second.
            if (Jsfs == StringResources.StringTable.VG969pDU4y(2050))
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(150940)), sectionZLJE);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(150980)), sectionZLJE);

            // Body text and the project line use the regular 9-point font, replacing the bold
            // title font.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            Phrase pha = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pha, ch), sectionZLJE);//工程名称

            //处理column 列的明细 
            PdfPTable tabZlje = ZLJETable(pdfGenerate);
            XmlNodeList nodelistdxgl;

            nodelistdxgl = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(151722));

            decimal MinHJ = 0;
            decimal Hj = 0;
            for (int i = 0; i < nodelistdxgl.Count; i++)
            {
                XmlNode nodedxgl = nodelistdxgl[i];
                XmlElement element = (XmlElement)nodedxgl;

                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(196)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));

                // An empty amount counts through the fallback string for the total, but the
                // displayed cell still passes the raw attribute to ConvertJE. Non-numeric text
                // makes Convert.ToDecimal throw FormatException.
                string value = element.GetAttribute(StringResources.StringTable.VG969pDU4y(151762));
                if (value == "") value = StringResources.StringTable.VG969pDU4y(2130);
                MinHJ = Convert.ToDecimal(value);
                Hj += MinHJ;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(151762))), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
            }
            // The label with 1,3 span arguments, the total and an empty cell fill the five
            // columns. The sum is rounded to two places away from zero before ConvertJE formats
            // it.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5256), 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");


            // The table joins the section only after the total row, and NewSectionPage closes the
            // section last.
            pdfGenerate.AddInSection(tabZlje, sectionZLJE);
            pdfGenerate.NewSectionPage(sectionZLJE);//分节
        }
    }
}
