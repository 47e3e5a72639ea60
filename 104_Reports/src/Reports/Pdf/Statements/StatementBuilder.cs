/*
 * Builds one PDF section holding a priced quantity table for the unit project described by g.
 * WriteStatementSection creates the section and its title, takes the eleven-column header from
 * CreateHeaderTable, then queries Doc_DE for rows of type 2 and, under each, their child items of
 * type 5. For every child item it writes the item row, then its entries from dic_DE, then matching
 * rows from the two material lists, then a subtotal row. Cells are appended one at a time through
 * pdf, so every row writes exactly eleven cells, and the filled table joins the section only at
 * the end.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Data.SQLite;
using PdfWriterDialog;
using DataAccess;
using StringResources;

namespace Reports.Pdf.Statements
{
	class StatementBuilder
	{
		/// <summary>
		/// Format text passed with code, name and unit cells; it is looked up from StringTable by
		/// index once, when the type loads.
		/// </summary>
		private static readonly string CellFormat = StringTable.SHhuG63R74(6770);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			// The font set on pdf carries over to later cells, so this bold header font stays in
			// effect until WriteStatementSection sets the regular font again after this returns.
			pdf.SetFont("宋体", 9, Font.BOLD);
			float[] widths = { 1, 3, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable Table1 = pdf.CreatePDFTable(11, widths);
			// Marks the first row as a header row, which iTextSharp repeats on each page the table
			// spans.
			Table1.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("项目编码");
			pdf.AddToCell2("项目名称");
			pdf.AddToCell2("单位");
			pdf.AddToCell2("综合单价(元)");
			// The nested table takes five of the eleven columns, so the header row adds up to
			// eleven: five single cells, this block, and the last cell.
			float[] widths1 = { 2, 2, 2, 2, 2 };
			PdfPTable Table2 = pdf.CreatePDFTable(widths1);
			Table2.AddCell(pdf.CreateCell2("综合合价(元)", 1, 5));
			Table2.AddCell(pdf.CreateCell2("总价以下"));
			Table2.AddCell(pdf.CreateCell2("人工费"));
			Table2.AddCell(pdf.CreateCell2("机械费"));
			Table2.AddCell(pdf.CreateCell2("管理费"));
			Table2.AddCell(pdf.CreateCell2("利润"));
			pdf.AddToCell2(Table2, 1, 5);
			pdf.AddToCell2("暂估单价");
			return Table1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static List<Entity_De> GetDeList(Dictionary<string, List<Entity_De>> dic_DE, string id)
		{
			// A missing id gives a new empty list, so the caller's loop just runs zero times.
			if (dic_DE.ContainsKey(id)) return dic_DE[id]; else return new List<Entity_De>();
		}

		private static string EscapeSql(string value)
		{
			// Doubling single quotes keeps the value inside its quoted SQL literal; null passes
			// through, and concatenating null yields an empty literal.
			return value == null ? null : value.Replace("'", "''");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteStatementSection(PDFGenerate pdf, GlobalCache g, string strStyle, string strPriceMode, Dictionary<string, List<Entity_De>> dic_DE, List<Entity_Clb> lstClbGZ, List<Entity_Clb> lstClbNotGZ)
		{
			Section Section_BQ = pdf.CreateSection("工程量清单项目计价表", 1, g.chap);
			pdf.SetFont("宋体", 18, Font.BOLD);
			pdf.AddInSection(pdf.CreateParagraph(1, "工程量清单项目计价表"), Section_BQ);
			pdf.SetFont("宋体", 9);
			Phrase p = pdf.CreatePhrase("标段：");
			Chunk c = pdf.CreateChunk(g.strDwgcMC + "(" + g.strDwgcBH + ")");
			pdf.AddInSection(pdf.AddChunk(p, c), Section_BQ);
			PdfPTable Table1 = CreateHeaderTable(pdf);
			pdf.SetFont("宋体", 9);
			// The counter is not reset per outer row, so numbering runs through the whole section.
			int i_list_no = 1;
			string strTreeID;
			decimal decSumNumber;
			decSumNumber = 0;
			decimal decSumPriceS;
			decSumPriceS = 0;
			decimal decSumPriceRGF;
			decSumPriceRGF = 0;
			decimal decSumPriceCLF;
			decSumPriceCLF = 0;
			// Rows are ordered by Layer_Level then Layer_No; with no matching rows the table holds
			// only its header.
			DataTable dt_DE = ReportQueries.GetDataTable(g, "SELECT * FROM Doc_DE WHERE bFlag = 1 AND DWGC_ID = '" + EscapeSql(g.strDwgcBH) + "' AND dtype = 2 ORDER BY Layer_Level, Layer_No;");
			if (dt_DE.Rows.Count > 0)
			{
				foreach (DataRow dr_JS in dt_DE.Rows)
				{
					strTreeID = dr_JS["ID"].ToString();
					// Child items of type 5 are found by Layer_Pid equal to the current outer
					// row's ID.
					DataTable dt_De_QD = ReportQueries.GetDataTable(g, "SELECT * FROM Doc_DE WHERE bFlag = 1 AND Layer_Pid = '" + EscapeSql(strTreeID) + "' AND dtype = 5 ORDER BY Layer_Level, Layer_No;");
					foreach (DataRow dr in dt_De_QD.Rows)
					{
						strTreeID = dr["ID"].ToString();
						// Database nulls turn into empty strings and are read as 0; any other
						// non-numeric text makes Convert.ToDecimal throw.
						decSumNumber = Convert.ToDecimal(dr["projectnum"].ToString() == "" ? "0" : dr["projectnum"].ToString());
						decSumPriceRGF = Convert.ToDecimal(dr["RGFjs"].ToString() == "" ? "0" : dr["RGFjs"].ToString());
						decSumPriceCLF = Convert.ToDecimal(dr["CLFjs"].ToString() == "" ? "0" : dr["CLFjs"].ToString());
						decSumPriceS = Convert.ToDecimal(dr["GLFjs"].ToString() == "" ? "0" : dr["GLFjs"].ToString());
						pdf.AddToCell2((i_list_no++).ToString());
						pdf.AddToCell2(dr["Code"].ToString(), 1, CellFormat, 1, 1);
						pdf.AddToCell2(dr["Name"].ToString(), 0, CellFormat, 1, 1);
						pdf.AddToCell2(dr["Unit"].ToString(), 1, CellFormat, 1, 1);
						pdf.AddToCell2("");
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr["PriceZH"].ToString()), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr["PriceRGF"].ToString()), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr["PriceCLF"].ToString()), 1, 1);
						pdf.AddToCell2_Right("", 1, 1);
						// This column shows CLFjs plus GLFjs rounded to two places, e.g. 10.005 +
						// 2 gives 12.01 with away-from-zero rounding.
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumPriceCLF + decSumPriceS, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr["PriceZG"].ToString()), 1, 1);
						decimal decSumPriceDE;
						decSumPriceDE = 0;
						decimal decDePriceRGF;
						decDePriceRGF = 0;
						decimal decDePriceCLF;
						decDePriceCLF = 0;
						decimal decDePriceJXF;
						decDePriceJXF = 0;
						List<Entity_De> lstDe = GetDeList(dic_DE, strTreeID);
						foreach (Entity_De entDe in lstDe)
						{
							// Only entries flagged "1" produce rows; each writes eleven cells.
							if (entDe.bFlag == "1")
							{
								decSumPriceDE = entDe.Number;
								if (decSumNumber != 0)
								{
									// Converts the entry's total to a quantity per item unit:
									// Number 12 with projectnum 4 gives 3, and Rgf_C 50 then shows
									// 150.00; a zero projectnum gives 0 instead of a division
									// error.
									decSumPriceDE /= decSumNumber;
								}
								else
								{
									decSumPriceDE = 0;
								}
								decDePriceRGF = entDe.Rgf_C;
								decDePriceCLF = entDe.Clf_C;
								decDePriceJXF = entDe.Jxf_C;
								pdf.AddToCell2("");
								pdf.AddToCell2(entDe.Code, 1, CellFormat, 1, 1);
								pdf.AddToCell2(entDe.Name, 0, CellFormat, 1, 1);
								pdf.AddToCell2(entDe.Unit, 1, CellFormat, 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumPriceDE, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decDePriceRGF * decSumPriceDE, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decDePriceCLF * decSumPriceDE, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decDePriceJXF * decSumPriceDE, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
								pdf.AddToCell2("");
								pdf.AddToCell2("");
								pdf.AddToCell2("");
							}
						}
						decimal decSumHJ;
						decSumHJ = 0;
						// Rows marked "(工)" are written only when the item's RGFjs is non-zero.
						if (decSumPriceRGF != 0)
						{
							foreach (Entity_Clb entClbGZ in lstClbGZ)
							{
								if (entClbGZ.bFlag == "1")
								{
									if (entClbGZ.TreeID == strTreeID)
									{
										decimal decSumNum;
										decSumNum = 0;
										decimal decSumPrice;
										decSumPrice = 0;
										// Mode "2" uses Price_notax_sc; any other value, null
										// included, uses Price_S.
										if (strPriceMode == "2")
										{
											decSumNum = entClbGZ.Number_xh;
											decSumPrice = entClbGZ.Price_notax_sc;
											// Each amount is rounded to two places before it is
											// summed, so the subtotal equals the sum of the shown
											// amounts.
											decSumHJ += Math.Round(decSumPrice * decSumNum, 2, MidpointRounding.AwayFromZero);
										}
										else
										{
											decSumNum = entClbGZ.Number_xh;
											decSumPrice = entClbGZ.Price_S;
											decSumHJ += Math.Round(decSumPrice * decSumNum, 2, MidpointRounding.AwayFromZero);
										}
										pdf.AddToCell2("");
										pdf.AddToCell2(entClbGZ.Code + "(工)", 1, CellFormat, 1, 1);
										pdf.AddToCell2(entClbGZ.jcName, 0, CellFormat, 1, 1);
										pdf.AddToCell2(entClbGZ.jcUnit, 1, CellFormat, 1, 1);
										pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumNum, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
										pdf.AddToCell2("");
										pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumPrice * decSumNum, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
										pdf.AddToCell2("");
										pdf.AddToCell2("");
										pdf.AddToCell2("");
										pdf.AddToCell2("");
									}
								}
							}
						}
						// These rows need bFlag "2", are not gated by RGFjs and are not added to
						// decSumHJ.
						foreach (Entity_Clb entClbNotGZ in lstClbNotGZ)
						{
							if (entClbNotGZ.bFlag == "2")
							{
								if (entClbNotGZ.TreeID == strTreeID)
								{
									decimal decSumNum;
									decimal decSumPrice;
									if (strPriceMode == "2")
									{
										decSumNum = entClbNotGZ.Number_xh;
										decSumPrice = entClbNotGZ.Price_notax_sc;
									}
									else
									{
										decSumNum = entClbNotGZ.Number_xh;
										decSumPrice = entClbNotGZ.Price_S;
									}
									pdf.AddToCell2("");
									pdf.AddToCell2(entClbNotGZ.Code, 1, CellFormat, 1, 1);
									pdf.AddToCell2(entClbNotGZ.jcName, 0, CellFormat, 1, 1);
									pdf.AddToCell2(entClbNotGZ.jcUnit, 1, CellFormat, 1, 1);
									pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumNum, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
									pdf.AddToCell2("");
									pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumPrice * decSumNum, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
									pdf.AddToCell2("");
									pdf.AddToCell2("");
									pdf.AddToCell2("");
									pdf.AddToCell2("");
								}
							}
						}
						// The subtotal row shows only decSumHJ, in the same column as the material
						// amounts above it.
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2_Left("小计", 1, 1);
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decSumHJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2("");
					}
				}
			}

			// The table is added only after every row is filled, then the section is placed on a
			// new page.
			pdf.AddInSection(Table1, Section_BQ);
			pdf.NewSectionPage(Section_BQ);
		}
	}
}
