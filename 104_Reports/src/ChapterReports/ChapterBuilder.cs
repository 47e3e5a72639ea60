/*
 * Builds one summary chapter of a PDF report with iTextSharp, using the generator `o` and values
 * read from the cache `s`. WriteSummaryChapter writes a heading and a label phrase, then calls
 * CreateSummaryTable for a four-column table with its header row. It then fills one row for a base
 * amount read from a single XML node, and one row for each of five sums totalled over a list of
 * XML nodes. A last row shows the base plus the first sum. No AddToCell2 call names a table, so
 * cells must keep coming in groups of four and in row order after the table is created.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;

namespace ChapterReports
{
    class ChapterBuilder
    {
		/// <summary>
		/// Sets a 9-point font and creates a four-column table, then writes the four header cells
		/// that form its first row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
		  o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f, 1);
			// These are relative widths, so the second column gets 5/12 of the table width.
			float[] s = new float[4]
			{
				1f,
				5f,
				3f,
				3f
			};
			iTextSharp.text.pdf.PdfPTable x = o.CreatePDFTable(4, s);
			// With one header row, iTextSharp repeats the first row on every page the table
			// spreads over.
			x.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1882));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1742));
			return x;
		}

		/// <summary>
		/// The order is chapter heading, label phrase, then the table, which is placed inside the
		/// chapter before the chapter itself is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter(Alvorio.ZTB.Core.PDFGenerate o, PdfWriterDialog.GlobalCache s)
		{
			iTextSharp.text.Chapter x = o.CreateChapter(ResourceStrings.StringLookup.h7PEFl2pO6(100148));
			// The heading is written at 18 points, then the font drops back to 9 points for the
			// phrase.
			o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18f, 1);
			o.AddInChapter(o.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(100148)), x);
			o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
			iTextSharp.text.Phrase y = o.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
			iTextSharp.text.Chunk @as = o.CreateChunk(s.strXMMC);
			o.AddInChapter(o.AddChunk(y, @as), x);

			iTextSharp.text.pdf.PdfPTable by = ChapterBuilder.CreateSummaryTable(o);

			// `db` holds the base amount. The other five accumulate one attribute each across all
			// list nodes and start at zero, so an empty node list leaves them at zero.
			decimal cb = 0;
			decimal db = default(decimal);
			decimal dn = 0;
			decimal @do = 0;
			decimal dp = 0;
			decimal dq = 0;
			XmlNode dr = s.ReadNode(ResourceStrings.StringLookup.h7PEFl2pO6(100174));
			// The node must exist and be an element; otherwise the cast or GetAttribute throws.
			XmlElement ds = (XmlElement)dr;
			o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(2296));
			// Every body row has four cells: a leading cell, a left-aligned label, a right-aligned
			// value and an empty left-aligned fourth cell.
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100196), 1, 1);
			// The displayed value is the raw attribute text, while the parse below uses a fallback
			// string when the attribute is empty.
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ds.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(3640))), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			// An empty attribute is replaced by a fixed fallback string, so ToDecimal never
			// receives an empty string.
			db = PdfWriterDialog.GlobalCache.ToDecimal((ds.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(3640)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : ds.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(3640)));
			XmlNodeList dt = s.ReadNodes(ResourceStrings.StringLookup.h7PEFl2pO6(100206));
			// Each node adds its five attributes to the five sums. For example, two nodes with
			// first attributes 10.5 and 4.25 leave `cb` at 14.75.
			foreach (XmlNode dv in dt)
			{
				XmlElement dw = (XmlElement)dv;
				decimal dx = PdfWriterDialog.GlobalCache.ToDecimal((dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100230)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100230)));
				decimal dy = PdfWriterDialog.GlobalCache.ToDecimal((dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100248)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100248)));
				decimal dz = PdfWriterDialog.GlobalCache.ToDecimal((dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100260)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100260)));
				decimal ea = PdfWriterDialog.GlobalCache.ToDecimal((dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100278)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100278)));
				decimal eb = PdfWriterDialog.GlobalCache.ToDecimal((dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100288)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : dw.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100288)));
				cb += dx;
				dn += ea;
				@do += dz;
				dq += eb;
				dp += dy;
			}
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(2382));
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100230), 1, 1);
			// Rounding is away from zero, so a sum of 2.345 prints as 2.35.
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(cb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(5040));
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100248), 1, 1);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(100300));
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100314), 1, 1);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(@do, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(5162));
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100278), 1, 1);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dn, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(5212));
			o.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100288), 1, 1);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dq, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			// The total row starts with an empty cell. Its value is `cb + db`, so a base of 100
			// and a first sum of 14.75 gives 114.75.
			o.AddToCell2("");
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(cb + db, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Left("", 1, 1);
			// The table goes into the chapter before the chapter is handed back to the generator.
			o.AddInSection(by, x);
			o.AddInChapter(x, true);
		}
    }
}
