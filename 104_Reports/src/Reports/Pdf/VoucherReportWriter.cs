/*
 * Writes one PDF chapter that prices work items. The chapter has a title, a project-name line, an
 * eight-column table filled from the XML under 节点数/DFSXQD, and then a signing-party row and a date
 * row. WriteFbfx builds the section and the table header, then hands the XML to WriteRows.
 * WriteRows walks the tree recursively and uses HasMatchingItem to decide which group rows to
 * print and SumAmount to total them. Cells go in through pdfGenerate with no table argument, in
 * column order, eight calls per row, so each branch must emit exactly eight cells.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
	public class VoucherReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			// The column widths are relative: they add up to 24, so the name column gets 5/24 of
			// the table width. HeaderRows = 1 makes iTextSharp repeat the header row on every page
			// the table spans.
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] array = new float[] { 3f, 3f, 5f, 2f, 2f, 3f, 3f, 3f };
			PdfPTable table = pdfGenerate.CreatePDFTable(8, array);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("章节号");
			pdfGenerate.AddToCell2("名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("工程量");
			pdfGenerate.AddToCell2("单价（元）");
			pdfGenerate.AddToCell2("合价（元）");
			pdfGenerate.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// The steps run in a fixed order: section and title, project line, table header, data
		/// rows, signer row, date row, then the table goes into the section and a new page starts.
		/// Any FileType other than "总承包", including null, gets the second signer label.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string FileType)
		{
			Section section = pdfGenerate.CreateSection("第十章 分部分项清单计价表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第十章 分部分项清单计价表"), section);
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
			Paragraph paragraph = new Paragraph();
			paragraph.Add(new Chunk("工程名称：", pdfGenerate.SetFont("宋体", 9f)));
			// The trailing spaces lengthen the underlined blank, so the underline still shows when
			// the name is short or empty.
			Chunk chunk = new Chunk(globalCache.strXMMC + "                        ", pdfGenerate.SetFont("宋体", 9f));
			chunk.SetUnderline(0.1f, -2f);
			paragraph.Add(chunk);
			paragraph.Add(new Chunk("   第", pdfGenerate.SetFont("宋体", 9f)));
			Chunk chunk2 = new Chunk(globalCache.strDwgcMC + "                        ", pdfGenerate.SetFont("宋体", 9f));
			chunk2.SetUnderline(0.1f, -2f);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, chunk2), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
			PdfPTable table = VoucherReportWriter.CreateTable(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			// WriteRows reads this node's children directly, so the document must contain this
			// path.
			XmlNode documentElement = globalCache.doc_temp.SelectSingleNode("节点数/DFSXQD");
			VoucherReportWriter.WriteRows(pdfGenerate, globalCache, documentElement);
			string text = "";
			if (FileType == "总承包")
			{
				text = "承    包    人：";
			}
			else
			{
				text = "建    设    人：";
			}
			paragraph = new Paragraph();
			paragraph.Add(new Chunk(text, pdfGenerate.SetFont("宋体", 9f)));
			Chunk chunk3 = new Chunk(globalCache.strTBDW + "  ", pdfGenerate.SetFont("宋体", 9f));
			chunk3.SetUnderline(0.1f, -2f);
			paragraph.Add(chunk3);
			paragraph.Add(new Chunk("   （单位盖章）", pdfGenerate.SetFont("宋体", 9f)));
			// This cell spans all eight columns and has no border, so it reads as a right-aligned
			// line under the data rows. It still stays inside the table.
			PdfPCell pdfPCell = new PdfPCell(paragraph);
			pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
			pdfPCell.Rowspan = 1;
			pdfPCell.Colspan = 8;
			pdfPCell.PaddingTop = 5f;
			pdfPCell.PaddingBottom = 5f;
			pdfPCell.Border = Rectangle.NO_BORDER;
			table.AddCell(pdfPCell);
			pdfGenerate.SetFont("宋体", 9f);
			paragraph = new Paragraph();
			// The signing date should contain 年, 月 and 日 in that order. Each part is cut out between
			// them; a part whose markers are missing or out of order is left blank.
			int num = globalCache.TbrDFSS.IndexOf("年");
			int num2 = globalCache.TbrDFSS.IndexOf("月");
			int num3 = globalCache.TbrDFSS.IndexOf("日");
			string text2 = (num >= 0) ? globalCache.TbrDFSS.Substring(0, num) : "";
			Chunk chunk4 = new Chunk("  " + text2 + "  ", pdfGenerate.SetFont("宋体", 9f));
			chunk4.SetUnderline(0.1f, -2f);
			paragraph.Add(chunk4);
			paragraph.Add(new Chunk("年", pdfGenerate.SetFont("宋体", 9f)));
			// Example: if 年 is at index 4 and 月 at index 6, the month is Substring(5, 1), the
			// single character between them.
			string text3 = (num >= 0 && num2 > num) ? globalCache.TbrDFSS.Substring(num + 1, num2 - (num + 1)) : "";
			Chunk chunk5 = new Chunk("  " + text3 + "  ", pdfGenerate.SetFont("宋体", 9f));
			chunk5.SetUnderline(0.1f, -2f);
			paragraph.Add(chunk5);
			paragraph.Add(new Chunk("月", pdfGenerate.SetFont("宋体", 9f)));
			// This check does not look at 年. If 月 is missing, num2 is -1 and the day stays blank
			// even when 日 is present.
			string text4 = (num2 >= 0 && num3 > num2) ? globalCache.TbrDFSS.Substring(num2 + 1, num3 - (num2 + 1)) : "";
			Chunk chunk6 = new Chunk("  " + text4 + "  ", pdfGenerate.SetFont("宋体", 9f));
			chunk6.SetUnderline(0.1f, -2f);
			paragraph.Add(chunk6);
			paragraph.Add(new Chunk("日", pdfGenerate.SetFont("宋体", 9f)));
			pdfPCell = new PdfPCell(paragraph);
			pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
			pdfPCell.Rowspan = 1;
			pdfPCell.Colspan = 8;
			pdfPCell.PaddingTop = 5f;
			pdfPCell.PaddingBottom = 5f;
			pdfPCell.Border = Rectangle.NO_BORDER;
			table.AddCell(pdfPCell);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Every child is cast to XmlElement, so the subtree should hold only elements. The method
		/// descends only into 单位工程 nodes; children of 分部分项 items are never visited.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parent)
		{
			foreach (object item in parent.ChildNodes)
			{
				XmlNode xmlNode = (XmlNode)item;
				XmlElement xmlElement = (XmlElement)xmlNode;
				string attribute = xmlElement.GetAttribute("单项");
				if (xmlNode.LocalName == "单位工程")
				{
					// A group row is written before its children are visited, so its subtotal
					// appears above the items it covers. The chapter column and the quantity and
					// unit-price columns stay blank.
					if (attribute == "项" || attribute == "章" || attribute == "单独计算项" || VoucherReportWriter.HasMatchingItem(xmlNode))
					{
						decimal num = default(decimal);
						VoucherReportWriter.SumAmount(xmlNode, ref num);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号编号"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("对应定额编号"), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						// AwayFromZero turns 12.345 into 12.35. The default banker's rounding
						// would give 12.34.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
					}
					VoucherReportWriter.WriteRows(pdfGenerate, globalCache, xmlNode);
				}
				else if (xmlNode.LocalName == "分部分项")
				{
					if (attribute == "项" || attribute == "章" || attribute == "单独计算项")
					{
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("章节号"));
						string text = xmlElement.GetAttribute("名称");
						// The feature text and work content are appended with no separator.
						if (!string.IsNullOrEmpty(xmlElement.GetAttribute("特征说明")))
						{
							text += xmlElement.GetAttribute("特征说明");
						}
						if (!string.IsNullOrEmpty(xmlElement.GetAttribute("工程内容")))
						{
							text += xmlElement.GetAttribute("工程内容");
						}
						pdfGenerate.AddToCell2_Left(text, 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("综合单价")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("综合合价")), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
					}
				}
			}
		}

		/// <summary>
		/// A 单位工程 adds its own 金额（元） only when it has no child nodes. Otherwise only its
		/// descendants count, so a parent's amount is never added on top of its children. Example:
		/// items with 10.5 and 4.25 plus a childless qualifying unit with 3 give 17.75. An empty or
		/// missing attribute counts as 0. Convert.ToDecimal throws on non-numeric text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SumAmount(XmlNode parent, ref decimal total)
		{
			foreach (object item in parent.ChildNodes)
			{
				XmlNode xmlNode = (XmlNode)item;
				if (xmlNode.LocalName == "单位工程")
				{
					XmlElement xmlElement = (XmlElement)xmlNode;
					string attribute = xmlElement.GetAttribute("单项");
					if (xmlNode.LocalName == "单位工程" && xmlNode.ChildNodes.Count == 0 && (attribute == "项" || attribute == "章" || attribute == "单独计算项"))
					{
						total += Convert.ToDecimal((xmlElement.GetAttribute("金额（元）") == "") ? "0" : xmlElement.GetAttribute("金额（元）"));
					}
					VoucherReportWriter.SumAmount(xmlNode, ref total);
				}
				else if (xmlNode.LocalName == "分部分项")
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode;
					string attribute2 = xmlElement2.GetAttribute("单项");
					if (attribute2 == "项" || attribute2 == "章" || attribute2 == "单独计算项")
					{
						total += Convert.ToDecimal((xmlElement2.GetAttribute("综合合价") == "") ? "0" : xmlElement2.GetAttribute("综合合价"));
					}
				}
			}
		}

		/// <summary>
		/// The search is depth-first and returns on the first qualifying 分部分项. Unlike WriteRows, it
		/// recurses into every child, including 分部分项 nodes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool HasMatchingItem(XmlNode node)
		{
			foreach (object item in node.ChildNodes)
			{
				XmlNode xmlNode = (XmlNode)item;
				string attribute = ((XmlElement)xmlNode).GetAttribute("单项");
				if (xmlNode.LocalName == "分部分项" && (attribute == "项" || attribute == "章" || attribute == "单独计算项"))
				{
					return true;
				}
				if (VoucherReportWriter.HasMatchingItem(xmlNode))
				{
					return true;
				}
			}
			return false;
		}
	}
}
