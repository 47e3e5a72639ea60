/*
 * Builds a unit summary chapter in a PDF with the same flow as the numbered-12 writer, except that
 * the second header column reads "项 目". WriteDwhz writes a title and the project name from
 * GlobalCache.strXMMC. It takes a header-ready five-column table from CreateFindBidInfo20, lists
 * the PBMC-PBZL evaluation items and their children as numbered rows, then adds the
 * conclusion-basis row.
 */
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace ZB
{
    public class DWHZ_New_20
    {
        /// <summary>
        /// The relative widths 1,5,3,3,3 split the page into fifteenths. Setting HeaderRows to 1
        /// repeats the header on each page break.
        /// </summary>
        static PdfPTable CreateFindBidInfo20(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths;
            widths = new float[] { 1, 5, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项 目");
            pdfGenerate.AddToCell2("响应");
            // The nested table stacks the deviation heading over number and note sub-headings. It
            // is added as a single cell that has to span the two remaining columns.
            widths = new float[] { 3, 3 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("偏差说明", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("序号"));
            table2.AddCell(pdfGenerate.CreateCell2("说明"));
            pdfGenerate.AddToCell2(table2, 1, 2);

            return table;
        }

        /// <summary>
        /// 生成单位汇总表
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">全局Cache对象</param>
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("单位汇总表");
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位汇总表"), chapter);
            pdfGenerate.SetFont("宋体", 9);
            Phrase contd = pdfGenerate.CreatePhrase("续上表 项目名称：");
            Chunk xmmc = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(contd, xmmc), chapter);
            PdfPTable table = CreateFindBidInfo20(pdfGenerate);
            // The header changed the font, so this restores plain 9-point before any body cell is
            // added.
            pdfGenerate.SetFont("宋体", 9);
            int xh = 1;

            // Items come from the cached XML through this XPath. An empty list still yields a
            // valid table made of the header and the final row.
            XmlNodeList nodes = globalCache.ReadNodes("processNodes/range[@code='PBMC-PBZL']/item");
            foreach (XmlNode node in nodes)
            {
                XmlElement root = (XmlElement)node;
                // Five cells per row keep the columns aligned: number, name plus colon, and three
                // empty answer cells.
                pdfGenerate.AddToCell2(xh.ToString());
                pdfGenerate.AddToCell2_Left(root.GetAttribute("name") + "：", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                int i = 1;
                // Each child row is numbered as parent.child, for example 2.1 and 2.2 under item
                // 2, with i reset for every item. A non-element child node makes the cast throw.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    XmlElement root2 = (XmlElement)node2;
                    pdfGenerate.AddToCell2(xh.ToString() + "." + i.ToString());
                    pdfGenerate.AddToCell2_Left(root2.GetAttribute("name") + "：", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    i++;
                }
                xh++;
            }

            // The final unnumbered row labels the basis for the evaluation conclusion.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("作出评审结论的依据");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table goes into the chapter only once it is complete, before the chapter itself
            // is written with the flag true.
            pdfGenerate.AddInChapter(table, chapter);

            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
