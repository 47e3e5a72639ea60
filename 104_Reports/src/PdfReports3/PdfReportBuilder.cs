/*
 * Builds one of two PDF report sections, a nine-column detailed table or an eight-column compact
 * one, from rows returned by a database query for the project code held in the GlobalCache. Each
 * public method creates a section with a title and a name/code line, gets its header table from
 * the matching private builder, then adds one row of cells per query row and a closing labelled
 * row before placing the table in the section. The cell-adding calls take no table argument, and
 * the shared PDFGenerate object also holds the current font. So the header builder must run before
 * the rows, and each row must add exactly as many cells as the table has columns.
 */
namespace PdfReports3
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using StringResources;
    using DataAccess;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal class PdfReportBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailedHeader(Alvorio.ZTB.Core.PDFGenerate pf)
        {
            pf.SetFont(StringTable.GetString(0), 9f, 1);
            // Relative widths of the nine columns; the narrow first column holds the running row
            // number.
            float[] values = new float[] { 1f, 3f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pf.CreatePDFTable(9, values);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spills onto.
            table.HeaderRows = 1;
            // Six single header cells; with the nested table added at the end, which takes three
            // columns, they fill all nine.
            pf.AddToCell2(StringTable.GetString(0x66));
            pf.AddToCell2(StringTable.GetString(0x1152));
            pf.AddToCell2(StringTable.GetString(0x33ae));
            pf.AddToCell2(StringTable.GetString(0x11b4));
            pf.AddToCell2(StringTable.GetString(0x116a));
            pf.AddToCell2(StringTable.GetString(0x534));
            // Nested three-column table: one caption cell built with the arguments 1, 3, then
            // three sub-captions beneath it.
            values = new float[] { 2f, 2f, 2f };
            PdfPTable table2 = pf.CreatePDFTable(values);
            PdfPCell element = pf.CreateCell2(StringTable.GetString(130), 1, 3);
            table2.AddCell(element);
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x11e6)));
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x36)));
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x11f2)));
            // The nested table goes in as the last header cell with the arguments 1, 3, covering
            // the three remaining columns.
            pf.AddToCell2(table2, 1, 3);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDetailedReportSection(Alvorio.ZTB.Core.PDFGenerate pf, PdfWriterDialog.GlobalCache dbinfo)
        {
            Section section = pf.CreateSection(StringTable.GetString(0x3112), 1, dbinfo.chap);
            pf.SetFont(StringTable.GetString(0), 18f, 1);
            pf.AddInSection(pf.CreateParagraph(1, StringTable.GetString(0x3112)), section);
            pf.SetFont(StringTable.GetString(0), 9f);
            Phrase phrase = pf.CreatePhrase(StringTable.GetString(0x43e));
            Chunk element = pf.CreateChunk($"{dbinfo.strDwgcMC}{StringTable.GetString(0x1066)}{dbinfo.strDwgcBH}{StringTable.GetString(0x106c)}");
            pf.AddInSection(pf.AddChunk(phrase, element), section);
            PdfPTable t = CreateDetailedHeader(pf);
            // Resets the font after the header builder's styled call, so data cells are not drawn
            // in the header style.
            pf.SetFont(StringTable.GetString(0), 9f);
            int rowNo = 1;
            double amount = 0.0;
            // The project code has null turned into an empty string and single quotes doubled
            // before it is spliced between the two query fragments; each result row becomes one
            // table row.
            DataTable table = ReportQueries.ExecuteQuery(dbinfo, $"{StringTable.GetString(0x33e6)}{(dbinfo.strDwgcBH ?? "").Replace("'", "''")}{StringTable.GetString(0x343a)}");
            foreach (DataRow row in table.Rows)
            {
                string category = row[StringTable.GetString(0x3300)].ToString();
                string itemName = row[StringTable.GetString(0x205c)].ToString();
                string description = row[StringTable.GetString(0x1a64)].ToString();
                string unitText = row[StringTable.GetString(0x13ac)].ToString();
                // An empty amount field is swapped for a fixed string from the string table before
                // parsing; double.Parse uses the current culture and throws on any other
                // non-numeric text, which ends the whole section.
                amount = double.Parse((row[StringTable.GetString(0x2e90)].ToString() == "") ? StringTable.GetString(0x182) : row[StringTable.GetString(0x2e90)].ToString());
                // Post-increment numbers the rows 1, 2, 3 in result order.
                pf.AddToCell2((rowNo++).ToString());
                pf.AddToCell2(itemName);
                pf.AddToCell2_Left(category, 1, 1);
                pf.AddToCell2_Left(description, 1, 1);
                pf.AddToCell2(unitText);
                // Rounds to four decimals with midpoints away from zero, so 1.23456 is shown from
                // 1.2346.
                pf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Six filled cells plus these three empty ones make the nine columns of one row.
                pf.AddToCell2("");
                pf.AddToCell2("");
                pf.AddToCell2("");
            }
            // Closing row: a label cell given 1, 7 plus two empty cells, which fills nine columns
            // when the label spans seven.
            pf.AddToCell2(StringTable.GetString(0x4ea), 1, 7);
            pf.AddToCell2("");
            pf.AddToCell2("");
            // The table is placed in the section only after every row has been added.
            pf.AddInSection(t, section);
            pf.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCompactHeader(Alvorio.ZTB.Core.PDFGenerate pf)
        {
            pf.SetFont(StringTable.GetString(0), 9f, 1);
            // Eight relative widths, one fewer than the detailed layout, which has an extra
            // three-width column.
            float[] values = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pf.CreatePDFTable(8, values);
            table.HeaderRows = 1;
            pf.AddToCell2(StringTable.GetString(0x66));
            pf.AddToCell2(StringTable.GetString(0x1152));
            pf.AddToCell2(StringTable.GetString(0x11b4));
            pf.AddToCell2(StringTable.GetString(0x116a));
            // Five single header cells plus the three-column nested table fill the eight columns;
            // this fifth caption differs from the detailed header's.
            pf.AddToCell2(StringTable.GetString(0xa8));
            values = new float[] { 2f, 2f, 2f };
            PdfPTable table2 = pf.CreatePDFTable(values);
            PdfPCell element = pf.CreateCell2(StringTable.GetString(130), 1, 3);
            table2.AddCell(element);
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x11e6)));
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x36)));
            table2.AddCell(pf.CreateCell2(StringTable.GetString(0x11f2)));
            pf.AddToCell2(table2, 1, 3);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddCompactReportSection(Alvorio.ZTB.Core.PDFGenerate pf, PdfWriterDialog.GlobalCache dbinfo)
        {
            Section section = pf.CreateSection(StringTable.GetString(0x3112), 1, dbinfo.chap);
            pf.SetFont(StringTable.GetString(0), 18f, 1);
            pf.AddInSection(pf.CreateParagraph(1, StringTable.GetString(0x3112)), section);
            pf.SetFont(StringTable.GetString(0), 9f);
            Phrase phrase = pf.CreatePhrase(StringTable.GetString(0x43e));
            Chunk element = pf.CreateChunk($"{dbinfo.strDwgcMC}{StringTable.GetString(0x1066)}{dbinfo.strDwgcBH}{StringTable.GetString(0x106c)}");
            pf.AddInSection(pf.AddChunk(phrase, element), section);
            PdfPTable t = CreateCompactHeader(pf);
            pf.SetFont(StringTable.GetString(0), 9f);
            int rowNo = 1;
            double amount = 0.0;
            // Only the leading query fragment differs from the detailed variant; the escaping and
            // closing fragment are the same.
            DataTable table = ReportQueries.ExecuteQuery(dbinfo, $"{StringTable.GetString(0x3470)}{(dbinfo.strDwgcBH ?? "").Replace("'", "''")}{StringTable.GetString(0x343a)}");
            foreach (DataRow row in table.Rows)
            {
                string category = row[StringTable.GetString(0x3300)].ToString();
                string itemName = row[StringTable.GetString(0x205c)].ToString();
                string description = row[StringTable.GetString(0x1a64)].ToString();
                string unitText = row[StringTable.GetString(0x13ac)].ToString();
                amount = double.Parse((row[StringTable.GetString(0x2e90)].ToString() == "") ? StringTable.GetString(0x182) : row[StringTable.GetString(0x2e90)].ToString());
                pf.AddToCell2((rowNo++).ToString());
                pf.AddToCell2(itemName);
                // The category value is read but not placed in this layout.
                pf.AddToCell2_Left(description, 1, 1);
                pf.AddToCell2(unitText);
                // Unlike the detailed layout, the amount is passed on without rounding.
                pf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
                // Five filled cells plus three empty ones fill the eight columns.
                pf.AddToCell2("");
                pf.AddToCell2("");
                pf.AddToCell2("");
            }
            // The closing label is given 1, 6, so with the two empty cells the row fills eight
            // columns.
            pf.AddToCell2(StringTable.GetString(0x4ea), 1, 6);
            pf.AddToCell2("");
            pf.AddToCell2("");
            pf.AddInSection(t, section);
            pf.NewSectionPage(section);
        }
    }
}
