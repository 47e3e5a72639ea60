/*
 * Builds one PDF section listing review materials from the ZCLF/Item elements of the cached
 * project XML, reading attributes that have Chinese names. WritePscl writes the title and the
 * plain segment name, then calls PsclTable for a seven-column table with a nested price header. It
 * writes one row per item and then a total row that sums the 合价 attribute. The generator receives
 * the cells, so rows must be written between PsclTable and AddInSection, seven columns each.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;

namespace PdfReports
{
    /// <summary>
    /// 20DE评审材料<DE20>
    /// </summary>
	public class ItemSummaryAltWriter
    {
        /// <summary>
        /// 评审材料一览表表头
        /// </summary>
        private static PdfPTable PsclTable(PDFGenerate apdfGenerate)
        {
            // The font is set before the header cells so they use 9 pt.
            apdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            float[] widths = new float[] 
            { 
                1f, 2f, 4f,2f,2f,2f,2f
            };
            PdfPTable tableColumnWidth = apdfGenerate.CreatePDFTable(7, widths);
            // HeaderRows = 1 repeats the header row wherever the table crosses a page.
            tableColumnWidth.HeaderRows = 1;
            apdfGenerate.AddToCell2("序号");
            apdfGenerate.AddToCell2("部位工序");
            apdfGenerate.AddToCell2("名称型号规格");
            apdfGenerate.AddToCell2("单位");
            apdfGenerate.AddToCell2("单价");
            widths = new float[] { 2f, 2f };
            PdfPTable pdfPTable2 = apdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("评审价金额（元）", 1, 2));
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("单价"));
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("合价"));
            // The nested table spans the last two columns, so the header row is 5 + 2 = 7 cells.
            // "评审价金额（元）" sits above "单价" and "合价".
            apdfGenerate.AddToCell2(pdfPTable2, 1, 2);
            return tableColumnWidth;
        }

        /// <summary>
        /// 20DE评审材料<打印入口>
        /// </summary>
        public static void WritePscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("评审材料一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评审材料一览表"), section);
            // The font drops back to 9 pt after the 18 pt title for the label and table.
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            Phrase p = pdfGenerate.CreatePhrase("标段名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);
            // 表格
            PdfPTable table = PsclTable(pdfGenerate);
            // 数据
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("Project/Children/ZCLF/Item");
            // allhj sums 合价 without rounding; an empty list leaves it 0.
            decimal allhj = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                // The 单价 attribute fills both price columns, and 名称型号规格 is joined to Guige by a
                // full-width space.
                XmlElement secondEle = (XmlElement)xmlNode;
                //层次
                pdfGenerate.AddToCell2(secondEle.GetAttribute("序号"));
                //部位工序
                pdfGenerate.AddToCell2(secondEle.GetAttribute("gx"));
                //名称型号规格
                pdfGenerate.AddToCell2_Left(secondEle.GetAttribute("名称型号规格")+ "　" + secondEle.GetAttribute("Guige"), 1, 1);
                //单位
                pdfGenerate.AddToCell2(secondEle.GetAttribute("单位"));
                //单价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("单价")), 1, 1);
                //评审价单价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("单价")), 1, 1);
                //合价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("合价")), 1, 1);
                // An empty 合价 counts as 0 to avoid the FormatException Convert.ToDecimal throws on
                // ""; other non-numeric text still throws.
                allhj += Convert.ToDecimal((secondEle.GetAttribute("合价") == "") ? "0" : secondEle.GetAttribute("合价"));
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 6);
            //合计
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //添加表格
            pdfGenerate.AddInSection(table, section);
            // The total, rounded half away from zero (0.125 gives 0.13), sits beside a six-column
            // label. The table joins the section before NewSectionPage.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
