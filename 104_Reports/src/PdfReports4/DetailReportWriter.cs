/*
 * Builds a detail section of the PDF report for the entry held in globalCache: a titled section, a
 * line naming the entry by two cached fields, and a five-column table of database rows with a
 * grand total. Both public writers take the same path: create the section under globalCache.chap,
 * write the heading, build the header row, query rows by the escaped identifier, add five cells
 * per row while summing an amount column, then add a total row and call NewSectionPage. The
 * PDFGenerate instance carries the current font and current table between calls, so the order of
 * SetFont, table creation and cell additions matters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace PdfReports4
{
    class DetailReportWriter
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal built by
        /// concatenation; O'Neil becomes O''Neil. Null is returned as null, which concatenates as
        /// an empty string.
        /// </summary>
        static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Makes a five-column table whose second column is four times the first and twice each of
        /// the others, and fills its header row in bold 9 point. Cells go in through pdfConvert
        /// rather than the returned table, so this must run before any data cells are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateDetailTable(PDFGenerate pdfConvert)
        {
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
            float[] widths = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable inTable1 = pdfConvert.CreatePDFTable(5, widths); //创建inTable1            
            // With one header row, iTextSharp repeats the header at the top of each page when the
            // table breaks across pages.
            inTable1.HeaderRows = 1;

            pdfConvert.AddToCell2(StringResources.StringTable.Get(102));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(144));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(4458));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(130));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(206));
            return inTable1;
        }

/// <summary>
/// Writes the plain detail section, where every row's amount counts toward the total.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]        public static void WriteDetailSection(PDFGenerate pdfConvert, GlobalCache globalCache)
        {
            Section ProjectOfficial = pdfConvert.CreateSection(StringResources.StringTable.Get(17322), 1, globalCache.chap);
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
            pdfConvert.AddInSection(pdfConvert.CreateParagraph(1, StringResources.StringTable.Get(17322)), ProjectOfficial);

            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9);
            iTextSharp.text.Phrase phrase1 = pdfConvert.CreatePhrase(StringResources.StringTable.Get(1086));
            Chunk cDwgc = pdfConvert.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.Get(4198) + globalCache.strDwgcBH + StringResources.StringTable.Get(4204));
            pdfConvert.AddInSection(pdfConvert.AddChunk(phrase1, cDwgc), ProjectOfficial);

            PdfPTable TempTable1 = CreateDetailTable(pdfConvert);
            // The header was set bold, so the font is reset to regular 9 point before row cells
            // are added.
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9);
            double _tmpjg;
            double jg = 0;
            int xh = 1;
            // The query text is a table string, the escaped identifier and a closing table string;
            // only single quotes in the identifier are altered.
            DataTable dt = DataAccess.ReportQueries.GetDataTable(globalCache, StringResources.StringTable.Get(15706) + EscapeSqlValue(globalCache.strDwgcBH) + StringResources.StringTable.Get(18016));
            foreach (DataRow dr in dt.Rows)
            {
                // One specific column value is swapped for a fixed replacement before parsing; any
                // other value that is not a number makes double.Parse throw and stops the section.
                _tmpjg = double.Parse((dr[StringResources.StringTable.Get(6738)].ToString() == StringResources.StringTable.Get(5548)) ? StringResources.StringTable.Get(386) : dr[StringResources.StringTable.Get(6738)].ToString());
                jg += _tmpjg;
                // Row numbers start at 1 and rise by one per row written.
                pdfConvert.AddToCell2((xh++).ToString());
                pdfConvert.AddToCell2_Left(dr[StringResources.StringTable.Get(6756)].ToString(), 1, 1);
                pdfConvert.AddToCell2(dr[StringResources.StringTable.Get(5036)].ToString());
                // Rounds to two places with halves away from zero, so 1.125 shows as 1.13, not the
                // 1.12 of default banker's rounding. The total sums unrounded values and rounds
                // once, so three rows of 1.004 show 1.00 each but total 3.01.
                pdfConvert.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_tmpjg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfConvert.AddToCell2_Left(dr[StringResources.StringTable.Get(7540)].ToString(), 1, 1);
            }
            // The total row holds a label cell with arguments 1 and 3, the rounded total, and a
            // last cell with the same table string the amount column is compared against.
            pdfConvert.AddToCell2(StringResources.StringTable.Get(5426), 1, 3);
            pdfConvert.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfConvert.AddToCell2(StringResources.StringTable.Get(5548));
            // The table enters the section only after every row is added.
            pdfConvert.AddInSection(TempTable1, ProjectOfficial);

            pdfConvert.NewSectionPage(ProjectOfficial);
        }

/// <summary>
/// Builds the same five-column bold header as CreateDetailTable.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]        static PdfPTable CreateReversalDetailTable(PDFGenerate pdfConvert)
        {
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
            float[] widths = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable inTable1 = pdfConvert.CreatePDFTable(5, widths); //创建inTable1            
            inTable1.HeaderRows = 1;

            pdfConvert.AddToCell2(StringResources.StringTable.Get(102));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(144));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(4458));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(130));
            pdfConvert.AddToCell2(StringResources.StringTable.Get(206));
            return inTable1;
        }

/// <summary>
/// Writes the detail section from a different query, listing every row but taking flagged rows back
/// out of the total.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]        public static void WriteDetailSectionWithReversals(PDFGenerate pdfConvert, GlobalCache globalCache)
        {
            Section ProjectOfficial = pdfConvert.CreateSection(StringResources.StringTable.Get(17322), 1, globalCache.chap);
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
            pdfConvert.AddInSection(pdfConvert.CreateParagraph(1, StringResources.StringTable.Get(17322)), ProjectOfficial);

            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9);
            iTextSharp.text.Phrase phrase1 = pdfConvert.CreatePhrase(StringResources.StringTable.Get(1086));
            Chunk cDwgc = pdfConvert.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.Get(4198) + globalCache.strDwgcBH + StringResources.StringTable.Get(4204));
            pdfConvert.AddInSection(pdfConvert.AddChunk(phrase1, cDwgc), ProjectOfficial);

            PdfPTable TempTable1 = CreateReversalDetailTable(pdfConvert);
            pdfConvert.SetFont(StringResources.StringTable.Get(0), 9);
            double _tmpjg;
            double jg = 0;
            int xh = 1;
            DataTable dt = DataAccess.ReportQueries.GetDataTable(globalCache, StringResources.StringTable.Get(18120) + EscapeSqlValue(globalCache.strDwgcBH) + StringResources.StringTable.Get(18270));
            foreach (DataRow dr in dt.Rows)
            {
                _tmpjg = double.Parse((dr[StringResources.StringTable.Get(6738)].ToString() == StringResources.StringTable.Get(5548)) ? StringResources.StringTable.Get(386) : dr[StringResources.StringTable.Get(6738)].ToString());
                jg += _tmpjg;
                pdfConvert.AddToCell2((xh++).ToString());
                pdfConvert.AddToCell2_Left(dr[StringResources.StringTable.Get(6756)].ToString(), 1, 1);
                pdfConvert.AddToCell2(dr[StringResources.StringTable.Get(5036)].ToString());
                // Unlike the plain section, the row amount goes to ConvertJE unrounded.
                pdfConvert.AddToCell2_Right(PDFGenerate.ConvertJE(_tmpjg.ToString()), 1, 1);
                pdfConvert.AddToCell2_Left(dr[StringResources.StringTable.Get(7540)].ToString(), 1, 1);
                // When the flag column equals the marker string, the amount just added is
                // subtracted again, so the row is listed but nets to zero; rows of 100 and a
                // flagged 30 total 100.
                if (dr[StringResources.StringTable.Get(8284)].ToString() == StringResources.StringTable.Get(17892))
                {
                    jg = jg - _tmpjg;
                }
            }
            // Only the total is rounded here, once, after all additions and subtractions.
            pdfConvert.AddToCell2(StringResources.StringTable.Get(5426), 1, 3);
            pdfConvert.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfConvert.AddToCell2(StringResources.StringTable.Get(5548));
            pdfConvert.AddInSection(TempTable1, ProjectOfficial);

            pdfConvert.NewSectionPage(ProjectOfficial);
        }
    }
}
