/*
 * Builds a PDF section holding a numbered five-column list of selected items from the cached XML
 * document. Only the number and two attribute values are filled in; the other columns and the
 * closing cell stay empty. Only children of root with the matching local name are read, and only
 * items whose checked attribute is non-empty become rows. Cells go to the PDFGenerate object in
 * sequence, five per row, so changing the count on any row shifts every later cell.
 */
namespace CsxmReports
{
	public class Csxm1Report
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f, 1);
			// Relative widths summing to 14, so the second column gets 5/14 of the width.
			float[] widths = new float[5] { 1f, 5f, 4f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, widths);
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
			// Resets the font after CreateHeaderTable so body rows do not keep the header's font
			// settings.
			pdfGenerate.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 9f);
			// doc_temp must contain this node, because a null result makes the loop below throw.
			System.Xml.XmlNode root = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11234));
			int rowNumber = 1;
			foreach (System.Xml.XmlNode group in root.ChildNodes)
			{
				if (group.LocalName == ResourceStrings.StringLookup.y1AWaIxq5B(11256))
				{
					System.Xml.XmlNode itemsNode = group.SelectSingleNode(ResourceStrings.StringLookup.y1AWaIxq5B(11272));
					foreach (System.Xml.XmlNode itemNode in itemsNode.ChildNodes)
					{
						// The cast throws InvalidCastException unless every child of the items
						// node is an element.
						System.Xml.XmlElement item = (System.Xml.XmlElement)itemNode;
						// Skipped items use up no number, so the numbering stays continuous.
						if (item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11284)) != "")
						{
							pdfGenerate.AddToCell2((rowNumber++).ToString());
							pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11292)), 1, 1);
							// The third and fifth cells are deliberately blank, which keeps each
							// row at exactly five cells.
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(11304)));
							pdfGenerate.AddToCell2("");
						}
					}
				}
			}
			// The label takes the arguments 1 and 4, and one empty cell follows. With five columns
			// the row closes when the label spans four.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(3772), 1, 4);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
