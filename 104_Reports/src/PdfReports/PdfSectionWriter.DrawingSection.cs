/*
 * Adds a section under the cache's current chapter, with a heading, a line built from two cache
 * fields, and a four-column table filled from nodes selected in the cache's temporary XML
 * document. CreateItemTable writes a header row, and WriteDrawingSection then writes body cells
 * through the same generator with one continuous row numbering. A node whose flag attribute
 * matches a fixed value is preceded by one row for each of its child elements.
 */
using System.Runtime.CompilerServices;

namespace PdfReports
{
	public partial class PdfSectionWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			float[] widths = new float[]
			{
				1f,
				2f,
				3f,
				1f
			};
			iTextSharp.text.pdf.PdfPTable t = o.CreatePDFTable(4, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
			// table spans, so the header cells must be the first ones written.
			t.HeaderRows = 1;
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 10f, 1);
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1940));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4734));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4742));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4754));
			return t;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDrawingSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache cache)
		{
			// The section is created beneath cache.chap, so that chapter must exist before this
			// call.
			iTextSharp.text.Section section = o.CreateSection(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4460), 1, cache.chap);
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4460)), section);
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 9f);
			iTextSharp.text.Phrase p = o.CreatePhrase(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2032));
			iTextSharp.text.Chunk c = o.CreateChunk(cache.strDwgcMC + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2054) + cache.strDwgcBH + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2060));
			o.AddInSection(o.AddChunk(p, c), section);
			iTextSharp.text.pdf.PdfPTable table = PdfSectionWriter.CreateItemTable(o);
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 9f);
			int rowIndex = 1;
			System.Xml.XmlNodeList nodes = cache.doc_temp.SelectNodes(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4768));
			// Row numbers run across parent and child rows alike. A flagged node with two children
			// followed by an unflagged node gives the children rows 1 and 2, the parent row 3 and
			// the next node row 4.
			foreach (System.Xml.XmlNode node in nodes)
			{
				System.Xml.XmlElement element = (System.Xml.XmlElement)node;
				int rowNumber;
				if (element.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4804)) == iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2116))
				{
					foreach (System.Xml.XmlNode childNode in node.ChildNodes)
					{
						// Each child is cast to XmlElement, so a text or comment child throws an
						// InvalidCastException.
						System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
						Alvorio.ZTB.Core.PDFGenerate childPdf = o;
						rowNumber = rowIndex++;
						childPdf.AddToCell2(rowNumber.ToString());
						o.AddToCell2(childElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4812)), 1, iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4824), 1, 1);
						o.AddToCell2(childElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2204)), 0, iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4824), 1, 1);
						o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2212))), 1, 1);
					}
				}
				// Every selected node, flagged or not, gets its own three-call row after any child
				// rows, and its label call ends with 2.
				Alvorio.ZTB.Core.PDFGenerate nodePdf = o;
				rowNumber = rowIndex++;
				nodePdf.AddToCell2(rowNumber.ToString());
				o.AddToCell2(element.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2204)), 0, iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4824), 1, 2);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2138))), 1, 1);
			}
			// The table joins the section only after all rows have been written.
			o.AddInSection(table, section);
			o.NewSectionPage(section);
		}
	}
}
