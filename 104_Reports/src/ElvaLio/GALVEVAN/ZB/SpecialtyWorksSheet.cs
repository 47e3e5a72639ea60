/*
 * Builds the specialty-works provisional-price section under globalCache.chap: title, project
 * line, and a four-column table. WriteSpecialtyWorks resets the static counter xh and passes each
 * QdBt with Lb="1" to GetMXNodeFormBTNode2. That method walks the QdMx tree below and writes one
 * row for each QdMx whose Iszg is "true". The counter is the state shared by the two methods, so
 * numbering continues across every QdBt.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;

namespace ElvaLio.GALVEVAN.ZB
{
    class SpecialtyWorksSheet
    {
        /// <summary>
        /// Static row number shared by both methods; it keeps its value between calls, which is why
        /// WriteSpecialtyWorks resets it.
        /// </summary>
        private static int xh = 1;

        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] widths = { 2, 4, 2, 2 };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(4, widths);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("专业工程名称");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("金额");

            return mytable;
        }
        public static void WriteSpecialtyWorks(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedqd = pdfGenerate.CreateSection("专业工程暂估价表", 1, globalCache.chap);
            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专业工程暂估价表"), sec_Cachedqd);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Gcmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Gcmc, chk_Gcmc), sec_Cachedqd);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Restarts numbering for this sheet; without this line, a second run would continue
            // from the last number.
            xh = 1;
            ArrayList qdmxlst = new ArrayList();

            // Returns every QdBt under QdXm in document order; an empty list leaves the table with
            // the header only.
            XmlNodeList qdlist = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");
            for (int i = 0; i < qdlist.Count; i++)
            {
                var QdBtNode = qdlist[i];
                XmlElement QdBtNodeElement = (XmlElement)QdBtNode;
                if (QdBtNodeElement.GetAttribute("Lb") == "1")
                {
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, QdBtNode);

                }
            }
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedqd);

            pdfGenerate.NewSectionPage(sec_Cachedqd);
        }

        /// <summary>
        /// Searches only QdMx children, never the QdBt's own fields, and the flagged QdMx entries
        /// are the only rows written.
        /// </summary>
        private static void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            foreach (XmlNode bt_qdmxnode in node.SelectNodes("QdMx"))
            {
                XmlElement bt_qdmxelement = (XmlElement)bt_qdmxnode;
                // A flagged QdMx is written and not descended into, so flagged items nested inside
                // it are not listed: with A (unflagged) holding B (flagged) holding C (flagged),
                // only B gets a row.
                if (bt_qdmxelement.GetAttribute("Iszg") == "true")
                {
                    //序号
                    pdfGenerate.AddToCell2((xh++).ToString());
                    //名称
                    pdfGenerate.AddToCell2_Left(bt_qdmxelement.GetAttribute("Name"), 1, 1);
                    //工程内容
                    pdfGenerate.AddToCell2("");
                    //合价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bt_qdmxelement.GetAttribute("Zhhj")), 1, 1);
                }
                else
                {
                    // Recursion continues only through unflagged QdMx, so rows come out in
                    // document order of the first flagged item on each branch.
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, bt_qdmxnode);
                }

            }
        }
    }
}
