/*
 * Builds the materials provisional-price section under globalCache.chap: a title, the project
 * line, then a seven-column table. WriteClzg resets the static row counter, finds one QdBt under
 * Dwgcxx/QdXm and walks all of its sibling QdBt elements. For each qualifying one,
 * GetMXNodeFormBTNode2 recurses through nested QdMx elements and writes a row for each matching
 * QdxdezjMx. The counter xh is the state the two methods share, so numbering runs on across every
 * QdBt and every nesting level.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;

namespace ElvaLio.BillReports
{
    /// <summary>
    /// Writes the materials provisional-price sheet: one row per QdxdezjMx with Iszd="true" and
    /// Delb="3" under each QdBt with Lb="1".
    /// </summary>
    class tCLZG_New
    {
        /// <summary>
        /// Row number used by WriteClzg and by every level of GetMXNodeFormBTNode2.
        /// </summary>
        private static int xh = 1;

        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);

            float[] widths = { 1, 6, 2, 2, 2, 2, 2};
            PdfPTable mytable = pdfGenerate.CreatePDFTable(7, widths);
            mytable.HeaderRows = 1;

            // Seven header cells, one per width entry; each data row below writes seven cells in
            // the same order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");

            return mytable;
        }
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedqd = pdfGenerate.CreateSection("材料暂估价表", 1, globalCache.chap);
            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料暂估价表"), sec_Cachedqd);

            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Dwmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Dwmc, chk_Gcmc), sec_Cachedqd);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont("宋体", 9);
            // xh is static and keeps its value between calls; without this reset, a second sheet
            // in the same process would continue from the previous count.
            xh = 1;
            // This node is used only to reach its parent; the loop below visits every QdBt under
            // QdXm, in document order, including this one.
            XmlNode QdBtNode = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");

            // With no QdBt, the method returns before the table is added and before
            // NewSectionPage, so the section holds only its title and project line.
            if (QdBtNode == null) return;
            ArrayList qdmxlst = new ArrayList();
            foreach (XmlNode btnode in QdBtNode.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement QdBtNodeElement = (XmlElement)btnode;
                // Rows are written only for a QdBt with Lb="1".
                if (QdBtNodeElement.GetAttribute("Lb") == "1")
                {
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, btnode);

                }
            }
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedqd);
            pdfGenerate.NewSectionPage(sec_Cachedqd);
        }
        /// <summary>
        /// node is a QdBt at the top level and a QdMx further down; both kinds are searched the
        /// same way.
        /// </summary>
        private static void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            // Depth-first: nested QdMx elements are handled before this node's own entries. A QdBt
            // whose single QdMx holds one match, and which holds one match itself, numbers the
            // QdMx row 1 and its own row 2.
            foreach (XmlNode bt_qdmxnode in node.SelectNodes("QdMx"))
            {
                GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, bt_qdmxnode);
            }
            // Reads only the QdxdezjMx entries inside a Qdxdezj directly under this node; deeper
            // entries are reached through the recursion above.
            foreach (XmlNode qdmx in node.SelectNodes("Qdxdezj/QdxdezjMx"))
            {
                XmlElement qdmxelement = (XmlElement)qdmx;
                // Both tests are exact string comparisons, so "True" or "3 " would not match.
                if (qdmxelement.GetAttribute("Iszd") == "true" && qdmxelement.GetAttribute("Delb") == "3")//是暂估价，且是材料
                {

                    //序号
                    pdfGenerate.AddToCell2((xh++).ToString());
                    //名称
                    pdfGenerate.AddToCell2_Left(qdmxelement.GetAttribute("Mc"), 1, 1);
                    //单位
                    pdfGenerate.AddToCell2(qdmxelement.GetAttribute("Dw"));
                    //数量
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdmxelement.GetAttribute("Sl")), 1, 1);
                    //单价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdmxelement.GetAttribute("Dj")), 1, 1);
                    //合价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdmxelement.GetAttribute("Hj")), 1, 1);
                    //备注
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }

            }
        }
    }
}
