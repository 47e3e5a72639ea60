/*
 * Builds one PDF section listing cost groups from the cached XML document in a single eight-column
 * table: numbered group rows, their numbered child rows, a subtotal row per group and a grand
 * total. WriteJrg writes the title and a caption line, gets the table and its repeating header
 * from CreateHeaderTable, and then fills it through the PDFGenerate cell calls in strict row
 * order. It adds the table to the section only after the last row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using StringResources;

namespace PdfReports
{
    public class LegacyCostReport
    {
        /// <summary>
        /// Column widths are relative, so the name column is four times as wide as the number
        /// column. The last two header columns are one nested table, with a caption spanning both
        /// of its sub-captions.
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
			o.AddToCell2(StringTable.Get(144204));
			array = new float[]
			{
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(132332), 1, 2));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(144224)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(144232)));
			o.AddToCell2(pdfPTable2, 1, 2);
			return pdfPTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.Get(144240), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(144240)), section);
			pdfGenerate.SetFont(StringTable.Get(0), 9f);
			Phrase text = pdfGenerate.CreatePhrase(StringTable.Get(134));
			Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = LegacyCostReport.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(144262));
			// The grand total is summed from the child rows only. Group rows and subtotals show
			// each group's own stored amount, which never enters this sum.
			decimal d = default(decimal);
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				// Each row must supply exactly eight cells in order, or every later cell shifts
				// into the wrong column.
				pdfGenerate.AddToCell2(num.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(2370)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(133130))), 1, 1);
				pdfGenerate.AddToCell2("");
				int num2 = 1;
				foreach (XmlNode xmlNode2 in xmlElement.ChildNodes)
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode2;
					// An empty value falls back to a fixed table string before parsing, but a
					// non-numeric value still makes Convert.ToDecimal throw.
					d += Convert.ToDecimal(xmlElement2.GetAttribute(StringTable.Get(132332)) == "" ? StringTable.Get(2130) : xmlElement2.GetAttribute(StringTable.Get(132332)));
					// Child numbers join the group number and the position within the group, so
					// the third child of group 2 reads 2, then the separator, then 3.
					pdfGenerate.AddToCell2(num + StringTable.Get(2062) + num2);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.Get(2370)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.Get(52)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(74))), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(5264))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(132332))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					num2++;
				}
				// Spanning six columns here keeps the row at eight cells when the two cells after
				// it are added.
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(2370)) + StringTable.Get(2590), 1, 6);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(133130))), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				num++;
			}
			pdfGenerate.AddToCell2(StringTable.Get(144304), 1, 6);
			// Rounding is half away from zero to two places, so a sum of 12.345 prints from 12.35.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
