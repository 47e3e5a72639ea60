/*
 * Renders a grouped bill-of-quantities pricing table into the PDF from the XML tree under
 * /JingJiBiao/Gczj. WriteSLFZGCLQD builds a section in globalCache.chap with a title and the
 * project name, then gets the header table from TableHeader. RecursiveScanNode then walks the tree
 * depth-first and writes each Qdbt element as a bold row through AddCell_BT and each Qdmx element
 * as a plain row through AddCell. The row counter passes by ref through every recursion level, so
 * the rows are numbered in one continuous sequence in document order.
 */
using System;

using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using Alvorio.ZTB.Core;
namespace Boq.Reports
{
    class GroupedBoqPricingReport
    {

        /// <summary>
        /// Builds an eight-column table with relative widths 1:3:4:2:2:2:2:2 and fills row 0 with
        /// bold header captions, so callers must start data rows at 1. The table is not passed to
        /// the cell calls; they are placed through pdfGenerate.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, Font.BOLD);

            float[] widths = { 1, 3, 4, 2, 2, 2, 2,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, ALIGN.CENTER);

            pdfGenerate.AddToCell2("项目编码", 0, 1, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("工程名称",  0, 2, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("计量单位", 0, 3, 1, 1, ALIGN.CENTER);

            pdfGenerate.AddToCell2("工程数量", 0, 4, 1, 1, ALIGN.CENTER);

            pdfGenerate.AddToCell2("单价(元)", 0, 5, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("合价(元)", 0, 6, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("备注", 0, 7, 1, 1, ALIGN.CENTER);
            return table;
        }

        /// <summary>
        /// Writes one plain data row at row index. The Dj and Hj attributes go through
        /// JTQDPDFCreate.StrConvert before display, and the other attributes are shown as read.
        /// </summary>
        private static void AddCell(PDFGenerate pdfGenerate,XmlElement element, int index)
        {
            pdfGenerate.SetFont("宋体", 10);
            
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbh"), index, 0, 1, 1, ALIGN.CENTER, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"), index, 1, 1, 1, ALIGN.CENTER, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 1, ALIGN.LEFT, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 3, 1, 1, ALIGN.CENTER, 1);

            pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 4, 1, 1, ALIGN.CENTER, 1);

            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 5, 1, 1, ALIGN.RIGHT, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 6, 1, 1, ALIGN.RIGHT, 1);
            
            // GetAttribute returns an empty string for a missing attribute, so the remark comes
            // from "Bz" and falls back to "BZ" only when "Bz" is empty; if both are absent the
            // cell is blank.
            String strBz = "";
            if (System.String.IsNullOrEmpty(element.GetAttribute("Bz")))
                strBz = element.GetAttribute("BZ");
            else strBz=element.GetAttribute("Bz");
            pdfGenerate.AddToCell2(strBz, index, 7, 1, 1, ALIGN.RIGHT, 1);
        }

        /// <summary>
        /// Writes a heading row with the same columns as AddCell but in bold, and reads the remark
        /// only from "Bz", with no "BZ" fallback.
        /// </summary>
        private static void AddCell_BT(PDFGenerate pdfGenerate, XmlElement element, int index)
        {
            pdfGenerate.SetFont("宋体", 10,Font.BOLD);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbh"), index, 0, 1, 1, ALIGN.CENTER, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"), index, 1, 1, 1, ALIGN.CENTER, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 1, ALIGN.LEFT, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 3, 1, 1, ALIGN.CENTER, 1);

            pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 4, 1, 1, ALIGN.CENTER, 1);

            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 5, 1, 1, ALIGN.RIGHT, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 6, 1, 1, ALIGN.RIGHT, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Bz"), index, 7, 1, 1, ALIGN.RIGHT, 1);

        }

        /// <summary>
        /// Adds the grouped pricing section to globalCache.chap and fills it from the Gczj node;
        /// the table and the chapter are added only when that node exists.
        /// </summary>
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Starts at 1 because TableHeader has already used row 0.
            int index = 1;
            int offSet = 50;

            Section section = pdfGenerate.CreateSection("分组工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分组工程量清单计价表"), section);

            #region 工程信息

            pdfGenerate.SetFont("黑体", 12, Font.BOLD);
            Phrase pPhrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12);
            Chunk cPhrase = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPhrase, cPhrase), section);
            #endregion

            PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 11f);
            XmlNode Gczj= globalCache.ReadNode("/JingJiBiao/Gczj");
            // If /JingJiBiao/Gczj is missing, neither the table nor the AddInChapter call runs.
            if (Gczj != null)
            {
                RecursiveScanNode(ref index,ref offSet, ref table, ref section, ref pdfGenerate, Gczj);
                pdfGenerate.AddInSection(table, section);
                pdfGenerate.AddInChapter(globalCache.chap,true);
            }
          
        }

        

        /// <summary>
        /// Visits the direct children of node and ignores any child whose name is not Qdmx or Qdbt.
        /// For example, a Qdbt A holding Qdmx x and y, followed by a Qdmx z, gives rows 1 A, 2 x, 3
        /// y, 4 z.
        /// </summary>
        protected static void RecursiveScanNode(ref int index, ref int offSet, ref PdfPTable table, ref Section section, ref PDFGenerate pdfGenerate, XmlNode node)
        {
            foreach (XmlNode xn in node.ChildNodes)
            {

                if (xn.LocalName == "Qdmx")
                {
                    AddCell(pdfGenerate, (XmlElement)xn, index);
                    index+=1;
                }
                else if (xn.LocalName == "Qdbt")
                {
                    AddCell_BT(pdfGenerate, (XmlElement)xn, index);
                    index+=1;
                    // Recursing after the heading row is written keeps each group's nested rows
                    // directly below its heading.
                    RecursiveScanNode(ref index, ref offSet,ref table, ref section, ref pdfGenerate, xn);
                }
            }
        }
    }
}
