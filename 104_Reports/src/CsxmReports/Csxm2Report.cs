/*
 * Builds a PDF section listing items of the cached XML document in an eight-column table, grouped
 * under heading rows, with each item followed by rows for its child elements. CreateHeaderTable
 * adds six plain header cells plus a nested two-column table for the last two columns. WriteCsxm2
 * then writes, for each matching group, a heading row, a numbered row per kept item and an
 * unnumbered row per child of that item, and finishes with a label row. Every row must total eight
 * cells, because cells are handed to the PDFGenerate object in sequence with no explicit row
 * break.
 */
namespace CsxmReports
{
	public class Csxm2Report
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f, 1);
			// Relative widths summing to 22, so each of the two wide text columns gets 5/22 of the
			// width.
			float[] widths = new float[8] { 1f, 3f, 5f, 5f, 2f, 2f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(8, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(842));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(1006));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(850));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11402));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11418));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11432));
			widths = new float[2] { 2f, 2f };
			// This nested table's cells are added with its own AddCell rather than through pdf, so
			// they stay inside it and do not count toward the outer eight.
			iTextSharp.text.pdf.PdfPTable amountTable = pdf.CreatePDFTable(widths);
			// The three cells form a top cell over two lower ones when this first cell, given 1
			// and 2, spans both columns.
			amountTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11442), 1, 2));
			amountTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11460)));
			amountTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11472)));
			// Six single header cells plus this nested table, given 1 and 2, make eight columns
			// when it spans two.
			pdf.AddToCell2(amountTable, 1, 2);
			return table;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm2(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.y1AWaIxq5B(11480), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.y1AWaIxq5B(11480)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f);
			iTextSharp.text.Phrase titlePhrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.y1AWaIxq5B(914));
			iTextSharp.text.Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + ResourceStrings.StringLookup.y1AWaIxq5B(11228) + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, nameChunk), section);
			iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f);
			int rowNumber = 1;
			System.Xml.XmlNode root = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11234));
			foreach (System.Xml.XmlNode groupNode in root.ChildNodes)
			{
				// The cast runs before the name check, so every child of root must be an element,
				// whether its name matches or not.
				System.Xml.XmlElement group = (System.Xml.XmlElement)groupNode;
				if (groupNode.LocalName == ResourceStrings.StringLookup.y1AWaIxq5B(11256))
				{
					// The group heading row is one cell plus a centred group value given 1 and 7,
					// so 1 + 7 = 8 columns.
					pdfGenerate.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(1386));
					pdfGenerate.AddToCell2_Center(group.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11508)), 1, 7);
					System.Xml.XmlNode itemsNode = groupNode.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11524));
					// A foreach with an XmlElement loop variable casts each child and throws
					// InvalidCastException on any node that is not an element.
					foreach (System.Xml.XmlElement item in itemsNode.ChildNodes)
					{
						// Items with an empty value here get no row, and their children are not
						// listed either.
						if (item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11536)) != "")
						{
							// Six filled cells plus the two empty ones below make a full
							// eight-cell row.
							pdfGenerate.AddToCell2(rowNumber.ToString());
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11536)), 1, 1);
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11292)), 1, 1);
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11548)), 1, 1);
							pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11560)));
							pdfGenerate.AddToCell2_Right(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11572)), 1, 1);
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							// Each child element gets its own row with a blank first cell, so
							// child rows carry no number.
							foreach (System.Xml.XmlElement subItem in item.ChildNodes)
							{
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2_Left(subItem.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11584)), 1, 1);
								pdfGenerate.AddToCell2_Left(subItem.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11292)), 1, 1);
								// The fourth column repeats the parent item's value instead of
								// reading it from the child.
								pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11548)), 1, 1);
								pdfGenerate.AddToCell2(subItem.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11560)));
								pdfGenerate.AddToCell2_Right(subItem.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11572)), 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
							}
							// The number advances only after the children are written. An item
							// numbered 1 with two children gives rows 1, blank, blank, and the
							// next item shows 2.
							rowNumber++;
						}
					}
				}
			}
			// A label given 1 and 7 plus one empty cell closes the table at eight columns.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(2760), 1, 7);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
