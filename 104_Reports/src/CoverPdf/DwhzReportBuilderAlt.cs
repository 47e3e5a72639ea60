/*
 * Writes one report chapter into a PDF: a heading, a project-name line built from a phrase and a
 * chunk, and a summary table whose amounts come from cached XML nodes. WriteDwhz does the work in
 * order: header table, a row for each group and each of its children, a grand-total row, then
 * handing off the table and chapter. All body cells are added through the PDFGenerate instance
 * that created the table. The three amounts in each row are sums of items, grouped by one
 * attribute value.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CoverPdf
{
	public class DwhzReportBuilderAlt
	{
		/// <summary>
		/// Builds the table and its header row using the header font. HeaderRows = 1 tells
		/// iTextSharp to repeat the first row on every page the table spans. The caller must change
		/// the font afterwards, because this method does not restore it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate o)
		{
			o.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
			float[] widths = new float[]
			{
				1f,
				5f,
				3f,
				3f,
				3f
			};
			// Five columns with widths in the ratio 1:5:3:3:3: number, name, then three amounts of
			// equal width.
			PdfPTable table = o.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			o.AddToCell2(Resources.StringLookup.GetString(2178));
			o.AddToCell2(Resources.StringLookup.GetString(2186));
			o.AddToCell2(Resources.StringLookup.GetString(2220));
			widths = new float[]
			{
				3f,
				3f
			};
			// A small two-column table holds the amount headings and fills a single position in
			// the outer header row.
			PdfPTable subTable = o.CreatePDFTable(widths);
			subTable.AddCell(o.CreateCell2(Resources.StringLookup.GetString(2234), 1, 2));
			subTable.AddCell(o.CreateCell2(Resources.StringLookup.GetString(2976)));
			subTable.AddCell(o.CreateCell2(Resources.StringLookup.GetString(2990)));
			o.AddToCell2(subTable, 1, 2);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter = pdfGenerate.CreateChapter(Resources.StringLookup.GetString(3196));
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(3196)), chapter);
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
			Phrase element = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(element, chunk), chapter);
			PdfPTable table = DwhzReportBuilderAlt.CreateSummaryTable(pdfGenerate);
			// Restores the body font for the data rows, since the header font set in
			// CreateSummaryTable is still active.
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
			// These running totals collect group amounts only. The child rows below never add to
			// them.
			decimal totalFirst = 0m;
			decimal totalSecond = 0m;
			decimal totalThird = 0m;
			int groupNo = 1;
			// Groups are numbered from 1 in ReadNodes order. An empty result still produces the
			// header and the total row.
			foreach (XmlNode groupNode in globalCache.ReadNodes(Resources.StringLookup.GetString(3216)))
			{
				XmlElement groupElement = (XmlElement)groupNode;
				decimal amountFirst = 0m;
				decimal amountSecond = 0m;
				decimal amountThird = 0m;
				// Each item lands in at most one bucket. The checks run in order and stop at the
				// first matching lookup string, and unmatched items are ignored.
				foreach (object obj in groupNode.SelectNodes(Resources.StringLookup.GetString(2676)))
				{
					XmlNode itemNode = (XmlNode)obj;
					XmlElement itemElement = (XmlElement)itemNode;
					if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2780))
					{
						// An empty attribute becomes the lookup 2380 string before parsing. Text
						// that cannot be parsed as a decimal under the current culture throws and
						// stops the method.
						amountFirst += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
					}
					else if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2970))
					{
						amountSecond += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
					}
					else if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2984))
					{
						amountThird += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
					}
				}
				pdfGenerate.AddToCell2(groupNo.ToString());
				pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(Resources.StringLookup.GetString(3256)) + Resources.StringLookup.GetString(2786), 1, 1);
				// MidpointRounding.AwayFromZero at two decimals turns 1.005 into 1.01 and -1.005
				// into -1.01 before ConvertJE is applied.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountFirst, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountSecond, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountThird, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The unrounded values are accumulated, so three groups of 0.004 display 0.00
				// each, yet the total shows 0.01.
				totalFirst += amountFirst;
				totalSecond += amountSecond;
				totalThird += amountThird;
				int itemNo = 1;
				// Resets the three amounts for each child node, so every sub-row reflects only the
				// items under that child.
				foreach (XmlNode childNode in groupNode.ChildNodes)
				{
					XmlElement childElement = (XmlElement)childNode;
					amountFirst = 0m;
					amountSecond = 0m;
					amountThird = 0m;
					foreach (object obj2 in childNode.SelectNodes(Resources.StringLookup.GetString(3272)))
					{
						XmlNode itemNode = (XmlNode)obj2;
						XmlElement itemElement = (XmlElement)itemNode;
						if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2780))
						{
							amountFirst += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
						}
						else if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2970))
						{
							amountSecond += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
						}
						else if (itemElement.GetAttribute(Resources.StringLookup.GetString(2716)) == Resources.StringLookup.GetString(2984))
						{
							amountThird += Convert.ToDecimal((itemElement.GetAttribute(Resources.StringLookup.GetString(2668)) == "") ? Resources.StringLookup.GetString(2380) : itemElement.GetAttribute(Resources.StringLookup.GetString(2668)));
						}
					}
					// Sub-row labels combine the group number, the lookup 3298 separator and
					// itemNo. For example, group 1's second child gets 1, separator, 2. itemNo
					// starts again at 1 in every group.
					pdfGenerate.AddToCell2(groupNo.ToString() + Resources.StringLookup.GetString(3298) + itemNo.ToString());
					pdfGenerate.AddToCell2_Left(childElement.GetAttribute(Resources.StringLookup.GetString(3304)) + Resources.StringLookup.GetString(2786), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountFirst, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountSecond, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountThird, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					itemNo++;
				}
				groupNo++;
			}
			// The total row starts with the same lookup 2380 string used for empty amounts,
			// followed by the lookup 3116 label and the rounded totals.
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2380));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalFirst, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalSecond, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalThird, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is attached only after its last row is written. The chapter is passed to
			// the generator afterwards, with the true flag.
			pdfGenerate.AddInChapter(table, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
