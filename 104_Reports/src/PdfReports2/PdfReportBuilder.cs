/*
 * Builds the 措施项目计算表 section of a PDF report from cached XML. WriteReportSection gathers item
 * nodes with CollectItems from the temp node 定额工程量. For each item it writes three info lines, the
 * header row from WriteHeaderRow, one row per nested child and a footer total. Every line fills
 * the table's twelve columns.
 */
using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using System;
using System.Collections;
using System.Xml;

namespace PdfReports2
{
	public partial class PdfReportBuilder
	{
		/// <summary>
		/// Writes twelve cells, one per table column, after setting the font so the header uses
		/// 9pt.
		/// </summary>
		private static void WriteHeaderRow(PDFGenerate pdf)
		{
			pdf.SetFont("Times-Roman", 9f);
			pdf.AddToCell2("序号");
			pdf.AddToCell2("工程名称");
			pdf.AddToCell2("单项工程名称");
			pdf.AddToCell2("工程类别");
			pdf.AddToCell2("建设规模");
			pdf.AddToCell2("工程数量");
			pdf.AddToCell2("定额子目号");
			pdf.AddToCell2("定额名称");
			pdf.AddToCell2("类型");
			pdf.AddToCell2("定额单位");
			pdf.AddToCell2("工程量");
			pdf.AddToCell2("备注");
		}
		public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("措施项目计算表", 1, globalCache.chap);
			pdfGenerate.SetFont("Times-Roman", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目计算表"), section);
			pdfGenerate.SetFont("Times-Roman", 9f);
			// Twelve relative weights, matching the column count passed to CreatePDFTable; the
			// third column is three times the width of the first.
			float[] widths = new float[]
			{
				1f,
				2f,
				3f,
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
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, widths);
			XmlNode xmlNode = globalCache.ReadNode_Temp("定额工程量");
			ArrayList arrayList = new ArrayList();
			PdfReportBuilder.CollectItems(arrayList, xmlNode);
			int num = 1;
			System.Xml.XmlNode xmlNode2 = null;
			foreach (System.Xml.XmlNode current in arrayList)
			{
				System.Xml.XmlNode xmlNode3;
				// Picks the enclosing group: the grandparent when two 组成部分 levels nest, else the
				// parent, or null for items directly under the root.
				if (current.ParentNode != null && current.ParentNode.Name == "组成部分")
				{
					if (current.ParentNode.ParentNode != null && current.ParentNode.ParentNode.Name == "组成部分")
					{
						xmlNode3 = current.ParentNode.ParentNode;
					}
					else
					{
						xmlNode3 = current.ParentNode;
					}
				}
				else
				{
					xmlNode3 = null;
				}
				if (xmlNode2 != xmlNode3)
				{
					xmlNode2 = xmlNode3;
				}
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)current;
				// Empty attributes become "0" because Convert throws FormatException on an empty
				// string; any other non-numeric text still throws.
				double num2 = System.Convert.ToDouble((xmlElement.GetAttribute("人工费") == "") ? "0" : xmlElement.GetAttribute("人工费"));
				double num3 = System.Convert.ToDouble((xmlElement.GetAttribute("合价") == "") ? "0" : xmlElement.GetAttribute("合价"));
				// Spans 8 and 4 make each pair of info cells fill one 12-column line, so the three
				// pairs give three lines.
				pdfGenerate.AddToCell2_NoBoard_Left("分部分项工程名称：" + globalCache.strDwgcMC + "单位工程标号：" + globalCache.strDwgcBH + "计价方式：", 1, 8);
				pdfGenerate.AddToCell2_NoBoard_Left("措施项目类型：" + xmlElement.GetAttribute("定额名称"), 1, 4);
				pdfGenerate.AddToCell2_NoBoard_Left("项目专业：" + xmlElement.GetAttribute("专业"), 1, 8);
				pdfGenerate.AddToCell2_NoBoard_Left("工料机合价：" + PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价")), 1, 4);
				pdfGenerate.AddToCell2_NoBoard_Left("费用合价：" + PDFGenerate.ConvertJE(xmlElement.GetAttribute("费用合价")), 1, 8);
				pdfGenerate.AddToCell2_NoBoard_Left("不含税造价：" + PDFGenerate.ConvertJE(xmlElement.GetAttribute("人工费")), 1, 4);
				PdfReportBuilder.WriteHeaderRow(pdfGenerate);
				int num4 = 1;
				// Children here carry the same element name as the item itself, and numbering
				// restarts at 1 for each item.
				foreach (System.Xml.XmlNode xmlNode4 in current.SelectNodes("已组价的清单及定额【当前措施费用】"))
				{
					System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlNode4;
					pdfGenerate.AddToCell2((num4++).ToString());
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("检查原始名"));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("定额单位"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("定额名称"));
					// Each child row is four text cells plus eight right-aligned amounts, twelve
					// in all.
					decimal d8 = System.Convert.ToDecimal((xmlElement2.GetAttribute("合价") == "") ? "0" : xmlElement2.GetAttribute("合价"));
					decimal d9 = System.Convert.ToDecimal((xmlElement2.GetAttribute("预算合价") == "") ? "0" : xmlElement2.GetAttribute("预算合价"));
					decimal d10 = System.Convert.ToDecimal((xmlElement2.GetAttribute("结算合价") == "") ? "0" : xmlElement2.GetAttribute("结算合价"));
					decimal d11 = System.Convert.ToDecimal((xmlElement2.GetAttribute("结算工料机合价") == "") ? "0" : xmlElement2.GetAttribute("结算工料机合价"));
					decimal d12 = System.Convert.ToDecimal((xmlElement2.GetAttribute("结算费用合价") == "") ? "0" : xmlElement2.GetAttribute("结算费用合价"));
					decimal d13 = System.Convert.ToDecimal((xmlElement2.GetAttribute("送审金额") == "") ? "0" : xmlElement2.GetAttribute("送审金额"));
					decimal d14 = System.Convert.ToDecimal((xmlElement2.GetAttribute("核增金额") == "") ? "0" : xmlElement2.GetAttribute("核增金额"));
					decimal d15 = System.Convert.ToDecimal((xmlElement2.GetAttribute("人工费") == "") ? "0" : xmlElement2.GetAttribute("人工费"));
					decimal d16;
					decimal d17;
					decimal d18;
					decimal d19;
					decimal d20;
					decimal d21;
					decimal d22;
					// Every ratio divides by 合价, and a zero 合价 yields all zeros instead of a
					// DivideByZeroException. For example, 合价 200 and 预算合价 150 give 0.75.
					if (d8 != decimal.Zero)
					{
						d16 = d9 / d8;
						d17 = d10 / d8;
						d18 = d11 / d8;
						d19 = d12 / d8;
						d20 = d13 / d8;
						d21 = d14 / d8;
						d22 = d15 / d8;
					}
					else
					{
						d16 = 0m;
						d17 = 0m;
						d18 = 0m;
						d19 = 0m;
						d20 = 0m;
						d21 = 0m;
						d22 = 0m;
					}
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("合价")), 1, 1);
					// AwayFromZero rounds 0.125 to 0.13, where the default banker's rounding would
					// give 0.12.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d16, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d17, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d18, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d19, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d20, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d21, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d22, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				// The label spans 11 columns and the item's 人工费 fills the twelfth.
				pdfGenerate.AddToCell2("单位工程措施项目", 1, 11);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(num2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			}
			// The table is placed in the section only after all rows are written, and
			// NewSectionPage follows.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
		/// <summary>
		/// Walks depth-first and adds a node's sub-group items before its own. For example, a root
		/// holding group A with item a1 and its own item r1 yields [a1, r1].
		/// </summary>
		private static void CollectItems(ArrayList list, System.Xml.XmlNode xn)
		{
			foreach (System.Xml.XmlNode xn2 in xn.SelectNodes("组成部分"))
			{
				PdfReportBuilder.CollectItems(list, xn2);
			}
			// Only direct children are added here. Items nested under an item are not collected;
			// they appear as that item's rows in the inner loop.
			foreach (System.Xml.XmlNode value in xn.SelectNodes("已组价的清单及定额【当前措施费用】"))
			{
				list.Add(value);
			}
		}
	}
}
