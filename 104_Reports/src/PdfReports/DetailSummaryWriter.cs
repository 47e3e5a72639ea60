/*
 * Builds a chapter that lists each node from a cache query as a numbered row of four rounded
 * amounts, followed by a total row. CreateSummaryTable creates the six-column table and fills its
 * header. WriteDwhz then adds the row cells through pdfGenerate calls that take no table argument.
 * The table is placed in the chapter before the chapter itself is added to the document.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports
{
    public class DetailSummaryWriter
    {
        /// <summary>
        /// The widths 1:5:3:2:2:2 are relative. The header row has three single cells followed by a
        /// nested three-column table that fills the other three columns: one cell on top, then
        /// three sub-headers. HeaderRows = 1 makes iTextSharp repeat that row on every page the
        /// table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateSummaryTable(PDFGenerate generate)
		{
			generate.SetFont(StringResources.Strings.Get(872), 9);
			float[] widths = new float[] { 1, 5, 3, 2, 2, 2 };
			PdfPTable table = generate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			generate.AddToCell2(StringResources.Strings.Get(880));
			generate.AddToCell2(StringResources.Strings.Get(16698));
			generate.AddToCell2(StringResources.Strings.Get(2754));
			widths = new float[] { 2, 2, 2 };
			PdfPTable subTable = generate.CreatePDFTable(widths);
			subTable.AddCell(generate.CreateCell2(StringResources.Strings.Get(86786), 1, 3));
			subTable.AddCell(generate.CreateCell2(StringResources.Strings.Get(86802)));
			subTable.AddCell(generate.CreateCell2(StringResources.Strings.Get(86820)));
			subTable.AddCell(generate.CreateCell2(StringResources.Strings.Get(86844)));
			generate.AddToCell2(subTable, 1, 3);
			return table;
		}
		
		
		/// <summary>
		/// The title is drawn at 18 points and the rest at 9 points. The strXMMC value printed
		/// under the title is whatever the cache holds when this runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Chapter chapter = pdfGenerate.CreateChapter(StringResources.Strings.Get(89590));
			pdfGenerate.SetFont(StringResources.Strings.Get(872), 18, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.Strings.Get(89590)), chapter);
			pdfGenerate.SetFont(StringResources.Strings.Get(872), 9);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.Strings.Get(944));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
			PdfPTable table = CreateSummaryTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.Strings.Get(16894));
			int index = 1;
			decimal total1;
			total1 = 0m;
			decimal total2;
			total2 = 0m;
			decimal total3;
			total3 = 0m;
			decimal total4;
			total4 = 0m;
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				PDFGenerate rowGenerate = pdfGenerate;
				decimal amount1, amount2, amount3, amount4;
				// The post-increment numbers the rows from 1.
				int rowNumber = index++;
				rowGenerate.AddToCell2(rowNumber.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Strings.Get(1382)), 1, 1);
				// The amounts are reset for each node, so an amount with no matching child stays
				// 0.
				amount1 = 0m;
				amount2 = 0m;
				amount3 = 0m;
				amount4 = 0m;
				// The type attribute decides which amount a child sets. Amounts are assigned, not
				// added, so when several children share a type the last one wins. An empty value
				// falls back to a resource string before it is parsed.
				foreach (XmlNode xmlNode2 in xmlNode.SelectNodes(StringResources.Strings.Get(16926)))
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode2;
					if (xmlElement2.GetAttribute(StringResources.Strings.Get(16520)) == StringResources.Strings.Get(16532))
					{
						amount1 = Convert.ToDecimal(xmlElement2.GetAttribute(StringResources.Strings.Get(13714)) == "" ? StringResources.Strings.Get(1874) : xmlElement2.GetAttribute(StringResources.Strings.Get(13714)));
					}
					else if (xmlElement2.GetAttribute(StringResources.Strings.Get(16520)) == StringResources.Strings.Get(16956))
					{
						amount3 = Convert.ToDecimal(xmlElement2.GetAttribute(StringResources.Strings.Get(13714)) == "" ? StringResources.Strings.Get(1874) : xmlElement2.GetAttribute(StringResources.Strings.Get(13714)));
					}
					else if (xmlElement2.GetAttribute(StringResources.Strings.Get(16520)) == StringResources.Strings.Get(16978))
					{
						amount4 = Convert.ToDecimal(xmlElement2.GetAttribute(StringResources.Strings.Get(13714)) == "" ? StringResources.Strings.Get(1874) : xmlElement2.GetAttribute(StringResources.Strings.Get(13714)));
					}
				}
				// amount2 comes from two attributes on the parent node itself, not from its
				// children. Each empty attribute falls back to the same resource string.
				amount2 = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.Strings.Get(16990)) == "" ? StringResources.Strings.Get(1874) : xmlElement.GetAttribute(StringResources.Strings.Get(16990))) + Convert.ToDecimal(xmlElement.GetAttribute(StringResources.Strings.Get(16588)) == "" ? StringResources.Strings.Get(1874) : xmlElement.GetAttribute(StringResources.Strings.Get(16588)));
				// Rounding to 2 places is away from zero at the midpoint, so 2.345 shows as 2.35.
				// The totals add the unrounded amounts, so two rows of 0.005 each show 0.01, and
				// the total row also shows 0.01.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				total1 += amount1;
				total2 += amount2;
				total3 += amount3;
				total4 += amount4;
			}
			// The label cell covers the number and name columns, leaving exactly four cells for
			// the totals.
			pdfGenerate.AddToCell2(StringResources.Strings.Get(1880), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The chapter is added to the document only after the table has been placed in it.
			pdfGenerate.AddInChapter(table, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
    }
}
