/*
 * For each row of a query keyed on the cache's code, writes a block of summary lines and a
 * twelve-column breakdown table into one shared section. WriteItemSection reads each row's codes,
 * name, amount and total and passes them to WriteItemDetails, which adds the summary table and
 * then the breakdown table to that section. Breakdown lines come from a second query keyed on both
 * codes. Their seven money columns are rescaled by the row's amount over each line's base amount.
 * The footer total is the value passed in, not a sum of the printed rows.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;

namespace PdfItemReports
{
  
    class ItemSummarySection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateItemTable(PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.Get(1404), 9f, 1);
			// There are twelve relative widths for the twelve header cells below; the name column
			// is widest, at 5 of 21.5 units.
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
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(12, array);
			// The header row repeats on each page, and the header font set above stays active
			// until the caller sets the body font.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(ResourceStrings.Get(1412));
			pdf.AddToCell2(ResourceStrings.Get(8442));
			pdf.AddToCell2(ResourceStrings.Get(10448));
			pdf.AddToCell2(ResourceStrings.Get(6592));
			pdf.AddToCell2(ResourceStrings.Get(6600));
			pdf.AddToCell2(ResourceStrings.Get(8478));
			pdf.AddToCell2(ResourceStrings.Get(8488));
			pdf.AddToCell2(ResourceStrings.Get(8498));
			pdf.AddToCell2(ResourceStrings.Get(8508));
			pdf.AddToCell2(ResourceStrings.Get(8518));
			pdf.AddToCell2(ResourceStrings.Get(13140));
			pdf.AddToCell2(ResourceStrings.Get(8602));
			return pdfPTable;
		}

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value fits inside a quoted SQL literal; null is
            // returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			string bdbh;
			double amount;
			double total;
			string dwgcbh;
			string sbdm;
			DataTable dataTable = ReportDataAccess.GetDataTable(cache, ResourceStrings.Get(152194) + EscapeSqlValue(cache.strDwgcBH) + ResourceStrings.Get(152526));
			iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.Get(63732), 1, cache.chap);
			pdf.SetFont(ResourceStrings.Get(1404), 18f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.Get(63732)), section);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				dwgcbh = dataRow[ResourceStrings.Get(9222)].ToString();
				bdbh = dataRow[ResourceStrings.Get(6670)].ToString();
				sbdm = dataRow[ResourceStrings.Get(1594)].ToString();
				// Blank amount and total fields fall back to a fixed string before double.Parse.
				amount = double.Parse((dataRow[ResourceStrings.Get(6678)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(6678)].ToString());
				total = double.Parse((dataRow[ResourceStrings.Get(8880)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8880)].ToString());
				WriteItemDetails(pdf, cache, dwgcbh, bdbh, sbdm, amount, total, section);
			}
			pdf.NewSectionPage(section);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemDetails(PDFGenerate pdf, ElvaLio.GlobalCache cache, string p_Dwgcbh, string p_Bdbh, string p_Sbdm, double p_Je, double p_JsTotal, iTextSharp.text.Section ctr)
		{
			int rowNumber = 1;
			pdf.SetFont(ResourceStrings.Get(1404), 9f);
			float[] array = new float[]
			{
				5f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(2, array);
			// The six borderless cells fill three rows of two, with the left column 5 units wide
			// and the right 2.
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(1508) + cache.strDwgcMC + ResourceStrings.Get(1522) + cache.strDwgcBH + ResourceStrings.Get(1528));
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(146076) + p_Bdbh.ToString());
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(146090) + p_Dwgcbh.ToString());
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(146104) + p_Je.ToString());
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(146118) + p_Sbdm);
			// Math.Round here uses its default midpoint mode, which rounds halves to even.
			pdf.AddToCell2_NoBoard_Left(ResourceStrings.Get(146132) + PDFGenerate.ConvertJE(Math.Round(p_JsTotal, 2).ToString()));
			pdf.AddInSection(pdfPTable, ctr);
			// The summary table was already added to the section, so reusing the variable starts
			// the breakdown table cleanly.
			pdfPTable = CreateItemTable(pdf);
			pdf.SetFont(ResourceStrings.Get(1404), 9f);
			DataTable dataTable = ReportDataAccess.GetDataTable(cache, ResourceStrings.Get(152284) + EscapeSqlValue(p_Dwgcbh) + ResourceStrings.Get(152360) + EscapeSqlValue(cache.strDwgcBH) + ResourceStrings.Get(8812));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				string itemCode = dataRow[ResourceStrings.Get(150088)].ToString();
				string itemName = dataRow[ResourceStrings.Get(1594)].ToString();
				string itemUnit = dataRow[ResourceStrings.Get(6670)].ToString();
				double baseAmount = double.Parse((dataRow[ResourceStrings.Get(6678)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(6678)].ToString());
				double amount1 = double.Parse((dataRow[ResourceStrings.Get(8538)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8538)].ToString());
				double amount2 = double.Parse((dataRow[ResourceStrings.Get(8548)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8548)].ToString());
				double amount3 = double.Parse((dataRow[ResourceStrings.Get(8558)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8558)].ToString());
				double amount4 = double.Parse((dataRow[ResourceStrings.Get(8568)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8568)].ToString());
				double amount5 = double.Parse((dataRow[ResourceStrings.Get(8578)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(8578)].ToString());
				double amount6 = double.Parse((dataRow[ResourceStrings.Get(20228)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(20228)].ToString());
				double amount7 = double.Parse((dataRow[ResourceStrings.Get(6686)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(6686)].ToString());
				// A zero base would divide by zero, so every money column is set to zero instead.
				if (baseAmount == 0.0)
				{
					amount1 = 0.0;
					amount2 = 0.0;
					amount3 = 0.0;
					amount4 = 0.0;
					amount5 = 0.0;
					amount6 = 0.0;
					amount7 = 0.0;
				}
				else
				{
					// Each money value is scaled by p_Je / baseAmount. With a base of 4, p_Je of
					// 10 and amount1 of 8, the cell shows 8 * 10 / 4 = 20.
					amount1 = amount1 * p_Je / baseAmount;
					amount2 = amount2 * p_Je / baseAmount;
					amount3 = amount3 * p_Je / baseAmount;
					amount4 = amount4 * p_Je / baseAmount;
					amount5 = amount5 * p_Je / baseAmount;
					amount6 = amount6 * p_Je / baseAmount;
					amount7 = amount7 * p_Je / baseAmount;
				}
				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2(itemCode);
				pdf.AddToCell2_Left(itemName, 1, 1);
				pdf.AddToCell2(itemUnit);
				// The base amount shows three decimals and the scaled amounts two, all rounding
				// midpoints away from zero.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseAmount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				rowNumber++;
			}
			// The label is passed 11 and then followed by one total cell, matching the table's 12
			// columns so the total lands in the last one.
			pdf.AddToCell2(ResourceStrings.Get(2248), 1, 11);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(p_JsTotal, 2).ToString()), 1, 1);
			pdf.AddInSection(pdfPTable, ctr);
		}
    }
}
