/*
 * Builds a six-column iTextSharp PDF table summarising an XML bill of quantities in four cost
 * sections, followed by a grand-total row. WriteSummary resets the static TotalAmount and gets the
 * table from CreateTable. For each section it then writes a heading row, reads that section's XML
 * node from the cache and hands it to a writer. Each writer recurses through group rows, prints
 * leaf rows and adds each leaf's amount to TotalAmount. The material and machinery writers run the
 * same code, and notes ending in "+number" can add two breakdown rows under a leaf.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ResourceStrings;
namespace Reports.Pdf
{
    public class SummaryReport
    {
		/// <summary>
		/// Running sum of every leaf amount written by the four row writers. It is static and so
		/// shared by all calls; WriteSummary sets it to zero first, so one report's total does not
		/// carry into the next.
		/// </summary>
		public static double TotalAmount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static  PdfPTable CreateTable(PDFGenerate o, PdfWriterDialog.GlobalCache x)
		{
			// One width per column, matching the six header cells added below.
			float num = 2f;
			float num2 = 3f;
			float num3 = 3f;
			float[] widths = new float[6]
			{
				num,
				num2,
				num3,
				2f,
				2f,
				3f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(6, widths);
			TableEvent1 tableEvent = new TableEvent1(pdfPTable, o);
			pdfPTable.TableEvent = tableEvent;
			// In iText, HeaderRows = 1 marks the first row as a header that is repeated on every
			// page the table spans.
			pdfPTable.HeaderRows = 1;
			pdfPTable.SkipLastFooter = true;
			o.SetFont(本项目专用配置.V中, 18f, 1);
			// The title, project lines and column captions go into a second table built from the
			// same widths, which is then added through the generator; only the first table is
			// returned.
			PdfPTable pdfPTable2 = o.CreatePDFTable(widths);
			// The title and the two project lines span all six columns, so each takes a full row.
			pdfPTable2.AddCell(o.CreateCell2_NoBorder("变更完成报告", 1, 6));
			o.SetFont(本项目专用配置.V中, 9f);
			pdfPTable2.AddCell(o.CreateCell2_NoBorder_Left("项目名称：" + x.strXMMC, 1, 6));
			pdfPTable2.AddCell(o.CreateCell2_NoBorder_Left("单位工程名称：" + x.strDwgcMC, 1, 6));
			o.SetFont(本项目专用配置.V中, 9f, 1);
			pdfPTable2.AddCell(o.CreateCell2("编制单元"));
			pdfPTable2.AddCell(o.CreateCell2("工程名称"));
			pdfPTable2.AddCell(o.CreateCell2("计量单位"));
			pdfPTable2.AddCell(o.CreateCell2("工程量"));
			pdfPTable2.AddCell(o.CreateCell2("金额（元）"));
			pdfPTable2.AddCell(o.CreateCell2("说明"));
			o.AddToCell2_NoBorder(pdfPTable2, 1, 6);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummary(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            // Must come before any writer runs, because they only ever add to this field.
            TotalAmount = 0;
            Section section = pdfGenerate.CreateSection("变更完成报告", 1, globalCache.chap);
			// CreateTable has to run before the body cells, so the heading rows come before the
			// data.
			PdfPTable table = CreateTable(pdfGenerate,globalCache);
			pdfGenerate.SetFont( 本项目专用配置.V中, 9f);
			// Each row is six consecutive cell calls, one per column. A section heading puts its
			// label in the first cell and leaves the other five empty; a missing or extra call
			// would shift every later cell into the wrong column.
			pdfGenerate.AddToCell2("人工费");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The four sections differ only in the layer value in this query and in which writer
			// gets the node.
			XmlNode xmlNode = globalCache.ReadNode_Temp("/工程量清单工程量/ROW[@layer='1'][@temp='1']");
            ArrayList arrayList = new ArrayList();
			WriteLabourRows(pdfGenerate,globalCache, arrayList, xmlNode);
			pdfGenerate.AddToCell2("材料费");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			XmlNode xmlNode2 = globalCache.ReadNode_Temp("/工程量清单工程量/ROW[@layer='2'][@temp='1']");
            ArrayList arrayList2 = new ArrayList();
			WriteMaterialRows(pdfGenerate,globalCache, arrayList2, xmlNode2);
			pdfGenerate.AddToCell2("机械费");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			XmlNode xmlNode3 = globalCache.ReadNode_Temp("/工程量清单工程量/ROW[@layer='3'][@temp='1']");
            ArrayList arrayList3 = new ArrayList();
			WriteMachineryRows(pdfGenerate,globalCache, arrayList3, xmlNode3);
			pdfGenerate.AddToCell2("企业管理费");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			XmlNode xmlNode4 = globalCache.ReadNode_Temp("/工程量清单工程量/ROW[@layer='4'][@temp='1']");
            ArrayList arrayList4 = new ArrayList();
			// The overhead writer selects rows by their 'from' attribute rather than by layer.
			WriteOverheadRows(pdfGenerate,globalCache, arrayList4, xmlNode4);
			// The closing row puts its label in the third column and the rounded total in the
			// fifth. For example, a TotalAmount of 4.125 is shown from 4.13, because AwayFromZero
			// rounds the midpoint up.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("利润");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalAmount,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is added to the section only after all rows exist, and then the section is
			// moved to a new page.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteLabourRows(PDFGenerate o, PdfWriterDialog.GlobalCache x, ArrayList y, XmlNode @as)
		{
			o.SetFont(本项目专用配置.V中, 9f);
			// Layer-2 rows are groups. Each prints its code and name, then recurses into its own
			// children, so nested groups appear depth-first before the leaf rows that sit beside
			// them.
			foreach (XmlNode item in @as.SelectNodes("ROW[@layer='2']"))
			{
				XmlElement xmlElement = (XmlElement)item;
				o.AddToCell2(xmlElement.GetAttribute("编制单元"));
				o.AddToCell2("");
				o.AddToCell2_Left(xmlElement.GetAttribute("ttname"), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
                WriteLabourRows(o,x, y, item);
			}
			foreach (XmlNode item2 in @as.SelectNodes("ROW[@layer='3']"))
			{
				XmlElement xmlElement2 = (XmlElement)item2;
				o.AddToCell2(xmlElement2.GetAttribute("编制单元"));
				o.AddToCell2(xmlElement2.GetAttribute("綠깨몸"));
				o.AddToCell2_Left(xmlElement2.GetAttribute("计量单位"), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("送契")), 1, 1);
				TotalAmount += Convert.ToDouble(xmlElement2.GetAttribute("送契") == "" ? "0" : xmlElement2.GetAttribute("送契"));
				o.AddToCell2_Left(xmlElement2.GetAttribute("说明"), 1, 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMaterialRows(PDFGenerate o, PdfWriterDialog.GlobalCache x, ArrayList y, XmlNode @as)
		{
			o.SetFont(本项目专用配置.V中, 9f);
			foreach (XmlNode item in @as.SelectNodes("ROW[@layer='2']"))
			{
				XmlElement xmlElement = (XmlElement)item;
				o.AddToCell2(xmlElement.GetAttribute("编制单元"));
				o.AddToCell2("");
				o.AddToCell2_Left(xmlElement.GetAttribute("ttname"), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
                WriteMaterialRows(o,x, y, item);
			}
			foreach (XmlNode item2 in @as.SelectNodes("ROW[@layer='3']"))
			{
				XmlElement xmlElement2 = (XmlElement)item2;
				// A leaf's shown amount is the sum of two attributes, with empty treated as 0. For
				// example, 3.125 and 1 give 4.13 after rounding, and that same rounded value is
				// added to the total.
				double num = Convert.ToDouble(xmlElement2.GetAttribute("晞훰") == "" ? "0" : xmlElement2.GetAttribute("晞훰"));
				double num2 = Convert.ToDouble(xmlElement2.GetAttribute("랙晞") == "" ? "0" : xmlElement2.GetAttribute("랙晞"));
				o.AddToCell2(xmlElement2.GetAttribute("编制单元"));
				o.AddToCell2(xmlElement2.GetAttribute("綠깨몸"));
				o.AddToCell2_Left(xmlElement2.GetAttribute("计量单位"), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num + num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				TotalAmount += Math.Round(num + num2, 2, MidpointRounding.AwayFromZero);
				string attribute = xmlElement2.GetAttribute("说明");
				string text = "";
				string text2 = "";
				// A note containing '+' splits into two parts. text is everything before the last
				// '}', and text2 is everything after the last '+'. For example, "a{b}+12.5" gives
				// text "a{b" and text2 "12.5". A '+' with no '}' leaves text empty.
				if (!string.IsNullOrEmpty(attribute) && attribute.Split('+').Length > 1)
				{
					text = attribute.Substring(0, Math.Max(0, attribute.LastIndexOf("}")));
					text2 = attribute.Split('+')[attribute.Split('+').Length - 1];
				}
				if (!text2.Contains("{"))
				{
					num2 = Convert.ToDouble(text2 == "" ? "0" : text2);
				}
				// When a breakdown applies, this cell fills the leaf's sixth column, and two more
				// six-cell rows follow. The first shows the second amount attribute with text2 as
				// its note; the second shows the first amount attribute with text as its note.
				// Example: the note "a{b}+12.5" gives num2 12.5, so both rows appear.
				if (num2 != 0.0 && !string.IsNullOrEmpty(attribute))
				{
					o.AddToCell2_Left("", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("渝秋얍", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("랙晞")), 1, 1);
					o.AddToCell2_Left(text2, 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("훰獵낼駕渝秋", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("晞훰")), 1, 1);
					o.AddToCell2_Left(text, 1, 1);
				}
				else
				{
					o.AddToCell2_Left(xmlElement2.GetAttribute("说明"), 1, 1);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMachineryRows(PDFGenerate o, PdfWriterDialog.GlobalCache x, ArrayList y, XmlNode @as)
		{
			o.SetFont(本项目专用配置.V中, 9f);
			foreach (XmlNode item in @as.SelectNodes("ROW[@layer='2']"))
			{
				XmlElement xmlElement = (XmlElement)item;
				o.AddToCell2(xmlElement.GetAttribute("编制单元"));
				o.AddToCell2("");
				o.AddToCell2_Left(xmlElement.GetAttribute("ttname"), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
                WriteMachineryRows(o,x, y, item);
			}
			foreach (XmlNode item2 in @as.SelectNodes("ROW[@layer='3']"))
			{
				XmlElement xmlElement2 = (XmlElement)item2;
				// Same computation as the material writer: the two attributes are summed and
				// rounded for display and for the total, and the note may add two breakdown rows.
				double num = Convert.ToDouble(xmlElement2.GetAttribute("晞훰") == "" ? "0" : xmlElement2.GetAttribute("晞훰"));
				double num2 = Convert.ToDouble(xmlElement2.GetAttribute("랙晞") == "" ? "0" : xmlElement2.GetAttribute("랙晞"));
				o.AddToCell2(xmlElement2.GetAttribute("编制单元"));
				o.AddToCell2(xmlElement2.GetAttribute("綠깨몸"));
				o.AddToCell2_Left(xmlElement2.GetAttribute("计量单位"), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num + num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				TotalAmount += Math.Round(num + num2, 2, MidpointRounding.AwayFromZero);
				string attribute = xmlElement2.GetAttribute("说明");
				string text = "";
				string text2 = "";
				// If text2 contains '{', num2 keeps the attribute value read above, so the
				// breakdown can still appear.
				if (!string.IsNullOrEmpty(attribute) && attribute.Split('+').Length > 1)
				{
					text = attribute.Substring(0, Math.Max(0, attribute.LastIndexOf("}")));
					text2 = attribute.Split('+')[attribute.Split('+').Length - 1];
				}
				if (!text2.Contains("{"))
				{
					num2 = Convert.ToDouble(text2 == "" ? "0" : text2);
				}
				if (num2 != 0.0 && !string.IsNullOrEmpty(attribute))
				{
					o.AddToCell2_Left("", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("渝秋얍", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("랙晞")), 1, 1);
					o.AddToCell2_Left(text2, 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("훰獵낼駕渝秋", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("晞훰")), 1, 1);
					o.AddToCell2_Left(text, 1, 1);
				}
				else
				{
					o.AddToCell2_Left(xmlElement2.GetAttribute("说明"), 1, 1);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteOverheadRows(PDFGenerate o, PdfWriterDialog.GlobalCache x, ArrayList y, XmlNode @as)
		{
			o.SetFont(本项目专用配置.V中, 9f);
			// Groups and leaves are chosen by the 'from' attribute. Recursing into each group's
			// children makes nested groups print depth-first.
			foreach (XmlNode item in @as.SelectNodes("ROW[@from='template11']"))
			{
				XmlElement xmlElement = (XmlElement)item;
				o.AddToCell2(xmlElement.GetAttribute("编制单元"));
				o.AddToCell2("");
				o.AddToCell2_Left(xmlElement.GetAttribute("ttname"), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
                WriteOverheadRows(o,x, y, item);
			}
			foreach (XmlNode item2 in @as.SelectNodes("ROW[@from='template12']"))
			{
				XmlElement xmlElement2 = (XmlElement)item2;
				o.AddToCell2(xmlElement2.GetAttribute("编制单元"));
				o.AddToCell2(xmlElement2.GetAttribute("綠깨몸"));
				o.AddToCell2_Left(xmlElement2.GetAttribute("计量单位"), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("送契")), 1, 1);
				// The total uses the unrounded attribute value, unlike the material and machinery
				// writers.
				TotalAmount += Convert.ToDouble(xmlElement2.GetAttribute("送契") == "" ? "0" : xmlElement2.GetAttribute("送契"));
				string attribute = xmlElement2.GetAttribute("说明");
				string text = "";
				string text2 = "";
				if (!string.IsNullOrEmpty(attribute) && attribute.Split('+').Length > 1)
				{
					text = attribute.Substring(0, Math.Max(0, attribute.LastIndexOf("}")));
					text2 = attribute.Split('+')[attribute.Split('+').Length - 1];
				}
				double num = Convert.ToDouble(xmlElement2.GetAttribute("送契") == "" ? "0" : xmlElement2.GetAttribute("送契"));
				// Here num2 starts at 0 and is set only from the note, so a breakdown appears only
				// when the text after the last '+' is a non-zero number.
				double num2 = 0.0;
				if (!text2.Contains("{"))
				{
					num2 = Convert.ToDouble(text2 == "" ? "0" : text2);
				}
				// The note alone splits the amount. For example, an amount of 100 with the note
				// "abc}+30" shows 30 with note "30", then 70 (100 - 30, rounded) with note "abc".
				if (num2 != 0.0)
				{
					o.AddToCell2_Left("", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("渝秋얍", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(text2), 1, 1);
					o.AddToCell2_Left(text2, 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2(xmlElement2.GetAttribute(""));
					o.AddToCell2_Left("훰獵낼駕渝秋", 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute("綠똥좃"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num - num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Left(text, 1, 1);
				}
				else
				{
					o.AddToCell2_Left(xmlElement2.GetAttribute("说明"), 1, 1);
				}
			}
		}
    }
}
