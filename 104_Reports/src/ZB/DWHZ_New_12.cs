/*
 * Builds the unit summary chapter of a PDF report from the cached evaluation XML. WriteDwhz starts
 * a chapter with a title and a project-name line, and gets a five-column table with its header row
 * from CreateFindBidInfo12. It then adds a row for each evaluation item and for each child of that
 * item, and ends with a row for the conclusion basis. Cells are added through PDFGenerate without
 * naming the table, so every row must supply exactly five cells in column order.
 */
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace ZB
{
    public class DWHZ_New_12
    {
        /// <summary>
        /// The widths 1,5,3,3,3 are relative, so the item column gets 5/15 of the width. HeaderRows
        /// = 1 makes iText repeat this first row on every page the table spans.
        /// </summary>
        static PdfPTable CreateFindBidInfo12(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths;
            widths = new float[] { 1, 5, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("评标条件");
            pdfGenerate.AddToCell2("响应");
            // The deviation header is a nested two-column table, with a heading above number and
            // note sub-headings. It is added as one cell that has to fill the last two columns for
            // the header row to reach five.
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
            PdfPTable table = CreateFindBidInfo12(pdfGenerate);
            // This resets the 9-point font after the header, which set its own style, so body rows
            // use the plain setting.
            pdfGenerate.SetFont("宋体", 9);
            int xh=1;

            // This selects every item of the range whose code is PBMC-PBZL. With no matches the
            // table holds only the header and the closing row.
            XmlNodeList nodes = globalCache.ReadNodes("processNodes/range[@code='PBMC-PBZL']/item");
            foreach (XmlNode node in nodes)
            {
                XmlElement root = (XmlElement)node;
                // An item row has its number, its name with a full-width colon, and three blank
                // cells for the response and the two deviation columns.
                pdfGenerate.AddToCell2(xh.ToString());
                pdfGenerate.AddToCell2_Left(root.GetAttribute("name") + "：", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                int i=1;
                // Children are numbered xh.i, with i restarting at 1 for each item. For example,
                // items A (children x, y) and B produce rows 1, 1.1, 1.2, 2. Each child node must
                // be an element, or the cast throws InvalidCastException.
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

            // The closing row has no number and leaves its three answer cells blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("作出评审结论的依据");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table is placed only after all rows are in, and the finished chapter is then
            // written to the document.
            pdfGenerate.AddInChapter(table, chapter);

            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
