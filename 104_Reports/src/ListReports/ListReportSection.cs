/*
 * Builds a numbered nine-column table section in chapter o.chap. It starts with a title and a line
 * built from o.strDwgcMC and o.strDwgcBH. CreateHeaderTable sets up the widths and header row.
 * WriteListReport fills one row per result of a query filtered by o.strDwgcBH, then adds the table
 * to the section and starts a new section page. The two formatters turn converted numeric values
 * into rounded text and fall back to the raw text when parsing fails.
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

namespace ListReports {
    class ListReportSection {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate i) {

            i.SetFont(StringResources.GetString(2080), 9, 1);
            // Nine widths for nine columns. The header below adds nine cells, and each body row
            // also adds nine, the last of which is an empty string.
            float[] widths = { 0.5f, 1f, 3f, 2f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable pTable = i.CreatePDFTable(9, widths);
            pTable.HeaderRows = 1;

            i.AddToCell2(StringResources.GetString(2088));
            i.AddToCell2(StringResources.GetString(10018));
            i.AddToCell2(StringResources.GetString(10030));
            i.AddToCell2(StringResources.GetString(10042));
            i.AddToCell2(StringResources.GetString(7840));
            i.AddToCell2(StringResources.GetString(7848));
            i.AddToCell2(StringResources.GetString(170538));
            i.AddToCell2(StringResources.GetString(170554));
            i.AddToCell2(StringResources.GetString(10066));
            return pTable;
        }

        /// <summary>
        /// Parses the text as a decimal under the current culture and rounds it to two places with
        /// the default banker's rounding, so 2.345 becomes 2.34, not the 2.35 that away-from-zero
        /// rounding would give. The result is formatted with a resource format string, and any
        /// parse failure returns the input unchanged. Callers pass double.ToString(), so a tiny
        /// value such as 0.00001 arrives as "1E-05"; Convert.ToDecimal rejects the exponent, and
        /// the value is printed as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string FormatTwoDecimals(string i)
        {

            try
            {
                decimal d = Convert.ToDecimal(i);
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
        /// Same scheme as FormatTwoDecimals, but with three places; for example, 1.0005 becomes
        /// 1.000 before formatting.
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
        static public void WriteListReport(PDFGenerate i, GlobalCache o) {
            int num = 1;
            string strCode, strBH, strZSDH, strProject;
            double Quantity, StartTime, EndTime;
            Section section = i.CreateSection(StringResources.GetString(35212), 1, o.chap);
            i.SetFont(StringResources.GetString(2080), 18, 1);
            i.AddInSection(i.CreateParagraph(1, StringResources.GetString(35212)), section);
            i.SetFont(StringResources.GetString(2080), 9);
            Phrase phrase = i.CreatePhrase(StringResources.GetString(2144));
            Chunk ck2 = i.CreateChunk(o.strDwgcMC + StringResources.GetString(2158) + o.strDwgcBH + StringResources.GetString(2164));
            i.AddInSection(i.AddChunk(phrase, ck2), section);

            PdfPTable pTable1 = ListReportSection.CreateHeaderTable(i);

            i.SetFont(StringResources.GetString(2080), 9);

            // Same query construction as the other sections, with this section's own prefix and
            // suffix resources around the quote-doubled strDwgcBH.
            DataTable dt = ReportQueries.ExecuteQuery(o, StringResources.GetString(170570) + (o.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(164476));

            foreach (DataRow dr in dt.Rows) {
                strCode = dr[StringResources.GetString(23750)].ToString();
                strBH = dr[StringResources.GetString(3710)].ToString();
                strZSDH = dr[StringResources.GetString(10100)].ToString();
                strProject = dr[StringResources.GetString(10088)].ToString();
                Quantity = Convert.ToDouble(dr[StringResources.GetString(10108)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10108)].ToString());
                // StartTime and EndTime get the same empty-to-fallback treatment as Quantity
                // before conversion, so a non-empty non-numeric value throws here.
                StartTime = Convert.ToDouble(dr[StringResources.GetString(10116)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10116)].ToString());
                EndTime = Convert.ToDouble(dr[StringResources.GetString(10124)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10124)].ToString());
                i.AddToCell2(num.ToString());
                i.AddToCell2(strCode);
                i.AddToCell2_Left(strBH, 1, 1);
                i.AddToCell2_Left(strProject, 1, 1);
                i.AddToCell2(strZSDH);
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // StartTime goes through three-place formatting and EndTime through two-place
                // formatting, each after a round trip from double to string.
                i.AddToCell2_Right(FormatThreeDecimals(StartTime.ToString()), 1, 1);
                i.AddToCell2_Right(FormatTwoDecimals(EndTime.ToString()), 1, 1);
                i.AddToCell2("");
                num++;
            }

            i.AddInSection(pTable1, section);
            i.NewSectionPage(section);
        }
    }
}
