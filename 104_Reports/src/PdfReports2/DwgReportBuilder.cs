/*
 * Builds one report section in a PDF. The section sits under the cached chapter and holds a title,
 * a line built from two cached project values, and a six-column table with one row per matching
 * XML element from the cached temporary document. WriteDWGCJS drives the whole build. It picks one
 * of two title pairs from its string argument, calls CreateHeaderTable for the heading row, then
 * walks the selected elements and emits a row for each element whose type attribute it recognizes.
 * Font state set on the PDFGenerate instance carries over to later calls, so each SetFont must
 * come before the elements it should style.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using StringTable = StringResources.StringTable;

namespace PdfReports2
{
	/// <summary>
	/// Holds only static members, so callers never create an instance. All state lives in the
	/// PDFGenerate object and the cache passed in.
	/// </summary>
	public class DwgReportBuilder
	{
		/// <summary>
		/// Creates the six-column table and writes its heading row. It returns the table so the
		/// caller can write data rows and later place it in a section. The 9-point font set here is
		/// still current when the caller writes the data rows.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			// Six weights, one per column, summing to 14. Read as relative widths, columns two and
			// three each get 3/14 of the width (about 21 percent) and the other four get 2/14
			// (about 14 percent). Changing the column count means changing both this array and the
			// 6 passed on the next line.
			float[] array = new float[6]
			{
				2f,
				3f,
				3f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(6, array);
			// Marks the first row as the heading, which iTextSharp repeats at the top of each page
			// when the table breaks across pages. This relies on the six cells written below
			// forming exactly that first row.
			pdfPTable.HeaderRows = 1;
			// Set before any heading cell is written, because the cell calls take no font
			// argument.
			o.SetFont(StringTable.Get(0), 9f);
			// Six heading cells in column order. Every data row must supply its cells in the same
			// order for the columns to line up.
			o.AddToCell2(StringTable.Get(8));
			o.AddToCell2(StringTable.Get(133856));
			o.AddToCell2(StringTable.Get(141038));
			o.AddToCell2(StringTable.Get(148448));
			o.AddToCell2(StringTable.Get(148464));
			o.AddToCell2(StringTable.Get(1620));
			return pdfPTable;
		}

		/// <summary>
		/// Writes the whole section: title and title paragraph, a project line, and the table. Jsfs
		/// selects the title pair. Any value other than the one compared first, including null,
		/// gets the second pair. The section is created under globalCache.chap, and the method ends
		/// by calling NewSectionPage on it.
		/// </summary>
		public static void WriteDWGCJS(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			Section section = null;
			// Exactly one branch runs. Both create the section with the same argument 1 and differ
			// only in the two string entries used for the section and its paragraph.
			if (Jsfs == StringTable.Get(2050))
			{
				section = pdfGenerate.CreateSection(StringTable.Get(148480), 1, globalCache.chap);
				// The 18-point setting must come before CreateParagraph, since the paragraph takes
				// whatever font is current. The style argument 1 lasts only until the reset after
				// this branch pair.
				pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(148510)), section);
			}
			else
			{
				section = pdfGenerate.CreateSection(StringTable.Get(148566), 1, globalCache.chap);
				pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(148596)), section);
			}
			// Drops back to 9 points before the label phrase, so the project line and the table
			// are not drawn in the title size.
			pdfGenerate.SetFont(StringTable.Get(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.Get(134));
			// Joins the two cached names with a fixed separator entry into one chunk. In C# a null
			// operand concatenates as empty text, so a missing name leaves just the separator and
			// the other name.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + StringTable.Get(148652) + globalCache.strDwgcMC);
			// The result of AddChunk, built from the label phrase and the chunk, is added to the
			// section before the table. This keeps the project line above it.
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			// The cell calls below go through pdfGenerate and never name pdfPTable. No other table
			// is created between here and where pdfPTable is added to the section.
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			// Selected nodes come back in document order, which becomes the row order. An empty
			// result leaves a table holding only the heading row.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(148700));
			foreach (XmlNode item in xmlNodeList)
			{
				// The cast requires the query to select elements only. An attribute or text node
				// in the result would throw InvalidCastException and stop the report.
				XmlElement xmlElement = (XmlElement)item;
				// GetAttribute returns an empty string rather than null when the attribute is
				// absent, so the comparisons below never see null.
				string attribute = xmlElement.GetAttribute(StringTable.Get(3832));
				// Branches are tested in order and the first match wins. Each ordinary branch
				// writes six cells: the matched value, two left-aligned attribute values, two
				// right-aligned converted values, and an empty sixth cell.
				if (attribute == StringTable.Get(2050))
				{
					// The first cell repeats the string table entry that was just matched instead
					// of the attribute text. The two are equal at this point, so the choice only
					// matters if a comparison is changed.
					pdfGenerate.AddToCell2(StringTable.Get(2050));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					// ConvertFl and ConvertJE receive raw attribute text, which is empty when the
					// attribute is missing. What they do with that text decides what these
					// right-aligned cells show.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					// The empty sixth cell fills the last heading column, so the next element
					// starts a new row. Dropping it would shift every later row by one cell.
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(2196))
				{
					pdfGenerate.AddToCell2(StringTable.Get(2196));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5764))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5764));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5832))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5832));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5894))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5894));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148752))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148752));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(2056))
				{
					pdfGenerate.AddToCell2(StringTable.Get(2056));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					// Unlike the other branches, this fifth cell converts a fixed string table
					// entry instead of the element's attribute. Rows of this type therefore show
					// the same value in that column whatever the element holds.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(StringTable.Get(148766)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(4922))
				{
					pdfGenerate.AddToCell2(StringTable.Get(4922));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5064))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5064));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5084))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5084));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(146250))
				{
					pdfGenerate.AddToCell2(StringTable.Get(146250));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148776))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148776));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148786))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148786));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148800))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148800));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148814))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148814));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148828))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148828));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148842))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148842));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(148856))
				{
					pdfGenerate.AddToCell2(StringTable.Get(148856));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(2068))
				{
					pdfGenerate.AddToCell2(StringTable.Get(2068));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(2074))
				{
					pdfGenerate.AddToCell2(StringTable.Get(2074));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(6004))
				{
					pdfGenerate.AddToCell2(StringTable.Get(6004));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5156))
				{
					pdfGenerate.AddToCell2(StringTable.Get(5156));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringTable.Get(5228))
				{
					// This branch makes five cell calls instead of six. It replaces both the type
					// cell and the first left-aligned attribute with one fixed entry. The row
					// stays six cells wide only if the 1, 2 arguments make that cell span two
					// columns.
					pdfGenerate.AddToCell2(StringTable.Get(141550), 1, 2);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
			}
			// Added only after every row has been written and after the project line, so the table
			// comes last in the section's content.
			pdfGenerate.AddInSection(pdfPTable, section);
			// Called only once the section already holds its title paragraph, project line and
			// table.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
