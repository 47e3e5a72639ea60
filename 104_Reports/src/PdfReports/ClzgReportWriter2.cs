/*
 * Writes a fixed-title 措施项目计价表 section: a title, the project name, and a twelve-column table. The
 * table rows come from the 单项清单分公司 elements under a 措施项目计价表 child of doc_temp, followed by a 合计
 * row. WriteClzg takes the header row from CreateTableHeader, numbers the rows itself starting at
 * 1, and sums each element's 安全文明施工费 for the totals row. The cell calls on pdfGenerate do not name
 * the table, so their order is the column order.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfReports
{
    public class ClzgReportWriter2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            // Relative weights: 1 for the number column, 4 for the name column and 2 for each of
            // the other ten, 25 in all.
            float[] widths = {
              1f,
              4f,
              2f,
              2f,
              2f,
              2f,
              2f,
              2f,
              2f,
              2f,
              2f,
              2f };

            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // iTextSharp repeats this one row, which holds the whole nested header, on every page
            // the table spans.
            table.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");//0
            pdfGenerate.AddToCell2("项目名称");//1
            pdfGenerate.AddToCell2("合价/元");//2
            widths = new float[] { 2f, 2f };
            //小表头
            PdfPTable tempview = pdfGenerate.CreatePDFTable(widths);
            // Each group is a two-column nested table with a 1, 2 top cell over two sub-headings.
            // Read as one row by two columns, the header totals 3 + 4 × 2 + 1 = 12 columns.
            tempview.AddCell(pdfGenerate.CreateCell2("备注", 1, 2));
            tempview.AddCell(pdfGenerate.CreateCell2("分部分项工程量清单计价合计"));
            tempview.AddCell(pdfGenerate.CreateCell2("暂估价"));
            pdfGenerate.AddToCell2(tempview, 1, 2);
            widths = new float[] { 2f, 2f };
            tempview = pdfGenerate.CreatePDFTable(widths);
            tempview.AddCell(pdfGenerate.CreateCell2("安全文明施工费", 1, 2));
            tempview.AddCell(pdfGenerate.CreateCell2("社会保障费"));
            tempview.AddCell(pdfGenerate.CreateCell2("安全文明施工费"));
            pdfGenerate.AddToCell2(tempview, 1, 2);
            widths = new float[] { 2f, 2f };
            tempview = pdfGenerate.CreatePDFTable(widths);
            tempview.AddCell(pdfGenerate.CreateCell2("人工费", 1, 2));
            tempview.AddCell(pdfGenerate.CreateCell2("社会保障费"));
            tempview.AddCell(pdfGenerate.CreateCell2("安全文明施工费"));
            pdfGenerate.AddToCell2(tempview, 1, 2);
            widths = new float[] { 2f, 2f };
            tempview = pdfGenerate.CreatePDFTable(widths);
            tempview.AddCell(pdfGenerate.CreateCell2("材料费", 1, 2));
            tempview.AddCell(pdfGenerate.CreateCell2("社会保障费"));
            tempview.AddCell(pdfGenerate.CreateCell2("安全文明施工费"));
            pdfGenerate.AddToCell2(tempview, 1, 2);
            pdfGenerate.AddToCell2("规费");

            // Returned holding only the header row.
            return table;

        }

        /// <summary>
        /// 生成措施项目表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // This writer takes no Jsfs, so the section name and the title paragraph are both
            // 措施项目计价表.
            XmlNodeList xnl;

            //设置章节
            Section sec = pdfGenerate.CreateSection("措施项目计价表", 1, globalCache.chap);
            //文档章节标题-加粗-宋体
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            //添加节的标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目计价表"), sec);

            //设置正文
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_temp = pdfGenerate.CreatePhrase("工程名称：");
            // Printed without any suffix, so an empty strDwgcMC leaves just the label.
            Chunk ck_temp = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_temp, ck_temp), sec);

            PdfPTable table = CreateTableHeader(pdfGenerate);

            //生成单位工程数据
            xnl = globalCache.doc_temp.SelectNodes("措施项目计价表/单项清单分公司");
            // The XPath has no leading slash, so it is evaluated from doc_temp itself. If nothing
            // matches, the loop is skipped and the table holds just the header and a totals row of
            // 0.
            int iRows = 1;
            // This total sums 安全文明施工费, not the price column, and it is printed without rounding.
            decimal totalAQWM = 0;
            for (int i = 0; i < xnl.Count; i++)
            {

                XmlElement dwdreEttr = (XmlElement)xnl[i];
                // An empty or missing value counts as 0. Non-numeric text throws under the current
                // culture before any cell of this row is added.
                totalAQWM += Convert.ToDecimal(dwdreEttr.GetAttribute("安全文明施工费") == "" ? "0" : dwdreEttr.GetAttribute("安全文明施工费"));


                // The post-increment prints 1 on the first row, then 2, 3 and so on, whatever the
                // elements contain.
                pdfGenerate.AddToCell2(iRows++.ToString());
                pdfGenerate.AddToCell2_Left(dwdreEttr.GetAttribute("单位工程名称") + dwdreEttr.GetAttribute("单项工程名称"), 1, 1);
                // The unit price is printed as raw attribute text, unlike the amount cells that go
                // through ConvertJE.
                pdfGenerate.AddToCell2(dwdreEttr.GetAttribute("单位工程造价"));//金额
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("备注")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("社会保障费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("安全文明施工费")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // With this cell each element has issued twelve single-span cells, one full row.
                pdfGenerate.AddToCell2_Left(dwdreEttr.GetAttribute("规费"), 1, 1);
            }

            //合计：
            pdfGenerate.AddToCell2("合计", 1, 3);
            // If 合计 spans three columns, these nine cells fill the other nine, with the total in
            // the seventh column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Decimal addition keeps the larger scale, so 1.10 + 2.2 prints as 3.30 before
            // ConvertJE sees it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalAQWM.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            //添加
            pdfGenerate.AddInSection(table, sec);
            // Called last, once the finished table is in the section.
            pdfGenerate.NewSectionPage(sec);
        }


    }
}
