/*
 * Writes a priced item table into a PDF section by pairing a header-building helper with a writer
 * that fills rows from XML held in globalCache.doc_temp. WriteFbfx1 creates the section and its
 * heading text, then calls CreateZDataTable for a twelve-column table with its header. It then
 * walks each selected main node, its child items and their sub-items, writing twelve cells per
 * row. Two values per item row are computed rather than copied: a per-quantity price and a total
 * of two fee attributes. The filled table is added to the section only after every row is written,
 * and a new section page follows.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace App.Reports
{
	/// <summary>
	/// 清单报价表
	/// </summary>
	public partial class FbfxReport
	{
		/// <summary>
		/// 主表
		/// </summary>
		private static PdfPTable CreateZDataTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			#region 创建主表
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(0), 10f, 1);
			//创建表

			float[] widths;
			// Twelve widths, one per column, summing to 39; if they are used as relative widths,
			// the 5f column gets 5/39 of the table width and each 3f column gets 3/39.
			widths = new float[12];
			widths[0] = 2f;
			widths[1] = 4f;
			widths[2] = 5f;
			widths[3] = 3f;
			widths[4] = 3f;
			widths[5] = 3f;
			widths[6] = 3f;
			widths[7] = 3f;
			widths[8] = 3f;
			widths[9] = 3f;
			widths[10] = 3f;
			widths[11] = 4f;
			PdfPTable pdfPTableZData = pdfGenerate.CreatePDFTable(12, widths);
			// With one header row, iTextSharp repeats the first row at the top of each page the
			// table breaks onto.
			pdfPTableZData.HeaderRows = 1;
			#endregion
			#region 首行标题
			PdfPCell pdfPCell0 = pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(8));
			#endregion
			#region 第二，三行标题
			// AddToCell2 takes no table argument, so header cells are placed by call order; these
			// four follow the first cell, left to right.
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(16));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(318));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(1490));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(1512));
			//添加表格
			widths = new float[5];
			widths[0] = 3f;
			widths[1] = 3f;
			widths[2] = 3f;
			widths[3] = 3f;
			widths[4] = 3f;
			PdfPTable pdfPTable1;
			// A five-column inner table groups sub-headings under one shared title cell.
			pdfPTable1 = pdfGenerate.CreatePDFTable(widths);
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(191800), 1, 5));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(7366)));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(7390)));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(18552)));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(111202)));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(191818)));
			// If the 1, 5 arguments span five columns, the header fills 1 + 4 + 5 + 2 = 12 cells,
			// which matches the twelve widths; changing any count misaligns the body rows.
			pdfGenerate.AddToCell2((IElement)pdfPTable1, 1, 5);//创建单元格;被输入的内容为一个表格  
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(191832));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(15116));
			#endregion
			// The caller adds the body rows after this returns.
			return pdfPTableZData;
		}
		public static void WriteFbfx1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// The same resource string is used for the section title and for the heading paragraph
			// below it, and globalCache.chap is passed to the section.
			Section section = pdfGenerate.CreateSection(ResourceStrings.Strings.A18bB7gd1Y(191846), 1, globalCache.chap);

			// Fonts are set before each create call, so call order decides which font a piece of
			// text gets.
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(208), 16f, 1);//黑体16
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.Strings.A18bB7gd1Y(191846)), section);

			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(208), 12f, 1);//黑体12
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.Strings.A18bB7gd1Y(216));

			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(230), 12f);
			// The chunk joins strDwgcMC and strDwgcBH with resource-string separators and is
			// appended to the bold phrase before both go into the section.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.Strings.A18bB7gd1Y(238) + globalCache.strDwgcBH + ResourceStrings.Strings.A18bB7gd1Y(244));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

			PdfPTable pdfPTableZData = CreateZDataTable(pdfGenerate, globalCache);

			#region 明细数据
			// Body text uses the same font name as the header at 10f, but without the third
			// argument.
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(0), 10f);
			XmlNodeList nodeList;
			// If the XPath matches no nodes, the loop is skipped and the table holds only its
			// header.
			nodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.Strings.A18bB7gd1Y(191372));//主表集合
			for (int i = 0; i < nodeList.Count; i++)
			{
				//主表
				XmlNode node = nodeList[i];
				XmlElement xmlElement = (XmlElement)node;
				decimal dVal_Sum;
				dVal_Sum = 0;

				#region 分部统计
				decimal dVal1;
				dVal1 = 0;
				decimal dVal2;
				dVal2 = 0;
				// Every child of a main node, and every child of those, is cast to XmlElement, so
				// a text or comment child throws InvalidCastException.
				foreach (XmlNode node2 in node.ChildNodes)
				{
					XmlElement xmlElement2;
					xmlElement2 = (XmlElement)node2;
					// Each item row writes exactly twelve cells in column order; a missing or
					// extra cell shifts every later cell.
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(8)));//序号
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(16)));//项目编码
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(318)), 1, 1);//项目名称
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(40)));//计量单位
					pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))), 1, 1);//工程量
					pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484)), 1, 1);//综合单价
					// An empty attribute is replaced by the resource string at 408 before
					// conversion; any other non-numeric text makes Convert.ToDecimal throw
					// FormatException.
					dVal1 = Convert.ToDecimal(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624)));
					dVal2 = Convert.ToDecimal(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(15214)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(15214)));
					// The per-quantity value divides the attribute read into dVal2 by the
					// quantity. A zero quantity gives 0 instead of a DivideByZeroException; for
					// example, 1250 over 8 gives 156.25.
					if (dVal1 == 0) dVal2 = 0; else dVal2 = dVal2 / dVal1;
					pdfGenerate.AddToCell2_Right(Math.Round(dVal2, 2).ToString(), 1, 1);//price2
					pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498)), 1, 1);//total1综合合价
					// dVal_Sum is reassigned, not accumulated, so each row shows only its own two
					// fee attributes added together: for example, 100.456 + 20 = 120.456, shown as
					// 120.46 after rounding to two places.
					dVal_Sum = Convert.ToDecimal(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512)));
					dVal_Sum = dVal_Sum + Convert.ToDecimal(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526)));//fee3 措施费
					pdfGenerate.AddToCell2_Right(Math.Round(dVal_Sum, 2).ToString(), 1, 1);//total2综合合计+措施费
					pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304)), 1, 1);//无技
					pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119616)), 1, 1);//备注

					#region 子表
					// Sub-items are written straight after their parent item, so each parent is
					// followed in the table by its own sub-rows.
					foreach (XmlNode node_zb in node2.ChildNodes)
					{
						XmlElement xmlElement_zb = (XmlElement)node_zb;
						// A sub-item is written only when this attribute is non-empty; any other
						// sub-item is skipped without writing any cells.
						if (xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)) != "")
						{
							dVal_Sum = 0;

							// This cell keeps the columns aligned so the sub-row also has twelve
							// cells; unlike item rows, a sub-row's price2 value is copied from an
							// attribute rather than divided out.
							pdfGenerate.AddToCell2(xmlElement_zb.GetAttribute(""));//序号
							pdfGenerate.AddToCell2(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)));//项目编码
							pdfGenerate.AddToCell2_Left(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111178)), 1, 1);//项目名称
							pdfGenerate.AddToCell2(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111190)));//计量单位
							pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))), 1, 1);//工程量
							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470)), 1, 1);//price1综合单价
							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484)), 1, 1);//jxf机械费
							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(15262)), 1, 1);//price2
							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498)), 1, 1);//total1综合合价

							dVal_Sum = Convert.ToDecimal(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512)));
							dVal_Sum = dVal_Sum + Convert.ToDecimal(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526)) == "" ? ResourceStrings.Strings.A18bB7gd1Y(408) : xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526)));//fee3 措施费
							pdfGenerate.AddToCell2_Right(Math.Round(dVal_Sum, 2).ToString(), 1, 1);//total2综合合计+措施费

							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304)), 1, 1);//无技
							pdfGenerate.AddToCell2_Right(xmlElement_zb.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119616)), 1, 1);//备注
						}
					}
					#endregion
				}
				#endregion
			}
			#endregion  

			// The table joins the section only after all rows exist, and NewSectionPage then
			// follows it.
			pdfGenerate.AddInSection(pdfPTableZData, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
