/*
 * Writes the bill section of a PDF report for the project held in the cache, in a detailed and a
 * standard variant that differ in one header label, quantity precision and the conditions that
 * choose queries. Each public writer opens a titled section, builds its header table, queries the
 * bill rows for the project code and writes one eight-cell row per bill item, then a summary row
 * with two totals. For each item it runs a further query for a unit price, and on one branch
 * another for the overall total. Cells are placed only by call order on pdfDoc, which also holds
 * the current font.
 */
using System;
using System.Data;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace BillReports
{
	internal class BillReportBuilder
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null passes through as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailedHeaderTable(PDFGenerate pdfDoc)
		{
			// The font is set before any header cell is created so the header picks it up; the
			// writer resets it before the data rows.
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f, 1);
			// Relative widths summing to 18, so the first column gets 1/18 of the table width; the
			// last three together take 6/18.
			float[] widths = new float[]
			{
				1f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfDoc.CreatePDFTable(8, widths);
			// iTextSharp repeats the first row at the top of each page when the table breaks
			// across pages.
			table.HeaderRows = 1;
			// Cells take no column argument, so these five calls fill header columns 1 to 5
			// strictly in this order.
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(2352));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(14618));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(260126));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(14010));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(248440));
			// A nested three-column table supplies the header for columns 6 to 8: a caption cell
			// spanning all three, then one label per column.
			widths = new float[]
			{
				2f,
				2f,
				2f
			};
			PdfPTable subTable = pdfDoc.CreatePDFTable(widths);
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(2372), 1, 3));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(14674)));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(13606)));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(260198)));
			// Spanning three columns brings the header to 5 + 3 = 8 cells, matching the eight
			// cells written per data row.
			pdfDoc.AddToCell2(subTable, 1, 3);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteBillSectionDetailed(PDFGenerate pdfDoc, PdfWriterDialog.GlobalCache cache, string xzp, string qdbj)
		{
			Section section = pdfDoc.CreateSection(Resources.ResourceStrings.GetString(46680), 1, cache.chap);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 18f, 1);
			pdfDoc.AddInSection(pdfDoc.CreateParagraph(1, Resources.ResourceStrings.GetString(46680)), section);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
			Phrase ph = pdfDoc.CreatePhrase(Resources.ResourceStrings.GetString(2432));
			// The project name and code are joined between two resource fragments to form the line
			// under the title.
			Chunk chunk = pdfDoc.CreateChunk(cache.strDwgcMC + Resources.ResourceStrings.GetString(2446) + cache.strDwgcBH + Resources.ResourceStrings.GetString(2452));
			pdfDoc.AddInSection(pdfDoc.AddChunk(ph, chunk), section);
			PdfPTable table = BillReportBuilder.CreateDetailedHeaderTable(pdfDoc);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
			// The counter numbers the rows from 1. The two totals start at zero, so an empty
			// result still yields a summary row of zeros.
			int rowNumber = 1;
			string priceQuery = "";
			double totalAmount = 0.0;
			double totalUnitPrice = 0.0;
			// Fetches the bill rows for the escaped project code; each row yields one table row
			// below.
			DataTable ds = DataAccess.DataQueries.GetDataTable(cache, Resources.ResourceStrings.GetString(263074) + EscapeSql(cache.strDwgcBH) + Resources.ResourceStrings.GetString(263158));
			foreach (DataRow dataRow in ds.Rows)
			{
				string qdbm = dataRow[Resources.ResourceStrings.GetString(10592)].ToString();
				string qddl = dataRow[Resources.ResourceStrings.GetString(260838)].ToString();
				string jldw = dataRow[Resources.ResourceStrings.GetString(7464)].ToString();
				string gclmc = dataRow[Resources.ResourceStrings.GetString(35284)].ToString();
				// A database null converts to an empty string, which is swapped for a fallback
				// string before parsing. Any other text that is not a number under the current
				// culture makes double.Parse throw.
				double nums = double.Parse((dataRow[Resources.ResourceStrings.GetString(6952)].ToString() == "")?Resources.ResourceStrings.GetString(2552):dataRow[Resources.ResourceStrings.GetString(6952)].ToString());
				double prices = double.Parse((dataRow[Resources.ResourceStrings.GetString(6734)].ToString() == "")?Resources.ResourceStrings.GetString(2552):dataRow[Resources.ResourceStrings.GetString(6734)].ToString());
				pdfDoc.AddToCell2((rowNumber++).ToString());
				pdfDoc.AddToCell2(qdbm);
				pdfDoc.AddToCell2_Left(jldw, 1, 1);
				pdfDoc.AddToCell2(gclmc);
				// Quantities show four decimals here, e.g. 1.23456 becomes 1.2346. AwayFromZero
				// sends a price of 0.125 to 0.13 rather than 0.12.
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nums, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(prices, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The amount is computed from unrounded inputs: quantity 3 and price 0.125 give
				// 0.375, shown as 0.38, not 3 × 0.13 = 0.39.
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(prices * nums, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				priceQuery = "";
				// Only the query prefix differs between the branches; the project code, the qddl
				// value and the bill code fill the same slots in both.
				if (xzp == Resources.ResourceStrings.GetString(3372) && qdbj == Resources.ResourceStrings.GetString(3384))
				{
					priceQuery = string.Concat(new string[]
					{
						Resources.ResourceStrings.GetString(263212),
						EscapeSql(cache.strDwgcBH),
						Resources.ResourceStrings.GetString(260790),
						EscapeSql(qddl),
						Resources.ResourceStrings.GetString(263970),
						EscapeSql(qdbm),
						Resources.ResourceStrings.GetString(264000)
					});
				}
				else
				{
					priceQuery = string.Concat(new string[]
					{
						Resources.ResourceStrings.GetString(264066),
						EscapeSql(cache.strDwgcBH),
						Resources.ResourceStrings.GetString(260790),
						EscapeSql(qddl),
						Resources.ResourceStrings.GetString(263970),
						EscapeSql(qdbm),
						Resources.ResourceStrings.GetString(264000)
					});
				}
				DataTable priceTable = DataAccess.DataQueries.GetDataTable(cache, priceQuery);
				// With no matching price row, the unit price stays 0 and the row still gets its
				// eighth cell.
				double unitPrice = 0.0;
				if (priceTable.Rows.Count > 0)
				{
					unitPrice = double.Parse((priceTable.Rows[0][Resources.ResourceStrings.GetString(264810)].ToString()=="")?Resources.ResourceStrings.GetString(2552):priceTable.Rows[0][Resources.ResourceStrings.GetString(264810)].ToString());
				}
				// Unlike the other numeric cells, the unit price is written without rounding.
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(unitPrice.ToString()), 1, 1);
				// On this branch the total is replaced on every row by the first row of a query
				// that uses only the project code, so the last result stands. Otherwise the
				// unrounded amounts are summed.
				if (xzp == Resources.ResourceStrings.GetString(3372))
				{
					string cmdTxt = (Resources.ResourceStrings.GetString(264828) + EscapeSql(cache.strDwgcBH)) + Resources.ResourceStrings.GetString(264992);
					DataTable totalTable = DataAccess.DataQueries.GetDataTable(cache, cmdTxt);
					if (totalTable.Rows.Count > 0)
					{
						totalAmount = double.Parse((totalTable.Rows[0][Resources.ResourceStrings.GetString(19188)].ToString()=="")?Resources.ResourceStrings.GetString(2552):totalTable.Rows[0][Resources.ResourceStrings.GetString(19188)].ToString());
					}
				}
				else
				{
					totalAmount += prices * nums;
				}
				// The second summary figure is the plain sum of the per-row unit prices.
				totalUnitPrice += unitPrice;
			}
			// The label spans six columns, so with the two totals the summary row fills all eight.
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(10294), 1, 6);
			pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalUnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table enters the section only after every row is written, then the section is
			// closed onto a new page.
			pdfDoc.AddInSection(table, section);
			pdfDoc.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateStandardHeaderTable(PDFGenerate pdfDoc)
		{
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f, 1);
			float[] widths = new float[]
			{
				1f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfDoc.CreatePDFTable(8, widths);
			table.HeaderRows = 1;
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(2352));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(14618));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(260126));
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(14010));
			// Identical to the detailed header apart from this fifth column label.
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(14646));
			widths = new float[]
			{
				2f,
				2f,
				2f
			};
			PdfPTable subTable = pdfDoc.CreatePDFTable(widths);
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(2372), 1, 3));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(14674)));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(13606)));
			subTable.AddCell(pdfDoc.CreateCell2(Resources.ResourceStrings.GetString(260198)));
			pdfDoc.AddToCell2(subTable, 1, 3);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteBillSectionStandard(PDFGenerate pdfDoc, PdfWriterDialog.GlobalCache cache, string xzp, string qdbj)
		{
			Section section = pdfDoc.CreateSection(Resources.ResourceStrings.GetString(46680), 1, cache.chap);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 18f, 1);
			pdfDoc.AddInSection(pdfDoc.CreateParagraph(1, Resources.ResourceStrings.GetString(46680)), section);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
			Phrase ph = pdfDoc.CreatePhrase(Resources.ResourceStrings.GetString(2432));
			Chunk chunk = pdfDoc.CreateChunk(cache.strDwgcMC + Resources.ResourceStrings.GetString(2446) + cache.strDwgcBH + Resources.ResourceStrings.GetString(2452));
			pdfDoc.AddInSection(pdfDoc.AddChunk(ph, chunk), section);
			PdfPTable table = BillReportBuilder.CreateStandardHeaderTable(pdfDoc);
			pdfDoc.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
			// Same flow as the detailed writer; only the quantity precision and the two branch
			// conditions below differ.
			int rowNumber = 1;
			string priceQuery = "";
			double totalAmount = 0.0;
			double totalUnitPrice = 0.0;
			DataTable ds = DataAccess.DataQueries.GetDataTable(cache, Resources.ResourceStrings.GetString(263074) + EscapeSql(cache.strDwgcBH) + Resources.ResourceStrings.GetString(263158));
			foreach (DataRow dataRow in ds.Rows)
			{
				string qdbm = dataRow[Resources.ResourceStrings.GetString(10592)].ToString();
				string qddl = dataRow[Resources.ResourceStrings.GetString(260838)].ToString();
				string jldw = dataRow[Resources.ResourceStrings.GetString(7464)].ToString();
				string gclmc = dataRow[Resources.ResourceStrings.GetString(35284)].ToString();
				double nums = double.Parse((dataRow[Resources.ResourceStrings.GetString(6952)].ToString() == "")?Resources.ResourceStrings.GetString(2552):dataRow[Resources.ResourceStrings.GetString(6952)].ToString());
				double prices = double.Parse((dataRow[Resources.ResourceStrings.GetString(6734)].ToString() == "")?Resources.ResourceStrings.GetString(2552):dataRow[Resources.ResourceStrings.GetString(6734)].ToString());
				pdfDoc.AddToCell2((rowNumber++).ToString());
				pdfDoc.AddToCell2(qdbm);
				pdfDoc.AddToCell2_Left(jldw, 1, 1);
				pdfDoc.AddToCell2(gclmc);
				// Quantities show three decimals here, e.g. 1.23456 becomes 1.235.
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nums, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(prices, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(prices * nums, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				priceQuery = "";
				// The price query prefix depends on qdbj alone, with no test of xzp.
				if (qdbj == Resources.ResourceStrings.GetString(3384))
				{
					priceQuery = string.Concat(new string[]
					{
						Resources.ResourceStrings.GetString(263212),
						EscapeSql(cache.strDwgcBH),
						Resources.ResourceStrings.GetString(260790),
						EscapeSql(qddl),
						Resources.ResourceStrings.GetString(263970),
						EscapeSql(qdbm),
						Resources.ResourceStrings.GetString(264000)
					});
				}
				else
				{
					priceQuery = string.Concat(new string[]
					{
						Resources.ResourceStrings.GetString(264066),
						EscapeSql(cache.strDwgcBH),
						Resources.ResourceStrings.GetString(260790),
						EscapeSql(qddl),
						Resources.ResourceStrings.GetString(263970),
						EscapeSql(qdbm),
						Resources.ResourceStrings.GetString(264000)
					});
				}
				DataTable priceTable = DataAccess.DataQueries.GetDataTable(cache, priceQuery);
				double unitPrice = 0.0;
				if (priceTable.Rows.Count > 0)
				{
					unitPrice = double.Parse((priceTable.Rows[0][Resources.ResourceStrings.GetString(264810)].ToString()=="")?Resources.ResourceStrings.GetString(2552):priceTable.Rows[0][Resources.ResourceStrings.GetString(264810)].ToString());
				}
				pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(unitPrice.ToString()), 1, 1);
				// The total query is chosen by comparing xzp with a different resource string than
				// the detailed writer uses; otherwise amounts accumulate as before.
				if (xzp == Resources.ResourceStrings.GetString(7580))
				{
					string cmdTxt = (Resources.ResourceStrings.GetString(264828) + EscapeSql(cache.strDwgcBH))  + Resources.ResourceStrings.GetString(264992);
					DataTable totalTable = DataAccess.DataQueries.GetDataTable(cache, cmdTxt);
					if (totalTable.Rows.Count > 0)
					{
						totalAmount = double.Parse((totalTable.Rows[0][Resources.ResourceStrings.GetString(19188)].ToString()=="")?Resources.ResourceStrings.GetString(2552):totalTable.Rows[0][Resources.ResourceStrings.GetString(19188)].ToString());
					}
				}
				else
				{
					totalAmount += prices * nums;
				}
				totalUnitPrice += unitPrice;
			}
			pdfDoc.AddToCell2(Resources.ResourceStrings.GetString(10294), 1, 6);
			pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfDoc.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalUnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfDoc.AddInSection(table, section);
			pdfDoc.NewSectionPage(section);
		}
	}
}
