/*
 * Writes a chapter that lists XML elements in a nine-column table and breaks pages by hand.
 * WriteXmlListSection selects a list node for the project code and writes each child as one row
 * through WriteListRow, checking FitPage after every row. When a row does not fit, it is deleted
 * and the current table is flushed into the section. A new page and a fresh header table are then
 * started, and the same element is written again as that table's first data row. Row 0 always
 * holds the header from CreateListTable, so data rows count from 1.
 */
#pragma warning disable 1591

namespace XmlListReports
{
	internal class XmlListReportWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteListRow(Alvorio.ZTB.Core.PDFGenerate pdf, System.Xml.XmlElement element, int row)
		{
			// Nine attributes go to columns 0 through 8 of the given row. GetAttribute returns an
			// empty string for a missing attribute, so an absent value leaves a blank cell instead
			// of failing.
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(3106)), row, 0, 1, 1, 1, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(29042)), row, 1, 1, 1, 0, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(3114)), row, 2, 1, 1, 0, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(8760)), row, 3, 1, 1, 0, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(6570)), row, 4, 1, 1, 1, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(6578)), row, 5, 1, 1, 2, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(6586)), row, 6, 1, 1, 2, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(6594)), row, 7, 1, 1, 2, 1);
			pdf.AddToCell(element.GetAttribute(Resources.StringTable.SgZPiWSWP9(8532)), row, 8, 1, 1, 0, 1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteXmlListSection(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			System.Xml.XmlNode listNode;

			int row = 1;

			iTextSharp.text.Section section;
			section = pdf.CreateSection(Resources.StringTable.SgZPiWSWP9(155290), 1, cache.chap);
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3178), 16F, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, Resources.StringTable.SgZPiWSWP9(155290)), section);

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3178), 12f, 1);
			iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.StringTable.SgZPiWSWP9(3032));

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3186), 12f);
			iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + Resources.StringTable.SgZPiWSWP9(6430) + cache.strDwgcBH + Resources.StringTable.SgZPiWSWP9(6436));
			pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);

			iTextSharp.text.Table table = CreateListTable(pdf);

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 11f);
			listNode = DataPdfHelpers.SharedHelpers.SelectXmlNode(cache,
					Resources.StringTable.SgZPiWSWP9(159050) + cache.strDwgcBH + Resources.StringTable.SgZPiWSWP9(159110));

			// Checks ask for 50 units of space until the first page break, and 10 units after it.
			int spaceNeeded = 50;
			foreach (System.Xml.XmlNode node in listNode.ChildNodes)
			{
				// Each child node is cast to XmlElement, so a comment or text node among the
				// children throws InvalidCastException.
				WriteListRow(pdf, (System.Xml.XmlElement)node, row);
				row++;
				if (!pdf.FitPage(spaceNeeded))
				{
					spaceNeeded = 10;
					// The order matters here. The overflowing row is removed before the table is
					// flushed, so it is not printed twice, and row resets to 1 so the rewritten
					// element sits just under the new header.
					pdf.DeleteLastRow();
					row = 1;
					pdf.AddInSection(table, section);
					pdf.NewPage();
					table = CreateListTable(pdf);
					// Switches back to the regular 11pt font, because CreateListTable leaves its
					// bold header font active.
					pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 11f);
					WriteListRow(pdf, (System.Xml.XmlElement)node, row);
					row++;
				}
			}
			// The last table is always flushed, even when it holds only its header after a page
			// break.
			pdf.AddInSection(table, section);
			pdf.NewSectionPage(section);

		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.Table CreateListTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 10f, 1);
			// The nine relative widths sum to 18, so each of the two widest columns gets 3/18 of
			// the width.
			float[] widths = new float[] { 1f, 2f, 3f, 3f, 1f, 2f, 2f, 2f, 2f };
			iTextSharp.text.Table table = pdf.CreateTable(9, widths);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(2948), 0, 0, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(149720), 0, 1, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(8672), 0, 2, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(8830), 0, 3, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(6390), 0, 4, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(6398), 0, 5, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(8560), 0, 6, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(8574), 0, 7, 1, 1, 1);
			pdf.AddToCell(Resources.StringTable.SgZPiWSWP9(6422), 0, 8, 1, 1, 1);
			return table;
		}


	}


}
