/*
 * Writes a PDF section that lists the rows returned for one cache.strDwgcBH value as a six-column
 * table, in two variants with the same layout. Each public method creates a section under
 * cache.chap, adds a title and a line built from cache.strDwgcMC and cache.strDwgcBH, gets a table
 * with its header row from a private builder, then walks one query result three times. Each pass
 * keeps only the rows whose column 10592 matches a different resource value, numbers them from 1,
 * and ends with a summary line. The footer variant adds one more fixed row before the closing
 * line. All text and column keys come from Resources.ResourceStrings by number, and all drawing
 * goes through the shared PDFGenerate instance, so the order of calls decides where each cell
 * lands.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace ztYtnMAFWYKv4DImLJ8
{
    /// <summary>
    /// Holds no state: every member is static and works only on the pdf and cache passed in.
    /// </summary>
    internal class DrawingSectionPdfWriter
    {
        /// <summary>
        /// Creates the six-column table with width weights 1, 5, 2, 2, 2, 2 (14 in total, so the
        /// second column is the widest) and fills its single header row with six resource labels.
        /// The cells are added through pdf without naming the table, so callers add body rows
        /// through the same pdf before placing the returned table in a section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable BuildDrawingTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f, 1);
            float[] array = new float[]
            {
                1f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(6, array);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table runs
            // onto, so the six header cells below must be the first cells added.
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2(Resources.ResourceStrings.GetString(2352));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267958));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(13344));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(15710));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(14674));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(13606));
            return pdfPTable;
        }

        /// <summary>
        /// Fills one section with a title, a caption line and the table, then starts a new page.
        /// The query runs once, and its rows are read in three passes, one per category value, in a
        /// fixed order: 268056, 268064, 268080. Each body row adds exactly six cells, matching the
        /// six columns, so rows stay aligned across the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSection(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            iTextSharp.text.Section section = pdf.CreateSection(Resources.ResourceStrings.GetString(46748), 1, cache.chap);
            // The title is set at 18 points with the same style argument the header uses. The font
            // is dropped back to 9 points before the caption is created, so the caption is not
            // drawn at title size.
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, Resources.ResourceStrings.GetString(46748)), section);
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.ResourceStrings.GetString(2432));
            // If either cache field is null, C# string concatenation treats it as empty, so the
            // caption still builds.
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + Resources.ResourceStrings.GetString(2446) + cache.strDwgcBH + Resources.ResourceStrings.GetString(2452));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable pdfPTable = DrawingSectionPdfWriter.BuildDrawingTable(pdf);
            // Resets the font after BuildDrawingTable left the header's style argument in place,
            // so body cells are not added with the header settings.
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
            // Both values are reassigned from each matching row before they are used, so a value
            // left over from an earlier row or pass never reaches the output.
            double quantity = 0.0;
            double amount = 0.0;
            int index = 1;
            // The filter value is spliced between two resource fragments after its single quotes
            // are doubled. For example, a value of A'B goes into the text as A''B.
            System.Data.DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, Resources.ResourceStrings.GetString(7242) + EscapeSqlLiteral(cache.strDwgcBH) + Resources.ResourceStrings.GetString(273916));
            // First pass: only rows whose category column equals resource 268056 produce cells.
            // All other rows are skipped here and picked up by a later pass, or by none.
            foreach (object obj in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268056))
                {
                    // An empty field is replaced by the fallback string 2552 before parsing. Any
                    // other text that double.Parse cannot read under the current culture throws
                    // FormatException and stops the whole section.
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    // This tests the raw field text, not the substituted value, so only a field
                    // that literally equals resource 2552 takes the placeholder branch.
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        // Placeholder row: a fixed label and text plus four empty cells make six
                        // cells. index is not advanced, so the next real row keeps the next
                        // number.
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(250692));
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(254192), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        // The post-increment pattern prints the number taken before index grows.
                        // With index = 1, the row shows 1 and index becomes 2.
                        Alvorio.ZTB.Core.PDFGenerate generator = pdf;
                        int rowNumber = index;
                        index = rowNumber + 1;
                        generator.AddToCell2(rowNumber.ToString());
                        // The name is left-aligned and the two figures are right-aligned. The
                        // trailing empty cell fills the sixth column.
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        // The quantity is rounded to 3 decimals with midpoints away from zero
                        // before formatting. For example, 1.23456 becomes 1.235, and the ToString
                        // result then passes through ConvertJE.
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // The amount is rounded to 2 decimals. For example, 7.891 becomes 7.89.
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Closes the first pass with a summary line of two calls, the first given 1 and 5. It
            // is written even when no row matched, so the line always appears.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(273988), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts at 1 for each pass, so the numbers are per category, not running
            // across the table.
            index = 1;
            // Second pass over the same rows for category 268064. It has the same parsing and
            // placeholder logic, but its placeholder uses labels 250766 and 268072.
            foreach (object obj2 in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj2;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268064))
                {
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(250766));
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(268072), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        Alvorio.ZTB.Core.PDFGenerate generator2 = pdf;
                        int rowNumber2 = index;
                        index = rowNumber2 + 1;
                        generator2.AddToCell2(rowNumber2.ToString());
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Summary line for the second pass, in the same two-call form.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(274006), 1, 5);
            pdf.AddToCell2("");
            index = 1;
            // Third pass for category 268080. Its placeholder text here is 274024, which differs
            // from the footer variant's text.
            foreach (object obj3 in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj3;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268080))
                {
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(252130));
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(274024), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        Alvorio.ZTB.Core.PDFGenerate generator3 = pdf;
                        int rowNumber3 = index;
                        index = rowNumber3 + 1;
                        generator3.AddToCell2(rowNumber3.ToString());
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267926), 1, 5);
            pdf.AddToCell2("");
            pdf.AddToCell2(Resources.ResourceStrings.GetString(268096), 1, 5);
            pdf.AddToCell2("");
            // The table is placed in the section only after every row has been added, then a new
            // page is started so that following content begins on a fresh page.
            pdf.AddInSection(pdfPTable, section);
            pdf.NewSectionPage(section);
        }

        /// <summary>
        /// Builds the same table and header row as BuildDrawingTable, cell for cell. A change to
        /// one layout has to be repeated in the other if the two variants should match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable BuildDrawingTableWithFooter(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f, 1);
            float[] array = new float[]
            {
                1f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(6, array);
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2(Resources.ResourceStrings.GetString(2352));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267958));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(13344));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(15710));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(14674));
            pdf.AddToCell2(Resources.ResourceStrings.GetString(13606));
            return pdfPTable;
        }

        /// <summary>
        /// Same flow as AddDrawingSection with the same query and passes. It differs only in the
        /// three summary labels (267866, 267878, 267890), in the third pass's placeholder text
        /// (268088), and in one extra fixed row before the closing line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSectionWithFooter(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            iTextSharp.text.Section section = pdf.CreateSection(Resources.ResourceStrings.GetString(46748), 1, cache.chap);
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, Resources.ResourceStrings.GetString(46748)), section);
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.ResourceStrings.GetString(2432));
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + Resources.ResourceStrings.GetString(2446) + cache.strDwgcBH + Resources.ResourceStrings.GetString(2452));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable pdfPTable = DrawingSectionPdfWriter.BuildDrawingTableWithFooter(pdf);
            pdf.SetFont(Resources.ResourceStrings.GetString(2344), 9f);
            double quantity = 0.0;
            double amount = 0.0;
            int index = 1;
            // Same query text and escaping as AddDrawingSection, so both variants list the same
            // rows for a given cache.strDwgcBH.
            System.Data.DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, Resources.ResourceStrings.GetString(7242) + EscapeSqlLiteral(cache.strDwgcBH) + Resources.ResourceStrings.GetString(273916));
            foreach (object obj in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268056))
                {
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(250692));
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(254192), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        Alvorio.ZTB.Core.PDFGenerate generator = pdf;
                        int rowNumber = index;
                        index = rowNumber + 1;
                        generator.AddToCell2(rowNumber.ToString());
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // First summary label for this variant. It is a different resource from the plain
            // variant's 273988.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267866), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts for the second category, as in the plain variant.
            index = 1;
            foreach (object obj2 in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj2;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268064))
                {
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(250766));
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(268072), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        Alvorio.ZTB.Core.PDFGenerate generator2 = pdf;
                        int rowNumber2 = index;
                        index = rowNumber2 + 1;
                        generator2.AddToCell2(rowNumber2.ToString());
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Second summary label for this variant.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267878), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts for the third category.
            index = 1;
            foreach (object obj3 in dataTable.Rows)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)obj3;
                if (dataRow[Resources.ResourceStrings.GetString(10592)].ToString() == Resources.ResourceStrings.GetString(268080))
                {
                    quantity = double.Parse((dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(175578)].ToString());
                    amount = double.Parse((dataRow[Resources.ResourceStrings.GetString(174310)].ToString() == "") ? Resources.ResourceStrings.GetString(2552) : dataRow[Resources.ResourceStrings.GetString(174310)].ToString());
                    if (dataRow[Resources.ResourceStrings.GetString(175578)].ToString() == Resources.ResourceStrings.GetString(2552))
                    {
                        pdf.AddToCell2(Resources.ResourceStrings.GetString(252130));
                        // The third pass's placeholder text is 268088 here, against 274024 in the
                        // plain variant.
                        pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(268088), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        Alvorio.ZTB.Core.PDFGenerate generator3 = pdf;
                        int rowNumber3 = index;
                        index = rowNumber3 + 1;
                        generator3.AddToCell2(rowNumber3.ToString());
                        pdf.AddToCell2_Left(dataRow[Resources.ResourceStrings.GetString(7464)].ToString(), 1, 1);
                        pdf.AddToCell2(dataRow[Resources.ResourceStrings.GetString(35284)].ToString());
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Third summary label for this variant.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(267890), 1, 5);
            pdf.AddToCell2("");
            // Extra fixed row: label 37814, left-aligned text 268114 and four empty cells make the
            // six cells of a full row. It sits between the last summary line and the closing line.
            pdf.AddToCell2(Resources.ResourceStrings.GetString(37814));
            pdf.AddToCell2_Left(Resources.ResourceStrings.GetString(268114), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2(Resources.ResourceStrings.GetString(268096), 1, 5);
            pdf.AddToCell2("");
            pdf.AddInSection(pdfPTable, section);
            pdf.NewSectionPage(section);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL text literal. For
        /// example, O'Ha becomes O''Ha. A null value is returned as null and then adds nothing when
        /// concatenated into the query.
        /// </summary>
        static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
