/*
 * Builds PDF chapters that list the candidate suppliers for a project, with quote amounts, item
 * subtotals and a totals row. Each Write method creates a chapter with a title and a project-name
 * line. It then gets the header table from its Create helper and loads the supplier rows from the
 * cache. For each supplier it runs a second query for item rows. Cells are added through the
 * shared PDFGenerate object, whose current font is set before each group of cells, so the order of
 * calls decides where each value lands.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using DataAccess;
using Resources;
using System;
using System.Data;

namespace Reports
{
	internal partial class ReportBuilder
	{
		/// <summary>
		/// Returns a six-column table with only its header filled in; the caller appends the body
		/// rows. Column widths are relative, 1:4:2:2:2:2, so the supplier-name column is four times
		/// as wide as the row-number column.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailTable(PDFGenerate pdf)
		{
			// Header cells are bold at 9 points; callers must reset the font before adding body
			// cells.
			pdf.SetFont(FontFactory.HELVETICA, 9f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdf.CreatePDFTable(6, widths);
			// Repeats the first row as a header when the table breaks across pages.
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("供应商名称");
			pdf.AddToCell2("项目");
			// The nested three-column table holds a spanning caption row over three sub-headings,
			// so the price columns share one header.
			float[] subWidths = new float[]
			{
				2f,
				2f,
				2f
			};
			PdfPTable priceTable = pdf.CreatePDFTable(subWidths);
			priceTable.AddCell(pdf.CreateCell2("金额", 1, 3));
			priceTable.AddCell(pdf.CreateCell2("首次报价"));
			priceTable.AddCell(pdf.CreateCell2("最后报价"));
			priceTable.AddCell(pdf.CreateCell2("评审结果"));
			// The nested table spans three columns, which together with the three plain header
			// cells fills the six columns.
			pdf.AddToCell2(priceTable, 1, 3);
			return table;
		}

		/// <summary>
		/// Writes the chapter: a title, the project name and the supplier table with one row per
		/// supplier and a final totals row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailChapter(PDFGenerate pdf, GlobalCache cache)
		{
			Chapter chapter = pdf.CreateChapter("中标候选供应商一览表");
			pdf.SetFont(FontFactory.HELVETICA, 18f, 1);
			pdf.AddInChapter(pdf.CreateParagraph(1, "中标候选供应商一览表"), chapter);
			pdf.SetFont(FontFactory.HELVETICA, 9f);
			Phrase phrase = pdf.CreatePhrase("项目名称");
			Chunk chunk = pdf.CreateChunk(DataQueries.GetValue(cache, "PROJECTNAME"));
			pdf.AddInChapter(pdf.AddChunk(phrase, chunk), chapter);
			PdfPTable table = ReportBuilder.CreateDetailTable(pdf);
			pdf.SetFont(FontFactory.HELVETICA, 9f);
			DataTable dtGQYSInXM = DataQueries.GetDataTable(cache, ResourceStrings.GetString(10448));
			// Each per-supplier value is kept beside a running sum, and the sums feed the totals
			// row after the loop.
			int rowNumber = 1;
			double firstQuote = 0.0;
			double type1SubtotalSum = 0.0;
			double firstQuoteSum = 0.0;
			double lastQuote = 0.0;
			double lastQuoteSum = 0.0;
			double reviewPrice = 0.0;
			double reviewPriceSum = 0.0;
			double type0SubtotalSum = 0.0;
			foreach (DataRow supplierRow in dtGQYSInXM.Rows)
			{
				string supplierName = supplierRow["SUPPLIERNAME"].ToString();
				string supplierId = supplierRow["SUPPLIERID"].ToString();
				// An empty field counts as zero, but any other text that is not a number makes
				// double.Parse throw and stops the chapter. For example, "" gives 0 and "1200.5"
				// gives 1200.5.
				firstQuote = double.Parse((supplierRow["QUOTEPRICEBEFORE"].ToString() == "") ? "0" : supplierRow["QUOTEPRICEBEFORE"].ToString());
				firstQuoteSum += firstQuote;
				lastQuote = double.Parse((supplierRow["QUOTEPRICEAFTER"].ToString() == "") ? "0" : supplierRow["QUOTEPRICEAFTER"].ToString());
				lastQuoteSum += lastQuote;
				reviewPrice = double.Parse((supplierRow["REVIEWRESULTPRICE"].ToString() == "") ? "0" : supplierRow["REVIEWRESULTPRICE"].ToString());
				reviewPriceSum += reviewPrice;
				// Runs one query per supplier, built by placing the supplier id between two
				// resource strings.
				DataTable itemTable = DataQueries.GetDataTable(cache, ResourceStrings.GetString(7242) + supplierId + ResourceStrings.GetString(10536));
				double type0Subtotal = 0.0;
				double type1Subtotal = 0.0;
				foreach (DataRow itemRow in itemTable.Rows)
				{
					// Item rows whose flag column is "0" or "1" go into separate subtotals, and
					// rows with any other flag are skipped. For example, rows flagged 0:100, 1:50
					// and 2:30 give a combined subtotal of 150.
					if (itemRow[ResourceStrings.GetString(10592)].ToString() == "0")
					{
						type0Subtotal += double.Parse((itemRow["SUBTOTAL"].ToString() == "") ? "0" : itemRow["SUBTOTAL"].ToString());
					}
					if (itemRow[ResourceStrings.GetString(10592)].ToString() == "1")
					{
						type1Subtotal += double.Parse((itemRow["SUBTOTAL"].ToString() == "") ? "0" : itemRow["SUBTOTAL"].ToString());
					}
				}
				// The two subtotals are summed separately, but only their combined value is ever
				// printed.
				type0SubtotalSum += type0Subtotal;
				type1SubtotalSum += type1Subtotal;
				// Each body row adds six cells in a fixed order: running number, name, first
				// quote, combined subtotal, last quote and review price.
				pdf.AddToCell2(rowNumber++.ToString());
				pdf.AddToCell2_Left(supplierName, 1, 1);
				// Rounding is away from zero at two decimals, so 1.125 becomes 1.13 rather than
				// the banker's 1.12, before ConvertJE formats the text.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstQuote, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(type0Subtotal + type1Subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lastQuote, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reviewPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			}
			// The label spans two columns, so the four sums that follow fill the remaining columns
			// and keep the six-column layout.
			pdf.AddToCell2("合计金额", 1, 2);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstQuoteSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(type0SubtotalSum + type1SubtotalSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lastQuoteSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reviewPriceSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is added only after all rows are filled, and then the finished chapter is
			// added to the document.
			pdf.AddInChapter(table, chapter);
			pdf.AddInChapter(chapter, true);
		}

		/// <summary>
		/// Builds the same six-column header as CreateDetailTable, with the same widths, captions
		/// and nested price header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate pdf)
		{
			pdf.SetFont(FontFactory.HELVETICA, 9f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdf.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("供应商名称");
			pdf.AddToCell2("项目");
			float[] subWidths = new float[]
			{
				2f,
				2f,
				2f
			};
			PdfPTable priceTable = pdf.CreatePDFTable(subWidths);
			priceTable.AddCell(pdf.CreateCell2("金额", 1, 3));
			priceTable.AddCell(pdf.CreateCell2("首次报价"));
			priceTable.AddCell(pdf.CreateCell2("最后报价"));
			priceTable.AddCell(pdf.CreateCell2("评审结果"));
			pdf.AddToCell2(priceTable, 1, 3);
			return table;
		}

		/// <summary>
		/// Produces the same title, project line, per-supplier rows and totals as
		/// WriteDetailChapter, using CreateSummaryTable for the header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter(PDFGenerate pdf, GlobalCache cache)
		{
			Chapter chapter = pdf.CreateChapter("中标候选供应商一览表");
			pdf.SetFont(FontFactory.HELVETICA, 18f, 1);
			pdf.AddInChapter(pdf.CreateParagraph(1, "中标候选供应商一览表"), chapter);
			pdf.SetFont(FontFactory.HELVETICA, 9f);
			Phrase phrase = pdf.CreatePhrase("项目名称");
			Chunk chunk = pdf.CreateChunk(DataQueries.GetValue(cache, "PROJECTNAME"));
			pdf.AddInChapter(pdf.AddChunk(phrase, chunk), chapter);
			PdfPTable table = ReportBuilder.CreateSummaryTable(pdf);
			pdf.SetFont(FontFactory.HELVETICA, 9f);
			// With no supplier rows the table holds only its header and a totals row of zeros.
			DataTable dtGQYSInXM = DataQueries.GetDataTable(cache, ResourceStrings.GetString(10448));
			int rowNumber = 1;
			double firstQuote = 0.0;
			double type1SubtotalSum = 0.0;
			double firstQuoteSum = 0.0;
			double lastQuote = 0.0;
			double lastQuoteSum = 0.0;
			double reviewPrice = 0.0;
			double reviewPriceSum = 0.0;
			double type0SubtotalSum = 0.0;
			foreach (DataRow supplierRow in dtGQYSInXM.Rows)
			{
				string supplierName = supplierRow["SUPPLIERNAME"].ToString();
				string supplierId = supplierRow["SUPPLIERID"].ToString();
				firstQuote = double.Parse((supplierRow["QUOTEPRICEBEFORE"].ToString() == "") ? "0" : supplierRow["QUOTEPRICEBEFORE"].ToString());
				firstQuoteSum += firstQuote;
				lastQuote = double.Parse((supplierRow["QUOTEPRICEAFTER"].ToString() == "") ? "0" : supplierRow["QUOTEPRICEAFTER"].ToString());
				lastQuoteSum += lastQuote;
				reviewPrice = double.Parse((supplierRow["REVIEWRESULTPRICE"].ToString() == "") ? "0" : supplierRow["REVIEWRESULTPRICE"].ToString());
				reviewPriceSum += reviewPrice;
				DataTable itemTable = DataQueries.GetDataTable(cache, ResourceStrings.GetString(7242) + supplierId + ResourceStrings.GetString(10536));
				double type0Subtotal = 0.0;
				double type1Subtotal = 0.0;
				foreach (DataRow itemRow in itemTable.Rows)
				{
					// The same flag rule applies here: "0" and "1" are summed separately and other
					// values are ignored.
					if (itemRow[ResourceStrings.GetString(10592)].ToString() == "0")
					{
						type0Subtotal += double.Parse((itemRow["SUBTOTAL"].ToString() == "") ? "0" : itemRow["SUBTOTAL"].ToString());
					}
					if (itemRow[ResourceStrings.GetString(10592)].ToString() == "1")
					{
						type1Subtotal += double.Parse((itemRow["SUBTOTAL"].ToString() == "") ? "0" : itemRow["SUBTOTAL"].ToString());
					}
				}
				type0SubtotalSum += type0Subtotal;
				type1SubtotalSum += type1Subtotal;
				pdf.AddToCell2(rowNumber++.ToString());
				pdf.AddToCell2_Left(supplierName, 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstQuote, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The combined item subtotal is rounded after adding the two parts, so each part
				// keeps its full precision until then.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(type0Subtotal + type1Subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lastQuote, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reviewPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			}
			// The totals row rounds each running sum once, so it can differ by a cent from adding
			// up the rounded cells above it.
			pdf.AddToCell2("合计金额", 1, 2);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstQuoteSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(type0SubtotalSum + type1SubtotalSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lastQuoteSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reviewPriceSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The chapter must be completed this way, or the rows built above never reach the
			// document.
			pdf.AddInChapter(table, chapter);
			pdf.AddInChapter(chapter, true);
		}
	}
}
