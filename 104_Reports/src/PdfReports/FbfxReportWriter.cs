/*
 * Renders one section of a PDF report as a nine-column table built from two XML node lists read
 * through globalCache, with a subtotal per group, a summary row per list and a grand total.
 * WriteFbfx opens the section and heading, gets the table and its header row from
 * CreateHeaderTable, then appends body cells one at a time through pdfGenerate, so each cell's
 * column depends only on call order. Running decimal sums are kept across both loops and printed,
 * rounded to two places, in the summary rows. The table is put into the section only after its
 * last cell.
 */
using Alvorio.ZTB.Core;

using System;

using System.Text;
using System.Data;
using System.Xml;


using iTextSharp.text;
using iTextSharp.text.pdf;

using ElvaLio;

namespace PdfReports
{
    public partial class FbfxReportWriter
    {
        /// <summary>
        /// 分部分项计算表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Header text is 9-point, and the widths are relative, so the fourth column is four
            // times as wide as the first.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            float[] widths = new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // HeaderRows = 1 marks the first row as a header row, which iTextSharp repeats at the
            // top of each page the table breaks onto.
            table.HeaderRows = 1;
            // Cells are added through pdfGenerate rather than through table, so these six calls
            // fill columns one to six in order and must come before any body cell.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(16));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(318));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1830));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3282));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8980));
            // The last three columns get a nested three-column header. Reading the last two
            // CreateCell2 numbers as row span then column span, the first label spans all three
            // columns, the next two span two rows each, and the last two share the bottom row
            // beside them. This is the reading under which every row in WriteFbfx adds up to nine
            // cells.
            widths = new float[] { 2, 2, 2 };
            PdfPTable amountHeader = pdfGenerate.CreatePDFTable(widths);
            amountHeader.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(8990), 1, 3));
            amountHeader.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(9008), 2, 1));
            amountHeader.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4814), 2, 1));
            amountHeader.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(9100)));
            amountHeader.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(9108)));
            // The nested header spans the last three outer columns, 6 + 3 = 9.
            pdfGenerate.AddToCell2(amountHeader, 1, 3);
            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section title is also printed as an 18-point heading, then the font goes back to
            // 9 points for the rest of the section.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(9118), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(9118)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // A line built from globalCache.strDwgcMC and globalCache.strDwgcBH, joined by fixed
            // table strings, is placed above the table.
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);

            XmlNode n_fbfx_temp = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3352));
            // jeheji and yhsje grow over both lists, sjje over the first list only, and zzsje and
            // zzsSjje over the second only. yhsje, sjje and zzsSjje read the attribute shown in
            // the last column. jeheji, subTotal and zzsje read the one shown in the second-to-last
            // column.
            decimal jeheji = 0;
            decimal yhsje = 0;
            decimal sjje = 0;
            decimal zzsje = 0;
            decimal zzsSjje = 0;

            // Each child is cast to XmlElement, so the node must hold only elements. A missing
            // attribute reads as an empty string from GetAttribute.
            foreach(XmlNode xn in n_fbfx_temp.ChildNodes)
            {
                XmlElement xe = (XmlElement)xn;
                // A child whose name matches this key becomes a heading row, then its own rows,
                // then a subtotal row. Any other child is printed as a single row. Children of a
                // group are not checked again, so a group inside a group is printed as an ordinary
                // row.
                if (xn.LocalName == StringResources.StringTable.GetString(1982))//分部
                {
                    // Heading row: two blanks, the group's name spanning two columns, then five
                    // blanks, 2 + 2 + 5 = 9 cells.
                    pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 2);
                    pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");

                    // subTotal restarts for each group and only adds the second-to-last column's
                    // attribute.
                    decimal subTotal = 0;

                    foreach(XmlNode xn_ in xn.ChildNodes)
                    {
                        XmlElement xe_ = (XmlElement)xn_;
                        pdfGenerate.AddToCell2(xe_.GetAttribute(StringResources.StringTable.GetString(2354)));
                        pdfGenerate.AddToCell2(xe_.GetAttribute(StringResources.StringTable.GetString(3378)));
                        pdfGenerate.AddToCell2_Left(xe_.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe_.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                        pdfGenerate.AddToCell2(xe_.GetAttribute(StringResources.StringTable.GetString(136)));
                        // An empty attribute is swapped for a fixed table string before
                        // Convert.ToDecimal. Convert.ToDecimal would throw FormatException on an
                        // empty string, and still does on a non-numeric one. The same guard is
                        // repeated on every sum below.
                        jeheji += Convert.ToDecimal((xe_.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : xe_.GetAttribute(StringResources.StringTable.GetString(9246)));
                        subTotal += Convert.ToDecimal((xe_.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : xe_.GetAttribute(StringResources.StringTable.GetString(9246)));
                        yhsje += Convert.ToDecimal((xe_.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe_.GetAttribute(StringResources.StringTable.GetString(9236)));
                        sjje += Convert.ToDecimal((xe_.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe_.GetAttribute(StringResources.StringTable.GetString(9236)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_.GetAttribute(StringResources.StringTable.GetString(9246))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_.GetAttribute(StringResources.StringTable.GetString(9236))), 1, 1);
                    }

                    // Subtotal row: two blanks, a label over two columns, three blanks, the
                    // rounded subTotal under the second-to-last column and a blank last column.
                    pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9088), 1, 2);
                    pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                    // Math.Round with AwayFromZero turns 12.345 into 12.35, where the default
                    // banker's rounding would give 12.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(subTotal, 2, MidpointRounding.AwayFromZero))),1,1); pdfGenerate.AddToCell2("");
                }
                else
                {
                    // A top-level row outside any group gets the same nine cells and sums as a row
                    // inside a group, but it adds to no subtotal.
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(3378)));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(136)));
                    jeheji += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9246)));
                    yhsje += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9236)));
                    sjje += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9236)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9246))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9236))), 1, 1);
                }
            }

            // This first-list summary row is written before the second loop runs, so jeheji here
            // covers only the first list. For example, amounts of 100 and 50 print 150, with sjje
            // beside it.
            pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9160), 1, 2);
            pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(jeheji, 2, MidpointRounding.AwayFromZero))),1,1);pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(sjje, 2, MidpointRounding.AwayFromZero))),1,1);

            // The second list is read from another temp node and is not split into groups. Its
            // second column comes from a different attribute key than the first list's.
            n_fbfx_temp = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3420));
            foreach (XmlNode xn in n_fbfx_temp.ChildNodes) {
                XmlElement xe = (XmlElement)xn;
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(3456)));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(136)));
                    // These rows feed zzsje and zzsSjje for their own summary row, and also jeheji
                    // and yhsje for the grand total.
                    zzsje += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9246)));
                    jeheji += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9246)));
                    yhsje += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9236)));
                    zzsSjje += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(9236)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(9236)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9246))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(9236))), 1, 1);
            }

            // Second-list summary row, laid out like the first one, showing zzsje and zzsSjje.
            pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9176), 1, 2);
            pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(zzsje, 2, MidpointRounding.AwayFromZero))),1,1);pdfGenerate.AddToCell2_Right(PDFGenerate. ConvertJE(Convert.ToString(Math.Round(zzsSjje, 2, MidpointRounding.AwayFromZero))),1,1);


            // Grand total row: the label spans seven columns, followed by jeheji and yhsje over
            // both lists. Take first-list amounts 100 and 50 with last-column values 10 and 5,
            // then one second-list row of 30 and 3. This row prints 180 and 18, while the first
            // summary row showed 150 and 15.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(jeheji, 2, MidpointRounding.AwayFromZero))),1,1);pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(yhsje, 2, MidpointRounding.AwayFromZero))),1,1);

            // The table goes into the section only after its last cell, then NewSectionPage is
            // called on the same section.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
