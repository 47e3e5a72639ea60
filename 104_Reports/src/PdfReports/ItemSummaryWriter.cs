/*
 * Builds one PDF section listing review materials from the ZCLF/Item elements of the cached
 * project XML, whose attributes have Chinese names. WritePscl writes the title and the plain
 * segment name, then calls PsclTable for a seven-column table with a nested price header. It
 * writes one row per item and then a total row that adds up the 合价 values. Cells are passed to the
 * generator, so every row belongs between PsclTable and AddInSection and must fill seven columns.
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
    /// 20DE评审材料
    /// </summary>
	public class ItemSummaryWriter
    {
        /// <summary>
        /// 评审材料一览表表头
        /// </summary>
        private static PdfPTable PsclTable(PDFGenerate apdfGenerate)
        {
            // The header cells are created after this call, so they use 9 pt.
            apdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            float[] widths = new float[] 
            { 
                1f, 2f, 4f,2f,2f,2f,2f
            };
            PdfPTable tableColumnWidth = apdfGenerate.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes the header reappear on each page the table spans.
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
            // Five plain header cells and the two-column nested table make seven columns. The
            // nested table stacks "评审价金额（元）" over "单价" and "合价".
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
            // The font returns to 9 pt after the 18 pt title, before the label and table.
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            Phrase p = pdfGenerate.CreatePhrase("标段名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);
            // 表格
            PdfPTable table = PsclTable(pdfGenerate);
            // 数据
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("Project/Children/ZCLF/Item");
            // allhj keeps the unrounded sum of 合价 and stays 0 when there are no items.
            decimal allhj = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                // The 单价 attribute appears in both price columns, and a full-width space separates
                // 名称型号规格 from Guige.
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
                // An empty 合价 is read as 0 because Convert.ToDecimal("") throws FormatException;
                // other non-numeric text still throws.
                allhj += Convert.ToDecimal((secondEle.GetAttribute("合价") == "") ? "0" : secondEle.GetAttribute("合价"));
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 6);
            //合计
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //添加表格
            pdfGenerate.AddInSection(table, section);
            // The total is rounded half away from zero (4.005 gives 4.01) and placed after the
            // six-column label. The table is added before NewSectionPage.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
