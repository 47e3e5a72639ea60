/*
 * Builds one report section as a PDF with iTextSharp: a titled section, a label line with
 * globalCache.strDwgcMC, and a four-column table. WriteDWGC walks rows selected from
 * globalCache.doc_temp and picks a branch by comparing one attribute against a chain of resource
 * strings. Each branch writes four cells for the row, and some add numbered sub-rows drawn from
 * further queries on the same document. The cell calls go through PDFGenerate and never receive
 * the table, so the code relies on their order and on CreateHeaderTable having run first. Codes
 * gathered along the way become the text of a closing summary row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Windows.Forms;
using System.Xml;

namespace App.Reports2
{
    public partial class DwgcReportWriter
	{
		/// <summary>
		/// Creates the four-column table and writes its single header row. The header font is left
		/// active on return, so the caller must set its body font again before adding cells.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			// Relative widths 1:5:2:2 sum to 10, so the first column gets 10% of the table width,
			// the second 50% and the last two 20% each.
			float[] widths = new float[4] { 1f, 5f, 2f, 2f };
			PdfPTable table = pdf.CreatePDFTable(4, widths);
			// iTextSharp repeats the first row at the top of every page the table spans, so the
			// four header cells below must be the first cells added.
			table.HeaderRows = 1;
			pdf.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
			pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(102));
			pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(144));
			pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(130));
			pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(48556));
			return table;
		}

		/// <summary>
		/// Writes the whole section in one pass: title, label line, header, body rows, summary row,
		/// then the table is placed in the section and the section is closed with a page break.
		/// </summary>
		public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.SHhuG63R74(41996), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.SHhuG63R74(41996)), section);
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
			Phrase labelPhrase = pdfGenerate.CreatePhrase(StringResources.StringTable.SHhuG63R74(1086));
			Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// Resets the body font, because CreateHeaderTable left the header font active.
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
			// Hold the two summary amounts; they stay 0 unless a row of the final branch is met,
			// and a later such row overwrites an earlier one.
			double sumAmount = 0.0;
			double sumOther = 0.0;
			// Sub-row counters for the first two branches, declared outside the loop so numbering
			// continues across rows: if two rows took the first branch, their sub-rows would be
			// numbered 1, 2 and then 3, 4.
			int subIndex = 1;
			int otherIndex = 1;
			// Starts from a resource prefix; most branches append the row code and a separator
			// resource, one appends the code without a separator, and one appends nothing.
			string summaryText = StringResources.StringTable.SHhuG63R74(43576);
			XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(48150));
			// foreach reads nodes once, so reassigning nodes inside the branches changes only what
			// those inner loops see and does not alter this outer iteration.
			foreach (XmlNode node in nodes)
			{
				XmlElement row = (XmlElement)node;
				// The else-if chain means only the first matching value counts; a row matching
				// none adds no cells.
				if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48248))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					// SelectNodes runs on the document, not on row, so both totals below are the
					// same whatever row triggered this branch.
					nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(5438));
					decimal firstTotal = 0m;
					decimal secondTotal = 0m;
					int k = 0;
					while (k < nodes.Count)
					{
						XmlElement feeRow = (XmlElement)nodes[k];
						// An empty attribute falls back to a resource value; text that is not a
						// number makes Convert.ToDecimal throw FormatException and stops the
						// report.
						firstTotal += Convert.ToDecimal((!(feeRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "")) ? feeRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) : StringResources.StringTable.SHhuG63R74(386));
						k++;
					}
					string code = row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982));
					string separator = StringResources.StringTable.SHhuG63R74(14964);
					// Post-increment: seq takes the current counter and subIndex moves on, so this
					// row gets 1 on the first pass and the next sub-row gets 2.
					int seq = subIndex++;
					pdfGenerate.AddToCell2(code + separator + seq.ToString());
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(43634));
					// Decimal rounding with AwayFromZero turns 1.005 into 1.01, where the default
					// banker's rounding would give 1.00.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstTotal, 2, MidpointRounding.AwayFromZero).ToString()));
					// Empty fourth cell keeps this sub-row four cells wide so later cells stay in
					// their columns.
					pdfGenerate.AddToCell2("");
					nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(4850));
					for (int i = 0; i < nodes.Count; i++)
					{
						XmlElement feeRow2 = (XmlElement)nodes[i];
						secondTotal += Convert.ToDecimal((!(feeRow2.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "")) ? feeRow2.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) : StringResources.StringTable.SHhuG63R74(386));
					}
					string code2 = row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982));
					string separator2 = StringResources.StringTable.SHhuG63R74(14964);
					seq = subIndex++;
					pdfGenerate.AddToCell2(code2 + separator2 + seq.ToString());
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(43654));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondTotal, 2, MidpointRounding.AwayFromZero).ToString()));
					// The second sub-row repeats the parent row's fourth-column value instead of
					// an empty cell.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					summaryText = summaryText + row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString() + StringResources.StringTable.SHhuG63R74(34566);
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48262))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					// These conversions throw FormatException on non-numeric text, as in the other
					// branches.
					double amountValue = Convert.ToDouble((!(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "")) ? row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) : StringResources.StringTable.SHhuG63R74(386));
					double otherValue = Convert.ToDouble((!(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290)) == "")) ? row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290)) : StringResources.StringTable.SHhuG63R74(386));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(18398));
					foreach (XmlNode otherNode in nodes)
					{
						XmlElement otherRow = (XmlElement)otherNode;
						// A sub-row is written only when its type attribute is non-empty and
						// differs from all five excluded resource values.
						if (!string.IsNullOrEmpty(otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182))))
						{
							if (otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) != StringResources.StringTable.SHhuG63R74(48276))
							{
								if (otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) != StringResources.StringTable.SHhuG63R74(48286))
								{
									if (otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) != StringResources.StringTable.SHhuG63R74(48298))
									{
										if (otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) != StringResources.StringTable.SHhuG63R74(48322))
										{
											if (otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) != StringResources.StringTable.SHhuG63R74(48346))
											{
												string code = row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982));
												string separator = StringResources.StringTable.SHhuG63R74(14964);
												int seq = otherIndex++;
												pdfGenerate.AddToCell2(code + separator + seq.ToString());
												// The description cell is prefixed with a resource
												// string to mark it as a sub-row.
												pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(524) + otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
												pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(otherRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
												// Empty fourth cell completes the four-cell row.
												pdfGenerate.AddToCell2("");
											}
										}
									}
								}
							}
						}
					}
					summaryText = summaryText + row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString() + StringResources.StringTable.SHhuG63R74(34566);
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48358))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					// Unlike subIndex and otherIndex, this counter restarts at 1 for each row
					// taking this branch.
					int childIndex = 1;
					nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(48376));
					foreach (XmlNode childNode in nodes)
					{
						XmlElement childRow = (XmlElement)childNode;
						string code = row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982));
						string separator = StringResources.StringTable.SHhuG63R74(14964);
						int seq = childIndex++;
						pdfGenerate.AddToCell2(code + separator + seq.ToString());
						pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(524) + childRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
						double childAmount = Convert.ToDouble((!(childRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "")) ? childRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) : StringResources.StringTable.SHhuG63R74(386));
						double detailTotal = 0.0;
						// Each child must be an element, since the cast throws
						// InvalidCastException on a text or comment node.
						foreach (XmlNode detailNode in childNode.ChildNodes)
						{
							XmlElement detailRow = (XmlElement)detailNode;
							// Sums a different attribute from the one shown in the third column;
							// an empty value takes the resource fallback.
							detailTotal += Convert.ToDouble((!(detailRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5096)) == "")) ? detailRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5096)) : StringResources.StringTable.SHhuG63R74(386));
						}
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childRow.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
						// The fourth column shows the summed detail total rounded to two places,
						// so 0.125 becomes 0.13.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detailTotal, 2, MidpointRounding.AwayFromZero).ToString()));
					}
					summaryText = summaryText + row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString() + StringResources.StringTable.SHhuG63R74(34566);
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48486))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					summaryText = summaryText + row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString() + StringResources.StringTable.SHhuG63R74(34566);
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48494))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					// This branch appends the code with no trailing separator.
					summaryText += row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString();
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48502))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
					summaryText = summaryText + row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)).ToString() + StringResources.StringTable.SHhuG63R74(34566);
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48512) || row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48526))
				{
					pdfGenerate.AddToCell2(row.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2_Left(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290))));
				}
				else if (row.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)) == StringResources.StringTable.SHhuG63R74(48540))
				{
					// This branch writes no cells; it only records the amounts shown in the
					// summary row.
					sumAmount = Convert.ToDouble((!(row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "")) ? row.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) : StringResources.StringTable.SHhuG63R74(386));
					sumOther = Convert.ToDouble((!(row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290)) == "")) ? row.GetAttribute(StringResources.StringTable.SHhuG63R74(39290)) : StringResources.StringTable.SHhuG63R74(386));
				}
			}
			// The closing row uses three calls against four columns; the first passes two extra
			// arguments that PDFGenerate handles.
			pdfGenerate.AddToCell2(summaryText, 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumAmount, 2, MidpointRounding.AwayFromZero).ToString()));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumOther, 2, MidpointRounding.AwayFromZero).ToString()));
			// The table goes into the section only after every cell has been added.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
    }
}
