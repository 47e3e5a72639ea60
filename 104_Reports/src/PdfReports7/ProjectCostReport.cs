/*
 * Builds one chapter section of a PDF report that lists the cost items for the engineering unit
 * held in the cache, as a five-column table that ends with a total. WriteCostSection adds a title
 * and an intro line to a new section. It then calls CreateCostTable to start the table and write
 * its header row, and appends five cells for each row a query returns. Rows are sorted into four
 * groups by a category column. One group triggers a single extra summary row, and only two groups
 * add to the total.
 */
using System;
using System.Data;
using System.Text;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.ProjectDLL;
using Model;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System.IO.Compression;
using DataAccess;
using StringResources;

namespace PdfReports7
{
    class ProjectCostReport
    {
        /// <summary>
        /// Creates the table on pdf and writes its header row in the bold 9-point font set first,
        /// so the caller must reset the font before adding body cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.GetString(0), 9, Font.BOLD);

            // Relative column widths: the two text columns are four times as wide as the index
            // column, which gets 1 of 13 units.
            float[] widths = { 1f, 4f, 4f, 2f, 2f };

            PdfPTable table = pdf.CreatePDFTable(5, widths);
            // Marks the first row, the five header cells below, as a header that iTextSharp
            // repeats on each page the table spans.
            table.HeaderRows = 1;

            // AddToCell2 takes no table argument, so these cells go into the table pdf just
            // created and depend on CreatePDFTable running first.
            pdf.AddToCell2(StringTable.GetString(102));
            pdf.AddToCell2(StringTable.GetString(144));          
            pdf.AddToCell2(StringTable.GetString(10740));
            pdf.AddToCell2(StringTable.GetString(11510));
            pdf.AddToCell2(StringTable.GetString(130));

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCostSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache strCache)
        {
            Section section = pdf.CreateSection(StringTable.GetString(54354), 1, strCache.chap);
            pdf.SetFont(StringTable.GetString(0), 18, Font.BOLD);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.GetString(54354)), section);
            pdf.SetFont(StringTable.GetString(0), 9);

            Phrase phrase = pdf.CreatePhrase(StringTable.GetString(1086));
            Chunk chunk = pdf.CreateChunk(strCache.strDwgcMC + StringTable.GetString(4198) + strCache.strDwgcBH + StringTable.GetString(4204));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);

            // From here on every AddToCell2 call writes into this table, so the intro text must be
            // added before this call.
            PdfPTable costTable = CreateCostTable(pdf);

            // Resets to the regular weight, since CreateCostTable left the font bold for the
            // headers.
            pdf.SetFont(StringTable.GetString(0), 9);

            string categoryType;
            int sortId = 1;
            int pxbh = 1;
            // qsflag makes the summary row before the second category group appear only once.
            int qsflag = 0;
            double fl = 0;
            double je = 0;
            // hj is the grand total, and only rows in the last two branches add to it.
            double hj = 0;



            // Doubling single quotes keeps the unit code inside the SQL string literal, and a null
            // code becomes empty.
            string strSql = ReportQueries.GetComputePrice(strCache, StringTable.GetString(54380) + (strCache.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(54496));

            // ykze is the amount shown in the one-time summary row. An empty query result falls
            // back to a StringTable value, and any other non-numeric result makes double.Parse
            // throw.
            double ykze = double.Parse(strSql == "" ? StringTable.GetString(386) : strSql);
            DataTable dtt = ReportQueries.ExcuteDataTable(strCache, StringTable.GetString(54548) + (strCache.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(14086));
            foreach (DataRow row in dtt.Rows)
            {
                categoryType = row[StringTable.GetString(14202)].ToString();

                // Blank cells fall back to the same default as ykze, so Parse does not fail on
                // empty rate or amount values.
                fl = double.Parse(row[StringTable.GetString(6724)].ToString() == "" ? StringTable.GetString(386) : row[StringTable.GetString(6724)].ToString());
                je = double.Parse(row[StringTable.GetString(43298)].ToString() == "" ? StringTable.GetString(386) : row[StringTable.GetString(43298)].ToString());

                // First group: these rows are printed but not added to hj, and their amount cell
                // formats the raw column text rather than the rounded je.
                if (categoryType == StringTable.GetString(14218) || categoryType == StringTable.GetString(14226) || categoryType == StringTable.GetString(14234) || categoryType == StringTable.GetString(14240) || categoryType == StringTable.GetString(14246) || categoryType == StringTable.GetString(14254))
                {
                    pxbh++;
                    pdf.AddToCell2((sortId++).ToString());
                    pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    // The rate column shows fl times 100 rounded to four places, so fl 0.0125 is
                    // shown as 1.25.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(fl * 100, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row[StringTable.GetString(43298)].ToString()), 1, 1);
                }
                else if (categoryType == StringTable.GetString(2308) || categoryType == StringTable.GetString(2314) || categoryType == StringTable.GetString(2320) || categoryType == StringTable.GetString(14288) )
                {
                    // Before the first row of this group only, a summary row is inserted with ykze
                    // rounded to two places and empty middle columns. It takes its own index, so
                    // sortId rises by two on that pass.
                    if (qsflag == 0)
                    {
                        pdf.AddToCell2((sortId++).ToString());
                        pdf.AddToCell2_Left(StringTable.GetString(14294), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ykze, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        qsflag++;
                    }

                    pdf.AddToCell2((sortId++).ToString());
                    pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(fl * 100, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Rows in this group are printed without adding to hj.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (categoryType == StringTable.GetString(14318))
                {
                    pdf.AddToCell2((sortId++).ToString());
                    pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(fl * 100, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The cell shows je rounded, but the total adds the unrounded je, and rounding
                    // is applied once to the final sum.
                    hj += je;
                }
                else
                {
                    pdf.AddToCell2((sortId++).ToString());
                    pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(fl * 100, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    hj += je;
                }

            }

            // Closing row: a label followed by the rounded total. For example, amounts 10.126 and
            // 5.2 give hj 15.326, which is shown as 15.33.
            pdf.AddToCell2(StringTable.GetString(5426), 1, 4);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is attached to the section only after every row, including the total, has
            // been written.
            pdf.AddInSection(costTable, section);


            pdf.NewSectionPage(section);
        }

    }
}
