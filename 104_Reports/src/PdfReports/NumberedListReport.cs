/*
 * Builds one PDF section that lists XML elements with two-level item numbers in a five-column
 * table, closed by a numbered total row. Jsfs selects one of two section titles and headings. Two
 * counters are shared across the loop: itemNo numbers top-level rows, and subItemNo numbers child
 * rows under the last top-level row, so the numbering follows document order. Only elements whose
 * attribute is one of three fixed values feed the total; the others are listed, except for one
 * value that is skipped outright.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public class NumberedListReport
	{
		/// <summary>
		/// Five header cells with relative widths 1:4:2:2:3. HeaderRows repeats them on every page
		/// the table spans.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(145506));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			Section section = null;
			// Only an exact match with this fixed string picks the first title; any other Jsfs,
			// null included, falls to the second branch.
			if (Jsfs == StringResources.StringTable.VG969pDU4y(2050))
			{
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147320), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(243730)), section);
			}
			else
			{
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147406), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(243792)), section);
			}
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(137546));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = NumberedListReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(2890));
			decimal total = 0m;
			// itemNo is post-incremented whenever a top-level row is written, so it holds the next
			// unused number, and a child row reads its parent's number as itemNo - 1.
			int itemNo = 1;
			// subItemNo restarts at 1 for each numbered row, so child numbering begins anew under
			// each parent, e.g. 1.1, 1.2, then 2.1.
			int subItemNo = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				string attribute = xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2878));
				// The three values tested first give rows that are numbered, listed and summed.
				// The two values tested next give sub-numbered child rows. One further value is
				// skipped, and anything else is numbered and listed but not summed.
				if (attribute != StringResources.StringTable.VG969pDU4y(5156) && attribute != StringResources.StringTable.VG969pDU4y(5170) && attribute != StringResources.StringTable.VG969pDU4y(5194))
				{
					if (attribute == StringResources.StringTable.VG969pDU4y(4922) || attribute == StringResources.StringTable.VG969pDU4y(5064))
					{
						// After top-level row 3, itemNo is 4, so the first child shows 3, the
						// separator, then 1, and the next child ends in 2. A child that comes
						// before any top-level row shows 0 as its parent number.
						pdfGenerate.AddToCell2((itemNo - 1).ToString() + StringResources.StringTable.VG969pDU4y(2062) + (subItemNo++).ToString());
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
					}
					else if (attribute != StringResources.StringTable.VG969pDU4y(5248))
					{
						pdfGenerate.AddToCell2((itemNo++).ToString());
						// The reset comes after this row's number is written, so child numbering
						// restarts under this new row.
						subItemNo = 1;
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
					}
				}
				else
				{
					pdfGenerate.AddToCell2((itemNo++).ToString());
					subItemNo = 1;
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
					// Summing happens after the row's cells are added; an empty amount is replaced
					// by a fixed string, and a non-numeric amount makes Convert.ToDecimal throw.
					total += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)) == "") ? StringResources.StringTable.VG969pDU4y(2130) : xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)));
				}
			}
			// The total row takes the next unused item number: 3 after top-level rows 1 and 2, or
			// 1 when no top-level row was written.
			pdfGenerate.AddToCell2(itemNo.ToString());
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(5256), 1, 1);
			// The total sits in the third column, under the summed amounts; AwayFromZero rounding
			// makes 7.125 into 7.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The finished table is added to the section before NewSectionPage, which is the last
			// call.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
