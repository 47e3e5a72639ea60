/*
 * Builds one PDF section that lists the XML entries read from the GlobalCache, split into two
 * groups by the value of one attribute. WriteReportSection writes a title and two info lines and
 * gets an eight-column table from CreateHeaderTable. It then appends rows through o in runs of
 * exactly eight cells: a label row for each group, then one numbered row for each matching entry.
 * The table goes into the section only after both groups are written.
 */
using Alvorio.PingBiao.QingBiao;
namespace DrawingReports
{
	internal class EquipmentListWriter
	{
		/// <summary>
		/// Returns the table with its header row already filled: one cell, one cell, a nested table
		/// spanning five columns, and one cell, so 1 + 1 + 5 + 1 = 8.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(ResourceStrings.Strings.Get(0), 9f, 1);
			// Relative widths that sum to 17, so the second column gets 4/17 of the width and each
			// of the other seven gets 1/17 or 2/17.
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			// With one header row, iTextSharp repeats that row at the top of each page the table
			// breaks onto.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.Strings.Get(8));
			o.AddToCell2(ResourceStrings.Strings.Get(11228));
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			// The first nested cell spans all five nested columns and sits as a caption above the
			// five sub-headings.
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(11240), 1, 5));
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(7464)));
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(7540)));
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(7596)));
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(7620)));
			pdfPTable2.AddCell(o.CreateCell2(ResourceStrings.Strings.Get(7686)));
			o.AddToCell2(pdfPTable2, 1, 5);
			o.AddToCell2(ResourceStrings.Strings.Get(92));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteReportSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			iTextSharp.text.Section section = o.CreateSection(ResourceStrings.Strings.Get(11280), 1, s.chap);
			o.SetFont(ResourceStrings.Strings.Get(0), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.Strings.Get(11280)), section);
			o.SetFont(ResourceStrings.Strings.Get(0), 9f);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1538)), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1544) + s.strDwgcBH), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(216) + s.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1538)), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = EquipmentListWriter.CreateHeaderTable(o);
			// This resets the font without the trailing 1 that CreateHeaderTable passed, so the
			// data rows do not take the header's setting.
			o.SetFont(ResourceStrings.Strings.Get(0), 9f);
			System.Xml.XmlNodeList xmlNodeList = s.ReadNodes(ResourceStrings.Strings.Get(11308));
			// Group label row: two label cells and six empty ones make eight, which keeps the
			// entry rows aligned to the columns.
			o.AddToCell2(ResourceStrings.Strings.Get(4402));
			o.AddToCell2(ResourceStrings.Strings.Get(6820));
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			// Counts only matching entries, so skipped nodes leave no gaps in the numbering.
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeList[i];
				if (xmlElement.GetAttribute(ResourceStrings.Strings.Get(10060)) == ResourceStrings.Strings.Get(408))
				{
					// Eight cells for each entry: the number, a left-aligned attribute, three
					// empty cells, two values passed through ConvertJE, and a left-aligned
					// trailing attribute.
					o.AddToCell2(num++.ToString());
					o.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.Strings.Get(1626)), 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.Strings.Get(7268))), 1, 1);
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.Strings.Get(7304))), 1, 1);
					o.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.Strings.Get(168)), 1, 1);
				}
			}
			o.AddToCell2(ResourceStrings.Strings.Get(4432));
			o.AddToCell2(ResourceStrings.Strings.Get(6832));
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			// This second pass over the same list restarts numbering at 1, and entries that match
			// neither value appear in no group.
			num = 1;
			for (int j = 0; j < xmlNodeList.Count; j++)
			{
				System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlNodeList[j];
				if (xmlElement2.GetAttribute(ResourceStrings.Strings.Get(10060)) == ResourceStrings.Strings.Get(3886))
				{
					o.AddToCell2(num++.ToString());
					o.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(1626)), 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(7268))), 1, 1);
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(7304))), 1, 1);
					o.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(168)), 1, 1);
				}
			}
			o.AddInSection(pdfPTable, section);
			o.NewSectionPage(section);
		}
	}
}
