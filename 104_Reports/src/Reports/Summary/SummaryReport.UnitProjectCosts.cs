/*
 * Builds a cost summary section of a PDF report as a two-level, twelve-column table.
 * WriteSummarySection writes the section title and a label line, then gets the table with its
 * header from CreateSummaryTable. It queries parent rows for cache.strDwgcBH, and for each parent
 * runs a second query built from that parent's code and the same cache value to fetch child rows.
 * Each parent is followed directly by its children, so the order is parent, its children, next
 * parent. Numbers are read as decimals with a fallback for empty values, rounded, and formatted
 * through PDFGenerate helpers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Summary
{
    partial class SummaryReport
    {
        /// <summary>
        /// Doubles single quotes (A'B becomes A''B) so a value spliced into query text stays inside
        /// its quoted literal; null becomes an empty string. It is applied to cache.strDwgcBH and
        /// to each parent row's code.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f, 1);
            // Twelve relative widths summing to 29: the first three columns take 2, 4 and 5 parts,
            // and each of the nine numeric columns takes 2 parts, about 7% of the width.
            float[] columnWidths = new float[12]
            {
                2f,
                4f,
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
            PdfPTable colwidth = o.CreatePDFTable(12, columnWidths);
            // Only the first row is a header, but that row holds the nested table, so both of its
            // heading lines repeat together on each new page.
            colwidth.HeaderRows = 1;
            // Six single cells fill columns one to six; with the five-column nested cell and the
            // last cell the header totals 6 + 5 + 1 = 12, the table width. Adding a column means
            // changing the widths, this count and the cells written per row together.
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(3076));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(8412));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(155312));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(146276));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(6714));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(155330));
            float[] widths = new float[5]
            {
                2f,
                2f,
                2f,
                2f,
                2f
            };
            // The nested five-column table forms a grouped heading: its first cell spans all five
            // columns as the group title, and the next five cells sit over the five cost-part
            // columns of each data row.
            PdfPTable subtable = o.CreatePDFTable(widths);
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(155348), 1, 5));
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(8420)));
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(8478)));
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(15022)));
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(8550)));
            subtable.AddCell(o.CreateCell2(Resources.StringDecoder.dAQdNKeaQb(8568)));
            // The nested table goes in as one cell spanning five columns, covering columns seven
            // to eleven, before the last header cell over the total.
            o.AddToCell2(subtable, 1, 5);
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(6730));
            return colwidth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            Section section = o.CreateSection(Resources.StringDecoder.dAQdNKeaQb(134950), 1, cache.chap);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, Resources.StringDecoder.dAQdNKeaQb(134950)), section);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 12f, 1);
            Phrase phrase = o.CreatePhrase(Resources.StringDecoder.dAQdNKeaQb(3160));
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3314), 12f);
            Chunk chunk = o.CreateChunk(cache.strDwgcMC + Resources.StringDecoder.dAQdNKeaQb(6746) + cache.strDwgcBH + Resources.StringDecoder.dAQdNKeaQb(6752));
            o.AddInSection(o.AddChunk(phrase, chunk), section);
            PdfPTable colwidth = CreateSummaryTable(o);
            // Body cells use the header font without the trailing 1 argument; it is set here
            // because CreateSummaryTable left the header font in force.
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f);
            DataTable dataTable = DataAccess.DataTableQuery.GetDataTable(cache, Resources.StringDecoder.dAQdNKeaQb(156874) + EscapeSql(cache.strDwgcBH) + Resources.StringDecoder.dAQdNKeaQb(9682));
            foreach (DataRow row in dataTable.Rows)
            {
                string serialNo = row[Resources.StringDecoder.dAQdNKeaQb(3234)].ToString();
                string code = row[Resources.StringDecoder.dAQdNKeaQb(8240)].ToString();
                string unit = row[Resources.StringDecoder.dAQdNKeaQb(6874)].ToString();
                string name = row[Resources.StringDecoder.dAQdNKeaQb(3242)].ToString();
                // A value whose string form is empty, which also covers DBNull, is swapped for a
                // fixed decoded fallback before Convert.ToDecimal; any other non-numeric text
                // throws FormatException and stops the section.
                Decimal quantity = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(6882)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(6882)]);
                Decimal unitPrice = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8358)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8358)]);
                Decimal costPart1 = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8588)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8588)]);
                Decimal costPart2 = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(12202)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(12202)]);
                Decimal costPart3 = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8618)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8618)]);
                Decimal costPart4 = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8642)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8642)]);
                Decimal costPart5 = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8660)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8660)]);
                Decimal totalPrice = Convert.ToDecimal(row[Resources.StringDecoder.dAQdNKeaQb(8252)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : row[Resources.StringDecoder.dAQdNKeaQb(8252)]);
                // Twelve cells per parent row, one per column, in the same order as the header.
                o.AddToCell2(serialNo);
                o.AddToCell2(code);
                o.AddToCell2_Left(name, 1, 1);
                o.AddToCell2(unit);
                // Math.Round on decimal rounds half to even: quantity 1.2345 becomes 1.234 and
                // 1.2355 becomes 1.236, while money at two places turns 2.345 into 2.34 and 2.355
                // into 2.36. Quantities then pass through TrimDouble and money values through
                // ConvertJE.
                o.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(quantity, 3).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costPart1, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costPart2, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costPart3, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costPart4, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costPart5, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2).ToString()), 1, 1);
                // One extra query runs per parent row, built from that row's escaped code and
                // cache.strDwgcBH.
                DataTable childTable = DataAccess.DataTableQuery.GetDataTable(cache, Resources.StringDecoder.dAQdNKeaQb(156940) + EscapeSql(code) + Resources.StringDecoder.dAQdNKeaQb(157016) + EscapeSql(cache.strDwgcBH) + Resources.StringDecoder.dAQdNKeaQb(9682));
                foreach (DataRow childRow in childTable.Rows)
                {
                    // Child rows read code, unit price and total from other columns than parent
                    // rows, while name, unit, quantity and the five cost parts use the same column
                    // keys.
                    string subCode = childRow[Resources.StringDecoder.dAQdNKeaQb(13066)].ToString();
                    string subUnit = childRow[Resources.StringDecoder.dAQdNKeaQb(6874)].ToString();
                    string subName = childRow[Resources.StringDecoder.dAQdNKeaQb(3242)].ToString();
                    Decimal subQuantity = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(6882)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(6882)]);
                    Decimal subUnitPrice = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(6890)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(6890)]);
                    Decimal subCostPart1 = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(8588)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(8588)]);
                    Decimal subCostPart2 = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(12202)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(12202)]);
                    Decimal subCostPart3 = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(8618)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(8618)]);
                    Decimal subCostPart4 = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(8642)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(8642)]);
                    Decimal subCostPart5 = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(8660)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(8660)]);
                    Decimal subTotalPrice = Convert.ToDecimal(childRow[Resources.StringDecoder.dAQdNKeaQb(6898)].ToString() == "" ? Resources.StringDecoder.dAQdNKeaQb(2040) : childRow[Resources.StringDecoder.dAQdNKeaQb(6898)]);
                    // The empty first cell leaves the serial column blank, so children show under
                    // their parent without a number, and keeps the row at twelve cells.
                    o.AddToCell2("");
                    o.AddToCell2(subCode);
                    o.AddToCell2_Left(subName, 1, 1);
                    o.AddToCell2(subUnit);
                    o.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(subQuantity, 3).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subUnitPrice, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subCostPart1, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subCostPart2, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subCostPart3, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subCostPart4, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subCostPart5, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subTotalPrice, 2).ToString()), 1, 1);
                }
            }
            // The table joins the section only once every parent and child row is in it.
            o.AddInSection(colwidth, section);
            o.NewSectionPage(section);
        }
    }
}
