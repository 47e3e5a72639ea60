/*
 * Builds one PDF section holding a nine-column cost table from XML held in the GlobalCache.
 * WriteReportSection writes the title and the project name, then gets the header from
 * CreateHeaderTable. It fills rows from three XML sources in turn: the children of divFbfxzj, the
 * child divs under divFbfx, and the children of divFbfxqdhjzj, ending with a grand-total row.
 * Cells are appended through AddToCell2 calls on the PDFGenerate instance that name no table, so
 * the order of these calls places each value. One row counter and two decimal grand totals run
 * across all three sources.
 */
using System;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports2
{
	internal class ReportPdfBuilder
	{
		/// <summary>
		/// Returns the nine-column table with its header row already written. The following
		/// AddToCell2 calls rely on o to know which table they fill.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate o, GlobalCache x)
		{
			o.SetFont("", 9f);
			// One relative weight per column, matching the 9 passed to CreatePDFTable. The name
			// columns get 3 and 4 parts of the 20-part total; the index and unit columns get 1
			// each.
			float[] widths = new float[]
			{
				1f,
				3f,
				3f,
				4f,
				1f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = o.CreatePDFTable(9, widths);
			// With iTextSharp, marking the first row as a header repeats it on every page the
			// table spans.
			table.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("单项工程名称");
			o.AddToCell2("单位工程名称");
			o.AddToCell2("分部工程名称");
			o.AddToCell2("计量单位");
			o.AddToCell2("数量");
			widths = new float[]
			{
				2f,
				2f,
				2f
			};
			// The price columns form a nested three-column table. It is filled with AddCell
			// directly, not through AddToCell2, and is then placed as one cell that covers the
			// last three columns of the header row.
			PdfPTable priceTable = o.CreatePDFTable(widths);
			priceTable.AddCell(o.CreateCell2("分项工程名称", 1, 3));
			priceTable.AddCell(o.CreateCell2("投标报价"));
			priceTable.AddCell(o.CreateCell2("单价"));
			priceTable.AddCell(o.CreateCell2("合价"));
			o.AddToCell2(priceTable, 1, 3);
			return table;
		}

		public static void WriteReportSection(PDFGenerate o, GlobalCache x)
		{
			// Everything below is added to this section. The section is only closed by
			// NewSectionPage at the end.
			Section section = o.CreateSection("分部分项工程费用", 1, x.chap);
			o.SetFont("", 18f, 1);
			o.AddInSection(o.CreateParagraph(1, "分部分项工程量清单与计价表"), section);
			o.SetFont("", 9f);
			Phrase phrase = o.CreatePhrase("工程名称:");
			Chunk chunk = o.CreateChunk(x.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, chunk), section);
			PdfPTable table = ReportPdfBuilder.CreateHeaderTable(o, x);
			// Each child of this node is either a group (a "tr" element whose own children are
			// rows) or a single row.
			XmlNode sourceNode = x.ReadNode_Temp("//divFbfxzj");
			// Grand totals take hsbfb from all three sources but zhj only from the first and third
			// sources.
			decimal grandHsbfbTotal = 0m;
			decimal grandZhjTotal = 0m;
			decimal hsbfbSum = 0m;
			decimal zhjSum = 0m;
			decimal detailHsbfbSum = 0m;
			decimal detailZhjSum = 0m;
			// Numbering is not reset between groups or sources. For example, two rows in a group
			// followed by a plain row are numbered 1, 2 and 3, and the next source starts at 4.
			int rowNumber = 1;
			foreach (object item in sourceNode.ChildNodes)
			{
				XmlNode childNode = (XmlNode)item;
				// Every child must be an element; a text or comment node here makes the cast
				// throw.
				XmlElement childElement = (XmlElement)childNode;
				bool isGroup = childNode.LocalName == "tr";
				if (isGroup)
				{
					// A group first gets a heading row of nine cells, with only the group name in
					// the third column.
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Left(childElement.GetAttribute("zjdyshjmc"), 1, 1);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					decimal groupHsbfb = 0m;
					decimal groupZhj = 0m;
					foreach (XmlNode groupNode in childNode.ChildNodes)
					{
						XmlElement groupElement = (XmlElement)groupNode;
						// An empty attribute falls back to PDFGenerate.strquote before conversion.
						// Any other non-numeric text makes Convert.ToDecimal throw, which aborts
						// the whole section.
						hsbfbSum += Convert.ToDecimal((groupElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("hsbfb"));
						grandHsbfbTotal += Convert.ToDecimal((groupElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("hsbfb"));
						groupHsbfb += Convert.ToDecimal((groupElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("hsbfb"));
						groupZhj += Convert.ToDecimal((groupElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("zhj"));
						zhjSum += Convert.ToDecimal((groupElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("zhj"));
						grandZhjTotal += Convert.ToDecimal((groupElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : groupElement.GetAttribute("zhj"));
						// This copy and increment hands out the current number and advances the
						// shared counter by one.
						PDFGenerate generator = o;
						int currentRow = rowNumber;
						rowNumber = currentRow + 1;
						generator.AddToCell2(currentRow.ToString());
						o.AddToCell2(groupElement.GetAttribute("dwgcdm"));
						o.AddToCell2_Left(groupElement.GetAttribute("zjdyshjmc"), 1, 1);
						o.AddToCell2_Left(groupElement.GetAttribute("fbfxgcmc"), 1, 1);
						o.AddToCell2(groupElement.GetAttribute("jldw"));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute("sl")), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute("dj")), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute("hsbfb")), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute("zhj")), 1, 1);
					}
					// The group subtotal row has seven leading cells and then the two rounded
					// group sums, which keeps it at nine cells.
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Left("小计", 1, 1);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					// AwayFromZero rounds 12.345 up to 12.35, where the default banker's rounding
					// would give 12.34. The sums are rounded only here; the row cells show the raw
					// attribute text through ConvertJE.
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupHsbfb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupZhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					// A plain row adds to the same totals as a grouped row but produces no
					// subtotal row.
					hsbfbSum += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
					grandHsbfbTotal += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
					zhjSum += Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
					grandZhjTotal += Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
					PDFGenerate generator = o;
					int currentRow = rowNumber;
					rowNumber = currentRow + 1;
					generator.AddToCell2(currentRow.ToString());
					o.AddToCell2(childElement.GetAttribute("dwgcdm"));
					o.AddToCell2_Left(childElement.GetAttribute("zjdyshjmc"), 1, 1);
					o.AddToCell2_Left(childElement.GetAttribute("fbfxgcmc"), 1, 1);
					o.AddToCell2(childElement.GetAttribute("jldw"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("sl")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("dj")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("hsbfb")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("zhj")), 1, 1);
				}
			}
			// This query runs on doc_temp directly rather than through ReadNode_Temp, and it
			// matches every such div anywhere in the document.
			XmlNodeList childDivs = x.doc_temp.SelectNodes("//divFbfx/div[@class='child']");
			foreach (object item in childDivs)
			{
				XmlNode childNode = (XmlNode)item;
				XmlElement childElement = (XmlElement)childNode;
				// Only hsbfb is added here, so these rows never change the zhj grand total.
				grandHsbfbTotal += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
				PDFGenerate generator = o;
				int currentRow = rowNumber;
				rowNumber = currentRow + 1;
				generator.AddToCell2(currentRow.ToString());
				// This source fills the second column from dwgcmc, while the first source uses
				// dwgcdm.
				o.AddToCell2(childElement.GetAttribute("dwgcmc"));
				o.AddToCell2_Left(childElement.GetAttribute("zjdyshjmc"), 1, 1);
				o.AddToCell2_Left(childElement.GetAttribute("fbfxgcmc"), 1, 1);
				o.AddToCell2(childElement.GetAttribute("jldw"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("sl")), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("dj")), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("hsbfb")), 1, 1);
				// The zhj column is left blank for these rows to keep the row at nine cells.
				o.AddToCell2("");
			}
			// This row only carries the label; all its value cells are empty, and the figures
			// follow in the rows below.
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Left("合计", 1, 1);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			// Each child of divFbfxqdhjzj becomes one row and feeds both this block's subtotal and
			// the grand totals.
			sourceNode = x.ReadNode_Temp("//divFbfxqdhjzj");
			decimal detailHsbfbSubtotal = 0m;
			decimal detailZhjSubtotal = 0m;
			foreach (object item in sourceNode.ChildNodes)
			{
				XmlNode childNode = (XmlNode)item;
				XmlElement childElement = (XmlElement)childNode;
				grandHsbfbTotal += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
				grandZhjTotal += Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
				detailHsbfbSum += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
				detailZhjSum += Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
				decimal unitPrice = Convert.ToDecimal((childElement.GetAttribute("dj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("dj"));
				decimal hsbfbValue = Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
				decimal zhjValue = Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
				detailHsbfbSubtotal += Convert.ToDecimal((childElement.GetAttribute("hsbfb") == "") ? PDFGenerate.strquote : childElement.GetAttribute("hsbfb"));
				detailZhjSubtotal += Convert.ToDecimal((childElement.GetAttribute("zhj") == "") ? PDFGenerate.strquote : childElement.GetAttribute("zhj"));
				PDFGenerate generator = o;
				int currentRow = rowNumber;
				rowNumber = currentRow + 1;
				generator.AddToCell2(currentRow.ToString());
				o.AddToCell2(childElement.GetAttribute("dwgcmc"));
				o.AddToCell2_Left(childElement.GetAttribute("zjdyshjmc"), 1, 1);
				o.AddToCell2_Left(childElement.GetAttribute("fbfxgcmc"), 1, 1);
				o.AddToCell2(childElement.GetAttribute("jldw"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("sl")), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("dj")), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("hsbfb")), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("zhj")), 1, 1);
			}
			o.AddToCell2("");
			o.AddToCell2("");
			// The block subtotal uses the same seven-plus-two cell layout as the group subtotals.
			o.AddToCell2_Left("小计", 1, 1);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detailHsbfbSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detailZhjSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The 1, 7 arguments stand in for the seven leading cells, so the two grand totals
			// land in the last two columns.
			o.AddToCell2("分部分项工程费计量", 1, 7);
			// The grand total is rounded once from its raw sum. For example, hsbfb values of
			// 10.005 and 2 sum to 12.005, which shows as 12.01.
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandHsbfbTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandZhjTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table enters the section only after every row is written, and it is followed by
			// a page break for the section.
			o.AddInSection(table, section);
			o.NewSectionPage(section);
		}
	}
}
