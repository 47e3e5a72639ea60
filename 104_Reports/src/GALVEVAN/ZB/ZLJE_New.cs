/*
 * Writes the 工料机单价分析表 section: a title, the unit project name and number, and a five-column table
 * with one row per 子目行 element whose 材料费明细 attribute is empty, followed by a totals row. While the
 * rows are emitted, a running decimal sum of the 工程量 attribute is kept and printed in that totals
 * row. Cells go into the table in column order, so each row needs exactly five cell calls.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;


namespace GALVEVAN.ZB
{
    public class ZLJE_New
    {
        private static PdfPTable FwRowOut(PDFGenerate pdfGenerate)
        {
            //创建表格20110322
            pdfGenerate.SetFont("宋体", 10f, 1);
            // Relative widths total 12, so the name column gets a third of the table width.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(5, widths);
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("金额(元)");
            return pdfTable;
        }
        /// <summary>
        /// 增加子子目的添加
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //设置章节一标题，也可以用数字1来紧接着输出下各章节，章节类型
            iTextSharp.text.Section section =
                pdfGenerate.CreateSection("工料机单价分析表", 1, globalCache.chap);			//一级标题

            pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工料机单价分析表"), section);

            //以下为按照指定要求输出指定内容
            pdfGenerate.SetFont("宋体", 12f, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase("单位工程名称：" + "        ");
            pdfGenerate.SetFont("Arial-BoldItalicMT", 12f);		//设置字体
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "        " + "工程编号:" + globalCache.strDwgcBH + "            ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk), section);			//添加短语一到章节
            //以下按照输出表格的顺序输出表格
            //创建表格
            PdfPTable pdfTable = FwRowOut(pdfGenerate);		//初始化表格
            pdfGenerate.SetFont("宋体", 10f);
            // The XPath predicate matches only elements that have a 材料费明细 attribute with an empty
            // value. Rows missing the attribute, or holding any text in it, are left out.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("DataSet/Data/E_class02/子目/子目行[@材料费明细=\"\"]");
            decimal xiaoji;
            // Running total of 工程量 over the rows that are output.
            xiaoji = 0;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode cNode = nodeList[i];


                XmlElement eEle = (XmlElement)cNode;
                pdfGenerate.AddToCell2(eEle.GetAttribute("工料机编码"));
                pdfGenerate.AddToCell2_Left(eEle.GetAttribute("工料机名称"), 1, 1);
                pdfGenerate.AddToCell2(eEle.GetAttribute("单价"));
                // Blank quantities count as 0. Any other non-numeric text makes Convert.ToDecimal
                // throw and stops the section. For quantities 1.5, blank and 2, the total becomes
                // 3.5.
                xiaoji = xiaoji + Convert.ToDecimal(eEle.GetAttribute("工程量") == "" ? "0" : eEle.GetAttribute("工程量"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(eEle.GetAttribute("工程量")), 1, 1);
                // 金额 is printed as stored and, unlike the quantity, is not summed.
                pdfGenerate.AddToCell2_Left(eEle.GetAttribute("金额"), 1, 1);
            }
            // Totals row: the label, the right-aligned quantity sum and an empty last cell close
            // the table.
            pdfGenerate.AddToCell2("合计：", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xiaoji.ToString()), 1, 1);//--工程量小计
            pdfGenerate.AddToCell2("");

            //以下为转表格加入章节之中					
            pdfGenerate.AddInSection(pdfTable, section);
            //重要:在输出章节内表格后，应该设置下一内容到下一页
            pdfGenerate.NewSectionPage(section);		//设置下一内容新起一页
        }

    }
}
