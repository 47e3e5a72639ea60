/*
 * Renders the 工程暂估单价 section of a PDF report from the cached XML node /root/data/工程暂估价. WriteGcsb
 * writes the section title and the project name line, then asks AddTableHead for a seven-column
 * table whose first row repeats on each page. If the root is not a leaf, GetChildNode walks the
 * tree depth-first and writes one seven-cell row for each qualifying item. The static chapterIndex
 * numbers those rows across the whole walk, so WriteGcsb resets it to 1 before each run.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Collections;
using System.Data.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 工程暂估单价
    /// </summary>
    public class EquipmentListWriter
    {
        //序
        private static int chapterIndex = 1;
        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        private static PdfPTable AddTableHead(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 10, 1);

            float[] colWidths = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };

            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(7, colWidths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spans.
            // The seven header cells below match the seven column widths.
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("章节");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("暂估金额");

            pdfGenerate.AddToCell2("备注");

            return pdfTable;
        }

        /// <summary>
        /// 工程暂估单价
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section TbSection = pdfGenerate.CreateSection("工程暂估单价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程暂估单价"), TbSection);
            pdfGenerate.SetFont("宋体", 12, 1);

            Phrase ph = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("宋体", 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程标段：" + globalCache.strDwgcBH + "");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, chunk), TbSection);

            PdfPTable pdfTable = AddTableHead(pdfGenerate, globalCache);

            pdfGenerate.SetFont("宋体", 10);

            // Reset here because chapterIndex is static and would otherwise continue from the last
            // number of the previous report.
            chapterIndex = 1;
            XmlNode docNodes = null;
            docNodes = globalCache.ReadNode_Temp("/root/data/工程暂估价");

            ArrayList smallIndex = new ArrayList();

            XmlElement docNode = (XmlElement)docNodes;
            // The tree is walked only when the root is not a leaf. For a leaf root, no item rows
            // are written.
            if (docNode.GetAttribute("isLeaf") == "0")
            {
                GetChildNode(pdfGenerate, globalCache, smallIndex, docNodes);
            }

            // The table is added to the section only after all rows have been written, and
            // NewSectionPage is called after that.
            pdfGenerate.AddInSection(pdfTable, TbSection);
            pdfGenerate.NewSectionPage(TbSection);
        }

        /// <summary>
        /// 子节点合并
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="smallIndex"></param>
        /// <param name="Node"></param>
        private static void GetChildNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList smallIndex, XmlNode Node)
        {

            // Nested 节 nodes are visited before this node's own 项 items, so numbering is
            // depth-first. For example, if a node holds section A containing item x, plus its own
            // item y, then x gets 1 and y gets 2.
            foreach (XmlNode data in Node.SelectNodes("节"))
            {
                GetChildNode(pdfGenerate, globalCache, smallIndex, data);
            }

            foreach (XmlElement fileNode in Node.SelectNodes("项"))
            {
                // Only leaf items whose 节类型 is 3 become rows. Any other item is skipped and does
                // not use up a number.
                if (fileNode.GetAttribute("节类型") == "3" && fileNode.GetAttribute("isLeaf") == "1")
                {
                    pdfGenerate.AddToCell2(chapterIndex++ + "");//序号
                    pdfGenerate.AddToCell2_Left(fileNode.GetAttribute("子目名称"), 1, 1);
                    pdfGenerate.AddToCell2(fileNode.GetAttribute("单位"));
                    // An empty 工程量 is treated as 0. Any other non-numeric text makes double.Parse
                    // throw, and parsing follows the current culture. The value is rounded to 3
                    // places before ConvertJE formats it, so 12.34567 becomes 12.346.
                    double quantity = double.Parse((fileNode.GetAttribute("工程量") == "") ? "0" : fileNode.GetAttribute("工程量"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileNode.GetAttribute("综合单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileNode.GetAttribute("合价")), 1, 1);
                    // This seventh cell fills the 备注 column, so every row has the seven cells the
                    // table was built with.
                    pdfGenerate.AddToCell2_Left(fileNode.GetAttribute(""), 1, 1);
                }
            }
        }
    }
}
