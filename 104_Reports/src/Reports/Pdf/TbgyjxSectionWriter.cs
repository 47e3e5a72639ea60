/*
 * Writes the 工料机（设备）分析汇总表 chapter as a 15-column PDF table built from 工料机信息 nodes under
 * 工料机（设备）分析汇总表1, filtering the nodes and adding computed totals. WriteTbgyjx writes the section
 * heading, gets the header row from TableHeader, and then writes 15 cells for each node that
 * passes the filter. Those cells are three text columns, three brand unit prices with their
 * rounded sum, seven price columns ending in a rounded sum, and a grand total. RcjhzMxList, keyed
 * by 工料机编码2, supplies the 数量合计 used to drop 台 items with no quantity. Row numbers come from a
 * counter instead of the XML, so they stay consecutive when nodes are skipped.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
namespace Reports.Pdf
{
    public class TbgyjxSectionWriter
    {


        /// <summary>
        /// 表格主体头部设置
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f, 1);
            // Fifteen widths: the row-number column is the narrowest and the name column the
            // widest.
            float[] widths = { 1f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(15, widths);
            table.HeaderRows = 1;   //表头转页
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工料机名称");
            pdfGenerate.AddToCell2("规格型号");

            // This nested four-column table has a caption spanning all four columns, then 品牌1 to
            // 品牌4. Placed with a span of 4, it fills outer columns 4 to 7.
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("各品牌设备价格", 1, 4));
            table1.AddCell(pdfGenerate.CreateCell2("品牌1"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌2"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌3"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌4"));
            pdfGenerate.AddToCell2(table1, 1, 4);


            // This nested seven-column table has one caption spanning 7, then seven labels. Its
            // span of 7 plus 3 + 4 + 1 gives the 15 outer columns, and each data row writes seven
            // values into this band.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("品牌1最低单价", 1, 7));
            table2.AddCell(pdfGenerate.CreateCell2("最低单价"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌1"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌2"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌3"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌4"));
            table2.AddCell(pdfGenerate.CreateCell2("最低单价2"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌4"));
            pdfGenerate.AddToCell2(table2, 1, 7);

            // This final header column completes the row at 15 columns.
            pdfGenerate.AddToCell2("附注");

            return table;
        }

        /// <summary>
        /// 工料机（设备）分析汇总表章节格式
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteTbgyjx(PDFGenerate pdfGenerate, GlobalCache globalCache,Dictionary<string,XmlNode> RcjhzMxList)
        {

            Section section1 = pdfGenerate.CreateSection("工料机（设备）分析汇总表", 1, globalCache.chap);

            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工料机（设备）分析汇总表"), section1);

            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号：" + globalCache.strDwgcBH), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section1);

            PdfPTable table = TableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f);

            // xh numbers only the rows actually printed, starting at 1.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//工料机（设备）分析汇总表1/工料机信息");
            int xh = 1;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmle = (XmlElement)xmlNodeList[i];

                #region 筛选是否要不打印品牌
                // Only items with 品类 "1" whose 单位 is neither 元 nor 台班 are printed. Any other node
                // is skipped before a cell is added, so no partial row can break the 15-cell
                // pattern.
                if (xmle.GetAttribute("品类") == "1"
                    && xmle.GetAttribute("单位") != "元"
                    && xmle.GetAttribute("单位") != "台班")
                {
                    string gllbm2 = xmle.GetAttribute("工料机编码2");
                    // Items measured in 台 get a second check against RcjhzMxList, applied only
                    // when the dictionary has entries; with an empty dictionary every 台 item
                    // passes. RcjhzMxList must not be null here, since its Count is read.
                    if (xmle.GetAttribute("单位") == "台")
                    {
                        if (RcjhzMxList.Count > 0)
                        {
                            // A 台 item is dropped when its 工料机编码2 is not a key in RcjhzMxList.
                            if (!RcjhzMxList.ContainsKey(gllbm2)) continue;

                            // It is also dropped when that entry's 数量合计 is zero, and an empty 数量合计
                            // counts as 0. For example, "0.00" converts to 0, so the row is
                            // skipped.
                            if (System.Convert.ToDecimal(((System.Xml.XmlElement)RcjhzMxList[gllbm2]).GetAttribute("数量合计") == "" ? "0" : ((System.Xml.XmlElement)RcjhzMxList[gllbm2]).GetAttribute("数量合计")) == 0) continue;
                        }
                    }

                    // Empty attributes are read as "0". Any other non-numeric text makes
                    // Convert.ToDecimal throw, which aborts the whole section, and parsing follows
                    // the current culture.
                    decimal pp1gljj = System.Convert.ToDecimal(xmle.GetAttribute("品牌1单价") == "" ? "0" : xmle.GetAttribute("品牌1单价"));
                    decimal pp2gljj = System.Convert.ToDecimal(xmle.GetAttribute("品牌2单价") == "" ? "0" : xmle.GetAttribute("品牌2单价"));
                    decimal pp3gljj = System.Convert.ToDecimal(xmle.GetAttribute("品牌3单价") == "" ? "0" : xmle.GetAttribute("品牌3单价"));
                    decimal pp5gljj = System.Convert.ToDecimal(xmle.GetAttribute("最低单价1") == "" ? "0" : xmle.GetAttribute("最低单价1"));
                    decimal pp1hj = System.Convert.ToDecimal(xmle.GetAttribute("品牌1") == "" ? "0" : xmle.GetAttribute("品牌1"));
                    decimal pp2hj = System.Convert.ToDecimal(xmle.GetAttribute("品牌2") == "" ? "0" : xmle.GetAttribute("品牌2"));
                    decimal pp3hj = System.Convert.ToDecimal(xmle.GetAttribute("品牌3") == "" ? "0" : xmle.GetAttribute("品牌3"));
                    decimal pp4hj = System.Convert.ToDecimal(xmle.GetAttribute("品牌4") == "" ? "0" : xmle.GetAttribute("品牌4"));
                    decimal pp5hj = System.Convert.ToDecimal(xmle.GetAttribute("最低单价2") == "" ? "0" : xmle.GetAttribute("最低单价2"));
                    // pp5gljjhj sums the three brand unit prices, pp5hjhj sums 品牌1 to 品牌4 with
                    // 最低单价1 and 最低单价2, and pp6hj equals the two together. For example, unit prices
                    // of 1, 2 and 3 give 6. 品牌1 to 品牌4 of 4 each, plus 5 and 6, give 27, so pp6hj
                    // is 33.
                    decimal pp5gljjhj = pp1gljj + pp2gljj + pp3gljj;
                    decimal pp5hjhj = pp1hj + pp2hj + pp3hj + pp4hj + pp5gljj + pp5hj;
                    decimal pp6hj = pp1gljj + pp2gljj + pp3gljj + pp1hj + pp2hj + pp3hj + pp4hj + pp5gljj + pp5hj;
                    // xh is incremented only here, after every filter has passed.
                    pdfGenerate.AddToCell2((xh++).ToString());
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("工料机名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("规格型号"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌1单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌2单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌3单价")), 1, 1);
                    // Sums are rounded to 2 places away from zero, so 60.005 shows as 60.01 where
                    // the default banker's rounding would give 60.00. The single values beside
                    // them are printed as stored.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(pp5gljjhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("最低单价1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌2")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌3")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌4")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("最低单价2")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(pp5hjhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The grand total fills the fifteenth column and completes the row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(pp6hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                #endregion
            }

            // The table enters the section only after every row is written.
            pdfGenerate.AddInSection(table, section1);

            pdfGenerate.NewSectionPage(section1);
        }
    }
}
