/*
 * Builds the detail chapter of a PDF report through the PDFGenerate wrapper. WriteDetailSection
 * queries the item rows for the project code in cache.strDwgcBH, opens one numbered section and
 * hands each row to WriteBudgetItem. WriteBudgetItem writes a borderless summary block for the
 * item, runs a second query keyed by the item id, and fills a twelve-column table from
 * CreateItemTable that ends with a total row. Cell calls take no table argument, so each table is
 * filled right after it is created and before the next one is. A font set with SetFont applies to
 * every cell written after it.
 */
#pragma warning disable 1591

namespace DetailReports
{
	internal class DetailReportWriter
	{
		/// <summary>
		/// Creates the twelve-column item table and fills its header row in the order of the twelve
		/// calls. The relative widths sum to 21.5, so the wide third column gets 5/21.5 of the
		/// width. The bold 10pt header font is still active on return.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 10f, 1);
			float[] widths = new float[] { 1f, 2f, 5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(12, widths);
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(2948));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(153562));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8788));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(6390));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(6398));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8116));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8174));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(14718));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8246));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8264));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(14728));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(145824));
			return table;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
		/// a'b becomes a''b, and null is returned as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Rows are handled in the order the query returns them, and each one adds its own header
		/// block and item table to the same section. NewSectionPage runs only once, after the last
		/// row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			string unit;
			decimal quantity = new decimal(0);
			decimal amount = new decimal(0);
			decimal itemId = new decimal(0);

			string itemName;
			global::System.Data.DataTable items;

			items = DataPdfHelpers.SharedHelpers.QueryTable(cache, Resources.StringTable.SgZPiWSWP9(154652) + EscapeSql(cache.strDwgcBH) + Resources.StringTable.SgZPiWSWP9(154718));

			iTextSharp.text.Section section;

			// The same title text is used twice: once as the section name and once as a 16pt
			// paragraph added to the section.
			section = pdf.CreateSection(Resources.StringTable.SgZPiWSWP9(154746), 1, cache.chap);
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3178), 16F, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, Resources.StringTable.SgZPiWSWP9(154746)), section);

			foreach (global::System.Data.DataRow row in items.Rows)
			{
				// An empty cell, including a DBNull cell whose ToString is empty, is replaced by
				// StringTable entry 1818 before conversion, because Convert.ToDecimal rejects an
				// empty string. Any other non-numeric text throws FormatException and aborts the
				// whole section.
				itemId = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(12090)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(12090)].ToString());
				unit = row[Resources.StringTable.SgZPiWSWP9(6570)].ToString();
				itemName = row[Resources.StringTable.SgZPiWSWP9(3114)].ToString();
				quantity = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(6578)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(6578)].ToString());
				amount = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(8054)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(8054)].ToString());
				WriteBudgetItem(pdf, cache, itemId, unit, itemName, quantity, amount, section);
			}
			pdf.NewSectionPage(section);

		}


		/// <summary>
		/// Writes one item: a summary block, then a table of its rows with a running total. Its
		/// section argument must be the one created by WriteDetailSection so that all items land in
		/// the same chapter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteBudgetItem(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache, decimal itemId, string unit, string itemName, decimal quantity, decimal amount, iTextSharp.text.Section section)
		{
			int rowNumber = 1;
			string code, name, rowUnit;
			decimal rowQuantity = new decimal(0);
			decimal amount1 = new decimal(0);
			decimal amount2 = new decimal(0);
			decimal amount3 = new decimal(0);
			decimal amount4 = new decimal(0);
			decimal amount5 = new decimal(0);
			decimal amount6 = new decimal(0);
			decimal totalPrice = new decimal(0);
			decimal sum = new decimal(0);

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 12f, 1);

			float[] headerWidths = new float[] { 5f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(2, headerWidths);
			// The two-column borderless table is filled left to right, so the six cells form three
			// rows: project and unit, id and quantity, name and amount.
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(3032) + cache.strDwgcMC + Resources.StringTable.SgZPiWSWP9(6430) + cache.strDwgcBH + Resources.StringTable.SgZPiWSWP9(6436));
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(154772) + unit.ToString());
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(154786) + itemId.ToString());
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(154800) + quantity.ToString());
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(154814) + itemName);
			// The amount is rounded to two places before ConvertJE formats it.
			pdf.AddToCell2_NoBoard_Left(Resources.StringTable.SgZPiWSWP9(154828) + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount, 2).ToString()));
			pdf.AddInSection(table, section);

			table = CreateItemTable(pdf);
			// Switches back to a regular 10pt font, because CreateItemTable leaves the bold header
			// font active.
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 10f);
			// itemId is a decimal, so its text is appended directly to the query fragment without
			// quotes. For example, an id of 12 adds "12".
			global::System.Data.DataTable rows = DataPdfHelpers.SharedHelpers.QueryTable(cache, Resources.StringTable.SgZPiWSWP9(154842) + itemId);
			string[] priceParts;
			string priceText;
			foreach (global::System.Data.DataRow row in rows.Rows)
			{
				code = row[Resources.StringTable.SgZPiWSWP9(12762)].ToString();
				name = row[Resources.StringTable.SgZPiWSWP9(3114)].ToString();
				rowUnit = row[Resources.StringTable.SgZPiWSWP9(6570)].ToString();
				// When a cell is non-empty, the cell object itself is passed to Convert.ToDecimal,
				// so numeric column types convert without a round trip through text.
				rowQuantity = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(6578)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(6578)]);
				amount1 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(8284)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(8284)]);
				amount2 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(11898)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(11898)]);
				amount3 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(8314)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(8314)]);
				amount4 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(8338)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(8338)]);
				amount5 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(8356)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(8356)]);
				amount6 = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(11908)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(11908)]);
				// The price is truncated, not rounded, to at most three decimals. For example,
				// "12.34567" splits into "12" and "34567", keeps "345", and is rejoined as "12",
				// entry 1720, "345". With no dot, the whole text is converted. With several dots,
				// only the first two parts are used.
				priceParts = row[Resources.StringTable.SgZPiWSWP9(6594)].ToString().Split(new char[] { '.' });
				if (priceParts.Length < 2)
				{
					totalPrice = System.Convert.ToDecimal(row[Resources.StringTable.SgZPiWSWP9(6594)].ToString() == "" ? Resources.StringTable.SgZPiWSWP9(1818) : row[Resources.StringTable.SgZPiWSWP9(6594)].ToString());
				}
				else
				{
					priceText = priceParts[1];
					if (priceText.Length > 3)
					{
						priceText = priceText.Substring(0, 3);
					}
					priceText = priceParts[0] + Resources.StringTable.SgZPiWSWP9(1720) + priceText;
					totalPrice = System.Convert.ToDecimal(priceText == "" ? Resources.StringTable.SgZPiWSWP9(1818) : priceText);
				}

				// The total adds the truncated, unrounded prices, so it can differ from the sum of
				// the displayed values. Two prices of 0.005 each display as 0.00, but the total
				// 0.010 displays as 0.01.
				sum = sum + totalPrice;

				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2(code);
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2(rowUnit);
				// Math.Round rounds midpoints to even by default, so 2.345 becomes 2.34 and 2.355
				// becomes 2.36.
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(rowQuantity, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount1, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount2, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount3, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount4, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount5, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(amount6, 2).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(totalPrice, 2).ToString()), 1, 1);
				// Numbering restarts at 1 for each item, because rowNumber is local to this call.
				rowNumber++;
			}
			// The label cell is given 1 and 11, so together with the single sum cell it matches
			// the twelve columns of the table.
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(4300), 1, 11);
			pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(global::System.Math.Round(sum, 2).ToString()), 1, 1);
			pdf.AddInSection(table, section);

		}


	}


}
