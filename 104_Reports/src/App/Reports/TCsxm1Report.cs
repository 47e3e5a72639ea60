/*
 * Builds one PDF section that lists selected items from the cached XML document in a five-column
 * table, followed by a row with the sum of their amounts. WriteCsxm1 writes a heading and a name
 * line and gets the header row from CreateHeaderTable. It then walks the matching groups and their
 * items, adding five cells for each kept item and adding each parsed amount to a running total.
 * Cells are handed to the PDFGenerate object rather than to the table, so the order of the cell
 * calls decides the layout.
 */
namespace App.Reports
{
	public class TCsxm1Report
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			// The header cells use the font set here with the extra argument 1. The caller resets
			// the font afterwards so body rows do not inherit it.
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f, 1);
			// These are relative widths summing to 14, so the second column takes 5/14 of the
			// table width and the first takes 1/14.
			float[] widths = new float[5] { 1f, 5f, 4f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, widths);
			// With one header row, the five cells added below repeat at the top of each page the
			// table runs onto.
			table.HeaderRows = 1;
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(842));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11150));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11168));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(11186));
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(2610));
			return table;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.y1AWaIxq5B(11200), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.y1AWaIxq5B(11200)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f);
			iTextSharp.text.Phrase titlePhrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.y1AWaIxq5B(914));
			iTextSharp.text.Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + ResourceStrings.StringLookup.y1AWaIxq5B(11228) + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, nameChunk), section);
			iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
			// This restores the plain 9-point font after CreateHeaderTable, so the rows do not use
			// the header's font settings.
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f);
			// doc_temp must contain this node, because SelectSingleNode returns null otherwise and
			// the loop below then throws.
			System.Xml.XmlNode root = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11234));
			int rowNumber = 1;
			decimal amount = 0m;
			decimal total = 0m;
			foreach (System.Xml.XmlNode group in root.ChildNodes)
			{
				// Children of root with any other local name are ignored.
				if (group.LocalName == ResourceStrings.StringLookup.y1AWaIxq5B(11256))
				{
					System.Xml.XmlNode itemsNode = group.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11272));
					foreach (System.Xml.XmlNode itemNode in itemsNode.ChildNodes)
					{
						// Every child of the items node must be an element, because this cast
						// throws InvalidCastException for a text or comment node.
						System.Xml.XmlElement item = (System.Xml.XmlElement)itemNode;
						// An item with an empty value here produces no row and uses up no row
						// number.
						if (item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11284)) != "")
						{
							// Post-increment means the first kept item is numbered 1, the next 2,
							// and so on.
							pdfGenerate.AddToCell2((rowNumber++).ToString());
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11292)), 1, 1);
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11390)), 1, 1);
							pdfGenerate.AddToCell2_Right(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11304)), 1, 1);
							// An empty amount is replaced by a looked-up fallback string before
							// parsing. Convert.ToDecimal parses with the current culture and
							// throws FormatException on non-numeric text. For example, amounts
							// "12.5" and "7.5" add 20.0 to total.
							amount = System.Convert.ToDecimal((item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(12350)) == "") ? ResourceStrings.StringLookup.y1AWaIxq5B(1334) : item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(12350)));
							// The cell shows the raw attribute text, so an empty amount prints
							// blank even though the fallback value is what gets added to total.
							pdfGenerate.AddToCell2_Right(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(12350)), 1, 1);
							total += amount;
						}
					}
				}
			}
			// The label gets the arguments 1 and 4 and is followed by one more cell. In five
			// columns the closing row is full when the label spans four of them.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(3772), 1, 4);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(total.ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
