/*
 * Builds one PDF section with a discount list of bill items read from the cached project XML.
 * WriteJrg creates the section, title and segment label, then calls QDTable for an eight-column
 * table whose last two header columns sit in a nested table. It then walks the top-level BillItem
 * elements, writing a heading row, one row per child element and a subtotal row for each, and ends
 * with a grand-total row. Cells are added through the generator, not to the returned table. So
 * every row must be written between QDTable and AddInSection, and each row must fill exactly eight
 * columns.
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
    /// 降比例下浮清单
    /// </summary>
	public class CostBreakdownWriter
    {
        /// <summary>
        /// 降比例下浮清单表头
        /// </summary>
        private static PdfPTable QDTable(PDFGenerate apdfGenerate)
        {
            // The font is set before any header cell is created, because the generator's current
            // font applies to the cells made after it.
            apdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            float[] widths = new float[] 
            { 
                1f, 4f,2f,2f,2f,2f,2f,2f
            };
            // There are eight relative widths, and the content column is four times as wide as the
            // number column.
            PdfPTable tableColumnWidth = apdfGenerate.CreatePDFTable(8, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table breaks
            // across.
            tableColumnWidth.HeaderRows = 1;
            apdfGenerate.AddToCell2("序号");
            apdfGenerate.AddToCell2("内容");
            apdfGenerate.AddToCell2("单位");
            apdfGenerate.AddToCell2("数量");
            apdfGenerate.AddToCell2("优惠下浮率");
            apdfGenerate.AddToCell2("优惠下浮前");
            widths = new float[] { 2f, 2f };
            // The nested two-column table puts "单价（元）" across both of its columns, with "其中" and
            // "安全文明施工费" side by side beneath it.
            PdfPTable pdfPTable2 = apdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("单价（元）", 1, 2));
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("其中"));
            pdfPTable2.AddCell(apdfGenerate.CreateCell2("安全文明施工费"));
            // With the nested table spanning two columns, the header row holds 6 + 2 = 8 cells,
            // which matches the eight widths.
            apdfGenerate.AddToCell2(pdfPTable2, 1, 2);
            return tableColumnWidth;
        }

        /// <summary>
        /// 降比例下浮清单
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache,string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("降比例下浮清单", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 18, 1);
            // Jsfs only chooses the title; any value other than "固定单价计算" gives the comprehensive
            // unit price title.
            if(Jsfs == "固定单价计算")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "降比例下浮清单"), section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "综合单价降比例下浮清单"), section);
            // The font goes back to 9 pt after the 18 pt title, so the label and table don't
            // inherit the title size.
            pdfGenerate.SetFont(PDFGenerate.BaseFont, 9);
            Phrase p = pdfGenerate.CreatePhrase("标段名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC+"分标段");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);
            // 表格
            PdfPTable table = QDTable(pdfGenerate);
            // 数据
            XmlNodeList fbfxgcNodes = globalCache.doc_temp.SelectNodes("Project/Children/BillofQuantityData/BillItem[@parentnumber='']");
            // The XPath picks only BillItem elements whose parentnumber attribute exists and is
            // empty, so items without the attribute are left out. heji collects the unrounded
            // subtotals.
            decimal heji = 0;
            for (int i = 0; i < fbfxgcNodes.Count; i++)
            {
                XmlNode xmlNode = fbfxgcNodes[i];
                // zheji restarts at zero for each top-level item, so each subtotal covers only
                // that item's children.
                decimal zheji = 0;
                XmlElement firstEle = ((XmlElement)xmlNode);
                //层次
                pdfGenerate.AddToCell2(firstEle.GetAttribute("number"));
                //内容
                pdfGenerate.AddToCell2_Left(firstEle.GetAttribute("rename"), 1, 1);

                // These six empty cells fill the heading row out to eight columns after the number
                // and name.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The cast below requires every child of a top-level item to be an element.
                foreach (XmlNode node in firstEle.ChildNodes)
                {
                    XmlElement secondEle = ((XmlElement)node);
                    //层次
                    pdfGenerate.AddToCell2(secondEle.GetAttribute("number"));
                    //内容
                    pdfGenerate.AddToCell2_Left((secondEle.GetAttribute("rename")), 1, 1);
                    //单位
                    pdfGenerate.AddToCell2(secondEle.GetAttribute("unit"));
                    decimal su = Convert.ToDecimal((secondEle.GetAttribute("quantity") == "") ? "0" : secondEle.GetAttribute("quantity"));
                    //数量
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("quantity")), 1, 1);
                    // A child row is number, name, unit, quantity, a blank discount-rate cell,
                    // comprehensiveaAmount, composingTotalPrice and a blank last cell, which makes
                    // eight.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("comprehensiveaAmount")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(secondEle.GetAttribute("composingTotalPrice")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // An empty composingTotalPrice counts as 0, because Convert.ToDecimal("")
                    // throws FormatException. Other non-numeric text still throws and stops the
                    // report, and parsing follows the current culture.
                    zheji += Convert.ToDecimal((secondEle.GetAttribute("composingTotalPrice") == "") ? "0" : secondEle.GetAttribute("composingTotalPrice"));
                }
                //合计
                heji += zheji;
                // The label spans six columns, so the subtotal lands in the seventh column under
                // composingTotalPrice.
                pdfGenerate.AddToCell2(firstEle.GetAttribute("rename") + "合计", 1, 6);
                //合计
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zheji, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The subtotal above is rounded half away from zero, so 100.125 becomes 100.13
                // where banker's rounding would give 100.12. This blank cell fills the eighth
                // column.
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 6);
            //合计
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // heji sums the unrounded subtotals and is rounded once, so it can differ from the
            // shown subtotals. For example, two subtotals of 0.005 each show as 0.01, while the
            // total of 0.010 also shows as 0.01.
            pdfGenerate.AddToCell2_Right("", 1, 1);
            //添加表格
            pdfGenerate.AddInSection(table, section);
            // NewSectionPage is called only after the table has been added to the section.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
