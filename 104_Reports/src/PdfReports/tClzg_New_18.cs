/*
 * Writes a measures pricing section from the 单项工程 elements directly under a root 措施项目计价表, reading
 * their 单位工程序号, 工程名称, 建筑装饰工程 and 安文费 attributes. WriteClzg picks the 清单 or 定额 title from Jsfs and
 * builds the header through CreateTableHeader. It then writes one twelve-cell row per element
 * while summing 合计, and ends with a 合计 row holding that sum rounded to two places. The cell calls
 * on pdfGenerate do not name the table, so their order sets the column order.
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
    public class tClzg_New_18
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            // Relative weights summing to 25: 1 for the number, 4 for the name and 2 for each of
            // the other ten columns.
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
            // The whole nested header is one outer row, which iTextSharp repeats on each page the
            // table spans.
            table.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");//0
            pdfGenerate.AddToCell2("单位工程名称");//1
            pdfGenerate.AddToCell2("合价/元");//2
            widths = new float[] { 2f, 2f };
            //小表头
            PdfPTable tempview = pdfGenerate.CreatePDFTable(widths);
            // Read as one row by two columns, each 1, 2 group spans two outer columns: 3 + 4 × 2 +
            // 1 = 12.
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

            // Only the header is present; WriteClzg fills the rest.
            return table;

        }

        /// <summary>
        /// 生成措施项目表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {

            // The section name stays 清单 whatever Jsfs is. Only the title paragraph becomes 定额, for
            // any value other than "0", including null.
            XmlNodeList xnl;

            //设置章节
            Section sec = pdfGenerate.CreateSection("清单措施项目计价表", 1, globalCache.chap);
            //文档章节标题-加粗-宋体
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            //添加节的标题
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单措施项目计价表"), sec);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "定额措施项目计价表"), sec);

            //设置正文
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_temp = pdfGenerate.CreatePhrase("工程名称：");
            // The 单位工程 suffix is added even when strDwgcMC is empty.
            Chunk ck_temp = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "单位工程");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_temp, ck_temp), sec);

            PdfPTable table = CreateTableHeader(pdfGenerate);

            //生成单位工程数据
            xnl = globalCache.doc_temp.SelectNodes("/措施项目计价表/单项工程");
            // The leading slash anchors the XPath at the document root, so only 单项工程 children of a
            // root 措施项目计价表 are read. With none, the total stays 0.
            decimal money = 0.00m;
            for (int i = 0; i < xnl.Count; i++)
            {

                // A name step selects only elements, so this cast holds.
                XmlElement dwdreEttr = (XmlElement)xnl[i];


                pdfGenerate.AddToCell2(dwdreEttr.GetAttribute("单位工程序号"));
                // Either part may be blank, because a missing attribute reads as an empty string;
                // the two are joined with no separator.
                pdfGenerate.AddToCell2_Left(dwdreEttr.GetAttribute("工程名称") + dwdreEttr.GetAttribute("单项工程名称"), 1, 1);
                pdfGenerate.AddToCell2(dwdreEttr.GetAttribute("合计"));//金额
                // An empty 合计 adds 0. Text that is not a decimal in the current culture throws,
                // and the section is then never given its table.
                money += Convert.ToDecimal(dwdreEttr.GetAttribute("合计") == "" ? "0" : dwdreEttr.GetAttribute("合计"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("建筑装饰工程")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("安文费")), 1, 1);
                // Here all three amount cells, 合计 included, go through ConvertJE, while the third
                // column shows 合计 raw.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwdreEttr.GetAttribute("合计")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // This cell completes twelve single-span cells, one table row per element.
                pdfGenerate.AddToCell2_Left(dwdreEttr.GetAttribute("备注"), 1, 1);
            }


            //合计：
            pdfGenerate.AddToCell2("合计", 1, 3);
            // If 合计 takes three columns, these nine cells fill the remaining nine, with the sum in
            // the seventh.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Half away from zero: a total of -2.505 prints as -2.51, where banker's rounding
            // would give -2.50.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(money, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, sec);
            // Runs after the completed table has been added to the section.
            pdfGenerate.NewSectionPage(sec);
        }


    }
}
