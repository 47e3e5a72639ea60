/*
 * Builds one PDF section that lists entries read from an XML document as rows of a six-column
 * table. WriteDWGCJS is the entry point. It picks one of two section titles from its Jsfs argument
 * and writes a heading and a caption line built from two fields of the shared globalCache. It then
 * calls CreateHeaderTable for an empty table with a header row, and adds one row per selected XML
 * element whose type attribute matches a known value. Only after every row is written is the table
 * attached to the section, and then the section is closed with a new page. All text and fonts pass
 * through the caller's PDFGenerate object, so calls must run in the order shown.
 */
namespace PdfReports
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using System.Runtime.CompilerServices;
	using System.Xml;

	/// <summary>
	/// Stateless helper with only static members. Each call works only on the PDFGenerate and
	/// GlobalCache passed in.
	/// </summary>
	public class DrawingReportWriter
	{
		/// <summary>
		/// Creates the six-column table used for the listing and writes its header row. Font size
		/// and cell calls go through pdf, not the returned table, so the caller must add data cells
		/// right after this returns to keep them in the same table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			// These are relative widths, not points. They add up to 14, so the first column gets
			// 2/14 (about 14%), each of the next two gets 3/14 (about 21%), and each of the last
			// three gets 2/14. Changing the count here means changing the 6 passed to
			// CreatePDFTable and the number of cells per row below.
			float[] widths = new float[]
			{
				2f,
				3f,
				3f,
				2f,
				2f,
				2f
			};
			// The first argument is the column count and must equal the length of widths.
			PdfPTable table = pdf.CreatePDFTable(6, widths);
			// In iTextSharp, HeaderRows = 1 marks the first row as a header that repeats at the
			// top of each page the table spans. That row is the six cells written just below.
			table.HeaderRows = 1;
			// The 9-point size set here stays in force for the header cells that follow.
			pdf.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			// The six header labels are written in column order, one per call. Inserting or
			// removing a call shifts every later row out of its columns.
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(133856));
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(141038));
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(148448));
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(148464));
			pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
			return table;
		}

		/// <summary>
		/// Writes the whole section: title, heading, caption, table and closing page break.
		/// globalCache must already hold chap, strXMMC, strDwgcMC and a loaded doc_temp. The method
		/// never checks these for null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDWGCJS(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			// The value is set on both branches below. The null start only satisfies definite
			// assignment.
			Section section = null;
			// Compares Jsfs with a fixed string-table entry using ordinal, case-sensitive string
			// equality. Any other value, including null, takes the else branch, so the second
			// title is the default.
			if (Jsfs == StringResources.StringTable.VG969pDU4y(2050))
			{
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(148480), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(148510)), section);
			}
			else
			{
				// Same steps as the first branch. Only the section title and heading text differ,
				// and both are created as level 1 under globalCache.chap.
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(148566), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(148596)), section);
			}
			// From here on, the caption and every table cell use 9-point type without the style
			// argument.
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			// The caption is a label phrase followed by one chunk. The chunk joins strXMMC, a
			// fixed separator and strDwgcMC in that order.
			Phrase obj = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
			Chunk obj2 = pdfGenerate.CreateChunk(globalCache.strXMMC + StringResources.StringTable.VG969pDU4y(148652) + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(obj, obj2), section);
			// The header row must exist before the loop, because every AddToCell2 call in the loop
			// appends after it.
			PdfPTable pdfptable = DrawingReportWriter.CreateHeaderTable(pdfGenerate);
			// The XPath text comes from the string table. Selected nodes are visited in document
			// order, so rows appear in the order the elements sit in doc_temp.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(148700));
			// An element produces a row only if its type attribute matches one of the 23 values
			// tested below. Any other element, including one without the attribute, is skipped and
			// leaves no gap.
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				// The cast throws InvalidCastException if the XPath ever selects a non-element
				// node such as an attribute or text node, so the query must return elements only.
				XmlElement xmlElement = (XmlElement)xmlNode;
				// GetAttribute returns an empty string, not null, when the attribute is absent. A
				// missing attribute therefore matches none of the branches and the element is
				// skipped.
				string attribute = xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(3832));
				// Each branch compares against one value and then writes that same value as the
				// row's first cell. To add a type, add a branch of the same six-call shape so the
				// row fills the six header columns.
				if (attribute == StringResources.StringTable.VG969pDU4y(2050))
				{
					// The first cell is the matched type value itself, in the default AddToCell2
					// layout used for the header.
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2050));
					// The next two cells are attribute values written left-aligned as text. The 1,
					// 1 arguments are the same on every cell of every row.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					// The fourth column is one attribute run through ConvertFl. The fifth is
					// another attribute run through ConvertJE. Both are right-aligned, as numeric
					// columns usually are.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					// An empty sixth cell completes the row. Without it, the next row's first cell
					// would land in this row's last column and every later row would shift.
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(2196))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2196));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5764))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5764));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5832))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5832));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5894))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5894));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148752))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148752));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(2056))
				{
					// Unlike the other branches, this one passes a fixed string-table entry to
					// ConvertFl instead of reading the attribute, so every row of this type shows
					// the same fourth-column value.
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2056));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					// ConvertFl gets a constant here; the fifth column is still read from the
					// element.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(StringResources.StringTable.VG969pDU4y(148766)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(4922))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(4922));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5064))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5064));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5084))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5084));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(146250))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(146250));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148776))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148776));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148786))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148786));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148800))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148800));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148814))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148814));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148828))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148828));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148842))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148842));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(148856))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148856));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(2068))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2068));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(2074))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2074));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(6004))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(6004));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5156))
				{
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5156));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(5228))
				{
					// This is the last branch and the only one that writes five cells. Its label
					// is a different string-table entry from the value it matched, and this call
					// alone passes 1, 2. That argument must account for the missing cell so the
					// row still spans six columns.
					pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(141550), 1, 2);
					// Only one left-aligned attribute follows here. The other branches' first text
					// attribute is not written for this type.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(148740)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(5132))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					// The empty closing cell is kept, so this row ends the same way as the others.
					pdfGenerate.AddToCell2("");
				}
			}
			// The table goes into the section only after all rows are written. If no element
			// matched, the table still goes in with just its header row.
			pdfGenerate.AddInSection(pdfptable, section);
			// Runs last, after the table is in place, so the listing ends before the page break
			// that NewSectionPage applies to the section.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
