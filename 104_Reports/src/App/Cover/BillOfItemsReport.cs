/*
 * Renders a bill-of-items section of a PDF report from an XML tree. WriteJDFbfx opens a section,
 * builds a twelve-column table with a heading, writes one summary row from the root element, and
 * then passes the root to WriteNodes. WriteNodes walks the tree depth-first, writing each group
 * row before recursing into that group, and writing item rows after all groups at the same level.
 * Every row adds twelve cells through pdfGenerate, in the column order of the heading. Item values
 * from every depth add into four static running totals, which WriteJDFbfx zeroes before each run.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

namespace App.Cover
{
    public class BillOfItemsReport
    {
		/// <summary>
		/// Running total of item attribute 2316 over the whole tree. Being static, it keeps its
		/// value between reports until WriteJDFbfx resets it.
		/// </summary>
		private static double firstSum;
		
		/// <summary>
		/// Running total of item attribute 2330, kept the same way as firstSum.
		/// </summary>
		private static double secondSum;
		
		/// <summary>
		/// Running total of item attribute 2344.
		/// </summary>
		private static double thirdSum;
		
		/// <summary>
		/// Running total of item attribute 2358.
		/// </summary>
		private static double fourthSum;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            
            // Twelve relative widths that sum to 31 parts, so column 4 gets 5/31 of the width,
            // about 16%. The same array sizes both the outer table and the nested heading, so
            // their columns line up.
            float[] widths = new float[]{ 2, 4f, 3f, 5, 2f, 2f, 2f, 2f, 2f, 2f, 3, 2f};
			PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
			TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
			table.TableEvent = tableEvent;
			// One header row is enough because the whole heading is a single nested table added as
			// one row. That row repeats on each page.
			table.HeaderRows = 1;
			table.SkipLastFooter = true;
			// The title font is 18-point with style 1. Later calls switch to 9-point for the
			// project lines and to 9-point style 1 for the column headings.
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 18f, 1);
			PdfPTable header = pdfGenerate.CreatePDFTable(widths);
			header.AddCell(pdfGenerate.CreateCell2_NoBorder(ResourceStrings.StringTable.GetString(2100), 1, 12));
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9f);
			header.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.GetString(1718) + globalCache.strXMMC, 1, 12));
			header.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.GetString(1732) + globalCache.strDwgcMC, 1, 12));
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9f, 1);
			// The title cell uses 12 for the full width, so the second number is the column span
			// and the first is the row span. The first heading row is six two-row cells, then two
			// cells each two columns wide, then two more two-row cells: 6 + 4 + 2 = 12 columns.
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1746), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1754), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(118), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1766), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1782), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1796), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2140), 1, 2));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2154), 1, 2));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1842), 2, 1));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1864), 2, 1));
			// The second heading row fills only the four slots under the two double-width
			// headings, repeating the same pair of labels under each.
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2168)));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2178)));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2168)));
			header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2178)));
			// The finished heading table goes in as one cell spanning all 12 columns, which makes
			// it the single header row.
			pdfGenerate.AddToCell2_NoBorder(header, 1, 12);
			return table;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJDFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.GetString(2100), 1, globalCache.chap);
			PdfPTable table = CreateTable(pdfGenerate, globalCache);
			// These are reset here so totals from an earlier report don't carry into this one.
			firstSum = 0;
			secondSum = 0;
			thirdSum = 0;
			fourthSum = 0;
			XmlNode rootNode = globalCache.ReadNode_Temp(ResourceStrings.StringTable.GetString(2188));
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9f);
			XmlElement rootElement = (XmlElement)rootNode;
			// The root summary row has two blank cells, the label in column 3, and five blanks.
			// Columns 9 and 10 hold amounts 2232 then 2246, column 11 is blank, and column 12
			// holds attribute 1864, twelve cells in all.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(rootElement.GetAttribute(ResourceStrings.StringTable.GetString(1922)), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rootElement.GetAttribute(ResourceStrings.StringTable.GetString(2232))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rootElement.GetAttribute(ResourceStrings.StringTable.GetString(2246))), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(rootElement.GetAttribute(ResourceStrings.StringTable.GetString(1864)),1,1);
			ArrayList items = new ArrayList();
			// Recursion starts at the root, so root-level groups and items follow directly after
			// the summary row.
			WriteNodes(pdfGenerate, globalCache, items, rootNode);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteNodes(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList items, XmlNode parentNode)
		{
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9f);
			// A group's whole subtree is written right under its own row, so its contents come
			// before its next sibling group.
			foreach (XmlNode groupNode in parentNode.SelectNodes(ResourceStrings.StringTable.GetString(2260)))
			{
				XmlElement group = (XmlElement)groupNode;
				pdfGenerate.AddToCell2(group.GetAttribute(ResourceStrings.StringTable.GetString(1746)));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(group.GetAttribute(ResourceStrings.StringTable.GetString(1922)),1,1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				double num = Convert.ToDouble((group.GetAttribute(ResourceStrings.StringTable.GetString(2246))) == "" ? ResourceStrings.StringTable.GetString(1930) : group.GetAttribute(ResourceStrings.StringTable.GetString(2246)));
				double num2 = Convert.ToDouble((group.GetAttribute(ResourceStrings.StringTable.GetString(2232))) == "" ? ResourceStrings.StringTable.GetString(1930) : group.GetAttribute(ResourceStrings.StringTable.GetString(2232)));
				// Columns 9 and 10 show 2232 then 2246, in the same order as the root row.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(group.GetAttribute(ResourceStrings.StringTable.GetString(2232))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(group.GetAttribute(ResourceStrings.StringTable.GetString(2246))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(group.GetAttribute(ResourceStrings.StringTable.GetString(1864)),1,1);
				// Recursion lets groups nest to any depth, and nested items still add to the
				// static totals.
				WriteNodes(pdfGenerate, globalCache, items, groupNode);
			}
			// Items come after all groups at this level. This loop writes twelve cells: five text
			// cells, five formatted amounts, and two text cells.
			foreach (XmlNode itemNode in parentNode.SelectNodes(ResourceStrings.StringTable.GetString(2288)))
			{
				XmlElement item = (XmlElement)itemNode;
				pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringTable.GetString(1746)));
				pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringTable.GetString(1754)));
				pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringTable.GetString(118)),1,1);
				pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringTable.GetString(1954)),1,1);
				pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringTable.GetString(1966)));
				// All five amounts follow the same empty-to-fallback rule, and only the last four
				// feed the running totals.
				double num2 = Convert.ToDouble((item.GetAttribute(ResourceStrings.StringTable.GetString(1978))) == "" ? ResourceStrings.StringTable.GetString(1930) : item.GetAttribute(ResourceStrings.StringTable.GetString(1978)));
				double num3 = Convert.ToDouble((item.GetAttribute(ResourceStrings.StringTable.GetString(2316))) == "" ? ResourceStrings.StringTable.GetString(1930) : item.GetAttribute(ResourceStrings.StringTable.GetString(2316)));
				double num4 = Convert.ToDouble((item.GetAttribute(ResourceStrings.StringTable.GetString(2330))) == "" ? ResourceStrings.StringTable.GetString(1930) : item.GetAttribute(ResourceStrings.StringTable.GetString(2330)));
				double num5 = Convert.ToDouble((item.GetAttribute(ResourceStrings.StringTable.GetString(2344))) == "" ? ResourceStrings.StringTable.GetString(1930) : item.GetAttribute(ResourceStrings.StringTable.GetString(2344)));
				double num6 = Convert.ToDouble((item.GetAttribute(ResourceStrings.StringTable.GetString(2358))) == "" ? ResourceStrings.StringTable.GetString(1930) : item.GetAttribute(ResourceStrings.StringTable.GetString(2358)));
				// Totals gather items at every depth. For example, two items in different groups
				// with 2316 values of 10 and 5 leave firstSum at 15.
				firstSum += num3;
				secondSum += num4;
				thirdSum += num5;
				fourthSum += num6;
				// The display order differs from the summing order. Columns 6 to 10 show 1978,
				// 2330, 2316, 2358 and 2344, so 2330 sits before 2316 and 2358 before 2344.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringTable.GetString(1978))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringTable.GetString(2330))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringTable.GetString(2316))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringTable.GetString(2358))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringTable.GetString(2344))), 1, 1);
				pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringTable.GetString(2004)));
				// Column 12 takes attribute 1864, left-aligned, just like the group and root rows.
				pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringTable.GetString(1864)), 1, 1);
			}
		}
	}
}
