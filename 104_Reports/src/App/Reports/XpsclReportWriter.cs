/*
 * Renders the limit-price review as a PDF section: a title, a project line, then a six-column
 * table with one row per child of the first returndata element in globalCache.doc_temp. WriteXpscl
 * builds the section under globalCache.chap and calls getPdfPTable_XpsclTable for the header. It
 * then writes the body cells through pdfGenerate, and only after that adds the table to the
 * section and starts the next page.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Xml;

namespace App.Reports
{
    public class XpsclReportWriter
    {
        /// <summary>
        /// Cells are added through pdfGenerate rather than directly to pTable, so every body row
        /// must supply exactly six cells in header order. HeaderRows = 1 makes iText repeat the
        /// header row on each page the table spans.
        /// </summary>
        private static PdfPTable getPdfPTable_XpsclTable(PDFGenerate pdfGenerate10)
        {
            pdfGenerate10.SetFont(BaseFontNameConst.HEITI, 9, Font.BOLD);
            // Relative widths 2:5:2:3:3:2, so the floor column gets 5/17 of the table width.
            float[] widths = { 2f, 5f, 2f, 3f, 3f, 2f };
            PdfPTable pTable = pdfGenerate10.CreatePDFTable(6, widths);
            pTable.HeaderRows = 1;
            pdfGenerate10.AddToCell2("序号");
            pdfGenerate10.AddToCell2("楼层");
            pdfGenerate10.AddToCell2("建设部分");
            pdfGenerate10.AddToCell2("建筑面积");
            pdfGenerate10.AddToCell2("标底单价");
            pdfGenerate10.AddToCell2("投标单价");
            return pTable;
        }
        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // create chapter Section
            Section secXps = pdfGenerate.CreateSection("限价审查表", 1, globalCache.chap);
            // write xps title
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "限价审查表"), secXps);
            // write projcet info
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 9);
            Phrase phrase6Chnnl4 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunkProjectName = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase6Chnnl4, chunkProjectName), secXps);
            // create PdfPTable instance
            PdfPTable pTable = getPdfPTable_XpsclTable(pdfGenerate);
            // write PdfPTable content
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 9);
            // The font is reset to regular weight first, because the header builder left it bold.
            // Only the first returndata match is read, and each of its children is treated as one
            // row.
            XmlNode nd = globalCache.doc_temp.SelectSingleNode("//returndata");
            int rowNo = 1;
            foreach (XmlNode node_limit in nd.ChildNodes)
            {
                XmlElement eLimit = node_limit as XmlElement;
                pdfGenerate.AddToCell2((rowNo++).ToString());
                pdfGenerate.AddToCell2_Left(eLimit.GetAttribute("楼层"), 1, 1);
                pdfGenerate.AddToCell2_Left(eLimit.GetAttribute("建设部分"), 1, 1);
                pdfGenerate.AddToCell2(eLimit.GetAttribute("建筑面积"));
                // Both unit prices pass through ConvertJE, while the floor area is printed exactly
                // as stored.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eLimit.GetAttribute("标底单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eLimit.GetAttribute("投标单价")), 1, 1);
            }
            // Insert the table section
            pdfGenerate.AddInSection(pTable, secXps);
            // Write the page num and new page
            pdfGenerate.NewSectionPage(secXps);
        }
    }
}
