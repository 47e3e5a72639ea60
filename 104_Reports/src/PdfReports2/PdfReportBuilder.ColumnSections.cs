/*
 * Builds four variants of one report section, each a titled section holding a table of the rows
 * returned for GlobalCache.strDwgcBH, with eight, seven, fifteen or ten columns. Each public Write
 * method creates the section and its heading, asks the matching private Create helper for a table
 * with its header row, then writes one table row per data row while summing products of zhi with
 * other per-row values. After the data rows it appends five summary rows and attaches the table to
 * the section. No cell call names its table, so call order carries the layout: the header cells
 * come straight after the table is created, and every row must supply exactly the column count or
 * all later cells shift. Font settings made through pdf.SetFont carry over to later calls, which
 * is why each method resets the font after building its header.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Data;
using System.Data.SqlClient;

namespace PdfReports2
{
    partial class PdfReportBuilder
    {
        /// <summary>
        /// Builds the eight-column table and writes its only header row. The header font is set
        /// before CreatePDFTable because the cell calls take no font or table argument and rely on
        /// the state of pdf. The caller must add body cells right after this returns, eight per
        /// row, and must switch the font back itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateEightColumnTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.Lookup.Get(0), 9f, 1);
            // The relative widths add up to 17, so columns two and three each take 3/17, about
            // 17.6% of the table width, and the first takes about 5.9%. Keep the length equal to
            // the column count passed to CreatePDFTable.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(8, widths);

            // iText repeats the first row on every page the table spans. That only works if the
            // first eight cells added are the header cells below.
            table.HeaderRows = 1;

            // The body rows in WriteEightColumnSection write their values by position, so these
            // header entries must stay in this order.
            pdf.AddToCell2(StringResources.Lookup.Get(102));
            pdf.AddToCell2(StringResources.Lookup.Get(17128));
            pdf.AddToCell2(StringResources.Lookup.Get(15958));
            pdf.AddToCell2(StringResources.Lookup.Get(30));
            pdf.AddToCell2(StringResources.Lookup.Get(38));
            pdf.AddToCell2(StringResources.Lookup.Get(46));
            pdf.AddToCell2(StringResources.Lookup.Get(54));
            pdf.AddToCell2(StringResources.Lookup.Get(206));

            return table;
        }

        /// <summary>
        /// Writes the eight-column section: a heading, a line naming the drawing, then a table with
        /// one row per query row and five summary rows. Each row's amount is shuliang times zhi.
        /// That amount is added to a grand total and, depending on the row's type and flag columns,
        /// to up to two of four subtotals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteEightColumnSection(PDFGenerate pdf, GlobalCache GlobalCache)
        {
            // The section title and the heading paragraph both use entry 42476, as in the other
            // three Write methods. The section is created under GlobalCache.chap.
            Section chap = pdf.CreateSection(StringResources.Lookup.Get(42476), 1, GlobalCache.chap);
            // The Create calls that follow take no font, so the 18-point setting applies to the
            // heading only because the next line switches back to 9 point before the info line is
            // built.
            pdf.SetFont(StringResources.Lookup.Get(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.Lookup.Get(42476)), chap);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);
            Phrase tempPhrase = pdf.CreatePhrase(StringResources.Lookup.Get(1086));
            // Joins strDwgcMC and strDwgcBH with lookup separators. strDwgcBH goes in as is here,
            // while the query below doubles its quotes.
            Chunk tempChunk = pdf.CreateChunk(GlobalCache.strDwgcMC + StringResources.Lookup.Get(6054) + GlobalCache.strDwgcBH + StringResources.Lookup.Get(6060));
            pdf.AddInSection(pdf.AddChunk(tempPhrase, tempChunk), chap);
            // Resets the font after the header so the body cells do not inherit the header style
            // set inside CreateEightColumnTable.
            PdfPTable table = CreateEightColumnTable(pdf);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            // xh numbers the printed rows from 1 and only ever grows, so the last data row shows
            // the row count.
            int xh = 1;
            string strSbbhy, strJssmc, strJc, strGgxhmc;
            // total sums shuliang*zhi over every row. totalJeWithoutQux, csh and ybh sum the same
            // product for rows whose type column equals entry 386, 42210 or 42218. tpgc sums it
            // for flagged rows. All of them stay unrounded until printed.
            double zhi = 0, shuliang = 0, totalJeWithoutQux = 0, csh = 0, ybh = 0, tpgc = 0, total = 0;
            DataTable dt;

            // The query text is two lookup fragments around strDwgcBH. A null value becomes empty,
            // and each single quote is doubled so it stays inside the SQL string literal; for
            // example, A'1 becomes A''1.
            dt = DataAccess.DrawingDataAccess.GetDataTable(GlobalCache, StringResources.Lookup.Get(41048) + (GlobalCache.strDwgcBH ?? "").Replace("'", "''") + StringResources.Lookup.Get(42756));
            // With no rows returned, the table holds only the header and the five summary rows,
            // and every amount shows as zero.
            foreach (DataRow dr in dt.Rows)
            {
                // DBNull.ToString() yields an empty string, so null text columns print as empty
                // cells.
                strSbbhy = dr[StringResources.Lookup.Get(17534)].ToString();
                strJssmc = dr[StringResources.Lookup.Get(41466)].ToString();
                strJc = dr[StringResources.Lookup.Get(41500)].ToString();
                strGgxhmc = dr[StringResources.Lookup.Get(41482)].ToString();

                // An empty cell is replaced by entry 386 before parsing. Any other non-numeric
                // text makes double.Parse, which uses the current culture, throw FormatException.
                // That leaves the section unfinished, with the table partly filled and never
                // attached.
                zhi = double.Parse(dr[StringResources.Lookup.Get(41516)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41516)].ToString());
                shuliang = double.Parse(dr[StringResources.Lookup.Get(41226)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41226)].ToString());
                // Example: with zhi 2.5 and shuliang 4, total grows by 10.
                total += shuliang * zhi;

                // The three type checks are separate ifs using exact, case-sensitive string
                // equality. A row that matches none of them still counts toward total but toward
                // no subtotal. Entry 386 is the same string used above as the parse default.
                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(386))
                {
                    totalJeWithoutQux += shuliang * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42210))
                {
                    csh += shuliang * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42218))
                {
                    ybh += shuliang * zhi;
                }

                // Eight cells per row in header order. The post-increment shows 1 on the first
                // row.
                pdf.AddToCell2(xh++.ToString());
                pdf.AddToCell2(strSbbhy);
                // The name and spec values are joined with entry 4180 into one left-aligned cell.
                pdf.AddToCell2_Left(strJssmc + StringResources.Lookup.Get(4180) + strGgxhmc, 1, 1);
                pdf.AddToCell2(strJc);
                // zhi is shown to three decimals and the others to two, rounding halves away from
                // zero. So 1.125 shows as 1.13 rather than the 1.12 banker's rounding would give,
                // and 0.0625 shows as 0.063.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhi, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Each row amount is rounded on its own while the sums keep full precision. Two
                // rows of 1.125 each show 1.13, yet the total shows 2.25, not 2.26.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // A row whose flag column equals entry 2308 adds to tpgc and gets entry 20480 as
                // text. Other rows get an empty cell so the row still has eight cells.
                if (dr[StringResources.Lookup.Get(41538)].ToString() == StringResources.Lookup.Get(2308))
                {
                    tpgc += shuliang * zhi;
                    pdf.AddToCell2_Left(StringResources.Lookup.Get(20480), 1, 1);
                }
                else
                {
                    pdf.AddToCell2("");
                }
            }

            // Five summary rows of eight cells each. The label sits in the third column under the
            // name, and the amount sits in the seventh column under the row amounts. The rows run:
            // total, type 386, type 42210, flagged, type 42218.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42844), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            // Totals go through ConvertFl while body amounts go through ConvertJE, so the two are
            // formatted by different converters.
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42226), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(totalJeWithoutQux, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42242), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(csh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42854), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(tpgc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42258), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(ybh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            // The table is attached only after every cell has been added. NewSectionPage comes
            // last, once the section holds the table.
            pdf.AddInSection(table, chap);
            pdf.NewSectionPage(chap);
        }

        /// <summary>
        /// Builds the seven-column variant of the header: the eight-column layout without the entry
        /// 17128 column. The caller must then add seven cells per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSevenColumnTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.Lookup.Get(0), 9f, 1);
            // The widths add up to 13, so the second column takes 3/13, about 23.1%, and the first
            // takes about 7.7%.
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(7, widths);

            // Repeats the first row on each page the table spans, so the header cells must be the
            // first seven added.
            table.HeaderRows = 1;

            pdf.AddToCell2(StringResources.Lookup.Get(102));
            pdf.AddToCell2(StringResources.Lookup.Get(15958));
            pdf.AddToCell2(StringResources.Lookup.Get(30));
            pdf.AddToCell2(StringResources.Lookup.Get(38));
            pdf.AddToCell2(StringResources.Lookup.Get(46));
            pdf.AddToCell2(StringResources.Lookup.Get(54));
            pdf.AddToCell2(StringResources.Lookup.Get(206));

            return table;
        }

        /// <summary>
        /// Writes the seven-column section. The heading, query, parsing and the five sums match
        /// WriteEightColumnSection; the body rows print no strSbbhy cell, so every later column
        /// moves one place left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSevenColumnSection(PDFGenerate pdf, GlobalCache GlobalCache)
        {
            // Same title entry and parent section as the other three Write methods.
            Section chap = pdf.CreateSection(StringResources.Lookup.Get(42476), 1, GlobalCache.chap);

            pdf.SetFont(StringResources.Lookup.Get(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.Lookup.Get(42476)), chap);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            Phrase tempPhrase = pdf.CreatePhrase(StringResources.Lookup.Get(1086));
            Chunk tempChunk = pdf.CreateChunk(GlobalCache.strDwgcMC + StringResources.Lookup.Get(6054) + GlobalCache.strDwgcBH + StringResources.Lookup.Get(6060));
            pdf.AddInSection(pdf.AddChunk(tempPhrase, tempChunk), chap);
            // The body font is reset after the header, as in the eight-column method.
            PdfPTable table = CreateSevenColumnTable(pdf);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            int xh = 1;
            string strSbbhy, strJssmc, strJc, strGgxhmc;
            double zhi = 0, shuliang = 0, totalJeWithoutQux = 0, csh = 0, ybh = 0, tpgc = 0, total = 0;
            DataTable dt;

            // The same query as the other methods, with the quotes in strDwgcBH doubled before it
            // is placed between the two fragments.
            dt = DataAccess.DrawingDataAccess.GetDataTable(GlobalCache, StringResources.Lookup.Get(41048) + (GlobalCache.strDwgcBH ?? "").Replace("'", "''") + StringResources.Lookup.Get(42756));
            foreach (DataRow dr in dt.Rows)
            {
                strSbbhy = dr[StringResources.Lookup.Get(17534)].ToString();
                strJssmc = dr[StringResources.Lookup.Get(41466)].ToString();
                strJc = dr[StringResources.Lookup.Get(41500)].ToString();
                strGgxhmc = dr[StringResources.Lookup.Get(41482)].ToString();

                // Empty cells parse as entry 386. Non-numeric text throws and stops the section
                // before the table is attached.
                zhi = double.Parse(dr[StringResources.Lookup.Get(41516)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41516)].ToString());
                shuliang = double.Parse(dr[StringResources.Lookup.Get(41226)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41226)].ToString());
                total += shuliang * zhi;

                // Exact string matches on the type column select the subtotal. Non-matching rows
                // count toward total only.
                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(386))
                {
                    totalJeWithoutQux += shuliang * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42210))
                {
                    csh += shuliang * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42218))
                {
                    ybh += shuliang * zhi;
                }

                // Seven cells per row: xh, name with spec, strJc, zhi, shuliang, their product,
                // and the flag cell.
                pdf.AddToCell2(xh++.ToString());
                pdf.AddToCell2_Left(strJssmc + StringResources.Lookup.Get(4180) + strGgxhmc, 1, 1);
                pdf.AddToCell2(strJc);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhi, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // Flagged rows feed tpgc and show entry 20480. The empty-cell branch keeps the row
                // at seven cells.
                if (dr[StringResources.Lookup.Get(41538)].ToString() == StringResources.Lookup.Get(2308))
                {
                    tpgc += shuliang * zhi;
                    pdf.AddToCell2_Left(StringResources.Lookup.Get(20480), 1, 1);
                }
                else
                {
                    pdf.AddToCell2("");
                }
            }

            // In the summary rows the label moves to the second column and the amount to the
            // sixth, matching the product column of this layout.
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42844), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42226), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(totalJeWithoutQux, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42242), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(csh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42854), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(tpgc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42258), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(ybh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            // Attached after the last summary cell, so the table holds all of its rows.
            pdf.AddInSection(table, chap);
            pdf.NewSectionPage(chap);
        }

        /// <summary>
        /// Builds the fifteen-column header. After the item columns it has column pairs for the
        /// glj, ybh, dwf and shuliang values and their products with zhi, then the csh column and
        /// the flag column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFifteenColumnTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.Lookup.Get(0), 9f, 1);
            // The widths add up to 30, so the third column takes 3/30, or 10%, each two-part
            // column about 6.7%, and the first about 3.3%.
            float[] widths = new float[] { 1f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(15, widths);

            // The header repeats on each page, so these fifteen cells must be the first ones
            // added.
            table.HeaderRows = 1;

            pdf.AddToCell2(StringResources.Lookup.Get(102));
            pdf.AddToCell2(StringResources.Lookup.Get(17128));
            pdf.AddToCell2(StringResources.Lookup.Get(15958));
            pdf.AddToCell2(StringResources.Lookup.Get(30));
            pdf.AddToCell2(StringResources.Lookup.Get(38));
            pdf.AddToCell2(StringResources.Lookup.Get(42874));
            pdf.AddToCell2(StringResources.Lookup.Get(42894));
            pdf.AddToCell2(StringResources.Lookup.Get(42914));
            pdf.AddToCell2(StringResources.Lookup.Get(42936));
            pdf.AddToCell2(StringResources.Lookup.Get(42958));
            pdf.AddToCell2(StringResources.Lookup.Get(42980));
            pdf.AddToCell2(StringResources.Lookup.Get(43002));
            pdf.AddToCell2(StringResources.Lookup.Get(43024));
            pdf.AddToCell2(StringResources.Lookup.Get(17374));
            pdf.AddToCell2(StringResources.Lookup.Get(206));

            return table;
        }

        /// <summary>
        /// Writes the fifteen-column section. Each row reads zhi, shuliang, dwf, glj, ybh and csh,
        /// multiplies the first four of those other values by zhi, and adds the four products to
        /// five groups of sums: all rows, the three type matches, and flagged rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFifteenColumnSection(PDFGenerate pdf, GlobalCache GlobalCache)
        {
            Section chap = pdf.CreateSection(StringResources.Lookup.Get(42476), 1, GlobalCache.chap);

            pdf.SetFont(StringResources.Lookup.Get(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.Lookup.Get(42476)), chap);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            Phrase tempPhrase = pdf.CreatePhrase(StringResources.Lookup.Get(1086));
            Chunk tempChunk = pdf.CreateChunk(GlobalCache.strDwgcMC + StringResources.Lookup.Get(6054) + GlobalCache.strDwgcBH + StringResources.Lookup.Get(6060));
            pdf.AddInSection(pdf.AddChunk(tempPhrase, tempChunk), chap);
            PdfPTable table = CreateFifteenColumnTable(pdf);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            int xh = 1;
            string strSbbhy, strJssmc, strJc, strGgxhmc;
            // Here ybh and csh hold values for the current row and are overwritten on each pass,
            // unlike the sums of the same names in the eight-column method.
            double zhi = 0, shuliang = 0, dwf, csh = 0, ybh = 0, glj = 0;
            DataTable dt;
            // dwf1, dwf2, dwf4 and dwf6 sum shuliang*zhi, dwf*zhi, glj*zhi and ybh*zhi over every
            // row. dwf3, dwf5, dwf7 and dwf8 sum those same four products over flagged rows only.
            double dwf1 = 0, dwf2 = 0, dwf3 = 0, dwf4 = 0;
            double dwf5 = 0, dwf6 = 0, dwf7 = 0, dwf8 = 0;

            // The suffixes _1, _2 and _3 hold the four products for rows whose type column equals
            // entry 386, 42210 or 42218.
            double dwf1_1 = 0, dwf2_1 = 0, dwf4_1 = 0, dwf6_1 = 0;
            double dwf1_2 = 0, dwf2_2 = 0, dwf4_2 = 0, dwf6_2 = 0;
            double dwf1_3 = 0, dwf2_3 = 0, dwf4_3 = 0, dwf6_3 = 0;
            // The same escaped query as the other sections.
            dt = DataAccess.DrawingDataAccess.GetDataTable(GlobalCache, StringResources.Lookup.Get(41048) + (GlobalCache.strDwgcBH ?? "").Replace("'", "''") + StringResources.Lookup.Get(42756));
            foreach (DataRow dr in dt.Rows)
            {

                strSbbhy = dr[StringResources.Lookup.Get(17534)].ToString();
                strJssmc = dr[StringResources.Lookup.Get(41466)].ToString();
                strJc = dr[StringResources.Lookup.Get(41500)].ToString();
                strGgxhmc = dr[StringResources.Lookup.Get(41482)].ToString();

                // Each value falls back to entry 386 when its cell is empty. Any value that cannot
                // be parsed throws and ends the section unfinished.
                zhi = double.Parse(dr[StringResources.Lookup.Get(41516)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41516)].ToString());
                shuliang = double.Parse(dr[StringResources.Lookup.Get(41226)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41226)].ToString());
                dwf = double.Parse(dr[StringResources.Lookup.Get(43046)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43046)].ToString());
                glj = double.Parse(dr[StringResources.Lookup.Get(43078)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43078)].ToString());
                ybh = double.Parse(dr[StringResources.Lookup.Get(43110)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43110)].ToString());
                // csh is scaled by 100 for display and is never summed; for example, 0.125 shows
                // as 12.5.
                csh = double.Parse(dr[StringResources.Lookup.Get(17406)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(17406)].ToString()) * 100;

                // Example: with zhi 2, shuliang 5, dwf 4, glj 3 and ybh 1.5, the sums grow by dwf1
                // 10, dwf2 8, dwf4 6 and dwf6 3.
                dwf1 += shuliang * zhi;
                dwf2 += dwf * zhi;
                dwf4 += glj * zhi;
                dwf6 += ybh * zhi;

                // Three independent exact-match checks on the type column pick which suffixed
                // group also receives the row.
                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(386))
                {
                    dwf1_1 += shuliang * zhi;
                    dwf2_1 += dwf * zhi;
                    dwf4_1 += glj * zhi;
                    dwf6_1 += ybh * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42210))
                {
                    dwf1_2 += shuliang * zhi;
                    dwf2_2 += dwf * zhi;
                    dwf4_2 += glj * zhi;
                    dwf6_2 += ybh * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42218))
                {
                    dwf1_3 += shuliang * zhi;
                    dwf2_3 += dwf * zhi;
                    dwf4_3 += glj * zhi;
                    dwf6_3 += ybh * zhi;
                }

                // Fifteen cells per row. After the item cells, each of glj, ybh, dwf and shuliang
                // appears as its raw value followed by its product with zhi; with the example
                // above these read 2, 3, 6, 1.5, 3, 4, 8, 5, 10.
                pdf.AddToCell2(xh++.ToString());
                pdf.AddToCell2(strSbbhy);
                pdf.AddToCell2_Left(strJssmc + StringResources.Lookup.Get(4180) + strGgxhmc, 1, 1);
                pdf.AddToCell2(strJc);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhi, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glj * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ybh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ybh * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwf * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // Flagged rows add their four products to the flagged sums and show entry 20480.
                // Other rows get an empty fifteenth cell.
                if (dr[StringResources.Lookup.Get(41538)].ToString() == StringResources.Lookup.Get(2308))
                {
                    dwf3 += shuliang * zhi;
                    dwf5 += dwf * zhi;
                    dwf7 += glj * zhi;
                    dwf8 += ybh * zhi;
                    pdf.AddToCell2_Left(StringResources.Lookup.Get(20480), 1, 1);
                }
                else
                {
                    pdf.AddToCell2("");
                }
            }

            // Each summary row has fifteen cells. The label sits in the third column, and the four
            // sums sit in columns 7, 9, 11 and 13 under the product columns. The raw-value
            // columns, csh and flag stay blank. The rows run: all rows, _1, _2, flagged, _3.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42844), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            // The previous row ended on its fifteenth cell, so the type entry 386 row starts here.
            // Miscounting the cells in any row shifts every later cell.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43142), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf4_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf6_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43160), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf4_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf6_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            // The flagged row prints dwf7, dwf8, dwf5 and dwf3, so the glj, ybh, dwf and shuliang
            // products line up with the same columns as in the rows above.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42854), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43178), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf4_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf6_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            // The table is attached after its final summary cell, then NewSectionPage is called
            // for this section.
            pdf.AddInSection(table, chap);
            pdf.NewSectionPage(chap);
        }

        /// <summary>
        /// Builds the ten-column header: the fifteen-column header without entries 17128, 42874,
        /// 42894, 42914 and 42936, keeping the dwf and shuliang pairs, the csh column and the flag
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTenColumnTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.Lookup.Get(0), 9f, 1);
            // The widths add up to 20, so the second column takes 3/20, or 15%, and each two-part
            // column takes 10%.
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(10, widths);

            // The header repeats on each page, so these ten cells must be added first.
            table.HeaderRows = 1;

            pdf.AddToCell2(StringResources.Lookup.Get(102));
            pdf.AddToCell2(StringResources.Lookup.Get(15958));
            pdf.AddToCell2(StringResources.Lookup.Get(30));
            pdf.AddToCell2(StringResources.Lookup.Get(38));
            pdf.AddToCell2(StringResources.Lookup.Get(42958));
            pdf.AddToCell2(StringResources.Lookup.Get(42980));
            pdf.AddToCell2(StringResources.Lookup.Get(43002));
            pdf.AddToCell2(StringResources.Lookup.Get(43024));
            pdf.AddToCell2(StringResources.Lookup.Get(17374));
            pdf.AddToCell2(StringResources.Lookup.Get(206));

            return table;
        }

        /// <summary>
        /// Writes the ten-column section. It parses and sums the same values as
        /// WriteFifteenColumnSection but prints only the dwf and shuliang pairs. When shuliang's
        /// cell holds exactly entry 386, it takes the value from the dwf column instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTenColumnSection(PDFGenerate pdf, GlobalCache GlobalCache)
        {
            // Same title entry and parent section as the other sections.
            Section chap = pdf.CreateSection(StringResources.Lookup.Get(42476), 1, GlobalCache.chap);

            pdf.SetFont(StringResources.Lookup.Get(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.Lookup.Get(42476)), chap);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            Phrase tempPhrase = pdf.CreatePhrase(StringResources.Lookup.Get(1086));
            Chunk tempChunk = pdf.CreateChunk(GlobalCache.strDwgcMC + StringResources.Lookup.Get(6054) + GlobalCache.strDwgcBH + StringResources.Lookup.Get(6060));
            pdf.AddInSection(pdf.AddChunk(tempPhrase, tempChunk), chap);

            PdfPTable table = CreateTenColumnTable(pdf);
            pdf.SetFont(StringResources.Lookup.Get(0), 9f);

            int xh = 1;
            string strSbbhy, strJssmc, strJc, strGgxhmc;
            double zhi = 0, shuliang = 0, dwf, csh = 0, ybh = 0, glj = 0;
            DataTable dt;
            double dwf1 = 0, dwf2 = 0, dwf3 = 0, dwf4 = 0;
            double dwf5 = 0, dwf6 = 0, dwf7 = 0, dwf8 = 0;

            double dwf1_1 = 0, dwf2_1 = 0, dwf4_1 = 0, dwf6_1 = 0;
            double dwf1_2 = 0, dwf2_2 = 0, dwf4_2 = 0, dwf6_2 = 0;
            double dwf1_3 = 0, dwf2_3 = 0, dwf4_3 = 0, dwf6_3 = 0;

            // The quotes in strDwgcBH are doubled before it is placed between the two query
            // fragments.
            dt = DataAccess.DrawingDataAccess.GetDataTable(GlobalCache, StringResources.Lookup.Get(41048) + (GlobalCache.strDwgcBH ?? "").Replace("'", "''") + StringResources.Lookup.Get(42756));
            foreach (DataRow dr in dt.Rows)
            {
                strSbbhy = dr[StringResources.Lookup.Get(17534)].ToString();
                strJssmc = dr[StringResources.Lookup.Get(41466)].ToString();
                strJc = dr[StringResources.Lookup.Get(41500)].ToString();
                strGgxhmc = dr[StringResources.Lookup.Get(41482)].ToString();

                zhi = double.Parse(dr[StringResources.Lookup.Get(41516)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41516)].ToString());
                // The fallback fires only when the cell text equals entry 386; an empty cell takes
                // the else branch and parses as the default. Example: if the cell holds entry 386,
                // the dwf column holds 4 and zhi is 2.5, then shuliang becomes 4 and its product
                // shows 10.
                if (dr[StringResources.Lookup.Get(41226)].ToString() == StringResources.Lookup.Get(386))
                {
                    shuliang = double.Parse(dr[StringResources.Lookup.Get(43046)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43046)].ToString());
                }
                else
                {
                    shuliang = double.Parse(dr[StringResources.Lookup.Get(41226)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(41226)].ToString());
                }
                // dwf reads the same column as the fallback, so in that case the dwf and shuliang
                // columns, and their products, show the same numbers.
                dwf = double.Parse(dr[StringResources.Lookup.Get(43046)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43046)].ToString());
                glj = double.Parse(dr[StringResources.Lookup.Get(43078)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43078)].ToString());
                ybh = double.Parse(dr[StringResources.Lookup.Get(43110)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(43110)].ToString());
                // As in the fifteen-column method, csh is per-row, scaled by 100 and never summed.
                csh = double.Parse(dr[StringResources.Lookup.Get(17406)].ToString() == "" ? StringResources.Lookup.Get(386) : dr[StringResources.Lookup.Get(17406)].ToString()) * 100;

                dwf1 += shuliang * zhi;
                dwf2 += dwf * zhi;
                dwf4 += glj * zhi;
                dwf6 += ybh * zhi;

                // The type column routes each row into one suffixed group by exact string match.
                // Non-matching rows reach only the overall sums.
                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(386))
                {
                    dwf1_1 += shuliang * zhi;
                    dwf2_1 += dwf * zhi;
                    dwf4_1 += glj * zhi;
                    dwf6_1 += ybh * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42210))
                {
                    dwf1_2 += shuliang * zhi;
                    dwf2_2 += dwf * zhi;
                    dwf4_2 += glj * zhi;
                    dwf6_2 += ybh * zhi;
                }

                if (dr[StringResources.Lookup.Get(42182)].ToString() == StringResources.Lookup.Get(42218))
                {
                    dwf1_3 += shuliang * zhi;
                    dwf2_3 += dwf * zhi;
                    dwf4_3 += glj * zhi;
                    dwf6_3 += ybh * zhi;
                }

                // Ten cells per row: xh, name with spec, strJc, zhi, dwf, dwf*zhi, shuliang,
                // shuliang*zhi, csh, and the flag cell.
                pdf.AddToCell2(xh++.ToString());
                pdf.AddToCell2_Left(strJssmc + StringResources.Lookup.Get(4180) + strGgxhmc, 1, 1);
                pdf.AddToCell2(strJc);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhi, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwf * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuliang * zhi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // Flagged rows add to the flagged sums and show entry 20480. The empty-cell branch
                // keeps the row at ten cells.
                if (dr[StringResources.Lookup.Get(41538)].ToString() == StringResources.Lookup.Get(2308))
                {
                    dwf3 += shuliang * zhi;
                    dwf5 += dwf * zhi;
                    dwf7 += glj * zhi;
                    dwf8 += ybh * zhi;
                    pdf.AddToCell2_Left(StringResources.Lookup.Get(20480), 1, 1);
                }
                else
                {
                    pdf.AddToCell2("");
                }
            }

            // Each summary row has ten cells, with the label in the second column, the dwf sum in
            // the sixth and the shuliang sum in the eighth. The rows run: all, type 386, type
            // 42210, flagged, type 42218, using labels 42844, 43142, 43160, 42854 and 43178.
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42844), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43142), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43160), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(42854), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(StringResources.Lookup.Get(43178), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf2_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwf1_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            // The table is attached once the fifth summary row is complete, then NewSectionPage is
            // called for the section.
            pdf.AddInSection(table, chap);
            pdf.NewSectionPage(chap);
        }
    }
}
