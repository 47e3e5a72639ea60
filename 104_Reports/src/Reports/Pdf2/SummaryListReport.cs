/*
 * Produces a PDF section with the same nine-column layout and total row as the detailed list, but
 * takes its XML tree from the cache through ReadNode_Temp. WriteFbfx writes the heading and info
 * lines, builds the header row, clears the shared static total and starts a recursive walk in
 * DumpSub_Gccldfy. The walk prints group rows with fewer filled cells, sums the leaf amounts and
 * returns control so the total row can be appended before the table enters the section.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace Reports.Pdf2
{
    public class SummaryListReport
    {
		/// <summary>
		/// Static accumulator shared by every call. WriteFbfx resets it just before the walk so
		/// that each report sums only its own leaves.
		/// </summary>
		static double gccldfy = 0;
		/// <summary>
		/// Builds the header row. With relative widths 3,3,5,2,2,2,3,3,1 and a total of 24, the
		/// description column takes the largest share, and HeaderRows = 1 repeats the labels on
		/// each page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] private static PdfPTable CreateTableGccldfy(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9, 1);
			var cellWidths = new[] { 3f, 3f, 5f, 2f, 2f, 2f, 3f, 3f, 1f };
			var table = pdfGenerate.CreatePDFTable(9, cellWidths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(328));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(336));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(598));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(9346));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(9360));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(9374));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(9390));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(9406));
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(412));
			return table;
		}
		[MethodImpl(MethodImplOptions.NoInlining)] public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section chap = pdfGenerate.CreateSection(Resources.StringTable.GetString(9430), 1, globalCache.chap);
			pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(9430)), chap);
			pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, Resources.StringTable.GetString(1076)), chap);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, Resources.StringTable.GetString(8694) + globalCache.strDwgcBH), chap);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, Resources.StringTable.GetString(516) + globalCache.strDwgcMC), chap);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, Resources.StringTable.GetString(1076)), chap);
			PdfPTable gccld = CreateTableGccldfy(pdfGenerate);
			// Switches from the header's styled font back to the plain 9-point font for data rows.
			pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
			gccldfy = 0;
			XmlNode node_fbfxgc = globalCache.ReadNode_Temp(Resources.StringTable.GetString(4152));
			System.Collections.ArrayList list_tzgc = new System.Collections.ArrayList();
			// Each element emits exactly nine cells, so this walk keeps the table columns aligned.
			DumpSub_Gccldfy(pdfGenerate, globalCache, list_tzgc, node_fbfxgc);
			// The total row holds a label in column three and the rounded sum in column seven,
			// under the leaf amounts. Unlike the detailed list, the total also goes through
			// ConvertJE. For example, 0.125 is first rounded to 0.13.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(Resources.StringTable.GetString(1134));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gccldfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(gccld, chap);
			pdfGenerate.NewSectionPage(chap);
		}
		[MethodImpl(MethodImplOptions.NoInlining)] private static void DumpSub_Gccldfy(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList list, XmlNode parent)
		{
			// Each group row is followed immediately by its recursively emitted children. The
			// parent's leaf rows are listed only after all of its groups.
			foreach (XmlNode yy in parent.SelectNodes(Resources.StringTable.GetString(4178)))
			{
				var yx = (XmlElement)yy;

				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(1060)));
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(432)));
				pdfGenerate.AddToCell2_Left(yx.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1);
				// Group rows leave columns four through six blank and show only identifiers, the
				// description and the seventh-column value.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yx.GetAttribute(Resources.StringTable.GetString(468))), 1, 1);
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(9670)));
				pdfGenerate.AddToCell2("");
				DumpSub_Gccldfy(pdfGenerate, globalCache, list, yy);
			}

			foreach (XmlNode yy in parent.SelectNodes(Resources.StringTable.GetString(566)))
			{
				var yx = (XmlElement)yy;
				gccldfy += Convert.ToDouble(yx.GetAttribute(Resources.StringTable.GetString(8920)) == "" ? Resources.StringTable.GetString(688) : yx.GetAttribute(Resources.StringTable.GetString(8920)));

				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(1060)));
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(432)));
				// Combines three attributes into the description cell, joined by the same
				// separator string.
				pdfGenerate.AddToCell2_Left(yx.GetAttribute(Resources.StringTable.GetString(1068)) + Resources.StringTable.GetString(9288) + yx.GetAttribute(Resources.StringTable.GetString(4210)) + Resources.StringTable.GetString(9288) + yx.GetAttribute(Resources.StringTable.GetString(6836)), 1, 1);
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(444)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yx.GetAttribute(Resources.StringTable.GetString(452))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yx.GetAttribute(Resources.StringTable.GetString(4726))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yx.GetAttribute(Resources.StringTable.GetString(8920))), 1, 1);
				// Group and leaf rows both take column eight from the same attribute, so that
				// column lines up across the nested rows.
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(9670)));
				pdfGenerate.AddToCell2(yx.GetAttribute(Resources.StringTable.GetString(476)));
			}
		}
    }
}
