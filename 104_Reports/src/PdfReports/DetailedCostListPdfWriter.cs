/*
 * Builds another section of the PDF from the unit XML document: a title, a line with the section
 * code and name from the global cache, then a seven-column table of matching items and a closing
 * total row. WriteDetailedCostList selects the top-level nodes, and CreateCommCells walks each one
 * depth-first, numbering rows through a counter shared by ref.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfReports
{
    public class DetailedCostListPdfWriter
    {
        /// <summary>
        /// Sets the 9-point font and makes a seven-column table weighted 1:4:2:2:2:2:2 out of 15.
        /// The first row, made of the seven header cells added here, repeats on each page.
        /// </summary>
        private static PdfPTable CreateCommTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("Header A");
            pdfGenerate.AddToCell2("Header B");
            pdfGenerate.AddToCell2("Header F");
            pdfGenerate.AddToCell2("Header G");
            pdfGenerate.AddToCell2("Header H");
            pdfGenerate.AddToCell2("Header I");
            pdfGenerate.AddToCell2("Header C");
            return table;
        }

        public static void WriteDetailedCostList(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlDocument xmlDanWeiGCDoc)
        {
            Section x = pdfGenerate.CreateSection("暂列部分", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列部分"), x);

            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            Phrase phrase31 = pdfGenerate.CreatePhrase("标段：");
            Chunk chunk30 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "       " + globalCache.strDwgcMC + "         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase31, chunk30), x);

            PdfPTable table = DetailedCostListPdfWriter.CreateCommTable(pdfGenerate);

            XmlNodeList nodeList = xmlDanWeiGCDoc.SelectSingleNode("DangYuan/XH").ChildNodes;
            // The counter starts at 1 and carries across every matching top-level node, so items
            // are numbered in one run through the whole table.
            int i = 1;
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("SourceType") == "暂列部分清单")
                {
                    DetailedCostListPdfWriter.CreateCommCells(pdfGenerate, globalCache, node, ref i);
                }
            }
            // The closing row has the total label followed by four empty cells. This writer keeps
            // no sum, so the row carries no amount.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, x);
            pdfGenerate.NewSectionPage(x);
        }

        /// <summary>
        /// Handles every XH child first, then writes one row per SX child and recurses into it, so
        /// nested items come right after their parent.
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
                // Each item fills seven cells in this order: its number, name, Price, Remark,
                // OutPersons, Amount formatted through ConvertFl, and an empty cell.
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(sx_element.GetAttribute("ItemName"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sx_element.GetAttribute("Price")), 1, 1);
                pdfGenerate.AddToCell2_Left(sx_element.GetAttribute("Remark"), 1, 1);
                pdfGenerate.AddToCell2_Left(sx_element.GetAttribute("OutPersons"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(sx_element.GetAttribute("Amount")), 1, 1);
                pdfGenerate.AddToCell2("");

                // Recursing into the SX element itself places any nested XH or SX rows directly
                // after this item, still sharing index.
                CreateCommCells(pdfGenerate, datas, sx, ref index);
            }
        }
    }
}
