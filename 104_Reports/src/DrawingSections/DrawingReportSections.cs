/*
 * Builds three PDF report sections, each a centred title, a scope line with the project name and
 * number, and a three-column table filled from database queries keyed by the project number. Every
 * public method follows the same order: create a section under s.chap, set the title font, add the
 * title, switch to 9-point text, add the scope line, and build the header table. It then runs the
 * main query, writes three cells per result row, and attaches the table before calling
 * NewSectionPage. The methods differ only in how the first and third cells of each row are
 * derived.
 */
using System;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using Alvorio.ZTB.Core;

namespace DrawingSections
{
    /// <summary>
    /// All members are static and take the same pair of arguments: the PDFGenerate o that the
    /// content is written through, and the GlobalCache s that supplies the chapter, project name
    /// and project number and is passed to every query.
    /// </summary>
    class DrawingReportSections
    {
        /// <summary>
        /// 表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            // The bold 9-point font is set before the table is created, so it applies to the three
            // header cells added below.
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9, iTextSharp.text.Font.BOLD);
            // The widths are relative. With 1:5:2 the middle column takes five eighths of the
            // table width and the first column one eighth.
            float[] widths = { 1f, 5f, 2f };
            PdfPTable table = o.CreatePDFTable(3, widths);
            // In iTextSharp, HeaderRows = 1 marks the first row as a header that is repeated on
            // each page the table runs onto.
            table.HeaderRows = 1;
            // AddToCell2 is not given the table, so these three calls must come straight after
            // CreatePDFTable to form its first row.
            o.AddToCell2(ResourceStrings.ResourceStrings.GetString(8));
            o.AddToCell2(ResourceStrings.ResourceStrings.GetString(4014));
            o.AddToCell2(ResourceStrings.ResourceStrings.GetString(4052));
            return table;
        }

        /// <summary>
        /// Lists each result row with a running number, the item name, and an amount fetched for
        /// that item by a separate scalar query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            double amount;
            string itemName;
            // rowNo is incremented after every row, including the special row, so the visible
            // numbers skip over it.
            int rowNo = 1;
            // The section is created at level 1 under s.chap, and the same resource string is
            // reused as the centred title below.
            Section section = o.CreateSection(ResourceStrings.ResourceStrings.GetString(4396), 1, s.chap);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.ResourceStrings.GetString(4396)), section);
            // The scope line is a label phrase followed by a chunk that wraps s.strDwgcMC and
            // s.strDwgcBH in resource-string text, all set in 9-point type.
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); iTextSharp.text.Phrase phrase = o.CreatePhrase(ResourceStrings.ResourceStrings.GetString(232)); iTextSharp.text.Chunk chunk = o.CreateChunk(s.strDwgcMC + ResourceStrings.ResourceStrings.GetString(246) + s.strDwgcBH + ResourceStrings.ResourceStrings.GetString(252)); o.AddInSection(o.AddChunk(phrase, chunk), section); PdfPTable table = CreateHeaderTable(o);
            // Single quotes in the project number are doubled before it is concatenated into the
            // query, so a quote in the number stays inside the SQL literal.
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); DataTable data = DataAccess.DataQueries.GetDataTable(s, ResourceStrings.ResourceStrings.GetString(11636) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8272)); foreach (DataRow row in data.Rows)
            {
                // Each row triggers two scalar queries for its item name: one to test for an empty
                // result, and one to supply the text. An empty result is replaced by resource
                // string 408, and a non-numeric result makes double.Parse throw, which ends the
                // section. Example: rows A, the resource-496 row, then B are numbered 1, resource
                // string 4506, then 3.
                itemName = row[ResourceStrings.ResourceStrings.GetString(422)].ToString(); amount = double.Parse(DataAccess.DataQueries.GetScalar(s, ResourceStrings.ResourceStrings.GetString(11704) + row[ResourceStrings.ResourceStrings.GetString(422)].ToString() + ResourceStrings.ResourceStrings.GetString(11776) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8746)).ToString() == "" ? ResourceStrings.ResourceStrings.GetString(408) : DataAccess.DataQueries.GetScalar(s, ResourceStrings.ResourceStrings.GetString(11704) + row[ResourceStrings.ResourceStrings.GetString(422)].ToString() + ResourceStrings.ResourceStrings.GetString(11776) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8746)).ToString()); if (row[ResourceStrings.ResourceStrings.GetString(422)].ToString() == ResourceStrings.ResourceStrings.GetString(496))
                {
                    o.AddToCell2(ResourceStrings.ResourceStrings.GetString(4506));
                } else
                {
                    o.AddToCell2(rowNo.ToString());
                }
                // The amount is written with the default double.ToString, so it is not rounded and
                // follows the current culture.
                o.AddToCell2_Left(itemName, 1, 1); o.AddToCell2_Right(amount.ToString(), 1, 1); rowNo = rowNo + 1;
            }
            // The table is added to the section only after every row is written, and
            // NewSectionPage then closes the section.
            o.AddInSection(table, section); o.NewSectionPage(section);
        }

        /// <summary>
        /// Writes the stored number, name and value for each main row, and expands one kind of row
        /// into sub-rows drawn from a second query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddNestedDetailSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            Section section = o.CreateSection(ResourceStrings.ResourceStrings.GetString(4396), 1, s.chap);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.ResourceStrings.GetString(4396)), section);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); iTextSharp.text.Phrase phrase = o.CreatePhrase(ResourceStrings.ResourceStrings.GetString(232)); iTextSharp.text.Chunk chunk = o.CreateChunk(s.strDwgcMC + ResourceStrings.ResourceStrings.GetString(246) + s.strDwgcBH + ResourceStrings.ResourceStrings.GetString(252)); o.AddInSection(o.AddChunk(phrase, chunk), section); PdfPTable table = CreateHeaderTable(o);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); DataTable data = DataAccess.DataQueries.GetDataTable(s, ResourceStrings.ResourceStrings.GetString(11636) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8272)); foreach (DataRow row in data.Rows)
            {
                // A row whose column 4830 equals resource string 5118 is written and then followed
                // by its sub-rows. Every other row goes to the simple branch.
                if (row[ResourceStrings.ResourceStrings.GetString(4830)].ToString() == ResourceStrings.ResourceStrings.GetString(5118))
                {
                    o.AddToCell2(row[ResourceStrings.ResourceStrings.GetString(414)].ToString()); o.AddToCell2_Left(row[ResourceStrings.ResourceStrings.GetString(422)].ToString(), 1, 1); o.AddToCell2_Right(row[ResourceStrings.ResourceStrings.GetString(11806)].ToString(), 1, 1);
                    // The sub-query is built only from the project number, not from the current
                    // row. Every row that takes this branch is therefore followed by the same set
                    // of sub-rows.
                    DataTable subData = DataAccess.DataQueries.GetDataTable(s, ResourceStrings.ResourceStrings.GetString(11818) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8272)); foreach (DataRow subRow in subData.Rows)
                    {
                        // Only sub-rows whose column 11888 matches one of these five resource
                        // strings are listed. All others are skipped.
                        if (subRow[ResourceStrings.ResourceStrings.GetString(11888)].ToString() == ResourceStrings.ResourceStrings.GetString(11896) || subRow[ResourceStrings.ResourceStrings.GetString(11888)].ToString() == ResourceStrings.ResourceStrings.GetString(11906) || subRow[ResourceStrings.ResourceStrings.GetString(11888)].ToString() == ResourceStrings.ResourceStrings.GetString(11916) || subRow[ResourceStrings.ResourceStrings.GetString(11888)].ToString() == ResourceStrings.ResourceStrings.GetString(11926) || subRow[ResourceStrings.ResourceStrings.GetString(11888)].ToString() == ResourceStrings.ResourceStrings.GetString(11936))
                        {
                            // The sub-row number is the parent's column 414, then separator
                            // resource string 4714, then the sub-row's column 414. Its value is
                            // taken from column 4302 rather than 11806.
                            o.AddToCell2(row[ResourceStrings.ResourceStrings.GetString(414)].ToString() + ResourceStrings.ResourceStrings.GetString(4714) + subRow[ResourceStrings.ResourceStrings.GetString(414)].ToString()); o.AddToCell2_Left(subRow[ResourceStrings.ResourceStrings.GetString(422)].ToString(), 1, 1); o.AddToCell2_Right(subRow[ResourceStrings.ResourceStrings.GetString(4302)].ToString(), 1, 1);
                        }
                    }
                } else
                {
                    // As in AddDetailSection, the row named by resource string 496 shows resource
                    // string 4506 in its first cell. No counter is kept here, so the other rows
                    // show their stored column 414.
                    if (row[ResourceStrings.ResourceStrings.GetString(422)].ToString() == ResourceStrings.ResourceStrings.GetString(496))
                    {
                        o.AddToCell2(ResourceStrings.ResourceStrings.GetString(4506));
                    } else
                    {
                        o.AddToCell2(row[ResourceStrings.ResourceStrings.GetString(414)].ToString());
                    }
                    o.AddToCell2_Left(row[ResourceStrings.ResourceStrings.GetString(422)].ToString(), 1, 1); o.AddToCell2_Right(row[ResourceStrings.ResourceStrings.GetString(11806)].ToString(), 1, 1);
                }
            }
            // Rows and sub-rows all land in the one table, which is attached to the section before
            // NewSectionPage.
            o.AddInSection(table, section); o.NewSectionPage(section);
        }

        /// <summary>
        /// Follows AddDetailSection step for step, but with title resource string 4764 and with the
        /// amount rounded and then formatted through ConvertJE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddRoundedDetailSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            double amount;
            string itemName;
            int rowNo = 1;
            Section section = o.CreateSection(ResourceStrings.ResourceStrings.GetString(4764), 1, s.chap);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.ResourceStrings.GetString(4764)), section);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); iTextSharp.text.Phrase phrase = o.CreatePhrase(ResourceStrings.ResourceStrings.GetString(232)); iTextSharp.text.Chunk chunk = o.CreateChunk(s.strDwgcMC + ResourceStrings.ResourceStrings.GetString(246) + s.strDwgcBH + ResourceStrings.ResourceStrings.GetString(252)); o.AddInSection(o.AddChunk(phrase, chunk), section); PdfPTable table = CreateHeaderTable(o);
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 9); DataTable data = DataAccess.DataQueries.GetDataTable(s, ResourceStrings.ResourceStrings.GetString(11636) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8272)); foreach (DataRow row in data.Rows)
            {
                itemName = row[ResourceStrings.ResourceStrings.GetString(422)].ToString(); amount = double.Parse(DataAccess.DataQueries.GetScalar(s, ResourceStrings.ResourceStrings.GetString(11704) + row[ResourceStrings.ResourceStrings.GetString(422)].ToString() + ResourceStrings.ResourceStrings.GetString(11776) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8746)).ToString() == "" ? ResourceStrings.ResourceStrings.GetString(408) : DataAccess.DataQueries.GetScalar(s, ResourceStrings.ResourceStrings.GetString(11704) + row[ResourceStrings.ResourceStrings.GetString(422)].ToString() + ResourceStrings.ResourceStrings.GetString(11776) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8746)).ToString()); if (row[ResourceStrings.ResourceStrings.GetString(422)].ToString() == ResourceStrings.ResourceStrings.GetString(496))
                {
                    o.AddToCell2(ResourceStrings.ResourceStrings.GetString(4506));
                } else
                {
                    o.AddToCell2(rowNo.ToString());
                }
                // Amounts are rounded to two decimals with midpoint values rounded away from zero,
                // so 0.125 becomes 0.13 and -0.125 becomes -0.13, where the default to-even rule
                // would give 0.12. The rounded text is then passed through ConvertJE before it is
                // written.
                o.AddToCell2_Left(itemName, 1, 1); o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); rowNo = rowNo + 1;
            }
            o.AddInSection(table, section); o.NewSectionPage(section);
        }
    }
}
