/*
 * Renders a PDF section with the same title, intro paragraphs and three-column header as the plain
 * report, but groups rows by a type attribute. Each top-level element whose type matches one of
 * three resource values writes a fixed label row with its own amount, adds that amount to a
 * running total, then lists detail rows drawn from a separate XPath query over the whole cached
 * document. Elements matching none of the three values produce no row. A closing row shows the
 * total rounded to two places before the table is attached and a new section page starts.
 */
namespace Reports.Pdf3
{
    using System;
    using System.Data;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Xml.Xsl;
    using System.Xml.XPath;

    public class TotalsReportWriter
    {
        /// <summary>
        /// Same header as the plain writer: heading font, three weighted columns, three heading
        /// cells; it must run before any row cell is written because the cell calls take no table
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            float[] widths = new float[] { 2f, 4f, 3f };
            PdfPTable table = pdf.CreatePDFTable(3, widths);
            pdf.AddToCell2(StringResources.StringTable.GetString(8));
            pdf.AddToCell2(StringResources.StringTable.GetString(17664));
            pdf.AddToCell2(StringResources.StringTable.GetString(66));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(
                StringResources.StringTable.GetString(17680), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f,
                1);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(1,
                    StringResources.StringTable.GetString(17680)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0,
                    StringResources.StringTable.GetString(630)), section);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0,
                    StringResources.StringTable.GetString(108) +
                    globalCache.strDwgcMC +
                    StringResources.StringTable.GetString(15800) +
                    globalCache.strDwgcBH +
                    StringResources.StringTable.GetString(15816)),
                section);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(630)),
                section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // The top-level node list drives the loop; an empty list leaves only the header and a
            // total row for zero.
            XmlNodeList items = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(17698));
            // Accumulated as a double from the top-level amounts only; the detail amounts listed
            // below are never added.
            double total = 0.0;
            foreach (XmlNode node in items)
            {
                XmlElement item = (XmlElement) node;
                // Branches are tested in order with else-if, so an element matches at most one,
                // and the first matching value wins.
                if (item.GetAttribute(StringResources.StringTable.GetString(4644)) ==
                    StringResources.StringTable.GetString(696))
                {
                    // The first two cells come from fixed resources, not from the element, so
                    // every element of this type prints the same label.
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5910));
                    pdfGenerate.AddToCell2_Left(
                        StringResources.StringTable.GetString(17764), 1, 1);
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertQDJE(item.GetAttribute(StringResources.StringTable.GetString(234))),
                        1, 1);
                    total += Convert.ToDouble(
                        (item.GetAttribute(StringResources.StringTable.GetString(234)) == "")
                            ? StringResources.StringTable.GetString(242)
                            : item.GetAttribute(StringResources.StringTable.GetString(234)));
                    // Queried from doc_temp rather than from item, so if several elements share
                    // this type, each one repeats the same detail rows.
                    XmlNodeList firstChildren =
                        globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(17840));
                    foreach (XmlNode firstNode in firstChildren)
                    {
                        XmlElement firstChild = (XmlElement) firstNode;
                        pdfGenerate.AddToCell2(
                            firstChild.GetAttribute(StringResources.StringTable.GetString(622)));
                        pdfGenerate.AddToCell2_Left(firstChild.GetAttribute(StringResources.StringTable.GetString(1138)), 1, 1);
                        // When the flag attribute equals the compared resource value, the stored
                        // amount is printed as is; otherwise the row shows the sum of two other
                        // amount attributes.
                        if (firstChild.GetAttribute(StringResources.StringTable.GetString(15866)) ==
                            StringResources.StringTable.GetString(696))
                        {
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertQDJE(
                                    firstChild.GetAttribute(StringResources.StringTable.GetString(17592))), 1, 1);
                        }
                        else
                        {
                            // Both parts are converted as decimal, so the sum is exact;
                            // IsNullOrEmpty covers a missing attribute just as the empty-string
                            // check does for the totals.
                            decimal amountA = Convert.ToDecimal(
                                (string.IsNullOrEmpty(
                                    firstChild.GetAttribute(
                                        StringResources.StringTable.GetString(15906))) == true)
                                    ? StringResources.StringTable.GetString(242)
                                    : firstChild.GetAttribute(StringResources.StringTable.GetString(15906)));
                            decimal amountB = Convert.ToDecimal((string.IsNullOrEmpty(
                                                                    firstChild.GetAttribute(
                                                                        StringResources.StringTable.GetString(
                                                                            15920))) == true)
                                ? StringResources.StringTable.GetString(242)
                                : firstChild.GetAttribute(StringResources.StringTable.GetString(15920)));
                            // Away-from-zero rounding matters at midpoints: amountA 1.005 and
                            // amountB 0 give 1.01 here, where the default banker's rounding would
                            // give 1.00; the result is then formatted with a resource format
                            // string before ConvertQDJE.
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertQDJE(
                                    Math.Round(amountA + amountB, 2, MidpointRounding.AwayFromZero)
                                        .ToString(
                                            StringResources.StringTable.GetString(15858))), 1, 1);
                        }
                    }
                }
                else if (item.GetAttribute(StringResources.StringTable.GetString(4644)) ==
                    StringResources.StringTable.GetString(4718))
                {
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6016));
                    pdfGenerate.AddToCell2_Left(
                        StringResources.StringTable.GetString(17776), 1, 1);
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertQDJE(item.GetAttribute(StringResources.StringTable.GetString(234))),
                        1, 1);
                    // Same empty-to-default conversion as the first branch; this amount joins the
                    // same running total.
                    total += Convert.ToDouble(
                        (item.GetAttribute(StringResources.StringTable.GetString(234)) == "")
                            ? StringResources.StringTable.GetString(242)
                            : item.GetAttribute(StringResources.StringTable.GetString(234)));
                    // Every selected node here gets a row unconditionally, using a different
                    // description attribute than the first branch.
                    XmlNodeList secondChildren =
                        globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(17876));
                    foreach (XmlNode secondNode in secondChildren)
                    {
                        XmlElement secondChild = (XmlElement) secondNode;
                        pdfGenerate.AddToCell2(
                            secondChild.GetAttribute(StringResources.StringTable.GetString(622)));
                        pdfGenerate.AddToCell2_Left(secondChild.GetAttribute(StringResources.StringTable.GetString(16050)), 1, 1);
                        pdfGenerate.AddToCell2_Right(
                            PDFGenerate.ConvertQDJE(
                                secondChild.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
                    }
                }
                else if (item.GetAttribute(StringResources.StringTable.GetString(4644)) ==
                    StringResources.StringTable.GetString(4826))
                {
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6054));
                    pdfGenerate.AddToCell2_Left(
                        StringResources.StringTable.GetString(17788), 1, 1);
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertQDJE(item.GetAttribute(StringResources.StringTable.GetString(234))),
                        1, 1);
                    total += Convert.ToDouble(
                        (item.GetAttribute(StringResources.StringTable.GetString(234)) == "")
                            ? StringResources.StringTable.GetString(242)
                            : item.GetAttribute(StringResources.StringTable.GetString(234)));
                    // Unlike the other branches, detail nodes here are filtered: only those whose
                    // flag attribute equals the compared value get a row, and the rest are skipped
                    // without output.
                    XmlNodeList thirdChildren =
                        globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(17800));
                    foreach (XmlNode thirdNode in thirdChildren)
                    {
                        XmlElement thirdChild = (XmlElement) thirdNode;
                        if (thirdChild.GetAttribute(StringResources.StringTable.GetString(17916)) ==
                            StringResources.StringTable.GetString(696))
                        {
                            pdfGenerate.AddToCell2(
                                thirdChild.GetAttribute(StringResources.StringTable.GetString(622)));
                            pdfGenerate.AddToCell2_Left(
                                thirdChild.GetAttribute(StringResources.StringTable.GetString(16050)), 1,
                                1);
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertQDJE(
                                    thirdChild.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
                        }
                    }
                }
            }

            // The closing row keeps the three-column layout: an empty first cell, a fixed label,
            // then the total.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248));
            // Rounds the double total to two places away from zero, e.g. 10.5 plus 3.25 stays
            // 13.75, and formats it with the same format string as the detail sums.
            pdfGenerate.AddToCell2_Right(
                PDFGenerate.ConvertQDJE(
                    Math.Round(total, 2, MidpointRounding.AwayFromZero)
                        .ToString(StringResources.StringTable.GetString(15858))), 1, 1);
            // The table joins the section only after the total row is written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
