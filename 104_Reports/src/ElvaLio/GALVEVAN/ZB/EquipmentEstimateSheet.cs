/*
 * Produces the engineering-equipment provisional-price section under globalCache.chap, with the
 * same title, project line and seven-column layout as the materials sheet. WriteGcsb resets the
 * static counter xh, reads the first QdBt from doc_temp only to reach its parent, and passes each
 * qualifying sibling to GetMXNodeFormBTNode. That method recurses through nested QdMx elements and
 * writes a row for each matching entry. The table joins the section only once the walk has
 * finished, and NewSectionPage is called after that.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;

namespace ElvaLio.GALVEVAN.ZB
{
    /// <summary>
    /// Writes the engineering-equipment provisional-price sheet: one row per QdxdezjMx marked
    /// Iszd="true" with Delb="5", found anywhere under each QdBt with Lb="1".
    /// </summary>
    class EquipmentEstimateSheet
    {
        /// <summary>
        /// Row number carried through every recursion level and across QdBt siblings; because it is
        /// static it outlives a call, so WriteGcsb resets it.
        /// </summary>
        private static int xh = 1;

        /// <summary>
        /// Sets the bold font before the header cells; WriteGcsb restores the plain font after this
        /// returns, before any data row is written.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] widths = { 1, 6, 2, 2, 2, 2, 2};
            PdfPTable mytable = pdfGenerate.CreatePDFTable(7, widths);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");

            return mytable;
        }
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedqd = pdfGenerate.CreateSection("工程设备暂估价表", 1, globalCache.chap);
            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程设备暂估价表"), sec_Cachedqd);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Dwmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Dwmc, chk_Gcmc), sec_Cachedqd);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Restarts numbering for this sheet; without the reset, a second run would continue
            // from the previous count.
            xh = 1;
            // A null result here fails at the parent read below.
            XmlNode QdBtNode = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");
            ArrayList qdmxlst = new ArrayList();
            // Searching the parent for QdBt visits every QdBt under QdXm, in document order,
            // including the one just read.
            foreach (XmlNode btnode in QdBtNode.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement QdBtNodeElement = (XmlElement)btnode;
                // Only a QdBt with Lb="1" is scanned; with none the table has the header only.
                if (QdBtNodeElement.GetAttribute("Lb") == "1")
                {
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, btnode);

                }
            }
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedqd);

            pdfGenerate.NewSectionPage(sec_Cachedqd);
        }

        /// <summary>
        /// Takes a QdBt and, recursively, each QdMx below it. Children are processed before the
        /// node's own entries, so deeper matches get lower numbers than their ancestor's.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            // Example: a QdBt whose only QdMx holds two matching entries, and which holds one
            // itself, gives rows 1 and 2 to the QdMx entries and row 3 to its own.
            foreach (XmlNode bt_qdmxnode in node.SelectNodes("QdMx"))
            {
                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, bt_qdmxnode);

            }
            // Reads only QdxdezjMx entries inside a Qdxdezj directly under this node; deeper ones
            // are reached through the recursion above.
            foreach (XmlNode qdmx in node.SelectNodes("Qdxdezj/QdxdezjMx"))
            {
                XmlElement qdmxelement = (XmlElement)qdmx;
                // These are exact string comparisons: an entry with Delb "5" but Iszd "True" is
                // skipped.
                if (qdmxelement.GetAttribute("Iszd") == "true" && qdmxelement.GetAttribute("Delb") == "5")//是暂估价，且是工程设备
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
