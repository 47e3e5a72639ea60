/*
 * Builds one section of the PDF from the unit XML document: a title, a line with the section code
 * and name from the global cache, then a five-column table with one row per matching item and a
 * closing total row. WriteQtxm drives the work, and CreateCommCells walks each matching node
 * depth-first. Rows are numbered through a shared counter, and flagged items are added to the
 * static running total, which WriteQtxm reads when it writes the total row.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfReports
{
    public  class CostListPdfWriter
    {
        /// <summary>
        /// Running total of priced items; it is static, so it is shared across calls. WriteQtxm sets
        /// it to 0 on entry, so an earlier call's sum, finished or stopped partway, is not carried over.
        /// </summary>
        static decimal decHJZCXZ = 0;

        /// <summary>
        /// Sets the 9-point font, then makes a five-column table whose widths 1:4:2:2:3 split the
        /// row, so the second column gets 4/12 of the width. HeaderRows = 1 makes the first row,
        /// the five header cells added next, repeat when the table breaks across pages.
        /// </summary>
        private static PdfPTable CreateCommTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("Header A");
            pdfGenerate.AddToCell2("Header B");
            pdfGenerate.AddToCell2("Header C");
            pdfGenerate.AddToCell2("Header D");
            pdfGenerate.AddToCell2("Header E");
            return table;
        }

        public static void WriteQtxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlDocument xmlDanWeiGCDoc)
        {
            decHJZCXZ = 0;
            Section y = pdfGenerate.CreateSection("其它项目清单", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其它项目清单"), y);

            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            Phrase phrase31 = pdfGenerate.CreatePhrase("标段：");
            Chunk chunk30 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "       " + globalCache.strDwgcMC + "         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase31, chunk30), y);

            PdfPTable table = CostListPdfWriter.CreateCommTable(pdfGenerate);

            // Only direct children of the first DangYuan/XH node are checked here; deeper levels
            // are reached through the recursion in CreateCommCells.
            XmlNodeList nodeList = xmlDanWeiGCDoc.SelectSingleNode("DangYuan/XH").ChildNodes;
            // Row numbers start at 1 and are passed by ref, so numbering runs on across every
            // matching node: two nodes with 3 and 2 items give rows 1 to 5.
            int i = 1;
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("SourceType") == "其它项目清单")
                {
                    CostListPdfWriter.CreateCommCells(pdfGenerate, globalCache, node, ref i);
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 2);
            // The sum is rounded to two places away from zero before formatting, so 12.345 shows
            // as 12.35 and -12.345 as -12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHJZCXZ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, y);
            pdfGenerate.NewSectionPage(y);
        }
        /// <summary>
        /// Walks depth-first: every XH child is handled first, then each SX child writes one
        /// five-cell row and is walked in turn, so nested items follow their parent item.
        /// </summary>
        private static void CreateCommCells(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache datas, XmlNode node, ref int index)
        {
            //向下递归
            XmlNodeList hc_NodeList1 = node.SelectNodes("XH");
            foreach (XmlNode tempNode in hc_NodeList1)
            {
                CreateCommCells(pdfGenerate, datas, tempNode, ref index);
            }

            //生成项
            XmlNodeList SXs = node.SelectNodes("SX");
            foreach (XmlNode sx in SXs)
            {
                XmlElement sx_element = (XmlElement)sx;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(sx_element.GetAttribute("ItemName"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sx_element.GetAttribute("OtherPrice")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(sx_element.GetAttribute("Remark"), 1, 1);
                // Only the exact text "true" counts toward the total, yet the price is shown in
                // the row either way. An empty OtherPrice adds 0, and any other text goes through
                // Convert.ToDecimal with the current culture.
                if (sx_element.GetAttribute("IsPJ") == "true")
                {
                    decHJZCXZ = decHJZCXZ + Convert.ToDecimal(sx_element.GetAttribute("OtherPrice") == "" ? "0" : sx_element.GetAttribute("OtherPrice"));
                }
                CreateCommCells(pdfGenerate, datas, sx, ref index);
            }
        }
    }
}
