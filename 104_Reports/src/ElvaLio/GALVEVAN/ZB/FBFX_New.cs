/*
 * Writes the bill of quantities section as one table per top-level bill item. For each QdMx
 * directly under a category "1" QdBt, WriteFbfx creates a table whose heading carries the item's
 * name. GetMXNodeFormBTNode2 writes every nested item into it, then WriteFbfx adds a total row and
 * places the table in the section. Rows go to the table created last, so TableHeader must run
 * before the rows are written.
 */
using Alvorio.ZTB.Core;
using System.Collections;
using com.alvorio.db;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Zbb;

namespace ElvaLio.GALVEVAN.ZB
{
    class FBFX_New
    {
        #region 6、工程量清单表：
        /// <summary>
        /// The heading is a nested six-column table whose first row is strMC spanning all columns;
        /// together they form the single header row repeated on each page.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate, string strMC)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] width = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, width);
            table.HeaderRows = 1;

            width = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(width);
            table2.AddCell(pdfGenerate.CreateCell2(strMC, 1, 6));
            table2.AddCell(pdfGenerate.CreateCell2("子目号"));
            table2.AddCell(pdfGenerate.CreateCell2("子目名称"));
            table2.AddCell(pdfGenerate.CreateCell2("单位"));
            table2.AddCell(pdfGenerate.CreateCell2("数量"));
            table2.AddCell(pdfGenerate.CreateCell2("单价"));
            table2.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(table2, 1, 6);
            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), section);

            XmlNode node = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");
            ArrayList arList = new ArrayList();
            foreach (XmlNode btnode in node.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement eleXm = (XmlElement)btnode;
                if (eleXm.GetAttribute("Lb") == "1")
                {

                    foreach (XmlNode nodeA in btnode.SelectNodes("QdMx"))
                    {
                        XmlElement eleqdmx = (XmlElement)nodeA;
                        // The outer item itself gets no data row: it appears only in this heading
                        // and in the total row below.
                        PdfPTable tableheader = TableHeader(pdfGenerate, eleqdmx.GetAttribute("Name"));
                        GetMXNodeFormBTNode2(pdfGenerate, globalCache, arList, nodeA);
                        // The total spans all six columns and quotes the item's Zhhj converted
                        // with ConvertJE.
                        pdfGenerate.AddToCell2(eleqdmx.GetAttribute("Name") + "  合计   人民币 " + PDFGenerate.ConvertJE(eleqdmx.GetAttribute("Zhhj")) + " 元", 1, 6);
                        pdfGenerate.AddInSection(tableheader, section);
                    }
                }
            }

            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Writes the QdMx children of node depth first, each row before its own children: for A
        /// holding B (which holds C) and D, the rows come out B, C, D. qdmxlst is passed along
        /// unchanged.
        /// </summary>
        static void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("QdMx"))
            {
                // Resets the font for every row, since TableHeader leaves the three-argument form
                // set.
                pdfGenerate.SetFont("宋体", 9);
                XmlElement ele = (XmlElement)node2;
                pdfGenerate.AddToCell2(ele.GetAttribute("Qdbm"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhdj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhhj")), 1, 1);
                GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, node2);
            }
        }
        #endregion
    }
}
