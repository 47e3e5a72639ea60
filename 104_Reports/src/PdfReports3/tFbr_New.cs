/*
 * Builds the 2.7 section: a title, the project name line, and an eight-column table with one row
 * per clbfzcscAndAQFjdy element under content/clfbjx/body/cshgcs/xmqd. WriteFbrCl is the entry
 * point; it gets the heading row from CreateHeader and then writes each element's cells in column
 * order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports3
{
    /// <summary>
    /// 分部措施项目费
    /// </summary>
    public class tFbr_New
    {
        /// <summary>
        /// 表头内容
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);

            // Eight relative widths; the name column gets 4 of 17.
            float[] headerwidths = { 1, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, headerwidths);

            //设置标题行重复出现
            table.HeaderRows = 1;
            // Eight heading cells, one per column; HeaderRows = 1 above makes this row repeat on
            // each page the table spans.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部类项目及名称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("限价项目");
            pdfGenerate.AddToCell2("本页小计");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("列7");
            pdfGenerate.AddToCell2("列8");

            return table;
        }

        /// <summary>
        /// 写主表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNodeList xnl;//构成措施项目节点
            Section section = pdfGenerate.CreateSection("2.7分部措施项目费", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            Paragraph tableParagraph = pdfGenerate.CreateParagraph(1, "2.7分部措施项目费");

            pdfGenerate.AddInSection(tableParagraph, section);
            pdfGenerate.SetFont("宋体", 9f);
            //工程项目名称
            Phrase phr = pdfGenerate.CreatePhrase("招标控制价");
            Chunk phc3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, phc3), section);

            PdfPTable table = CreateHeader(pdfGenerate);
            // Reads from doc_temp directly rather than through ReadNode; with no matching
            // elements, the table holds only its heading row.
            xnl = globalCache.doc_temp.SelectNodes("content/clfbjx/body/cshgcs/xmqd/clbfzcscAndAQFjdy");
            // Local row counter starting at 1, so numbering restarts each time the section is
            // written.
            decimal xh_ = 1;
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlNode xn = xnl[i];
                XmlElement xe = (XmlElement)xn;
                pdfGenerate.AddToCell2((xh_++).ToString());

                // Number and name share one cell, separated by two spaces.
                pdfGenerate.AddToCell2(xe.GetAttribute("no") + "  " + xe.GetAttribute("name"), 0, PDFGenerate.FONTSIZE, 1, 1);
                // The amount (je) goes under the 金额 header, followed by col3, col5 and so on.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);
                // Attributes fill the remaining headings in order: col3 under 限价项目, col5 under
                // 本页小计, col6 under 合计, and col7 and col8 under 列7 and 列8; col4 is not read, and
                // only col5 goes through ConvertJE.
                pdfGenerate.AddToCell2(xe.GetAttribute("col3"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("col5")), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("col6"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("col7"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("col8"), 1, 1);
            }

            // The table is added to the section only after all rows are written, and
            // NewSectionPage then ends the section.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
