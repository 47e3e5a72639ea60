/*
 * Builds report sections in a PDF. Each public writer opens a titled section under
 * globalCache.chap, adds a project label line and builds a five-column table whose header row
 * comes from a private helper. It then fills the table row by row, closes it with a total row,
 * adds it to the section and starts a new section page. WriteMainSection and WriteAlternateSection
 * read rows from a database query keyed by globalCache.strDwgcBH, passed through EscapeSql first,
 * and route each row by its category column. WriteGFSJ reads elements from globalCache.doc_temp
 * instead. Every cell goes through pdfGenerate, so the order of the AddToCell2 calls decides which
 * column each value lands in.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using DataAccess;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using StringResources;

namespace PdfReports8
{
	/// <summary>
	/// Holds the two database-driven writers. Both fetch the same summary value, parse rate and
	/// amount the same way and emit five cells per row. They differ in title, fourth header cell,
	/// row query, category tests and row numbering.
	/// </summary>
	internal class DetailSectionBuilder
	{
		/// <summary>
		/// Doubles every single quote so a value placed between quotes in a SQL string keeps its
		/// quotes as text, e.g. a'b becomes a''b. A null value gives null, which string
		/// concatenation treats as empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string EscapeSql(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Sets the header font, creates a table with relative widths 1:4:4:2:2, so the first
		/// column gets 1/13 of the width, and writes five header cells. HeaderRows = 1 makes
		/// iTextSharp repeat that row on each page the table spans. The font is left in header
		/// style, so callers must set it back before writing data rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateMainTableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f, 1);
			float[] widths = new float[5] { 1f, 4f, 4f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(102));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(144));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(10740));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(11510));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(130));
			return table;
		}

		/// <summary>
		/// Sends each row to one of three branches by category. Group rows are numbered with a
		/// prefix from 2 upward. Sub rows use another prefix from 1 upward, and a single summary
		/// row comes before the first of them. Plain rows are numbered 1, 2, 3, and only their
		/// amounts make up the final total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteMainSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.SHhuG63R74(54354), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.SHhuG63R74(54354)), section);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			Phrase label = pdfGenerate.CreatePhrase(StringTable.SHhuG63R74(1086));
			// The project line joins strDwgcMC, a string, strDwgcBH and another string.
			Chunk projectChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.SHhuG63R74(4198) + globalCache.strDwgcBH + StringTable.SHhuG63R74(4204));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, projectChunk), section);
			PdfPTable table = CreateMainTableHeader(pdfGenerate);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			// The three counters move independently. Because groupIndex starts at 2, the first
			// group row shows its prefix followed by 2.
			int plainIndex = 1;
			int groupIndex = 2;
			int subIndex = 1;
			// Stays 0 until the summary row is written and is 1 afterwards, so that row appears at
			// most once, just before the first sub row.
			int headerWritten = 0;
			double rate = 0.0;
			double amount = 0.0;
			double total = 0.0;
			// The summary value is fetched once, before the loop. An empty result is replaced by a
			// fallback string, but double.Parse still throws FormatException on text that isn't a
			// number in the current culture.
			string summaryValue = ReportQueries.GetValue(globalCache, StringTable.SHhuG63R74(54380) + EscapeSql(globalCache.strDwgcBH) + StringTable.SHhuG63R74(54496));
			double summaryAmount = double.Parse((!(summaryValue == "")) ? summaryValue : StringTable.SHhuG63R74(386));
			DataTable items = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(14566) + EscapeSql(globalCache.strDwgcBH) + StringTable.SHhuG63R74(14662));
			foreach (DataRow row in items.Rows)
			{
				string category = row[StringTable.SHhuG63R74(14202)].ToString();
				// A DBNull column becomes an empty string through ToString, so null and empty
				// cells both take the fallback text before parsing.
				rate = double.Parse(((!(row[StringTable.SHhuG63R74(6724)].ToString() == "")) ? row[StringTable.SHhuG63R74(6724)] : StringTable.SHhuG63R74(386)).ToString());
				amount = double.Parse(((!(row[StringTable.SHhuG63R74(43298)].ToString() == "")) ? row[StringTable.SHhuG63R74(43298)] : StringTable.SHhuG63R74(386)).ToString());
				// Group branch: taken when the category differs from all five values listed before
				// ||, or equals the value after it.
				if ((!(category == StringTable.SHhuG63R74(14774)) && !(category == StringTable.SHhuG63R74(14780)) && !(category == StringTable.SHhuG63R74(14234)) && !(category == StringTable.SHhuG63R74(14240)) && !(category == StringTable.SHhuG63R74(14246))) || category == StringTable.SHhuG63R74(14254))
				{
					PDFGenerate generator = pdfGenerate;
					string prefix = StringTable.SHhuG63R74(14786);
					// Post-increment through a local: the cell shows the current number and the
					// counter moves on. The first group row shows 2 and leaves groupIndex at 3.
					int current = groupIndex;
					groupIndex = current + 1;
					generator.AddToCell2(prefix + current);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					// Rates are shown as percentages rounded to four places away from zero, so
					// 0.123456 becomes 12.3456 before ConvertFl. Amounts are rounded to two
					// places, so 1.125 becomes 1.13.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else if ((!(category == StringTable.SHhuG63R74(2308)) && !(category == StringTable.SHhuG63R74(2314)) && !(category == StringTable.SHhuG63R74(2320))) || category == StringTable.SHhuG63R74(14288))
				{
					if (headerWritten == 0)
					{
						// The summary row fills five cells: a number string, a label, two empty
						// cells and the rounded summary amount. That amount is not added to total.
						pdfGenerate.AddToCell2(StringTable.SHhuG63R74(14794));
						pdfGenerate.AddToCell2_Left(StringTable.SHhuG63R74(14294), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(summaryAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						headerWritten++;
					}
					PDFGenerate generator = pdfGenerate;
					string prefix = StringTable.SHhuG63R74(14804);
					int current = subIndex;
					subIndex = current + 1;
					// subIndex is never reset in this method, so sub rows count 1, 2, 3 straight
					// across all groups.
					generator.AddToCell2(prefix + current);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					PDFGenerate generator = pdfGenerate;
					int current = plainIndex;
					plainIndex = current + 1;
					generator.AddToCell2(current.ToString());
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					// Only plain rows add to total. Their unrounded amounts are summed, and
					// rounding happens once, at the total row.
					total += amount;
				}
			}
			// The total row shows only the plain-row sum, rounded to two places.
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(5426), 1, 4);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table joins the section only after every row is written, and the new section
			// page comes last.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Same widths and header cells as CreateMainTableHeader, apart from a different string in
		/// the fourth header cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateAlternateTableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f, 1);
			float[] widths = new float[5] { 1f, 4f, 4f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(102));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(144));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(10740));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(27202));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(130));
			return table;
		}

		/// <summary>
		/// Group rows carry a number that climbs from 2, and sub rows are numbered within the
		/// current group. Two more branches print fixed strings in the number cell, and only those
		/// two add to the total. Row amounts here go to ConvertJE without rounding; only the total
		/// is rounded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteAlternateSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.SHhuG63R74(14512), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.SHhuG63R74(14512)), section);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			Phrase label = pdfGenerate.CreatePhrase(StringTable.SHhuG63R74(1086));
			Chunk projectChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.SHhuG63R74(4198) + globalCache.strDwgcBH + StringTable.SHhuG63R74(4204));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, projectChunk), section);
			PdfPTable table = CreateAlternateTableHeader(pdfGenerate);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			int subIndex = 1;
			// groupIndex starts at 1 and is incremented before use, so the first group row shows
			// 2. A summary row written before any group row shows 1.
			int groupIndex = 1;
			int headerWritten = 0;
			double rate = 0.0;
			double amount = 0.0;
			double total = 0.0;
			string summaryValue = ReportQueries.GetValue(globalCache, StringTable.SHhuG63R74(54380) + EscapeSql(globalCache.strDwgcBH) + StringTable.SHhuG63R74(54496));
			double summaryAmount = double.Parse((!(summaryValue == "")) ? summaryValue : StringTable.SHhuG63R74(386));
			DataTable items = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(54548) + EscapeSql(globalCache.strDwgcBH) + StringTable.SHhuG63R74(14816));
			foreach (DataRow row in items.Rows)
			{
				string category = row[StringTable.SHhuG63R74(14202)].ToString();
				rate = double.Parse(((!(row[StringTable.SHhuG63R74(6724)].ToString() == "")) ? row[StringTable.SHhuG63R74(6724)] : StringTable.SHhuG63R74(386)).ToString());
				amount = double.Parse(((!(row[StringTable.SHhuG63R74(43298)].ToString() == "")) ? row[StringTable.SHhuG63R74(43298)] : StringTable.SHhuG63R74(386)).ToString());
				// Compared with the main section, this test also excludes two more categories and
				// uses a different value after ||.
				if ((!(category == StringTable.SHhuG63R74(14774)) && !(category == StringTable.SHhuG63R74(14780)) && !(category == StringTable.SHhuG63R74(14234)) && !(category == StringTable.SHhuG63R74(14240)) && !(category == StringTable.SHhuG63R74(14246)) && !(category == StringTable.SHhuG63R74(14940)) && !(category == StringTable.SHhuG63R74(14948))) || category == StringTable.SHhuG63R74(14956))
				{
					// After two group rows groupIndex is 3, so the sub rows that follow are
					// numbered as the prefix, 3, the separator, then 1 and 2.
					groupIndex++;
					subIndex = 1;
					pdfGenerate.AddToCell2(StringTable.SHhuG63R74(14786) + groupIndex);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
				}
				else if ((!(category == StringTable.SHhuG63R74(2308)) && !(category == StringTable.SHhuG63R74(2314)) && !(category == StringTable.SHhuG63R74(2320))) || category == StringTable.SHhuG63R74(14288))
				{
					if (headerWritten == 0)
					{
						// The summary row is labelled with the current group number alone, with no
						// sub index.
						pdfGenerate.AddToCell2(StringTable.SHhuG63R74(14786) + groupIndex);
						pdfGenerate.AddToCell2_Left(StringTable.SHhuG63R74(14294), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(summaryAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						headerWritten++;
					}
					PDFGenerate generator = pdfGenerate;
					string prefix = StringTable.SHhuG63R74(14786);
					string groupText = groupIndex.ToString();
					string separator = StringTable.SHhuG63R74(14964);
					int current = subIndex;
					subIndex = current + 1;
					// Sub rows are numbered by joining the group number, a separator and an index
					// that restarts at 1 under each group row.
					generator.AddToCell2(prefix + groupText + separator + current);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
				}
				else if (category == StringTable.SHhuG63R74(14318))
				{
					// Rows matching this category, and every row reaching the final else, get a
					// fixed string in the number cell instead of a counter. Both branches add
					// their amount to total.
					pdfGenerate.AddToCell2(StringTable.SHhuG63R74(2308));
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
					total += amount;
				}
				else
				{
					pdfGenerate.AddToCell2(StringTable.SHhuG63R74(2314));
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Left(row[StringTable.SHhuG63R74(14262)].ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
					total += amount;
				}
			}
			// The sum is rounded to two places only here, so the row cells and the total may
			// differ in their last digits.
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(5426), 1, 4);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}


namespace App.Reports2
{
	/// <summary>
	/// Writes one section whose rows come from XML elements rather than from a database query.
	/// </summary>
	public class GfsjSectionWriter
	{
		/// <summary>
		/// Same header pattern as the other writers, but with widths 1:3:5:2:2, which give the
		/// third column the most room, and a different fourth header cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateGfsjTableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f, 1);
			float[] widths = new float[5] { 1f, 3f, 5f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(102));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(144));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(10740));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(6170));
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(130));
			return table;
		}

		/// <summary>
		/// Every selected element produces a row of five attribute values, printed as stored. Only
		/// elements whose one attribute equals either of two values count toward the total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.SHhuG63R74(14324), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.SHhuG63R74(14324)), section);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			Phrase label = pdfGenerate.CreatePhrase(StringTable.SHhuG63R74(1086));
			// The project line here holds only strDwgcMC.
			Chunk projectChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, projectChunk), section);
			PdfPTable table = CreateGfsjTableHeader(pdfGenerate);
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9f);
			// If the XPath selects nothing, the table has just the header and a total row of 0.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.SHhuG63R74(14430));
			// Summing in decimal avoids binary rounding: 0.1 plus 0.2 is exactly 0.3.
			decimal total = default(decimal);
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				// The cast throws InvalidCastException if a selected node is not an element.
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.GetAttribute(StringTable.SHhuG63R74(16182)) == StringTable.SHhuG63R74(48486) || xmlElement.GetAttribute(StringTable.SHhuG63R74(16182)) == StringTable.SHhuG63R74(48494))
				{
					// GetAttribute returns an empty string for a missing attribute, so missing and
					// empty both take the fallback. Convert.ToDecimal uses the current culture and
					// throws FormatException on other text.
					total += Convert.ToDecimal((!(xmlElement.GetAttribute(StringTable.SHhuG63R74(5082)) == "")) ? xmlElement.GetAttribute(StringTable.SHhuG63R74(5082)) : StringTable.SHhuG63R74(386));
				}
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.SHhuG63R74(4982)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.SHhuG63R74(5012)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.SHhuG63R74(14492)), 1, 1);
				// Rate and amount go to ConvertFl and ConvertJE as raw attribute text, without
				// parsing or rounding here.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.SHhuG63R74(6428))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.SHhuG63R74(5082))), 1, 1);
			}
			pdfGenerate.AddToCell2(StringTable.SHhuG63R74(5426), 1, 4);
			// The decimal overload rounds 2.345 to 2.35 away from zero; banker's rounding would
			// give 2.34.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
