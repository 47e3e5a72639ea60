/*
 * Builds one PDF report section from database rows for the record keyed by s.strDwgcBH. The
 * section gets a title, a label phrase with two cache values, and an eleven-column table whose
 * header includes a nested five-column block. Three queries fill the table: rows from the first
 * add mostly blank lines, rows from the second add full numeric lines, and each second-query row
 * runs a third query for indented detail lines beneath it. Cell calls take no table argument and
 * rely on state held in o, so each SetFont must come before the cells it styles.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.ZTB.Core;
using StringResources;

namespace PdfReports5
{
	internal class ReportBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringLookup.GetString(48), 10f, 1);
			float[] array = new float[]
			{
				2f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(11, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringLookup.GetString(7164));
			o.AddToCell2(StringLookup.GetString(6390));
			o.AddToCell2(StringLookup.GetString(4128));
			o.AddToCell2(StringLookup.GetString(470));
			o.AddToCell2(StringLookup.GetString(6408));
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			// The nested table's first cell spans all five of its columns as a title line, and the
			// next five cells fill the line below it.
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(6426), 1, 5));
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(5736)));
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(5746)));
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(5756)));
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(5766)));
			pdfPTable2.AddCell(o.CreateCell2(StringLookup.GetString(2114)));
			o.AddToCell2(pdfPTable2, 1, 5);
			o.AddToCell2(StringLookup.GetString(2326));
			return pdfPTable;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, so a'b
		/// becomes a''b. Null passes through, and concatenating null into the query adds nothing.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BuildReport(PDFGenerate o, PdfWriterDialog.GlobalCache s)
		{
			iTextSharp.text.Section section = o.CreateSection(StringLookup.GetString(7172), 1, s.chap);
			o.SetFont(StringLookup.GetString(220), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringLookup.GetString(6458)), section);
			// The label is bold at 12pt, and the chunk after it uses a different font without a
			// style argument, so both appear on one line in two styles.
			o.SetFont(StringLookup.GetString(220), 12f, 1);
			iTextSharp.text.Phrase phrase = o.CreatePhrase(StringLookup.GetString(242));
			o.SetFont(StringLookup.GetString(2252), 12f);
			iTextSharp.text.Chunk chunk = o.CreateChunk(s.strDwgcMC + StringLookup.GetString(2420) + s.strDwgcBH + StringLookup.GetString(2426));
			o.AddInSection(o.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = ReportBuilder.CreateHeaderTable(o);
			// Switches from the bold header font to the body font before any data cells are added.
			o.SetFont(StringLookup.GetString(48), 10f);
			DataTable dataTable = DataQueryService.GetDataTable(s, StringLookup.GetString(7214) + EscapeSql(s.strDwgcBH) + StringLookup.GetString(6174));
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string text = dataRow[StringLookup.GetString(486)].ToString();
				string text2 = dataRow[StringLookup.GetString(494)].ToString();
				// A DBNull field gives "" from ToString(), so a fixed lookup string replaces it
				// before Convert.ToDecimal, which parses strings using the current culture.
				decimal d = Convert.ToDecimal((dataRow[StringLookup.GetString(6230)].ToString() == "") ? StringLookup.GetString(510) : dataRow[StringLookup.GetString(6230)]);
				o.AddToCell2(text);
				o.AddToCell2_Left(text2, 1, 1);
				// Each first-query row writes three text cells, then eight right-aligned cells,
				// the first holding fixed text and the other seven empty. This keeps the row at
				// the full eleven cells so later rows stay aligned.
				o.AddToCell2(StringLookup.GetString(6546));
				o.AddToCell2_Right(StringLookup.GetString(3074), 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
				o.AddToCell2_Right("", 1, 1);
			}
			DataTable dataTable2 = DataQueryService.GetDataTable(s, StringLookup.GetString(7282) + EscapeSql(s.strDwgcBH) + StringLookup.GetString(6174));
			foreach (object obj2 in dataTable2.Rows)
			{
				DataRow dataRow2 = (DataRow)obj2;
				string text = dataRow2[StringLookup.GetString(486)].ToString();
				string text3 = dataRow2[StringLookup.GetString(7350)].ToString();
				string text4 = dataRow2[StringLookup.GetString(394)].ToString();
				string text2 = dataRow2[StringLookup.GetString(494)].ToString();
				// The second query's numeric columns use the same empty-to-lookup substitution, so
				// an empty field never reaches Convert.ToDecimal as "".
				decimal value = Convert.ToDecimal((dataRow2[StringLookup.GetString(402)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(402)]);
				decimal d = Convert.ToDecimal((dataRow2[StringLookup.GetString(6230)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(6230)]);
				decimal value2 = Convert.ToDecimal((dataRow2[StringLookup.GetString(5788)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(5788)]);
				decimal value3 = Convert.ToDecimal((dataRow2[StringLookup.GetString(5798)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(5798)]);
				decimal value4 = Convert.ToDecimal((dataRow2[StringLookup.GetString(5808)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(5808)]);
				decimal value5 = Convert.ToDecimal((dataRow2[StringLookup.GetString(5818)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(5818)]);
				decimal value6 = Convert.ToDecimal((dataRow2[StringLookup.GetString(2164)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(2164)]);
				decimal value7 = Convert.ToDecimal((dataRow2[StringLookup.GetString(6552)].ToString() == "") ? StringLookup.GetString(510) : dataRow2[StringLookup.GetString(6552)]);
				o.AddToCell2(text);
				o.AddToCell2_Left(text2, 1, 1);
				o.AddToCell2(text4);
				// Decimal Math.Round uses banker's rounding by default, so 2.345 rounds to 2.34 at
				// two places. The first amount keeps three places, and the rest keep two.
				o.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(value, 3).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value2, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value3, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value4, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value5, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value6, 2).ToString()), 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value7, 2).ToString()), 1, 1);
				// The detail query is filtered by this row's value text3 and by strDwgcBH. It runs
				// once per second-query row, so n parent rows trigger n extra queries.
				DataTable dataTable3 = DataQueryService.GetDataTable(s, StringLookup.GetString(7366) + EscapeSql(text3) + StringLookup.GetString(7442) + EscapeSql(s.strDwgcBH) + StringLookup.GetString(6174));
				foreach (object obj3 in dataTable3.Rows)
				{
					DataRow dataRow3 = (DataRow)obj3;
					string text5 = dataRow3[StringLookup.GetString(7468)].ToString();
					// Reusing the parent's variables is harmless because the parent row's cells
					// are already written.
					text4 = dataRow3[StringLookup.GetString(394)].ToString();
					text2 = dataRow3[StringLookup.GetString(494)].ToString();
					value = Convert.ToDecimal((dataRow3[StringLookup.GetString(402)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(402)]);
					// Detail rows read the fifth and last amounts from different columns than
					// their parent row (410 and 418 in place of 6230 and 6552). The other amounts
					// come from the same columns.
					d = Convert.ToDecimal((dataRow3[StringLookup.GetString(410)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(410)]);
					value2 = Convert.ToDecimal((dataRow3[StringLookup.GetString(5788)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(5788)]);
					value3 = Convert.ToDecimal((dataRow3[StringLookup.GetString(5798)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(5798)]);
					value4 = Convert.ToDecimal((dataRow3[StringLookup.GetString(5808)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(5808)]);
					value5 = Convert.ToDecimal((dataRow3[StringLookup.GetString(5818)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(5818)]);
					value6 = Convert.ToDecimal((dataRow3[StringLookup.GetString(2164)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(2164)]);
					value7 = Convert.ToDecimal((dataRow3[StringLookup.GetString(418)].ToString() == "") ? StringLookup.GetString(510) : dataRow3[StringLookup.GetString(418)]);
					// An empty first cell sets detail lines apart from their parent row and keeps
					// each line at eleven cells.
					o.AddToCell2("");
					o.AddToCell2_Left(text2, 1, 1);
					o.AddToCell2(text4);
					o.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(value, 3).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value2, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value3, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value4, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value5, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value6, 2).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value7, 2).ToString()), 1, 1);
				}
			}
			// The table joins the section only after every row has been added, so all three query
			// loops must finish first.
			o.AddInSection(pdfPTable, section);
			o.NewSectionPage(section);
		}
	}
}
