/*
 * Builds the technical score summary chapter of a PDF report. WriteDxhz writes a title and a
 * project-name line, then gets a five-column table with a repeating header from
 * CreateFindBidInfo12. It reads the PBMC-PBZL items from the cached XML and adds two rows for each
 * item: a numbered name row and a scoring row numbered num.1. A conclusion-basis row comes last.
 * Child nodes of the items are never read, and each row adds exactly five cells in column order.
 */
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace ZB
{
    public class DetailedSummaryReportWriter12
    {
        /// <summary>
        /// This header matches the summary tables in layout, but its columns read as scored items
        /// and scores, followed by the nested two-column deviation heading.
        /// </summary>
        static PdfPTable CreateFindBidInfo12(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths;
            widths = new float[] { 1, 5, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("专家打分项");
            pdfGenerate.AddToCell2("得分");
            widths = new float[] { 3, 3 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("偏差说明", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("序号"));
            table2.AddCell(pdfGenerate.CreateCell2("说明"));
            pdfGenerate.AddToCell2(table2, 1, 2);

            return table;
        }
        /// <summary>
        /// 生成12的结果汇总
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">全局Cache对象</param>
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("技术得分汇总表");
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "技术得分汇总表"), chapter);
            pdfGenerate.SetFont("宋体", 9);
            Phrase contd = pdfGenerate.CreatePhrase("续上表 项目名称：");
            Chunk xmmc = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(contd, xmmc), chapter);
            PdfPTable table = CreateFindBidInfo12(pdfGenerate);
            // The header set its own font style, so the body rows need this reset to plain
            // 9-point.
            pdfGenerate.SetFont("宋体", 9);

            // With no matching items, only the header and the conclusion row are emitted.
            XmlNodeList nodes = globalCache.ReadNodes("processNodes/range[@code='PBMC-PBZL']/item");
            int num = 1;
            foreach (XmlNode node in nodes)
            {
                XmlElement root = (XmlElement)node;
                pdfGenerate.AddToCell2(num.ToString());
                pdfGenerate.AddToCell2_Left(root.GetAttribute("name") + "：", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);

                // Every item gets exactly one scoring sub-row that reuses its name. For example,
                // two items give rows 1, 1.1, 2, 2.1.
                pdfGenerate.AddToCell2(num.ToString() + ".1");
                pdfGenerate.AddToCell2_Left(root.GetAttribute("name") + "评分：  ", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                num++;
            }

            // The closing row is unnumbered and keeps its answer cells blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("作出评审结论的依据");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table is added through AddInSection before the chapter is written with the flag
            // true.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
