/*
 * Writes a PDF section with an eight-column table that holds one row per matching element under a
 * node read from the cache, at any depth of nesting. WriteDrawingList writes the title and name
 * line, builds the header row with CreateHeaderTable and passes the node to AddDrawingRows.
 * AddDrawingRows recurses into group elements, so each group's row is followed directly by the
 * rows of its contents. Both kinds of row add exactly eight cells, which keeps the columns
 * aligned. When the node is missing, only the title and name line are written.
 */
using System.Runtime.CompilerServices;

namespace PdfDrawingReports
{
	internal class DrawingListReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 10f, 1);
			// Relative widths summing to 19, so the third column is the widest at 4/19.
			float[] widths = new float[8] { 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(8, widths);
			// The second number runs 0 to 7 across these calls, one value per column in order.
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(842), 0, 0, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(1006), 0, 1, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(9130), 0, 2, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(1018), 0, 3, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(1030), 0, 4, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(5652), 0, 5, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(6522), 0, 6, 1, 1, 1);
			pdf.AddToCell2(ResourceStrings.StringLookup.y1AWaIxq5B(862), 0, 7, 1, 1, 1);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDrawingList(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
			int rowIndex = 1;
			int pageRows = 50;
			iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.StringLookup.y1AWaIxq5B(9142), 1, cache.chap);
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(886), 16f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.StringLookup.y1AWaIxq5B(9142)), section);
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(886), 12f, 1);
			iTextSharp.text.Phrase titlePhrase = pdf.CreatePhrase(ResourceStrings.StringLookup.y1AWaIxq5B(914));
			// This font applies only to the name chunk. The body font is set again after the
			// header is built.
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(9166), 12f);
			iTextSharp.text.Chunk nameChunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.StringLookup.y1AWaIxq5B(7604) + cache.strDwgcBH + ResourceStrings.StringLookup.y1AWaIxq5B(7610));
			pdf.AddInSection(pdf.AddChunk(titlePhrase, nameChunk), section);
			iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdf);
			pdf.SetFont(ResourceStrings.StringLookup.y1AWaIxq5B(834), 10f);
			System.Xml.XmlNode root = cache.ReadNode(ResourceStrings.StringLookup.y1AWaIxq5B(9174));
			// When ReadNode finds nothing, the table is never added and AddInChapter is not
			// called.
			if (root != null)
			{
				AddDrawingRows(ref rowIndex, ref pageRows, ref table, ref section, ref pdf, root);
				pdf.AddInSection(table, section);
				// The chapter is added only after the filled table has been placed in the section.
				pdf.AddInChapter(cache.chap, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void AddDrawingRows(ref int rowIndex, ref int pageRows, ref iTextSharp.text.pdf.PdfPTable table, ref iTextSharp.text.Section section, ref Alvorio.ZTB.Core.PDFGenerate pdf, System.Xml.XmlNode parent)
		{
			foreach (System.Xml.XmlNode node in parent.ChildNodes)
			{
				// The cast runs before the name check, so any child that is not an element throws
				// InvalidCastException, even one that would be skipped.
				System.Xml.XmlElement element = (System.Xml.XmlElement)node;
				// An entry row fills all eight columns. The three amounts are formatted by
				// ConvertJE and right-aligned.
				if (node.LocalName == ResourceStrings.StringLookup.y1AWaIxq5B(1290))
				{
					pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(9210)));
					pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(1160)));
					pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(8876)), 1, 1);
					pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(1186)));
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(1194))), 1, 1);
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(3096))), 1, 1);
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(2752))), 1, 1);
					pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(9222)), 1, 1);
				}
				else if (node.LocalName == ResourceStrings.StringLookup.y1AWaIxq5B(9230))
				{
					// A group row keeps the eight-cell count by leaving the second, fourth, fifth
					// and sixth cells blank. It shows one ConvertJE amount in the seventh column.
					pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(9210)));
					pdf.AddToCell2("");
					pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(8876)), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2("");
					pdf.AddToCell2("");
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(2752))), 1, 1);
					pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.y1AWaIxq5B(998)), 1, 1);
					// Recursing after the group's own row writes the group's children directly
					// beneath it in depth-first order. Nesting three levels deep means three
					// nested calls, limited only by the stack.
					AddDrawingRows(ref rowIndex, ref pageRows, ref table, ref section, ref pdf, node);
				}
			}
		}
	}
}
