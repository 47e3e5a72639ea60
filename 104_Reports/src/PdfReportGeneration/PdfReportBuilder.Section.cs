/*
 * Builds one section of a PDF bid report: a title, a borderless info table with the unit name and
 * code, then a 13-column priced table filled from XML nodes and closed by a totals row.
 * WriteSection drives the flow: it gets the header from CreateHeaderTable, writes one row per
 * node, and hands each "dwgc" group node to WriteChildRows, which recurses through nested groups.
 * Both row writers add leaf amounts to three static decimal fields, which WriteSection zeroes
 * before the rows and reads for the totals row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Data.Common;
namespace PdfReportGeneration
{
    internal partial class PdfReportBuilder
    {
		
		/// <summary>
		/// Adds the header cells in the same left-to-right order the data rows use. The 13 widths
		/// hold 4 leading columns, 8 for the nested quantity/amount block and 1 for remarks, so 4 +
		/// 8 + 1 = 13.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringTable.Get(1904), 9f, 1);
			float[] relativeWidths = new float[]
			{
				2f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfptable = o.CreatePDFTable(13, relativeWidths);
			o.AddToCell2("编码");
			o.AddToCell2("分部分项工程名称");
			o.AddToCell2("单位");
			o.AddToCell2("数量");
			relativeWidths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// The nested table has 8 columns. It gets two group headings with arguments 1, 4, then
			// eight sub-headings, one per column, before it goes into the outer table with
			// arguments 1, 8.
			PdfPTable pdfptable2 = o.CreatePDFTable(relativeWidths);
			pdfptable2.AddCell(o.CreateCell2("工程量", 1, 4));
			pdfptable2.AddCell(o.CreateCell2("金额/元", 1, 4));
			pdfptable2.AddCell(o.CreateCell2("综合单价"));
			pdfptable2.AddCell(o.CreateCell2("合价"));
			pdfptable2.AddCell(o.CreateCell2("措施像超高增加额"));
			pdfptable2.AddCell(o.CreateCell2("暂估价"));
			pdfptable2.AddCell(o.CreateCell2("综合单价"));
			pdfptable2.AddCell(o.CreateCell2("合价"));
			pdfptable2.AddCell(o.CreateCell2("措施像超高增加额"));
			pdfptable2.AddCell(o.CreateCell2("暂估价"));
			o.AddToCell2(pdfptable2, 1, 8);
			o.AddToCell2("备注");
			return pdfptable;
		}
		
		/// <summary>
		/// Every entry in nodes is cast to XmlElement, so it must be an element, since the cast
		/// throws otherwise. Each branch below adds exactly 13 cells: BH, MC, DW, five
		/// quantity/price cells, four amount cells and a remark. That keeps every row lined up with
		/// the 13-column header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSection(PDFGenerate o, ElvaLio.GlobalCache cache, List<XmlNode> nodes)
		{
			iTextSharp.text.Section section = o.CreateSection(cache.strDwgcMC, 1, cache.chap);
			o.SetFont(ResourceStrings.StringTable.Get(1904), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, "建设项目投标报价汇总表"), section);
			o.SetFont(ResourceStrings.StringTable.Get(1904), 9f);
			float[] relativeWidths = new float[]
			{
				1f,
				8f,
				2f,
				3f
			};
			PdfPTable pdfptable = o.CreatePDFTable(4, relativeWidths);
			o.AddToCell2_NoBoard("工程名称：");
			o.AddToCell2_NoBoard_Left(cache.strDwgcBH);
			o.AddToCell2_NoBoard("标段名称：");
			o.AddToCell2_NoBoard_Left(cache.strDwgcMC);
			o.AddInSection(pdfptable, section);
			pdfptable = CreateHeaderTable(o);
			// CreateHeaderTable leaves the font in style 1. The font is reset here so the data
			// rows do not inherit that style.
			o.SetFont(ResourceStrings.StringTable.Get(1904), 9f);
			// These fields are static and shared by every call, so they must be zeroed here.
			// Without this, a second section would start from the previous section's sums.
			PdfReportBuilder.totalAmount = 0m;
			PdfReportBuilder.totalSettlementPrice = 0m;
			PdfReportBuilder.totalProvisionalPrice = 0m;
			foreach (XmlNode xmlNode in nodes)
			{
				XmlElement xmlelement = (XmlElement)xmlNode;
				// A group row leaves its unit and quantity cells blank and shows only its own
				// stored amounts. Its amounts are not added to the totals, so each leaf is counted
				// once even under nested groups.
				if (xmlNode.Name == "dwgc")
				{
					o.AddToCell2(xmlelement.GetAttribute("BH"));
					o.AddToCell2_Left(xmlelement.GetAttribute("MC"), 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JE")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("WGZGF")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JSDJ")), 1, 1);
					// The attribute name for this cell comes from the string table rather than a
					// literal.
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute(ResourceStrings.StringTable.Get(7496))), 1, 1);
					o.AddToCell2_Left("", 1, 1);
					PdfReportBuilder.WriteChildRows(o, cache, xmlNode);
				}
				else
				{
					// An empty attribute counts as "0". Any other text that Convert.ToDecimal
					// cannot parse throws and stops the whole section.
					PdfReportBuilder.totalAmount += Convert.ToDecimal((xmlelement.GetAttribute("JE") == "") ? "0" : xmlelement.GetAttribute("JE"));
					PdfReportBuilder.totalSettlementPrice += Convert.ToDecimal((xmlelement.GetAttribute("JSDJ") == "") ? "0" : xmlelement.GetAttribute("JSDJ"));
					PdfReportBuilder.totalProvisionalPrice += Convert.ToDecimal((xmlelement.GetAttribute("ZGJ") == "") ? "0" : xmlelement.GetAttribute("ZGJ"));
					o.AddToCell2(xmlelement.GetAttribute("BH"));
					o.AddToCell2_Left(xmlelement.GetAttribute("MC") + " " + xmlelement.GetAttribute("TNMS") + " " + xmlelement.GetAttribute("DWJBGS"), 1, 1);
					o.AddToCell2(xmlelement.GetAttribute("DW"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("GCLDS")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("BGCSJGCLCZXS")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBGCLYDJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBGCLYHJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBCSXGGCCLZJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JE")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("WGZGF")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JSDJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("ZGJ")), 1, 1);
					o.AddToCell2_Left(xmlelement.GetAttribute("BZ"), 1, 1);
				}
			}
			// The label takes arguments 1, 2 and is followed by six blanks. This places the three
			// sums under the JE, JSDJ and ZGJ columns, while the WGZGF column stays blank because
			// it is never summed.
			o.AddToCell2("合计", 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			// AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give
			// 12.34.
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(PdfReportBuilder.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(PdfReportBuilder.totalSettlementPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(PdfReportBuilder.totalProvisionalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2("");
			// The table only reaches the section after every row and the totals row have been
			// added. A new section page then follows.
			o.AddInSection(pdfptable, section);
			o.NewSectionPage(section);
		}
		
		/// <summary>
		/// Writes the same two row shapes as WriteSection for each child of a group node, recursing
		/// into nested "dwgc" children to any depth. It adds to the same static totals, so it
		/// depends on WriteSection having zeroed them first. Every child node is cast to
		/// XmlElement, so text or comment children would throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteChildRows(PDFGenerate o, ElvaLio.GlobalCache cache, XmlNode node)
		{
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				XmlElement xmlelement = (XmlElement)xmlNode;
				if (xmlNode.Name == "dwgc")
				{
					o.AddToCell2(xmlelement.GetAttribute("BH"));
					o.AddToCell2_Left(xmlelement.GetAttribute("MC"), 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JE")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("WGZGF")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JSDJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute(ResourceStrings.StringTable.Get(7496))), 1, 1);
					o.AddToCell2_Left("", 1, 1);
					PdfReportBuilder.WriteChildRows(o, cache, xmlNode);
				}
				else
				{
					PdfReportBuilder.totalAmount += Convert.ToDecimal((xmlelement.GetAttribute("JE") == "") ? "0" : xmlelement.GetAttribute("JE"));
					PdfReportBuilder.totalSettlementPrice += Convert.ToDecimal((xmlelement.GetAttribute("JSDJ") == "") ? "0" : xmlelement.GetAttribute("JSDJ"));
					PdfReportBuilder.totalProvisionalPrice += Convert.ToDecimal((xmlelement.GetAttribute("ZGJ") == "") ? "0" : xmlelement.GetAttribute("ZGJ"));
					o.AddToCell2(xmlelement.GetAttribute("BH"));
					o.AddToCell2_Left(xmlelement.GetAttribute("MC") + " " + xmlelement.GetAttribute("TNMS") + " " + xmlelement.GetAttribute("DWJBGS"), 1, 1);
					o.AddToCell2(xmlelement.GetAttribute("DW"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("GCLDS")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("BGCSJGCLCZXS")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBGCLYDJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBGCLYHJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("SBCSXGGCCLZJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JE")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("WGZGF")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("JSDJ")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("ZGJ")), 1, 1);
					o.AddToCell2_Left(xmlelement.GetAttribute("BZ"), 1, 1);
				}
			}
		}

		/// <summary>
		/// Running sum of leaf JE amounts, used for the totals row.
		/// </summary>
		private static decimal totalAmount;

		/// <summary>
		/// Running sum of leaf JSDJ amounts.
		/// </summary>
		private static decimal totalSettlementPrice;

		/// <summary>
		/// Running sum of leaf ZGJ amounts.
		/// </summary>
		private static decimal totalProvisionalPrice;
	}
}
