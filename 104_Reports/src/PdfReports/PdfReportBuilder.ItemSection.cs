/*
 * Writes one item section of a PDF report into the given Section. It first adds a two-column block
 * with the project name, project code, the caller's value and the amount d2. It then builds a
 * twelve-column item table, fills it with one numbered row per record returned by a query on key
 * and o.strDwgcBH, and adds that table after the block. The cell calls never name a table, so they
 * rely on the table from the most recent CreatePDFTable call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using Alvorio.ZTB.Core;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using log4net;
using Alvorio.PingBiao.QingBiao.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports
{
	public partial class PdfReportBuilder
	{



		/// <summary>
		/// Creates the item table and writes its twelve header cells, which must match the twelve
		/// cells each data row adds in WriteItemSection. Setting HeaderRows to 1 makes iTextSharp
		/// repeat this first row when the table breaks across pages.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTable(PDFGenerate ppp)
		{
			ppp.SetFont(StringTable.Get(2080), 9f, 1);
			float[] array = new float[]
			{
				1f,
				2f,
				5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f,
				1.5f
			};
			PdfPTable pdfPTable = ppp.CreatePDFTable(12, array);
			pdfPTable.HeaderRows = 1;
			ppp.AddToCell2(StringTable.Get(2088));
			ppp.AddToCell2(StringTable.Get(10260));
			ppp.AddToCell2(StringTable.Get(12252));
			ppp.AddToCell2(StringTable.Get(7840));
			ppp.AddToCell2(StringTable.Get(7848));
			ppp.AddToCell2(StringTable.Get(10296));
			ppp.AddToCell2(StringTable.Get(10306));
			ppp.AddToCell2(StringTable.Get(10316));
			ppp.AddToCell2(StringTable.Get(10326));
			ppp.AddToCell2(StringTable.Get(10336));
			ppp.AddToCell2(StringTable.Get(18010));
			ppp.AddToCell2(StringTable.Get(4314));
			return pdfPTable;
		}

		/// <summary>
		/// Doubles single quotes so text can sit inside a quoted literal in the concatenated query.
		/// A null input becomes an empty string.
		/// </summary>
		private static string EscapeSql(string text)
		{
			return (text ?? "").Replace("'", "''");
		}



		/// 货物明细表构造
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemSection(PDFGenerate i,ElvaLio.GlobalCache o, string key, string value, string key2, decimal d, decimal d2, Section PPP)
		{
			int num = 1;
			i.SetFont(StringTable.Get(2080), 9f);
			float[] widths = new float[]
			{
				5f,
				2f
			};
			PdfPTable pdfPTable = i.CreatePDFTable(2, widths);
			i.AddToCell2_NoBoard_Left(StringTable.Get(2144) + o.strDwgcMC + StringTable.Get(2158) + o.strDwgcBH + StringTable.Get(2164));
			i.AddToCell2_NoBoard_Left(StringTable.Get(156596) + value);
			// This blank fills the left cell of the second row, so the d2 amount lands in the
			// right column under the value.
			i.AddToCell2_NoBoard_Left("");
			i.AddToCell2_NoBoard_Left(StringTable.Get(156610) + PDFGenerate.ConvertJE(Math.Round(d2, 2).ToString()));
			i.AddInSection(pdfPTable, PPP);
			pdfPTable = CreateItemTable(i);
			// The header cells were written with the three-argument SetFont, so the two-argument
			// form is set again before any data rows are written.
			i.SetFont(StringTable.Get(2080), 9f);
			DataTable dataTable = ReportDataAccess.GetDataTable(o, StringTable.Get(158384) + EscapeSql(key) + StringTable.Get(158460) + EscapeSql(o.strDwgcBH) + StringTable.Get(10622));
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string text = Convert.ToString(dataRow[StringTable.Get(15646)]);
				string text2 = Convert.ToString(dataRow[StringTable.Get(3710)]);
				string text3 = Convert.ToString(dataRow[StringTable.Get(9698)]);
				// Convert.ToString turns a DBNull into an empty string, so a null cell and a blank
				// cell both take StringTable entry 148 in place of the stored value.
				decimal d3 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(9706)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(9706)]);
				decimal d4 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(10356)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(10356)]);
				decimal d5 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(10366)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(10366)]);
				decimal d6 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(10376)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(10376)]);
				decimal d7 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(10386)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(10386)]);
				decimal d8 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(10396)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(10396)]);
				decimal d9 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(24908)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(24908)]);
				decimal d10 = Convert.ToDecimal((Convert.ToString(dataRow[StringTable.Get(9714)]) == "") ? StringTable.Get(148) : dataRow[StringTable.Get(9714)]);
				decimal d11;
				// A zero in d3 would be a divisor below, so every derived figure is set to zero
				// instead, while d3 itself still prints as 0.
				if (d3 == 0m)
				{
					d4 = 0m;
					d5 = 0m;
					d6 = 0m;
					d7 = 0m;
					d8 = 0m;
					d9 = 0m;
					d11 = 0m;
				}
				else
				{
					// Each figure is rescaled by d / d3. For example, with d3 = 200, d = 150 and
					// d4 = 40, the result is 40 * 150 / 200 = 30. The d11 figure is d10 scaled the
					// same way.
					d4 = d4 * d / d3;
					d5 = d5 * d / d3;
					d6 = d6 * d / d3;
					d7 = d7 * d / d3;
					d8 = d8 * d / d3;
					d9 = d9 * d / d3;
					d11 = d10 * d / d3;
				}
				i.AddToCell2(num.ToString());
				i.AddToCell2(text);
				i.AddToCell2_Left(text2, 1, 1);
				i.AddToCell2(text3);
				// Values are rounded to two places only when printed, so the unrounded scaled
				// figures are used in the division.
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d5, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d6, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d7, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d8, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d9, 2).ToString()), 1, 1);
				i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d11, 2).ToString()), 1, 1);
				num++;
			}
			i.AddInSection(pdfPTable, PPP);
		}    }
}
