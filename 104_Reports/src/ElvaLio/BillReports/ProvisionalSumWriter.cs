/*
 * Builds the PDF section for the specialist-works provisional-price table: a title, the project
 * name and code, then a four-column list of bill items marked Iszg="true". WriteProvisionalSum
 * selects the QdBt headings whose Lb is "1" and hands each one to GetMXNodeFormBTNode2. That
 * method recurses through nested QdMx elements and writes a row for every flagged one. The row
 * number lives in the static field xh, which is reset at the start of each report and advanced by
 * the recursion in document order.
 */
using System.Data.SqlClient;
using iTextSharp.text;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

namespace ElvaLio.BillReports
{
    class ProvisionalSumWriter
    {
        static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            float[] widths_p = new float[] { 2, 4, 2, 2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(4, widths_p);

            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("专业工程名称");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("金额");

            return headerTable;
        }
        /// <summary>
        /// Shared row counter. Because it is static, numbering runs on across every heading and
        /// nesting level within one report.
        /// </summary>
        private static int xh = 1;
        public static void WriteProvisionalSum(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("专业工程暂估价表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专业工程暂估价表"), section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont("宋体", 9F);

            // Reset so that each report numbers its rows from 1 instead of continuing the previous
            // report's count.
            xh = 1;
            ArrayList qdmxlst = new ArrayList();

            XmlNodeList ml_node = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");
            for (int i = 0; i < ml_node.Count; i++)
            {
                XmlNode Node_node = ml_node[i];
                XmlElement node_qdbt = (XmlElement)Node_node;
                if (node_qdbt.GetAttribute("Lb") == "1")
                {
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, Node_node);
                }
            }

            // No total row is written, so the table holds only the header and the flagged items.
            pdfGenerate.AddInSection(headerTable, section);
            //分页
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Depth-first walk that looks only at the direct QdMx children on each level. A flagged
        /// item becomes a row and its own children are not searched; an unflagged item is descended
        /// into. Example: a heading holding A (unflagged, containing a flagged B) followed by a
        /// flagged C numbers B as 1 and C as 2.
        /// </summary>
        static private void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            foreach (XmlNode mx in node.SelectNodes("QdMx"))
            {
                XmlElement ele_qdmx = (XmlElement)mx;
                if (ele_qdmx.GetAttribute("Iszg") == "true")
                {
                    pdfGenerate.AddToCell2((xh++).ToString());
                    pdfGenerate.AddToCell2_Left(ele_qdmx.GetAttribute("Name"), 1, 1);
                    // The work-content column is left blank; all four cells are still written so
                    // the row lines up with the four header columns.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_qdmx.GetAttribute("Zhhj")), 1, 1);
                }
                else
                {
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, mx);
                }
            }
        }
    }
}
