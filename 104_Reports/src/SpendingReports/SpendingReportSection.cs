/*
 * Builds a numbered nine-column table section in chapter o.chap, with a two-level header, one row
 * per query result and a final row of grand totals. CreateHeaderTable builds the header. The two
 * formatters shape numeric text. WriteSpendingReport reads each row and either writes a label-only
 * row or a full numbered row. It keeps running totals over the full rows only, writes the totals
 * row last, and then adds the table to the section.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace SpendingReports {
    class SpendingReportSection {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate i) {
            i.SetFont(StringResources.GetString(2080), 9, 1);
            float[] widths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pTable = i.CreatePDFTable(9, widths);
            pTable.HeaderRows = 1;
            i.AddToCell2(StringResources.GetString(2088));
            i.AddToCell2(StringResources.GetString(11038));
            i.AddToCell2(StringResources.GetString(2096));
            i.AddToCell2(StringResources.GetString(25798));
            i.AddToCell2(StringResources.GetString(10444));
            i.AddToCell2(StringResources.GetString(156106));
            // The last three columns share a header: a nested three-column table whose first cell
            // spans all three above three sub-headings. It is added as a single cell spanning
            // three, so the six single cells plus this one fill the nine widths above.
            float[] widths2 = { 2f, 2f, 2f };
            PdfPTable pTable2 = i.CreatePDFTable(widths2);
            pTable2.AddCell(i.CreateCell2(StringResources.GetString(2108), 1, 3));
            pTable2.AddCell(i.CreateCell2(StringResources.GetString(11094)));
            pTable2.AddCell(i.CreateCell2(StringResources.GetString(10284)));
            pTable2.AddCell(i.CreateCell2(StringResources.GetString(166914)));
            i.AddToCell2(pTable2, 1, 3);
            return pTable;
        }

        /// <summary>
        /// Unlike the list report's version, a zero value returns an empty string, so zero amounts
        /// and a zero grand total print as blank cells. Other values are rounded to two places with
        /// banker's rounding, and unparseable text is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string FormatTwoDecimals(string i)
        {

            try
            {
                decimal d = Convert.ToDecimal(i);
                if (d == 0) return "";
                d = Math.Round(d, 2);
                //转成float会导致很多浮点小数精度不一致
                return d.ToString(StringResources.GetString(11448));
            }
            catch
            {
                return i;
            }

        }

        /// <summary>
        /// Rounds to three places with banker's rounding and returns the input unchanged when it
        /// cannot be parsed. Zero is printed here rather than blanked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string FormatThreeDecimals(string i) {
            try {
                decimal d = Convert.ToDecimal(i);
                d = Math.Round(d, 3);
                return d.ToString(StringResources.GetString(11434));
            } catch {
                return i;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteSpendingReport(PDFGenerate i, GlobalCache o) {
            int num = 1;
            string strCode, strBH, strZSDH, strProject;
            double dbTotalQuantity, dbMoney, dbTotalMoney, dbPrice;
            // Running sums for the footer: dbAllMoney adds the unrounded dbTotalMoney values, and
            // dbAllTotalMoney adds the unrounded products dbPrice * dbTotalQuantity.
            double dbAllTotalMoney = 0, dbAllMoney = 0;
            Section section = i.CreateSection(StringResources.GetString(34716), 1, o.chap);
            i.SetFont(StringResources.GetString(2080), 18, 1);
            i.AddInSection(i.CreateParagraph(1, StringResources.GetString(34716)), section);
            i.SetFont(StringResources.GetString(2080), 9);
            Phrase phrase = i.CreatePhrase(StringResources.GetString(2144));
            Chunk ck2 = i.CreateChunk(o.strDwgcMC + StringResources.GetString(2158) + o.strDwgcBH + StringResources.GetString(2164));
            i.AddInSection(i.AddChunk(phrase, ck2), section);

            PdfPTable pTable1 = SpendingReportSection.CreateHeaderTable(i);

            i.SetFont(StringResources.GetString(2080), 9);

            DataTable dt = ReportQueries.ExecuteQuery(o, StringResources.GetString(168076) + (o.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(164476));

            foreach (DataRow dr in dt.Rows) {
                strCode = dr[StringResources.GetString(11222)].ToString();
                strBH = dr[StringResources.GetString(3710)].ToString();
                strZSDH = dr[StringResources.GetString(11182)].ToString();
                strProject = dr[StringResources.GetString(10100)].ToString();
                dbTotalQuantity = Convert.ToDouble(dr[StringResources.GetString(10108)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10108)].ToString());
                dbMoney = Convert.ToDouble(dr[StringResources.GetString(10880)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10880)].ToString());
                dbTotalMoney = Convert.ToDouble(dr[StringResources.GetString(8804)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(8804)].ToString());
                dbPrice = Convert.ToDouble(dr[StringResources.GetString(10552)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10552)].ToString());

                // When this column matches a fixed resource string, the row shows only strBH in
                // the third column, with eight blank cells. Such rows take no number and add
                // nothing to the totals, so the numbering of full rows stays continuous across
                // them.
                if (dr[StringResources.GetString(10328)].ToString() == StringResources.GetString(2322)) {
                    i.AddToCell2("");
                    i.AddToCell2("");
                    i.AddToCell2_Left(strBH, 1, 1);
                    i.AddToCell2("");
                    i.AddToCell2("");
                    i.AddToCell2("");
                    i.AddToCell2("");
                    i.AddToCell2("");
                    i.AddToCell2("");
                }
                else {
                    i.AddToCell2(num.ToString());
                    i.AddToCell2(strCode);
                    i.AddToCell2_Left(strBH, 1, 1);
                    i.AddToCell2_Left(strZSDH, 1, 1);
                    i.AddToCell2_Left(strProject, 1, 1);
                    i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbTotalQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    i.AddToCell2_Right(FormatThreeDecimals(dbMoney.ToString()), 1, 1);
                    i.AddToCell2_Right(FormatTwoDecimals(dbTotalMoney.ToString()), 1, 1);
                    // The last column is computed here rather than read from the row: dbPrice *
                    // dbTotalQuantity, rounded to two places away from zero; for example, price
                    // 3.5 and quantity 4 give 14.
                    i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbPrice * dbTotalQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    dbAllMoney += dbTotalMoney;
                    // Sums are kept unrounded, so the footer can differ from the sum of the
                    // printed cells: two products of 0.004 each round to 0.00, yet their total of
                    // 0.008 rounds to 0.01.
                    dbAllTotalMoney += dbPrice * dbTotalQuantity;
                    num++;
                }
            }

            // The footer label spans seven columns, and the two grand totals fill the last two,
            // keeping the row at nine cells.
            i.AddToCell2(StringResources.GetString(4188), 1, 7);
            // Because this total goes through FormatTwoDecimals, a zero dbAllMoney prints as a
            // blank cell, while the other total always goes through ConvertJE.
            i.AddToCell2_Right(FormatTwoDecimals(dbAllMoney.ToString()), 1, 1);
            i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbAllTotalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            i.AddInSection(pTable1, section);
            i.NewSectionPage(section);
        }
    }
}
