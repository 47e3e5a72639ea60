/*
 * Builds a PDF chapter that counts filings per unit and appends it to the document held by a
 * PDFGenerate. Each public writer sets fonts, writes a title and the report start value from the
 * GlobalCache, and gets a header table from its private helper. It then fills one row per unit
 * from nested database queries and ends with a totals row. Cell calls take no table argument, so
 * cells land in call order, and the header helper must run before any data cell.
 * WriteSummaryChapter and WriteDetailChapter, with their helpers, run the same queries and produce
 * the same layout.
 */
using DataAccess;
using Alvorio.PingBiao.Core;
using Alvorio.PingBiao.DbManager;
using Alvorio.ZTB.BE;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Vo41rWKmDesrjSAKjT
{
	/// <summary>
	/// Holds only static methods; callers pass the shared PDFGenerate and GlobalCache to each.
	/// </summary>
	internal class FilingSummaryReport
	{
		/// <summary>
		/// Sets the header font and builds a six-column table whose first row is the header;
		/// HeaderRows = 1 makes iTextSharp repeat that row on each page the table spans. The font
		/// set here stays in effect, so callers reset it after this returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(PDFGenerate pdf)
		{
			pdf.SetFont(BaseFont.ChineseSimple, 9f, 1);
			float[] widths = new float[6]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("单位名称");
			pdf.AddToCell2("受理总数");
			widths = new float[3]
			{
				2f,
				2f,
				2f
			};
			// Its three equal widths mirror the last three 2f widths of the outer table, so the
			// grouped caption sits over the three count columns.
			iTextSharp.text.pdf.PdfPTable subTable = pdf.CreatePDFTable(widths);
			subTable.AddCell(pdf.CreateCell2("总量情况", 1, 3));
			subTable.AddCell(pdf.CreateCell2("向省政采网反馈成功数量"));
			subTable.AddCell(pdf.CreateCell2("其中备案成功"));
			subTable.AddCell(pdf.CreateCell2("向省平台报名数量"));
			// With the three plain header cells before it, this sub-table fills out the six
			// columns of the header row.
			pdf.AddToCell2(subTable, 1, 3);
			return table;
		}

		/// <summary>
		/// Issues one unit query, then one flow query per unit and one publish query per flow, so
		/// run time grows with the number of flows. With no matching units, the table holds only
		/// the header and a totals row of zeros.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter(PDFGenerate pdf, GlobalCache globalCache)
		{
			iTextSharp.text.Chapter chapter = pdf.CreateChapter("备案总量情况统计");
			pdf.SetFont(BaseFont.ChineseSimple, 18f, 1);
			pdf.AddInChapter(pdf.CreateParagraph(1, "备案总量情况统计"), chapter);
			pdf.SetFont(BaseFont.ChineseSimple, 9f);
			iTextSharp.text.Phrase text = pdf.CreatePhrase("报表时间区间：");
			// Only the tmBegin cache value is printed after the period label.
			iTextSharp.text.Chunk period = pdf.CreateChunk(DataQueries.GetCacheValue(globalCache, "tmBegin"));
			pdf.AddInChapter(pdf.AddChunk(text, period), chapter);
			iTextSharp.text.pdf.PdfPTable table = CreateSummaryTable(pdf);
			// Restores the body font after the header helper changed it.
			pdf.SetFont(BaseFont.ChineseSimple, 9f);
			int rowNumber = 1;
			// Report-wide sums; each unit adds its values once, after they are parsed.
			double totalType2 = 0.0;
			double totalType3 = 0.0;
			double totalType4 = 0.0;
			double totalState37 = 0.0;
			double totalState10 = 0.0;
			// Selects units under the 3101 prefix with SysState below 21 that are of type 2 or one
			// of two named WinNo values; ORDER BY WinNo fixes row order and numbering.
			DataTable unitTable = DataQueries.QueryTable(globalCache, "select * from Zhid_Unit where SysState<21 and WinNo like '3101%' and(UnitTypes = 2 or WinNo = '310100010000' or WinNo = '310100020000') ORDER BY WinNo");
			foreach (DataRow unitRow in unitTable.Rows)
			{
				string winNo = unitRow["WinNo"].ToString();
				string unitName = unitRow["UName"].ToString();
				// DBNull and empty fields turn into an empty string and are read as 0. Any other
				// non-numeric text makes double.Parse, which uses the current culture, throw and
				// abort the chapter.
				double unitType2 = double.Parse((unitRow["unit_type_number_2"].ToString() == "") ? "0" : unitRow["unit_type_number_2"].ToString());
				totalType2 += unitType2;
				double unitType3 = double.Parse((unitRow["unit_type_number_3"].ToString() == "") ? "0" : unitRow["unit_type_number_3"].ToString());
				totalType3 += unitType3;
				double unitType4 = double.Parse((unitRow["unit_type_number_4"].ToString() == "") ? "0" : unitRow["unit_type_number_4"].ToString());
				totalType4 += unitType4;
				double state37 = 0.0;
				double state10 = 0.0;
				// Doubled quotes keep winNo inside its SQL literal. The trailing % matches every
				// unit whose WinNo starts with this one, so a unit's counts include flows of units
				// numbered beneath it.
				DataTable flowTable = DataQueries.QueryTable(globalCache, "select * from Zhid_Flow where SysState!='Delete' and AuditState!='deleted' and ProprietorUnit in (select unitGuid from Zhid_Unit where WinNo like '" + winNo.Replace("'", "''") + "%') ORDER BY CreateTime");
				foreach (DataRow flowRow in flowTable.Rows)
				{
					string flowKey = flowRow["WinNo"].ToString();
					// Each flow's WinNo selects its publish rows through parent_type_id.
					DataTable publishTable = DataQueries.QueryTable(globalCache, "select * from ydzx_tz_publish_a6 where parent_type_id = '" + flowKey.Replace("'", "''") + "'");
					foreach (DataRow publishRow in publishTable.Rows)
					{
						// Only the exact project_state values 37-1 and 10-1 count, and both add
						// the row's unit_type_number_2. For example, a 37-1 row with 3 and a 10-1
						// row with 2 give state37 3, state10 2, and 5 in the unit's row.
						if (publishRow["project_state"].ToString() == "37-1")
						{
							state37 += double.Parse((publishRow["unit_type_number_2"].ToString() == "") ? "0" : publishRow["unit_type_number_2"].ToString());
						}
						if (publishRow["project_state"].ToString() == "10-1")
						{
							state10 += double.Parse((publishRow["unit_type_number_2"].ToString() == "") ? "0" : publishRow["unit_type_number_2"].ToString());
						}
					}
				}
				totalState37 += state37;
				totalState10 += state10;
				// Six cells in header order: sequence, name, unit_type_number_2, the 37-1 plus
				// 10-1 sum, unit_type_number_3, unit_type_number_4.
				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2_Left(unitName, 1, 1);
				// Rounds to two places with ties away from zero, so 1.125 becomes 1.13, before
				// ConvertJE formats the text.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(state37 + state10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				rowNumber++;
			}
			// The label is given 1, 2 so that, with the four totals after it, the row fills the
			// six columns.
			pdf.AddToCell2("汇总", 1, 2);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalState37 + totalState10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table goes into the chapter only after every row is added, and the chapter is
			// added last, starting on a new page.
			pdf.AddInChapter(table, chapter);
			pdf.AddInChapter(chapter, newPage: true);
		}

		/// <summary>
		/// Builds the same header as CreateSummaryTable, cell for cell and width for width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateDetailTable(PDFGenerate pdf)
		{
			pdf.SetFont(BaseFont.ChineseSimple, 9f, 1);
			float[] widths = new float[6]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("单位名称");
			pdf.AddToCell2("受理总数");
			widths = new float[3]
			{
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable subTable = pdf.CreatePDFTable(widths);
			subTable.AddCell(pdf.CreateCell2("总量情况", 1, 3));
			subTable.AddCell(pdf.CreateCell2("向省政采网反馈成功数量"));
			subTable.AddCell(pdf.CreateCell2("其中备案成功"));
			subTable.AddCell(pdf.CreateCell2("向省平台报名数量"));
			pdf.AddToCell2(subTable, 1, 3);
			return table;
		}

		/// <summary>
		/// Same title, queries, sums and row layout as WriteSummaryChapter; only the name of the
		/// header helper it calls differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailChapter(PDFGenerate pdf, GlobalCache globalCache)
		{
			iTextSharp.text.Chapter chapter = pdf.CreateChapter("备案总量情况统计");
			pdf.SetFont(BaseFont.ChineseSimple, 18f, 1);
			pdf.AddInChapter(pdf.CreateParagraph(1, "备案总量情况统计"), chapter);
			pdf.SetFont(BaseFont.ChineseSimple, 9f);
			iTextSharp.text.Phrase text = pdf.CreatePhrase("报表时间区间：");
			iTextSharp.text.Chunk period = pdf.CreateChunk(DataQueries.GetCacheValue(globalCache, "tmBegin"));
			pdf.AddInChapter(pdf.AddChunk(text, period), chapter);
			iTextSharp.text.pdf.PdfPTable table = CreateDetailTable(pdf);
			pdf.SetFont(BaseFont.ChineseSimple, 9f);
			int rowNumber = 1;
			double totalType2 = 0.0;
			double totalType3 = 0.0;
			double totalType4 = 0.0;
			double totalState37 = 0.0;
			double totalState10 = 0.0;
			// Same unit filter and order as the summary chapter, so both chapters list the same
			// units with the same numbering.
			DataTable unitTable = DataQueries.QueryTable(globalCache, "select * from Zhid_Unit where SysState<21 and WinNo like '3101%' and(UnitTypes = 2 or WinNo = '310100010000' or WinNo = '310100020000') ORDER BY WinNo");
			foreach (DataRow unitRow in unitTable.Rows)
			{
				string winNo = unitRow["WinNo"].ToString();
				string unitName = unitRow["UName"].ToString();
				double unitType2 = double.Parse((unitRow["unit_type_number_2"].ToString() == "") ? "0" : unitRow["unit_type_number_2"].ToString());
				totalType2 += unitType2;
				double unitType3 = double.Parse((unitRow["unit_type_number_3"].ToString() == "") ? "0" : unitRow["unit_type_number_3"].ToString());
				totalType3 += unitType3;
				double unitType4 = double.Parse((unitRow["unit_type_number_4"].ToString() == "") ? "0" : unitRow["unit_type_number_4"].ToString());
				totalType4 += unitType4;
				double state37 = 0.0;
				double state10 = 0.0;
				// Prefix match on the escaped winNo pulls in flows of this unit and of every unit
				// whose WinNo starts with it.
				DataTable flowTable = DataQueries.QueryTable(globalCache, "select * from Zhid_Flow where SysState!='Delete' and AuditState!='deleted' and ProprietorUnit in (select unitGuid from Zhid_Unit where WinNo like '" + winNo.Replace("'", "''") + "%') ORDER BY CreateTime");
				foreach (DataRow flowRow in flowTable.Rows)
				{
					string flowKey = flowRow["WinNo"].ToString();
					DataTable publishTable = DataQueries.QueryTable(globalCache, "select * from ydzx_tz_publish_a6 where parent_type_id = '" + flowKey.Replace("'", "''") + "'");
					foreach (DataRow publishRow in publishTable.Rows)
					{
						// Only exact 37-1 and 10-1 states add their unit_type_number_2 here; rows
						// with other states are read but add nothing.
						if (publishRow["project_state"].ToString() == "37-1")
						{
							state37 += double.Parse((publishRow["unit_type_number_2"].ToString() == "") ? "0" : publishRow["unit_type_number_2"].ToString());
						}
						if (publishRow["project_state"].ToString() == "10-1")
						{
							state10 += double.Parse((publishRow["unit_type_number_2"].ToString() == "") ? "0" : publishRow["unit_type_number_2"].ToString());
						}
					}
				}
				totalState37 += state37;
				totalState10 += state10;
				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2_Left(unitName, 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(state37 + state10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitType4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				rowNumber++;
			}
			pdf.AddToCell2("汇总", 1, 2);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalState37 + totalState10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalType4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// Adding the finished table first and the chapter last keeps the whole chapter
			// together, starting on a new page.
			pdf.AddInChapter(table, chapter);
			pdf.AddInChapter(chapter, newPage: true);
		}
	}
}
