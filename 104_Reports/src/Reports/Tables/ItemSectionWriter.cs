/*
 * Renders a PDF section that lists the items under the 特现材料 node of an XML element as an
 * eight-column table of quantities and prices. WriteSection adds the title and header lines,
 * builds the table header through YZ_CreatezjfjTable, then walks the XML with ForeachJQSL, which
 * emits one row per item plus one indented row per component. The cell calls take no table
 * argument, so they fill whatever table pdfGenerate is building; the table must therefore exist
 * before the walk and be added to the section after it. A static counter shared by these methods
 * numbers the item rows.
 */
using System;
using System.Collections;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports.Tables
{
	public class ItemSectionWriter
	{
		/// <summary>
		/// Running row number for item rows, shared across the class; only item rows advance it,
		/// component rows use their own label.
		/// </summary>
		private static int m_nXuHao = 0;

		private static PdfPTable YZ_CreatezjfjTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(BaseFont.STSongStd_Light, 10, Font.BOLD);

			// Relative widths for the eight columns, in the same order as the eight header cells
			// added below.
			float[] columnMeasurements = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f,1f};
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(8, columnMeasurements);
			// Marks the first row as the header, which iTextSharp repeats at the top of each page
			// the table spans.
			pdfTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("章号");
			pdfGenerate.AddToCell2("子目名称");
			pdfGenerate.AddToCell2("规格");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("单价（元）");
			pdfGenerate.AddToCell2("合价（元）");
			pdfGenerate.AddToCell2("备注");
			return pdfTable;
		}


		/// <summary>
		/// 写入依法必须招标初步设计范围内工程量清单部分
		/// </summary>
		public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
		{
			Section section = pdfGenerate.CreateSection("依法必须招标初步设计范围内工程量清单", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.STSongStd_Light, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "依法必须招标初步设计范围内工程量清单"), section);
			pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9);

			//添加标头
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称："), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号：" + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称："), section);

			// Must run before ForeachJQSL so the header cells come before the data cells.
			PdfPTable OrderTable = YZ_CreatezjfjTable(pdfGenerate, globalCache);

			pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9);

			// Restarts numbering at 1 for each section written.
			m_nXuHao = 0;
			// The element needs a 特现材料 child; without one, node is null and the walk fails on
			// node.ChildNodes.
			XmlNode node = element.SelectSingleNode("特现材料");
			ArrayList alist = new ArrayList();
			ForeachJQSL(pdfGenerate, globalCache, alist, node);

			//加入进去
			pdfGenerate.AddInSection(OrderTable, section);

			pdfGenerate.NewSectionPage(section);
		}

        private static void ForeachJQSL(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                // 书签 children only group items, so recursion flattens them and their items are
                // numbered in document order.
                if ("书签".Equals(child.LocalName))
                {
                    ForeachJQSL(pdfGenerate, globalCache, list, child);
                }
                else
                {
                    int num2 = 1;
                    // Every child that is not 书签 must be an element, or this cast throws.
                    XmlElement xmlElement = (XmlElement)child;
                    pdfGenerate.AddToCell2((m_nXuHao += 1).ToString());
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("章号"));
                    // Name, 是否甲供 and 是否定价 share one cell on separate lines.
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("子目名称") + "\r\n" + xmlElement.GetAttribute("是否甲供") + "\r\n" + xmlElement.GetAttribute("是否定价"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("规格型号"));
                    // A missing or empty attribute counts as 0, but text that is not a number
                    // makes Convert.ToDecimal throw.
                    decimal d = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement.GetAttribute("数量"))) ? xmlElement.GetAttribute("数量") : "0"));
                    decimal d2 = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement.GetAttribute("单价"))) ? xmlElement.GetAttribute("单价") : "0"));
                    decimal d3 = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement.GetAttribute("合价"))) ? xmlElement.GetAttribute("合价") : "0"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Each component gets its own row, labelled "  -1:", "  -2:" and so on, since
                    // num2 restarts at 1 for every item.
                    foreach (XmlElement item in child.SelectNodes("子目工料机成分表/工料机"))
                    {
                        XmlElement xmlElement2 = item;
                        pdfGenerate.AddToCell2("  -" + num2++ + ":");
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("消耗量编码"));
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("子目名称"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("规格型号"));
                        decimal d4 = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement2.GetAttribute("数量"))) ? xmlElement2.GetAttribute("数量") : "0"));
                        d2 = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement2.GetAttribute("不含税除税单价"))) ? xmlElement2.GetAttribute("不含税除税单价") : "0"));
                        d3 = Convert.ToDecimal(((!string.IsNullOrEmpty(xmlElement2.GetAttribute("不含税除税合价"))) ? xmlElement2.GetAttribute("不含税除税合价") : "0"));
                        // Component quantity is per unit of the item, so it is scaled by the item
                        // quantity d: 0.5 per unit × 2.25 units gives 1.125.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4 * d, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // The total uses the quantity rounded to three places, not the raw
                        // product: 1.125 × 10.004 = 11.2545, shown as 11.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Math.Round(d4 * d, 3) * d2, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                }
            }
        }
    }
}
