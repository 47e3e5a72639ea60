/*
 * Renders one section of a PDF report as an 11-column table, filled from an XML node held by the
 * global cache. Each public writer opens a section, writes a title and a caption line, and builds
 * the header rows with CreatePdfTable_2_Fbfx. It then walks the node's children, adding cells one
 * at a time through PDFGenerate. Only after every row is written does it attach the table to the
 * section and start a new page. The two writers match except for the second cell of a group row.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace PdfReports3
{
	/// <summary>
	/// Summary description for Fbfx.
	/// </summary>
	public partial class FbfxReport
	{
		/// <summary>
		/// Builds the table header and returns the table without attaching it anywhere. The six
		/// plain header cells plus the nested table added with a span of 5 make up the 11 columns
		/// given to CreatePDFTable. Callers must append exactly 11 cells per body row so that each
		/// later row lines up with this header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreatePdfTable_2_Fbfx(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9.0f, 1);
			// One relative width per column. Their count must equal the 11 passed to
			// CreatePDFTable, and the fourth column gets the widest share.
			float[] widths = new float[] 
							 { 
								 1f, 3f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f 
							 };
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
			// The first row, which holds the plain header cells and the nested sub-header, is
			// repeated at the top of each page when the table breaks across pages.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4206));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(16));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6072));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6088));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4448));
			// The nested sub-header has 5 equal columns. They fill the last five data columns of
			// the outer table.
			widths = new float[] 
					 { 
						 2f, 2f, 2f, 2f, 2f 
					 };
			iTextSharp.text.pdf.PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
			// Here the cells go into table2 through its own AddCell, not through AddToCell2. Read
			// as row span then column span, the arguments tile the 5-column grid over three rows:
			// one cell spanning 5; two 2-row cells beside one cell spanning 3; then three single
			// cells under that one.
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6102), 1, 5));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6120), 2, 1));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6132), 2, 1));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6140), 1, 3));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6148)));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(6164)));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable
				.GetString(5378)));
			// Puts the finished sub-header into the outer table as its eleventh header cell,
			// spanning its last five columns.
			pdfGenerate.AddToCell2(table2, 1, 5);
			return table;
		}

		/// <summary>
		/// Writes the section. A group element becomes an unnumbered heading row whose second cell
		/// is taken from the group's own attribute, then one numbered row per child, then an
		/// unnumbered closing row. Any other element becomes a single numbered row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfxNew(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
			PdfWriterDialog2.GlobalCache globalCache)
		{
			// The section hangs off the chapter kept in globalCache.chap. Its title text is also
			// written below as a large paragraph.
			iTextSharp.text.Section section1 =
				pdfGenerate.CreateSection(
				StringResources.StringTable.GetString(6180), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources
				.StringTable.GetString(6180)), section1);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase(StringResources.StringTable
				.GetString(108));
			// The caption is the label phrase followed by one chunk joining the cached strDwgcMC
			// and strDwgcBH values, each followed by its own separator string.
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
				StringResources.StringTable.GetString(122) + globalCache.strDwgcBH +
				StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section1);
			// The header is built before the body font is set again. CreatePdfTable_2_Fbfx leaves
			// its own header font active, and body cells must not inherit it.
			iTextSharp.text.pdf.PdfPTable table1 = CreatePdfTable_2_Fbfx(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			// Every body row comes from the direct children of this node. A null result would
			// throw at node.ChildNodes in the loop below.
			System.Xml.XmlNode node = globalCache.ReadNode_Temp(StringResources.StringTable
				.GetString(6208));
			// Running row number shared by all item rows, whether nested in a group or not.
			// Heading and closing rows don't advance it. For example, a group with two children
			// followed by one plain element gives 1, 2, 3.
			int ptzh = 1;
			decimal tzje = 0;
			foreach (System.Xml.XmlNode curNode in node.ChildNodes)
			{
				// Each child must be an element. A comment or text child would make this cast
				// throw.
				System.Xml.XmlElement curElement = (System.Xml.XmlElement)curNode;
				if (curNode.LocalName == StringResources.StringTable.GetString(6234))
				{
					// Group heading row: 1 + 1 + a 2-wide name cell + 7 filler cells = 11 columns.
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(6246)));
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(194)), 1, 2);
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					// Each child of a group gets the same 11-cell layout as a plain element, and
					// it numbers rows from the shared counter.
					foreach (System.Xml.XmlNode nodeNamedItem in curNode.ChildNodes)
					{
						System.Xml.XmlElement element1 = (System.Xml.XmlElement)nodeNamedItem;
						// Post-increment prints the current number first, then advances it for the
						// next item.
						pdfGenerate.AddToCell2((ptzh++).ToString());
						pdfGenerate.AddToCell2(element1.GetAttribute(StringResources
							.StringTable.GetString(6254)));
						pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources
							.StringTable.GetString(194)), 1, 1);
						pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources
							.StringTable.GetString(6266)), 1, 1);
						pdfGenerate.AddToCell2(element1.GetAttribute(StringResources
							.StringTable.GetString(900)));
						// Only this money column is passed through ConvertJE. GetAttribute gives
						// an empty string when the attribute is absent, so ConvertJE receives that
						// instead of null.
						pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate
							.ConvertJE(element1.GetAttribute(StringResources.StringTable
							.GetString(908))), 1, 1);
						// The five trailing cells are left as filler under the nested sub-header's
						// five columns.
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
					}
					// Closing row of a group: 2 filler cells, a 2-wide label cell, then 7 filler
					// cells, again 11 columns in all.
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6326
						), 1, 2);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
				}
				else
				{
					// A plain element writes one numbered row in the same column order as a child
					// inside a group.
					pdfGenerate.AddToCell2((ptzh++).ToString());
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(6254)));
					pdfGenerate.AddToCell2_Left(curElement.GetAttribute(StringResources
						.StringTable.GetString(194)), 1, 1);
					pdfGenerate.AddToCell2_Left(curElement.GetAttribute(StringResources
						.StringTable.GetString(6266)), 1, 1);
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(900)));
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate
						.ConvertJE(curElement.GetAttribute(StringResources.StringTable
						.GetString(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
				}
			}
			// The table joins the section only after all rows are in. Any cell added later would
			// not be part of what this section holds.
			pdfGenerate.AddInSection(table1, section1);
			// Starts a new page after the section, so the next section of the report begins on a
			// fresh page.
			pdfGenerate.NewSectionPage(section1);
		}

		/// <summary>
		/// Writes the same section as WriteFbfxNew. The one difference is that a group heading row
		/// leaves its second cell as filler, instead of filling it from the group's attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfx(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
			PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section1 =
				pdfGenerate.CreateSection(
				StringResources.StringTable.GetString(6180), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources
				.StringTable.GetString(6180)), section1);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase(StringResources.StringTable
				.GetString(108));
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
				StringResources.StringTable.GetString(122) + globalCache.strDwgcBH +
				StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section1);
			iTextSharp.text.pdf.PdfPTable table1 = CreatePdfTable_2_Fbfx(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			System.Xml.XmlNode node = globalCache.ReadNode_Temp(StringResources.StringTable
				.GetString(6208));
			int ptzh = 1;
			decimal tzje = 0;
			foreach (System.Xml.XmlNode curNode in node.ChildNodes)
			{
				System.Xml.XmlElement curElement = (System.Xml.XmlElement)curNode;
				if (curNode.LocalName == StringResources.StringTable.GetString(6234))
				{
					// Heading row: two filler cells, the 2-wide group name, then 7 fillers, which
					// keeps the 11-column count.
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(194)), 1, 2);
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(0));
					// Items under a group take numbers from the same counter as top-level items,
					// so numbering runs on across groups.
					foreach (System.Xml.XmlNode nodeNamedItem in curNode.ChildNodes)
					{
						System.Xml.XmlElement element1 = (System.Xml.XmlElement)nodeNamedItem;
						pdfGenerate.AddToCell2((ptzh++).ToString());
						pdfGenerate.AddToCell2(element1.GetAttribute(StringResources
							.StringTable.GetString(6254)));
						pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources
							.StringTable.GetString(194)), 1, 1);
						pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources
							.StringTable.GetString(6266)), 1, 1);
						pdfGenerate.AddToCell2(element1.GetAttribute(StringResources
							.StringTable.GetString(900)));
						pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate
							.ConvertJE(element1.GetAttribute(StringResources.StringTable
							.GetString(908))), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
						pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
							0), 1, 1);
					}
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					// The closing label spans columns 3–4 under the group name. The surrounding
					// fillers keep the row at 11 cells.
					pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6326
						), 1, 2);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString
						(0), 1, 1);
				}
				else
				{
					// Same 11-cell item row as inside a group: number, two attribute cells, two
					// left-aligned text cells, the converted amount and five fillers.
					pdfGenerate.AddToCell2((ptzh++).ToString());
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(6254)));
					pdfGenerate.AddToCell2_Left(curElement.GetAttribute(StringResources
						.StringTable.GetString(194)), 1, 1);
					pdfGenerate.AddToCell2_Left(curElement.GetAttribute(StringResources
						.StringTable.GetString(6266)), 1, 1);
					pdfGenerate.AddToCell2(curElement.GetAttribute(StringResources
						.StringTable.GetString(900)));
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate
						.ConvertJE(curElement.GetAttribute(StringResources.StringTable
						.GetString(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
					pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(
						0), 1, 1);
				}
			}
			// The table is attached only after the loop. As in WriteFbfxNew, this is followed by a
			// page break for the next section.
			pdfGenerate.AddInSection(table1, section1);
			pdfGenerate.NewSectionPage(section1);
		}

	}

}
