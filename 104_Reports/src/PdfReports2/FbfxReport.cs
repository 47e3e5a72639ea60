using System.Xml;
namespace PdfReports2
{
	public class FbfxReport
	{
		private static global::iTextSharp.text.pdf.PdfPTable CreateTable(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
			// Nine relative widths, one per column. Every body row must fill exactly nine cells,
			// or later cells shift into the wrong columns.
			float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, widths);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4434));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5118));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4554));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1332));
			widths = new float[] { 2f, 2f, 2f };
			global::iTextSharp.text.pdf.PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4568), 1, 3));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5130)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5154)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(13732)));
			// The three sub-columns sit in a nested table spanning the last three columns. This
			// makes the two-level header one row of the outer table, so HeaderRows = 1 repeats the
			// whole header on every page.
			pdfGenerate.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable;
		}

		public static void WriteFbfx(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			global::iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(12562), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(12562)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(1086));
			global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = CreateTable(pdfGenerate);
			// Restores the regular 9-point font after the bold header, so body rows are not bold.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(13620));
			// ReadNode_Temp's result is used without a null check, so a missing node fails here.
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				// The direct cast throws InvalidCastException if a child is not an element, such
				// as a comment or text node. The inner loop's cast at line 60 behaves the same
				// way.
				XmlElement xmlElement = (XmlElement)node;
				if (node.LocalName == StringResources.StringTable.GetString(13698))
				{
					// A group heading row has its name in the third column and blanks in the other
					// eight.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(5012)));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					foreach (XmlNode childNode in node.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)childNode;
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(4982)));
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(4996)));
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(5012)), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(5024)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(5036)));
						pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.GetString(5048))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
					}
					// A group subtotal row follows the group's items and fills its nine cells the
					// same way as the heading row.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(13200));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				}
				else
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4982)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4996)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5012)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5024)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(5036)));
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(5048))), 1, 1);
					// Six value cells plus these three blanks make nine cells.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				}
			}
			// The label spans seven columns and is followed by two blank cells, giving the nine
			// columns of a row.
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1258), 1, 7);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table joins the section only after every row is filled, and the new page follows
			// it.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
