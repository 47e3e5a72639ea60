/*
 * Builds one report section of a PDF with iTextSharp: a centered title, a label line, and a
 * four-column table filled from a Dwgc model. Every string comes from
 * NativeCryptoHelper.DecryptPayloadText, and the comments below name each string by the id passed
 * to it, such as "the 12942 string". After a header row and a fixed first row, the table takes
 * top-level rows from m.ListDwhz. Then, for each child of each m.ListJjcx entry, it adds a label
 * row followed by the ListDwhz rows linked to that child. A mode string read once from m.DicData
 * picks the code list and label mapping used for every data row.
 */
using Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace PdfReports
{
	internal partial class PdfReportWriter
	{
		/// <summary>
		/// Writes into chapter o through s and returns nothing. The table is filled in full before
		/// AddElementToSection attaches it. NoInlining stops the JIT from inlining this method into
		/// its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BuildReport(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.lxofETHI4S(1);
			// All later elements go into this section, which is created under chapter o from
			// p.ReportChapter, not directly into o.
			iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 1, o);
			Paragraph paragraph = new Paragraph(p.ReportTitle.Title, s.hinf9qYtcN(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
			// An alignment of 1 is iTextSharp's Element.ALIGN_CENTER, so the title is centered in
			// a font built from the four style fields of p.ReportTitle.
			paragraph.Alignment = 1;
			section.Add(paragraph);
			// The label and the chunk appended after it share one 9-point, style-0, black font
			// from hinf9qYtcN, so both print in the same phrase.
			Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), s.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			iTextSharp.text.Chunk obj = new iTextSharp.text.Chunk(m.Mc, s.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			phrase.Add(obj);
			section.Add(phrase);
			// Read as relative widths, 1:4:2:2 splits the table into ninths. For a 450-point table
			// the columns get 50, 200, 100 and 100 points.
			float[] relativeWidths = new float[4] { 1f, 4f, 2f, 2f };
			// Header cells use the p.ReportTableHeader style, and every later cell uses the
			// p.ReportTableContent style in font2.
			Font font = s.hinf9qYtcN(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			Font font2 = s.hinf9qYtcN(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			PdfPTable pdfPTable = s.CreateTable(relativeWidths);
			// Four header cells fill exactly one row.
			s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36248), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, font, null);
			// The mode is read once and checked per row. If it equals neither the 39594 string nor
			// the 39664 string, no ListDwhz row is written at all. The table is then left with the
			// header, the fixed row and one label row per ListJjcx child.
			string value = m.DicData[NativeCryptoHelper.DecryptPayloadText(39558)];
			// In the fixed first row only the second column has text. Empty cells keep the count
			// at four.
			s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
			s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(39730), 1, 1, 1, 5, font2, null);
			s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
			s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
			// In the first pass, every row that is written adds exactly four cells. The table
			// places cells in order, so a branch adding three or five would shift every later cell
			// into the wrong column.
			foreach (DataBaseInterFace.Model.QingBiaoData item in m.ListDwhz)
			{
				// Here a row counts as top-level only when its 39582 field equals the 12942
				// string. The nested pass matches the same field against each child's 18362 field
				// instead.
				if (item.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] != NativeCryptoHelper.DecryptPayloadText(12942))
				{
					continue;
				}
				if (value == NativeCryptoHelper.DecryptPayloadText(39594))
				{
					// These are the allowed type codes for the 39594 mode. This list differs from
					// the other mode's list only in its seventh entry: 21714 here, 21708 there.
					string[] values = new string[9]
					{
						NativeCryptoHelper.DecryptPayloadText(14194),
						NativeCryptoHelper.DecryptPayloadText(14214),
						NativeCryptoHelper.DecryptPayloadText(18910),
						NativeCryptoHelper.DecryptPayloadText(14230),
						NativeCryptoHelper.DecryptPayloadText(14252),
						NativeCryptoHelper.DecryptPayloadText(14274),
						NativeCryptoHelper.DecryptPayloadText(21714),
						NativeCryptoHelper.DecryptPayloadText(23462),
						NativeCryptoHelper.DecryptPayloadText(39610)
					};
					string text = "";
					// A row is dropped when its type code (field 22338) is not in the list. It is
					// also dropped when that code equals the 12942 string and its 12252 field
					// contains the 39618 string or the 39628 string.
					if (System.Array.IndexOf(values, item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) < 0 || (item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
					{
						continue;
					}
					string typeCode = item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
					// This maps the stored code to the label in the first column. Each listed code
					// has its own branch, so text is always set once the filter passes. For
					// example, code 14214 shows the 18738 string, and code 18910 shows the 14214
					// string.
					if (typeCode == NativeCryptoHelper.DecryptPayloadText(14194))
					{
						text = NativeCryptoHelper.DecryptPayloadText(14194);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14214))
					{
						text = NativeCryptoHelper.DecryptPayloadText(18738);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(18910))
					{
						text = NativeCryptoHelper.DecryptPayloadText(14214);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14230))
					{
						text = NativeCryptoHelper.DecryptPayloadText(18796);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14252))
					{
						text = NativeCryptoHelper.DecryptPayloadText(18910);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14274))
					{
						text = NativeCryptoHelper.DecryptPayloadText(14230);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(21714))
					{
						text = NativeCryptoHelper.DecryptPayloadText(14252);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(23462))
					{
						text = NativeCryptoHelper.DecryptPayloadText(14274);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(39610))
					{
						text = NativeCryptoHelper.DecryptPayloadText(21708);
					}
					// A data row holds the mapped label, the 12252 field, the 18930 field passed
					// through ConvertToJe, and the 18730 field. The fifth argument differs by
					// column: 1, 0, 2, 0.
					s.AddTableCell(pdfPTable, text, 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
					s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, null);
				}
				else
				{
					// Any mode other than the two handled ones skips the row here. This is why an
					// unknown mode yields no ListDwhz rows.
					if (!(value == NativeCryptoHelper.DecryptPayloadText(39664)))
					{
						continue;
					}
					string[] values2 = new string[9]
					{
						NativeCryptoHelper.DecryptPayloadText(14194),
						NativeCryptoHelper.DecryptPayloadText(14214),
						NativeCryptoHelper.DecryptPayloadText(18910),
						NativeCryptoHelper.DecryptPayloadText(14230),
						NativeCryptoHelper.DecryptPayloadText(14252),
						NativeCryptoHelper.DecryptPayloadText(14274),
						NativeCryptoHelper.DecryptPayloadText(21708),
						NativeCryptoHelper.DecryptPayloadText(23462),
						NativeCryptoHelper.DecryptPayloadText(39610)
					};
					string value2 = "";
					// This is the same drop rule as in the first mode, applied to this mode's
					// list.
					if (System.Array.IndexOf(values2, item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) < 0 || (item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
					{
						continue;
					}
					// The mapping matches the first mode for the first six codes. After that,
					// 21708 shows the 14252 string, 23462 shows the 39680 string, and 39610 shows
					// the 14274 string.
					string typeCode = item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
					if (typeCode == NativeCryptoHelper.DecryptPayloadText(14194))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(14194);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14214))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(18738);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(18910))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(14214);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14230))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(18796);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14252))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(18910);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14274))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(14230);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(21708))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(14252);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(23462))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(39680);
					}
					else if (typeCode == NativeCryptoHelper.DecryptPayloadText(39610))
					{
						value2 = NativeCryptoHelper.DecryptPayloadText(14274);
					}
					s.AddTableCell(pdfPTable, value2, 1, 1, 1, 5, font2, null);
					// A row mapped to the 39680 string shows the fixed 39690 string in the second
					// column in place of its 12252 field. The other three columns are filled as
					// usual.
					if (value2 == NativeCryptoHelper.DecryptPayloadText(39680))
					{
						s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(39690), 1, 1, 0, 5, font2, null);
					}
					else
					{
						s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
					}
					s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
					s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, null);
				}
			}
			// In the second pass, each child of each ListJjcx entry gets a label row with its
			// 39570 field in the second column, followed by its linked ListDwhz rows. A child with
			// no matches still gets its label row. ListDwhz is scanned once per child, so the work
			// grows with children times rows.
			foreach (DataBaseInterFace.Model.QingBiaoData item2 in m.ListJjcx)
			{
				foreach (DataBaseInterFace.Model.QingBiaoData child in item2.Children)
				{
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					foreach (DataBaseInterFace.Model.QingBiaoData item3 in m.ListDwhz)
					{
						// A row is linked to the child when the row's 39582 field equals the
						// child's 18362 field. If that field also equals the 12942 string, the
						// same row is written in both passes. A row can also repeat under several
						// children that share a key.
						if (item3.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] != child.DicData[NativeCryptoHelper.DecryptPayloadText(18362)])
						{
							continue;
						}
						// This uses the same mode choice, code list, drop rule and mapping as the
						// first pass, so a linked row renders exactly as it would at top level.
						if (value == NativeCryptoHelper.DecryptPayloadText(39594))
						{
							string[] values3 = new string[9]
							{
								NativeCryptoHelper.DecryptPayloadText(14194),
								NativeCryptoHelper.DecryptPayloadText(14214),
								NativeCryptoHelper.DecryptPayloadText(18910),
								NativeCryptoHelper.DecryptPayloadText(14230),
								NativeCryptoHelper.DecryptPayloadText(14252),
								NativeCryptoHelper.DecryptPayloadText(14274),
								NativeCryptoHelper.DecryptPayloadText(21714),
								NativeCryptoHelper.DecryptPayloadText(23462),
								NativeCryptoHelper.DecryptPayloadText(39610)
							};
							string text2 = "";
							if (System.Array.IndexOf(values3, item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) < 0 || (item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
							{
								continue;
							}
							string typeCode = item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
							if (typeCode == NativeCryptoHelper.DecryptPayloadText(14194))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(14194);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14214))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(18738);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(18910))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(14214);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14230))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(18796);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14252))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(18910);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14274))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(14230);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(21714))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(14252);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(23462))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(14274);
							}
							else if (typeCode == NativeCryptoHelper.DecryptPayloadText(39610))
							{
								text2 = NativeCryptoHelper.DecryptPayloadText(21708);
							}
							s.AddTableCell(pdfPTable, text2, 1, 1, 1, 5, font2, null);
							s.AddTableCell(pdfPTable, item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
							s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item3.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
							s.AddTableCell(pdfPTable, item3.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, null);
						}
						else
						{
							if (!(value == NativeCryptoHelper.DecryptPayloadText(39664)))
							{
								continue;
							}
							string[] values4 = new string[9]
							{
								NativeCryptoHelper.DecryptPayloadText(14194),
								NativeCryptoHelper.DecryptPayloadText(14214),
								NativeCryptoHelper.DecryptPayloadText(18910),
								NativeCryptoHelper.DecryptPayloadText(14230),
								NativeCryptoHelper.DecryptPayloadText(14252),
								NativeCryptoHelper.DecryptPayloadText(14274),
								NativeCryptoHelper.DecryptPayloadText(21708),
								NativeCryptoHelper.DecryptPayloadText(23462),
								NativeCryptoHelper.DecryptPayloadText(39610)
							};
							string value3 = "";
							// Here the drop rule is split in two. An unlisted code skips the row,
							// and the condition below is the negation of the combined rule. Rows
							// are therefore kept or dropped exactly as in the first pass.
							if (System.Array.IndexOf(values4, item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) < 0)
							{
								continue;
							}
							if (!(item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) || (!item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) && !item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628))))
							{
								string typeCode = item3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
								if (typeCode == NativeCryptoHelper.DecryptPayloadText(14194))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(14194);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14214))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(18738);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(18910))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(14214);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14230))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(18796);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14252))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(18910);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(14274))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(14230);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(21708))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(14252);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(23462))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(39680);
								}
								else if (typeCode == NativeCryptoHelper.DecryptPayloadText(39610))
								{
									value3 = NativeCryptoHelper.DecryptPayloadText(14274);
								}
								s.AddTableCell(pdfPTable, value3, 1, 1, 1, 5, font2, null);
								// As in the first pass, the 39680 label swaps the second column
								// for the fixed 39690 string.
								if (value3 == NativeCryptoHelper.DecryptPayloadText(39680))
								{
									s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(39690), 1, 1, 0, 5, font2, null);
								}
								else
								{
									s.AddTableCell(pdfPTable, item3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
								}
								s.AddTableCell(pdfPTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item3.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
								s.AddTableCell(pdfPTable, item3.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, null);
							}
						}
					}
				}
			}
			// The table is attached only after both passes. Section.NewPage then adds a page
			// break, so what follows this section starts on a fresh page.
			s.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}
	}
}
