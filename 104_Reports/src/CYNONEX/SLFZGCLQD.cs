/*
 * Renders a grouped bill-of-quantities pricing table into a PDF section of the shared chapter held
 * in the global cache. It writes a title and a project-name line, then builds an eight-column
 * table whose header fills row 0. Body rows come from a depth-first walk of the XML under
 * /JingJiBiao/Gczj, with a shared row counter passed by reference through the recursion. Qdbt
 * group elements produce heading rows and are descended into; Qdmx item elements produce ordinary
 * rows. The table and chapter are added only when the Gczj node exists.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace CYNONEX
{
    class SLFZGCLQD
    {
        /// <summary>
        /// Writes the eight column titles into row 0 with the style argument 1, then returns the
        /// table; body rows therefore start at row 1.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            // Relative column widths: the project name column gets 4 parts and the code column 3,
            // against 2 for each of the others.
            float[] fz = new float[] { 2, 3, 4, 2, 2, 2, 2, 2};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, fz);
            pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2("项目编码", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("工程名称", 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2("计量单位", 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell2("工程数量", 0, 4, 1, 1, 1);
            pdfGenerate.AddToCell2("单价(元)", 0, 5, 1, 1, 1);
            pdfGenerate.AddToCell2("合价(元)", 0, 6, 1, 1, 1);
            pdfGenerate.AddToCell2("备注", 0, 7, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Writes one item row at the given row index. The name column uses alignment argument 0,
        /// and the price, amount and remark columns use 2. Unit price and amount go through
        /// StrConvert before display.
        /// </summary>
        private static void AddCell(PDFGenerate pdfGenerate, XmlElement element, int index)
        {
            pdfGenerate.SetFont("宋体", 10);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbh"), index, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"), index, 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 4, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 6, 1, 1, 2, 1);

            // The remark is read from Bz, and the BZ attribute is used as a fallback when Bz is
            // missing or empty.
            string strBz = "";
            if (string.IsNullOrEmpty(element.GetAttribute("Bz"))) strBz = element.GetAttribute("BZ");
            else strBz = element.GetAttribute("Bz");
            pdfGenerate.AddToCell2(strBz, index, 7, 1, 1, 2, 1);
        }

        /// <summary>
        /// Same layout as AddCell, but set in the header's style argument 1 for group heading rows.
        /// It reads only the Bz remark attribute, with no BZ fallback.
        /// </summary>
        private static void AddCell_BT(PDFGenerate pdfGenerate, XmlElement element, int index)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbh"), index, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"), index, 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 4, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 6, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Bz"), index, 7, 1, 1, 2, 1);
        }

        /// <summary>
        /// Creates the section under globalCache.chap, writes the heading and project line, then
        /// fills and attaches the table.
        /// </summary>
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNode rootNode;
            // Starts at 1 because TableHeader occupies row 0.
            int index = 1;
            int offSet = 50;
            Section section = pdfGenerate.CreateSection("分组工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分组工程量清单计价表"), section);
            pdfGenerate.SetFont("黑体", 12, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 11);

            rootNode = globalCache.ReadNode("/JingJiBiao/Gczj");
            // With no Gczj node, neither the table nor the chapter is added.
            if (rootNode != null)
            {
                RecursiveScanNode(ref index, ref offSet, ref table, ref section, ref pdfGenerate, rootNode);
                pdfGenerate.AddInSection(table, section);
                pdfGenerate.AddInChapter(globalCache.chap, true);
            }
        }


        /// <summary>
        /// Walks the node's direct children in document order. Child nodes named anything other
        /// than Qdmx or Qdbt, including text or comment nodes, are skipped. For example, Qdbt A
        /// holding Qdmx x and y, followed by Qdbt B, yields rows A=1, x=2, y=3, B=4, and index ends
        /// at 5.
        /// </summary>
        protected static void RecursiveScanNode(ref int index, ref int offSet, ref PdfPTable table, ref Section section, ref PDFGenerate pdfGenerate, XmlNode node)
        {
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                if (xmlNode.LocalName == "Qdmx")
                {
                    AddCell(pdfGenerate, (XmlElement)xmlNode, index);
                    index++;

                }
                else if (xmlNode.LocalName == "Qdbt")
                {
                    AddCell_BT(pdfGenerate, (XmlElement)xmlNode, index);
                    index++;
                    // Only group nodes are descended into, so a group's items follow its heading
                    // row, and nested groups recurse further.
                    RecursiveScanNode(ref index, ref offSet, ref table, ref section, ref pdfGenerate, xmlNode);
                }
            }
        }
    }
}
