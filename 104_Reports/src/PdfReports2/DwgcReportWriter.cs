/*
 * Builds one report section: a title, a labelled line showing globalCache.strDwgcMC, and a
 * six-column table with one row per matching child of an XML node in globalCache.doc_temp.
 * WriteDWGC gets the empty table with its heading row from CreateHeaderTable, fills it in the
 * loop, then adds it to the section and starts a new section page. None of the cell calls names a
 * table, so every row depends on pdfGenerate's own state. The fonts set through SetFont stay in
 * force until the next SetFont call. That state persists from one call to the next, so the calls
 * must keep their current order.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringTable = StringResources.StringTable;

namespace PdfReports2
{
	public partial class DwgcReportWriter
	{
		/// <summary>
		/// Creates the six-column table and fills its first row with six column headings from the
		/// string table, all at size 9. The table is returned so the caller can add more rows and
		/// finally place it in a section. The calls after CreatePDFTable pass no table, so they
		/// rely on pdfGenerate keeping the table it just created as the target for cells. Creating
		/// another table in pdfGenerate before the caller finishes adding rows would break that
		/// link.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			// These are relative widths that add up to 16. If they are applied as proportions, as
			// PdfPTable relative widths are, the first column gets 2/16 = 12.5% of the table
			// width. The second and third columns get 4/16 = 25% each, and the last three get
			// 12.5% each. Changing the column count means changing both this array and the 6
			// passed to CreatePDFTable.
			float[] relativeWidths = new float[6] { 2f, 4f, 4f, 2f, 2f, 2f };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, relativeWidths);
			// Marks the first row as the heading row, so iTextSharp repeats it at the top of each
			// page when the table breaks across pages. This works only because the next six cells
			// are added before any data row.
			pdfPTable.HeaderRows = 1;
			// The size set here also applies to the heading cells below and stays in effect until
			// another SetFont call.
			pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9f);
			// Adds exactly six heading cells, which fill one full row of the six-column table. Any
			// extra or missing cell here would shift every data row out of its columns.
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(8));
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(133856));
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141038));
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141054));
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(133130));
			pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141064));
			return pdfPTable;
		}

		/// <summary>
		/// Writes the whole section for this report into globalCache.chap. globalCache must already
		/// hold chap, strDwgcMC and doc_temp when this is called.
		/// </summary>
		public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			// The same string-table entry serves as both the section title and the large paragraph
			// just below it.
			Section section = pdfGenerate.CreateSection(StringTable.VG969pDU4y(141086), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(141086)), section);
			pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9f);
			// Builds one line from a fixed label phrase followed by a chunk holding
			// globalCache.strDwgcMC, then adds that line to the section before the table.
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.VG969pDU4y(134));
			Chunk text = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, text), section);
			// The table is only built here and is not added to the section until the loop has
			// finished. This keeps it below the label line in the finished section.
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			// Looks up the node whose children become the table rows, using an XPath from the
			// string table. If nothing matches, SelectSingleNode returns null and reading
			// ChildNodes on the next line throws.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringTable.VG969pDU4y(141118));
			// Each child becomes at most one row. The child's attribute 141142 picks the branch,
			// and the first branch whose constant matches wins. A child whose value matches no
			// constant adds no cells, so it leaves the table unchanged.
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				// The cast assumes that every child is an element. A comment or text node among
				// the children would make this cast throw an InvalidCastException.
				XmlElement xmlElement = (XmlElement)childNode;
				// Every standard branch writes the same six cells. First comes a fixed label
				// chosen by the branch, then the element's 141172 attribute aligned left, then an
				// empty left cell. Next is the 135830 attribute passed through
				// PDFGenerate.ConvertFl and aligned right, then an empty right cell and an empty
				// left cell. Six cells fill exactly one row.
				if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141154))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2400));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					// The empty cells keep the six-cell count, so the next element's row starts in
					// the first column. Removing one would shift every later row by one column.
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// GetAttribute returns an empty string, not null, when the attribute is
					// missing, so ConvertFl receives whatever text the element holds, or that
					// empty string.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141184))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2050));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141202))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2196));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141220))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5832));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141238))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141262));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141276))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5894));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141294))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2056));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141312))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2068));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141334))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2074));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141350))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2430));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141364))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2050));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141382))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2196));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141400))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5764));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141418))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5778));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141436))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5792));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141454))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5832));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141472))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5894));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141488))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2056));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(135776))
				{
					// The constant this branch compares against comes from a lower range of the
					// string table than its neighbours, but the branch writes its row in the same
					// way as the others.
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2068));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(135838))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141506));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141516))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2460));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141530))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5176));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141542))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5200));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.VG969pDU4y(141172)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement.GetAttribute(StringTable.VG969pDU4y(141142)) == StringTable.VG969pDU4y(141550))
				{
					// This last branch writes only five cells instead of six. The label call
					// passes the extra arguments 1, 2, and the element's 141172 attribute is not
					// shown in this row. The row still lines up with the six columns only if this
					// label cell takes up two columns.
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(141566), 1, 2);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// The value cell still lands in the fourth column when the label covers two
					// columns, so totals line up under the other rows' values.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
			}
			// Adds the finished table, with its heading row and all data rows, to the section
			// after the label line.
			pdfGenerate.AddInSection(pdfPTable, section);
			// Ends the section by starting a new page, so any content that follows begins on a
			// fresh page.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
