/*
 * Writes the provisional material price section: a title, the project name line and a seven-column
 * table of priced entries gathered from the bill items. WriteClzg finds every QdBt sibling under
 * doc_temp's QdXm and hands those of category "1" to GetMXNodeFormBTNode. That method walks the
 * QdMx tree and writes a row for each qualifying quota detail. The static xh is the row number
 * shared by the two methods and is reset at the start of every report.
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
    class CLZG_New
    {
        #region 4、材料设备暂估价表：
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] width = new float[] { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, width);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// <summary>
        /// Static so the recursive helper keeps numbering across calls; it must be reset before
        /// each report, as WriteClzg does.
        /// </summary>
        private static int xh = 1;
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("材料暂估价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料暂估价表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), section);

            PdfPTable tableheader = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            xh = 1;

            // ReadNode_Temp yields the first QdBt, and its parent is used to reach all QdBt
            // siblings; a document without any QdBt leaves node null before ParentNode is read.
            XmlNode node = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");
            ArrayList arList = new ArrayList();
            foreach (XmlNode btnode in node.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement eleXm = (XmlElement)btnode;
                if (eleXm.GetAttribute("Lb") == "1")
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, arList, btnode);
            }
            pdfGenerate.AddInSection(tableheader, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Descends into child QdMx nodes before writing this node's own entries, so rows of nested
        /// items appear ahead of their parent's. Only entries with Iszd "true" and Delb "3" are
        /// written; qdmxlst is passed along but not filled here.
        /// </summary>
        static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("QdMx"))
            {
                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node2);
            }
            foreach (XmlNode node2 in node.SelectNodes("Qdxdezj/QdxdezjMx"))
            {
                XmlElement ele = (XmlElement)node2;
                if (ele.GetAttribute("Iszd") == "true" && ele.GetAttribute("Delb") == "3")
                {

                    pdfGenerate.AddToCell2((xh++).ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Hj")), 1, 1);
                    // The remarks column is left blank to complete the seven cells of the row.
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                }
            }
        }
        #endregion
    }
}
