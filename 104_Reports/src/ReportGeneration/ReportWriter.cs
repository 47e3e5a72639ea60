/*
 * Builds one detail section of a PDF report: a titled section holding a nine-column table whose
 * rows come from XML in the GlobalCache temp document. CreateCostTable lays out the header row,
 * then WriteDetailSection walks two node sets read with ReadNode_Temp and one XPath selection,
 * writing caption, item and subtotal rows while keeping running decimal sums for the subtotal and
 * grand-total cells. Every row written here adds cells that span exactly nine columns, which keeps
 * later rows aligned. The table joins the section only after every row is written, and a new
 * section page follows.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ElvaLio;

namespace ReportGeneration
{
    /// <summary>
    /// Has only static methods; all document state arrives through the PDFGenerate and GlobalCache
    /// arguments.
    /// </summary>
    class ReportWriter
    {
        /// <summary>
        /// 造价计算表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostTable(PDFGenerate o, GlobalCache s)
        {
            // The nine relative widths make the fourth column the widest, and the last four
            // columns, which hold the right-aligned values, equal in width.
            o.SetFont(TextResources.StringTable.GetString(320), 9f);
            PdfPTable tbWork = o.CreatePDFTable(9, new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2 });
            // With one header row, iTextSharp repeats this first row at the top of each page the
            // table runs onto.
            tbWork.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.GetString(328));
            o.AddToCell2(TextResources.StringTable.GetString(336));
            o.AddToCell2(TextResources.StringTable.GetString(614));
            o.AddToCell2(TextResources.StringTable.GetString(5696));
            o.AddToCell2(TextResources.StringTable.GetString(5712));
            o.AddToCell2(TextResources.StringTable.GetString(5488));
            // The six single header cells plus this nested three-column table, added with a span
            // of three, fill the nine columns of the header row.
            PdfPTable tbCell1 = o.CreatePDFTable(new float[] { 2, 2, 2 });
            // The (1, 3) arguments, like (1, 7) on the grand-total row, give this caption the
            // whole first row of the nested table, above the three sub-captions.
            tbCell1.AddCell(o.CreateCell2(TextResources.StringTable.GetString(5928), 1, 3));
            tbCell1.AddCell(o.CreateCell2(TextResources.StringTable.GetString(5510)));
            tbCell1.AddCell(o.CreateCell2(TextResources.StringTable.GetString(5522)));
            tbCell1.AddCell(o.CreateCell2(TextResources.StringTable.GetString(5726)));
            o.AddToCell2(tbCell1, 1, 3);

            return tbWork;
        }
        /// <summary>
        /// Writes the section title, a labelled value from s.strDwgcMC, then the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate o, GlobalCache s)
        {
            // The section is numbered under s.chap, so the caller must set that chapter on the
            // cache first.
            Section s1 = o.CreateSection(TextResources.StringTable.GetString(5742), 1, s.chap);
            o.SetFont(TextResources.StringTable.GetString(320), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, TextResources.StringTable.GetString(874)), s1);
            o.SetFont(TextResources.StringTable.GetString(320), 9f);
            Phrase p1 = o.CreatePhrase(TextResources.StringTable.GetString(524));
            Chunk c1 = o.CreateChunk(s.strDwgcMC);
            o.AddInSection(o.AddChunk(p1, c1), s1);
            //create table
            PdfPTable tbWork = CreateCostTable(o, s);
            // Each child of this node is either a group, when its LocalName matches string 5820
            // and its own children are the items, or a single item.
            XmlNode xn = s.ReadNode_Temp(TextResources.StringTable.GetString(5794));
            // total1_gczj gathers attribute 5674 and total1_clf attribute 5686 from every source
            // below except that the XPath rows add only to total1_gczj.
            decimal total1_gczj = 0;
            decimal total1_clf = 0;
            // One running number across all item rows; caption and subtotal rows take none.
            // Example: a group with two items followed by a plain item numbers them 1, 2, 3.
            int seqshi = 1;//序号
            foreach (XmlNode xn1 in xn.ChildNodes)
            {
                // Each child must be an element; any other node type makes the cast throw
                // InvalidCastException.
                XmlElement xe1 = (XmlElement)xn1;
                if (xn1.LocalName == TextResources.StringTable.GetString(5820))
                {
                    // The group caption row holds its name in the third column and blanks
                    // elsewhere, nine cells in all.
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Left(xe1.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    // Reset for each group so its subtotal row shows only that group's items.
                    decimal total2_gczj = 0;
                    decimal total2_lrsf = 0;
                    foreach (XmlNode xn1_1 in xn1.ChildNodes)
                    {
                        XmlElement xe1_1 = (XmlElement)xn1_1;
                        // GetAttribute returns an empty string for a missing attribute, so it is
                        // replaced by string 704 before conversion; a value that is not a decimal
                        // in the current culture throws FormatException. The same amount goes into
                        // both the grand and the group total.
                        total1_gczj += System.Convert.ToDecimal(xe1_1.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe1_1.GetAttribute(TextResources.StringTable.GetString(5674)));
                        total2_gczj += System.Convert.ToDecimal(xe1_1.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe1_1.GetAttribute(TextResources.StringTable.GetString(5674)));
                        total2_lrsf += System.Convert.ToDecimal(xe1_1.GetAttribute(TextResources.StringTable.GetString(5686)) == "" ? TextResources.StringTable.GetString(704) : xe1_1.GetAttribute(TextResources.StringTable.GetString(5686)));
                        total1_clf += System.Convert.ToDecimal(xe1_1.GetAttribute(TextResources.StringTable.GetString(5686)) == "" ? TextResources.StringTable.GetString(704) : xe1_1.GetAttribute(TextResources.StringTable.GetString(5686)));
                        // Post-increment writes the current number, then advances it for the next
                        // row.
                        o.AddToCell2(seqshi++.ToString());
                        o.AddToCell2(xe1_1.GetAttribute(TextResources.StringTable.GetString(5058)));
                        o.AddToCell2_Left(xe1_1.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                        o.AddToCell2_Left(xe1_1.GetAttribute(TextResources.StringTable.GetString(5650)), 1, 1);
                        o.AddToCell2(xe1_1.GetAttribute(TextResources.StringTable.GetString(444)));
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1_1.GetAttribute(TextResources.StringTable.GetString(452))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1_1.GetAttribute(TextResources.StringTable.GetString(5662))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1_1.GetAttribute(TextResources.StringTable.GetString(5674))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1_1.GetAttribute(TextResources.StringTable.GetString(5686))), 1, 1);

                    }
                    // The subtotal row puts its two sums under the last two columns, after seven
                    // label and blank cells.
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Left(TextResources.StringTable.GetString(5832), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    // Rounds half away from zero to two places: items of 10.005 and 5 give 15.005,
                    // shown as 15.01 rather than the 15.00 banker's rounding would give.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2_gczj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2_lrsf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    // A plain item adds to the grand totals only and writes the same nine cells as
                    // a group item.
                    total1_gczj += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5674)));
                    total1_clf += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5686)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5686)));
                    o.AddToCell2(seqshi++.ToString());

                    o.AddToCell2(xe1.GetAttribute(TextResources.StringTable.GetString(5058)));
                    o.AddToCell2_Left(xe1.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                    o.AddToCell2_Left(xe1.GetAttribute(TextResources.StringTable.GetString(5650)), 1, 1);
                    o.AddToCell2(xe1.GetAttribute(TextResources.StringTable.GetString(444)));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(452))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5662))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5674))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5686))), 1, 1);
                }
            }
            // These rows come from an XPath query on the whole temp document; they take their
            // second column from attribute 4836, add only attribute 5674 to the grand total, and
            // leave the last cell blank.
            XmlNodeList xnl3 = s.doc_temp.SelectNodes(TextResources.StringTable.GetString(5268));
            foreach (XmlNode xn3 in xnl3)
            {
                XmlElement xe3 = (XmlElement)xn3;
                total1_gczj += System.Convert.ToDecimal(xe3.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe3.GetAttribute(TextResources.StringTable.GetString(5674)));
                o.AddToCell2(seqshi++.ToString());
                o.AddToCell2(xe3.GetAttribute(TextResources.StringTable.GetString(4836)));
                o.AddToCell2_Left(xe3.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                o.AddToCell2_Left(xe3.GetAttribute(TextResources.StringTable.GetString(5650)), 1, 1);
                o.AddToCell2(xe3.GetAttribute(TextResources.StringTable.GetString(444)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe3.GetAttribute(TextResources.StringTable.GetString(452))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe3.GetAttribute(TextResources.StringTable.GetString(5662))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe3.GetAttribute(TextResources.StringTable.GetString(5674))), 1, 1);
                o.AddToCell2("");
            }
            // A caption row of nine cells that opens the second block.
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2_Left(TextResources.StringTable.GetString(6036), 1, 1);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");

            // xn is reused for the second block; top_jrf and top_lr sum its items separately for
            // its own subtotal row, while the grand totals keep growing.
            xn = s.ReadNode_Temp(TextResources.StringTable.GetString(5860));
            decimal top_jrf = 0;
            decimal top_lr = 0;
            foreach (XmlNode xn1 in xn.ChildNodes)
            {
                XmlElement xe1 = (XmlElement)xn1;
                total1_gczj += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5674)));
                total1_clf += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5686)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5686)));
                top_jrf += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5674)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5674)));
                top_lr += System.Convert.ToDecimal(xe1.GetAttribute(TextResources.StringTable.GetString(5686)) == "" ? TextResources.StringTable.GetString(704) : xe1.GetAttribute(TextResources.StringTable.GetString(5686)));
                o.AddToCell2(seqshi++.ToString());
                o.AddToCell2(xe1.GetAttribute(TextResources.StringTable.GetString(4836)));
                o.AddToCell2_Left(xe1.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                o.AddToCell2_Left(xe1.GetAttribute(TextResources.StringTable.GetString(5650)), 1, 1);
                o.AddToCell2(xe1.GetAttribute(TextResources.StringTable.GetString(444)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(452))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5662))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5674))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(TextResources.StringTable.GetString(5686))), 1, 1);
            }
            // Same layout as the group subtotal row, but with the second block's sums.
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2_Left(TextResources.StringTable.GetString(5832), 1, 1);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(top_jrf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(top_lr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The label spans seven columns so the two grand totals land under the last two
            // columns.
            o.AddToCell2(TextResources.StringTable.GetString(2282), 1, 7);
            // Both grand totals get the same two-place, half-away-from-zero rounding as the
            // subtotals.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1_gczj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1_clf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only once complete, after all rows have been written.
            o.AddInSection(tbWork, s1);
            // Starts a new page after the section so the next content begins on a fresh one.
            o.NewSectionPage(s1);
        }
    }
}
