/*
 * Renders the child records of an XML node as a paged PDF table inside a new section, using a
 * query built from the cache's strDwgcBH value. WriteReport writes the section title and a caption
 * line from strDwgcMC and strDwgcBH. It then builds a nine-column header table through
 * CreateHeaderTable and appends one row per record through AddRow. When FitPage reports the page
 * is full, the overflowing row is removed and the filled table is committed. A new page then
 * starts with a fresh header and that row repeated. All calls go through the shared PDFGenerate
 * instance, whose current font is set before each block of cells.
 */
using DataAccess;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using Resources;

namespace PdfReports
{
    public partial class PdfReportWriter
	{
		private static Table CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringDecoder.dAQdNKeaQb(3068), 10, 1);
			// One value per column, nine in all, matching the nine header cells here and the nine
			// row cells in AddRow.
			float[] array = new float[9]
			{
				1,
				2,
				3,
				3,
				1,
				2,
				2,
				2,
				2
			};
			Table table = o.CreateTable(9, array);
			o.AddToCell(StringDecoder.dAQdNKeaQb(3076), 0, 0, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(150890), 0, 1, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(8976), 0, 2, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(9134), 0, 3, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(6706), 0, 4, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(6714), 0, 5, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(8864), 0, 6, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(8878), 0, 7, 1, 1, 1);
			o.AddToCell(StringDecoder.dAQdNKeaQb(6738), 0, 8, 1, 1, 1);
			return table;
		}


		/// <summary>
		/// Writes one record's nine attributes into row nCount, in the same column order as the
		/// header. The header occupies row 0, so callers pass 1 or more.
		/// </summary>
		private static void AddRow(PDFGenerate o, System.Xml.XmlElement xne, int nCount)
		{
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(3234)), nCount, 0, 1, 1, 1, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(29346)), nCount, 1, 1, 1, 0, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(3242)), nCount, 2, 1, 1, 0, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(9064)), nCount, 3, 1, 1, 0, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(6874)), nCount, 4, 1, 1, 1, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(6882)), nCount, 5, 1, 1, 2, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(6890)), nCount, 6, 1, 1, 2, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(6898)), nCount, 7, 1, 1, 2, 1);
			o.AddToCell(xne.GetAttribute(StringDecoder.dAQdNKeaQb(8836)), nCount, 8, 1, 1, 0, 1);
		}


		public static void WriteReport(PDFGenerate o, ElvaLio.GlobalCache globalCache)
		{
			System.Xml.XmlNode xmlNode = null;
			int num = 1;
			Section section = o.CreateSection(StringDecoder.dAQdNKeaQb(156532), 1, globalCache.chap);
			o.SetFont(StringDecoder.dAQdNKeaQb(3306), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringDecoder.dAQdNKeaQb(156532)), section);
			o.SetFont(StringDecoder.dAQdNKeaQb(3306), 12f, 1);
			Phrase element = o.CreatePhrase(StringDecoder.dAQdNKeaQb(3160));
			o.SetFont(StringDecoder.dAQdNKeaQb(3314), 12f);
			Chunk element2 = o.CreateChunk(globalCache.strDwgcMC + StringDecoder.dAQdNKeaQb(6746) + globalCache.strDwgcBH + StringDecoder.dAQdNKeaQb(6752));
			o.AddInSection(o.AddChunk(element, element2), section);
			Table table = CreateHeaderTable(o);
			o.SetFont(StringDecoder.dAQdNKeaQb(3068), 11f);
			xmlNode = DataTableQuery.SelectNode(globalCache, StringDecoder.dAQdNKeaQb(160530) + globalCache.strDwgcBH + StringDecoder.dAQdNKeaQb(160590));
			// Starts at 50 for the first page and drops to 10 after the first break. FitPage
			// receives this value after every row.
			int nFullPageHeight = 50;
			foreach (System.Xml.XmlNode childNode in xmlNode.ChildNodes)
			{
				AddRow(o, (System.Xml.XmlElement)childNode, num);
				num++;
				// The check runs after the row is added, so an overflowing row must be undone
				// before paging.
				if (!o.FitPage(nFullPageHeight))
				{
					nFullPageHeight = 10;
					// Example: if row 30 overflows, it is deleted and the table of 29 rows is
					// committed. The record then becomes row 1 of the new table, which leaves num
					// at 2.
					o.DeleteLastRow();
					num = 1;
					o.AddInSection(table, section);
					o.NewPage();
					table = CreateHeaderTable(o);
					// The font is reset here because CreateHeaderTable switched it to the header
					// font.
					o.SetFont(StringDecoder.dAQdNKeaQb(3068), 11f);
					AddRow(o, (System.Xml.XmlElement)childNode, num);
					num++;
				}
			}
			// Commits the last, partly filled table; otherwise its rows would never be added to
			// the section.
			o.AddInSection(table, section);
			o.NewSectionPage(section);
		}
	}
}
