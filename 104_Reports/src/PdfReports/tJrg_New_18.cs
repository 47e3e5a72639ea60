/*
 * Builds a PDF section whose eight-column table shows three groups of items from the cached XML
 * document. Each group has a header row carrying its total, numbered item rows and a subtotal row,
 * and a grand total follows the last group. WriteJrg picks one of two titles from Jsfs and selects
 * the three node sets. It totals each set in a first pass and only then writes the rows, because
 * each group's header row needs its total before its items. All cells go through the PDFGenerate
 * cell calls in strict order, and the finished table is added to the section at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using StringResources;

namespace PdfReports
{
    public class tJrg_New_18
    {
        /// <summary>
        /// Makes the eight-column table and its one-row header. The relative widths give the name
        /// column four times the width of the number column, and the last two columns are a nested
        /// table with a caption spanning its two sub-captions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringTable.Get(0), 9f);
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
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(array.Length, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringTable.Get(133356));
			o.AddToCell2(StringTable.Get(1608));
			o.AddToCell2(StringTable.Get(52));
			o.AddToCell2(StringTable.Get(133364));
			o.AddToCell2(StringTable.Get(144192));
			o.AddToCell2(StringTable.Get(144316));
			array = new float[]
			{
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(4460), 1, 2));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(144224)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(144232)));
			o.AddToCell2(pdfPTable2, 1, 2);
			return pdfPTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			Section section = pdfGenerate.CreateSection(StringTable.Get(144520), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
			// Jsfs only chooses between two title texts, and any value not equal to this table
			// string gets the second title.
			if (Jsfs == StringTable.Get(2130))
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(144540)), section);
			}
			else
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(144574)), section);
			}
			pdfGenerate.SetFont(StringTable.Get(0), 9f);
			Phrase text = pdfGenerate.CreatePhrase(StringTable.Get(134));
			Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(137546));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = tJrg_New_18.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(149960));
			XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes(StringTable.Get(150016));
			XmlNodeList xmlNodeList3 = globalCache.doc_temp.SelectNodes(StringTable.Get(150072));
			// Empty amounts fall back to a fixed table string before parsing. A non-numeric amount
			// makes Convert.ToDecimal throw before any data row is written.
			decimal d = default(decimal);
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				// Every matched node must be an element, since the cast throws otherwise.
				XmlElement xmlElement = (XmlElement)xmlNode;
				d += Convert.ToDecimal(xmlElement.GetAttribute(StringTable.Get(137336)) == "" ? StringTable.Get(2130) : xmlElement.GetAttribute(StringTable.Get(137336)));
			}
			decimal d2 = default(decimal);
			foreach (XmlNode xmlNode2 in xmlNodeList2)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				d2 += Convert.ToDecimal(xmlElement2.GetAttribute(StringTable.Get(137336)) == "" ? StringTable.Get(2130) : xmlElement2.GetAttribute(StringTable.Get(137336)));
			}
			decimal d3 = default(decimal);
			foreach (XmlNode xmlNode3 in xmlNodeList3)
			{
				XmlElement xmlElement3 = (XmlElement)xmlNode3;
				d3 += Convert.ToDecimal(xmlElement3.GetAttribute(StringTable.Get(137336)) == "" ? StringTable.Get(2130) : xmlElement3.GetAttribute(StringTable.Get(137336)));
			}
			// The group header row holds a fixed label in the number column, the group title, four
			// blank cells, the rounded group total and a blank, which keeps all eight columns
			// aligned.
			pdfGenerate.AddToCell2(StringTable.Get(2400));
			pdfGenerate.AddToCell2_Left(StringTable.Get(9392), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounding is half away from zero, so a total of 12.345 shows as 12.35.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// Item numbering restarts at 1 for each group.
			int num = 1;
			foreach (XmlNode xmlNode4 in xmlNodeList)
			{
				XmlElement xmlElement4 = (XmlElement)xmlNode4;
				pdfGenerate.AddToCell2(num.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(StringTable.Get(139694)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement4.GetAttribute(StringTable.Get(139864)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringTable.Get(144402))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringTable.Get(139716))), 1, 1);
				// Items show their raw attribute text, whereas the group totals are parsed, summed
				// and rounded.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringTable.Get(137336))), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				num++;
			}
			// The label cell counts as six columns, so with the amount and the blank after it the
			// subtotal row fills all eight.
			pdfGenerate.AddToCell2(StringTable.Get(150128), 1, 6);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// The second and third groups repeat the first group's layout with their own list,
			// label and total.
			pdfGenerate.AddToCell2(StringTable.Get(2430));
			pdfGenerate.AddToCell2_Left(StringTable.Get(144448), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			int num2 = 1;
			foreach (XmlNode xmlNode5 in xmlNodeList2)
			{
				XmlElement xmlElement5 = (XmlElement)xmlNode5;
				pdfGenerate.AddToCell2(num2.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement5.GetAttribute(StringTable.Get(139694)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement5.GetAttribute(StringTable.Get(139864)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringTable.Get(144402))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringTable.Get(139716))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringTable.Get(137336))), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				num2++;
			}
			pdfGenerate.AddToCell2(StringTable.Get(150140), 1, 6);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2(StringTable.Get(2460));
			pdfGenerate.AddToCell2_Left(StringTable.Get(144490), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			int num3 = 1;
			foreach (XmlNode xmlNode6 in xmlNodeList3)
			{
				XmlElement xmlElement6 = (XmlElement)xmlNode6;
				pdfGenerate.AddToCell2(num3.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement6.GetAttribute(StringTable.Get(139694)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement6.GetAttribute(StringTable.Get(139864)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringTable.Get(144402))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringTable.Get(139716))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringTable.Get(137336))), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				num3++;
			}
			pdfGenerate.AddToCell2(StringTable.Get(150152), 1, 6);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2(StringTable.Get(144304), 1, 6);
			// The grand total rounds the exact sum of the three unrounded totals. Three group
			// totals of 0.005 give 0.015, shown as 0.02, whereas their rounded values of 0.01
			// would add to 0.03.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimal.Add(decimal.Add(d, d2), d3), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// The table enters the section only after its last row, and a new section page
			// follows.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
