/*
 * Writes a section with a four-column table of the outermost 单项工程费项目费 nodes flagged with 安措项.
 * WriteZygczg writes the heading and contractor line, builds the header row, resets the shared seq
 * counter and passes each 单位工程安装工程费 node named 工程措施项目费 to getElementNode. getElementNode walks the
 * child nodes depth first. A flagged child becomes a row and its subtree is skipped; an unflagged
 * child is searched further. The table is put into the section after all rows are added.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Gclqd
{
    public class ZygczgSection
    {
        /// <summary>
        /// Row counter shared by both methods: WriteZygczg resets it to 1 before any rows are
        /// written, and getElementNode advances it once per row.
        /// </summary>
        static int seq = 1;
        private static iTextSharp.text.pdf.PdfPTable getTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
          PdfWriterDialog.GlobalCache globalCache)
        {
            //创建表格并设置表头
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 10, iTextSharp.text.Font.BOLD);
            // Four columns, with the project name twice as wide as each of the others.
            float[] widths = { 2f, 4f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("工料机代码");
            pdfGenerate.AddToCell2("预算价");
            return table;
        }

        public static void WriteZygczg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("重要工程专题(施工专业)", 1, globalCache.chap);
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 16, iTextSharp.text.Font.BOLD); //设定字体，大小，样式
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "重要工程专题(施工专业)"), section);

            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("施工单位：");
            pdfGenerate.SetFont("宋体", 12F);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "   编号：" + globalCache.strDwgcBH + "   施工单位盖章：");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = getTable(pdfGenerate, globalCache);

            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 10);
            seq = 1;
            System.Collections.ArrayList gczg = new System.Collections.ArrayList();

            XmlNodeList commBillNodes = globalCache.doc_temp.SelectNodes("/清标报告/清标内容/商务标部分/单位工程安装工程费");
            for (int i = 0; i < commBillNodes.Count; i++)
            {
                XmlNode item = commBillNodes[i];
                XmlElement itemElement = (XmlElement)item;
                // Other unit nodes are ignored. The selected node itself is never tested for 安措项;
                // only its descendants are.
                if (itemElement.GetAttribute("名称") == "工程措施项目费")
                    getElementNode(pdfGenerate, globalCache, gczg, item);
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        private static void getElementNode(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList gczg,
            XmlNode item)
        {
            // Only direct 单项工程费项目费 children are read; 工料机 elements are never examined here.
            XmlNodeList node = item.SelectNodes("单项工程费项目费");
            foreach (XmlNode nodeItem in node)
            {
                XmlElement nodeElement = (XmlElement)nodeItem;
                // The else branch is the only place that recurses. So if A contains B and both are
                // flagged, A gets a row and B is skipped. If A is unflagged and B is flagged, B
                // gets the row.
                if (nodeElement.GetAttribute("安措项") == "是")
                {
                    pdfGenerate.AddToCell2((seq++).ToString());
                    pdfGenerate.AddToCell2_Left(nodeElement.GetAttribute("项目名称"), 1, 1);
                    // The 工料机代码 column is written empty for every row, which keeps each row at
                    // four cells.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(nodeElement.GetAttribute("预算价")), 1, 1);

                }
                else
                {
                    getElementNode(pdfGenerate, globalCache, gczg, nodeItem);
                }
            }
        }
    }
}
