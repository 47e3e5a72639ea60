/*
 * Builds one PDF section listing review materials from the ZCLF/Item elements of the cached
 * project XML, with "分标段" added after the segment name. WritePscl writes the title and label, then
 * calls PsclTable for a seven-column table with a nested price header. It writes one row per item
 * and then a total row that sums the avgprice attribute. Cells go through the generator, so all
 * rows must be written between PsclTable and AddInSection, and each row must fill seven columns.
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
    /// 评审材料一览表（分标段）
    /// </summary>
	public class ItemDetailWriter
    {
        /// <summary>
        /// 评审材料一览表表头
        /// </summary>
        private static PdfPTable PsclTable(PDFGenerate apdfGenerate)
        {
            // The font is set first so the header cells are created at 9 pt.
            apdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            float[] widths = new float[] 
            { 
                1f, 2f, 4f,2f,2f,2f,2f
            };
            PdfPTable tableColumnWidth = apdfGenerate.CreatePDFTable(7, widths);
            // HeaderRows = 1 repeats the header row on each page the table spans.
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
            // Five single header cells plus the nested table spanning two columns give 5 + 2 = 7,
            // which matches the widths. Inside it, "评审价金额（元）" spans both columns above "单价" and
            // "合价".
            apdfGenerate.AddToCell2(pdfPTable2, 1, 2);
            return tableColumnWidth;
        }

        /// <summary>
        /// 评审材料一览表（分标段）
        /// </summary>
        public static void WritePscl(PDFGenerate pdfGenerate, GlobalCache globalCache,string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("评审材料一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评审材料一览表"), section);
            // The font returns to 9 pt after the 18 pt title, so the label and table use the body
            // size.
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            Phrase p = pdfGenerate.CreatePhrase("标段名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC+"分标段");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);
            // 表格
            PdfPTable table = PsclTable(pdfGenerate);
            // 数据
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("Project/Children/ZCLF/Item");
            // allhj holds the unrounded sum of avgprice; with no items it stays 0 and the total
            // row is built from 0.
            decimal allhj = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                // Each row is seven cells: number, gx, name and Guige joined by a full-width
                // space, unit, maxprice, minprice and avgprice.
                XmlElement secondEle = (XmlElement)xmlNode;
                //层次
                pdfGenerate.AddToCell2(secondEle.GetAttribute("number"));
                //部位工序
                pdfGenerate.AddToCell2(secondEle.GetAttribute("gx"));
                //名称型号规格
                pdfGenerate.AddToCell2_Left(secondEle.GetAttribute("rename")+ "　" + secondEle.GetAttribute("Guige"), 1, 1);
                //单位
                pdfGenerate.AddToCell2(secondEle.GetAttribute("unit"));
                //单价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("maxprice")), 1, 1);
                //评审价单价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("minprice")), 1, 1);
                //合价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("avgprice")), 1, 1);
                // An empty avgprice counts as 0, because Convert.ToDecimal("") throws
                // FormatException; other non-numeric text still throws.
                allhj += Convert.ToDecimal((secondEle.GetAttribute("avgprice") == "") ? "0" : secondEle.GetAttribute("avgprice"));
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 6);
            //合计
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //添加表格
            pdfGenerate.AddInSection(table, section);
            // The total label spans six columns, so allhj fills the seventh after rounding half
            // away from zero (12.345 gives 12.35). The table is added to the section before
            // NewSectionPage.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
