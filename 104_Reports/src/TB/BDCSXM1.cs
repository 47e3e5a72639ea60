/*
 * Builds one report section of a PDF: a heading, a caption line made from two cached strings, and
 * a five-column item table filled from the cached XML document globalCache.doc_temp. WriteCsxm1
 * creates the section and calls CreateItemTable for the header row. It then reads one value, num1,
 * from a first XML node and walks the children of a second node, writing a row for each matching
 * element and adding each row's last-column value to the running total num2. The first element of
 * the second kind also gets a derived row and sub-rows, and the walk ends there. A total row
 * follows, and the table goes into the section before a new page starts.
 */
using System;
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace TB
{
    /// <summary>
    /// Stateless holder of static methods that write one report section through a PDFGenerate
    /// instance. Callers pass in the generator and the shared cache.
    /// </summary>
    public class BDCSXM1
    {
        /// <summary>
        /// Creates the five-column table and writes its header cells. The cells are added through
        /// pdfGenerate, not through the returned table, so callers must write body cells only after
        /// this call returns, in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            // Sets the font for the header cells. WriteCsxm1 switches to the body font only after
            // this method returns.
            pdfGenerate.SetFont(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(1964), 10f, 1);
            float[] widths = new float[5] {
                        1.0F,
                        5.0F,
                        3.0F,
                        2.0F,
                        2.0F
                    };
            // Relative widths 1:5:3:2:2 give the second column 5/13 of the table width, about 38%.
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // In iTextSharp, the first row repeats as a header on each page the table spans.
            table.HeaderRows = 1;
            // Adds five header cells, one per column, matching the width array.
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(1972));
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4002));
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4014));
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4026));
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2492));

            return table;
        }

        /// <summary>
        /// Writes the whole section using pdfGenerate and the cached XML data. The steps must run
        /// in order, because every SetFont call applies to the cells and phrases created after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The section is created from the cached chap object. The same string 4040 also serves
            // as the visible title on the next lines.
            Section section5 = pdfGenerate.CreateSection(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4040), 1, globalCache.chap);
            // The title uses size 16; the caption below uses size 12, first with style 1 for its
            // label and then without a style argument for its value.
            pdfGenerate.SetFont(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2786), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4040)), section5);
            pdfGenerate.SetFont(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2786), 12f, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2062));
            pdfGenerate.SetFont(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2794), 12f);
            // The caption value joins strDwgcMC and strDwgcBH from the cache with fixed
            // separators. The result is appended to the label phrase.
            Chunk chunk = pdfGenerate.CreateChunk((globalCache.strDwgcMC + u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2076)) + globalCache.strDwgcBH + u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2082));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk), section5);
            // The header is built in its own font, then the body font is set for all later rows.
            PdfPTable pdfptable = CreateItemTable(pdfGenerate);
            pdfGenerate.SetFont(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(1964), 10f);
            // SelectSingleNode returns null when nothing matches, and enumerating ChildNodes on
            // that result would then throw.
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3022));
            // If several children match, num1 keeps the value of the last one. It stays 0 if none
            // match.
            decimal num1 = new decimal(0);
            foreach (XmlNode xmlnode3 in xmlnode.ChildNodes)
            {
                XmlElement xmlelement1 = (XmlElement)xmlnode3;
                if (xmlelement1.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2136)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2366))
                {
                    // An empty attribute is swapped for a fixed fallback string before
                    // Convert.ToDecimal, which would throw on an empty string.
                    num1 = Convert.ToDecimal((xmlelement1.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement1.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                }
            }
            // This second node supplies the table rows. Every child is cast to XmlElement, so any
            // child that is not an element throws.
            xmlnode = globalCache.doc_temp.SelectSingleNode(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4072));
            decimal num2 = new decimal(0);
            decimal num3 = new decimal(0);
            // num4 is the running row number, starting at 1. num2 sums the last column of the
            // rows; num3 holds the value of the element whose derived row is written.
            int num4 = 1;
            foreach (XmlNode xmlnode5 in xmlnode.ChildNodes)
            {
                XmlNode xmlnode6 = xmlnode5;
                XmlElement xmlelement2 = (XmlElement)xmlnode6;
                // A child with this local name is a group, and its own children are scanned as
                // rows. Other children are treated as row elements themselves.
                if (xmlnode6.LocalName == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4110))
                {
                    foreach (XmlElement xmlelement3 in xmlnode6.ChildNodes)
                    {
                        // A plain row writes the row number, two left-aligned text cells, and two
                        // right-aligned formatted values. It adds the last value to num2 and
                        // advances num4.
                        if (xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2946))
                        {
                            pdfGenerate.AddToCell2(num4.ToString());
                            pdfGenerate.AddToCell2_Left(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                            num2 += Convert.ToDecimal((xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                            num4++;
                        }
                        else
                        {
                            // The first element of this second kind writes its own row, then a
                            // derived row, then sub-rows.
                            if (xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2884))
                            {
                                pdfGenerate.AddToCell2(num4.ToString());
                                pdfGenerate.AddToCell2_Left(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                                pdfGenerate.AddToCell2_Left(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                                // num3 keeps this element's value so the derived row can show num1
                                // minus it.
                                num3 = Convert.ToDecimal((xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                                num2 += Convert.ToDecimal((xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                                num4++;
                                pdfGenerate.AddToCell2(num4.ToString());
                                // The derived row keeps the incremented num4, and its last column
                                // shows num1 - num3 rounded to 2 places. For example, 100 - 30.456
                                // = 69.544 becomes 69.54. This value is not added to num2.
                                pdfGenerate.AddToCell2_Left(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4140), 1, 1);
                                pdfGenerate.AddToCell2_Left(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4148)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement3.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4148))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((num1 - num3), 2).ToString()), 1, 1);
                                // num5 numbers the sub-rows. With num4 = 4 they are labeled 4,
                                // separator, 1, then 4, separator, 2, and so on, and num4 itself
                                // does not change.
                                int num5 = 1;
                                // This re-enumerates every child of the same group, including
                                // elements already written above, and keeps only those whose
                                // attribute equals the fallback string.
                                foreach (XmlNode xmlnode7 in xmlnode6)
                                {
                                    XmlElement xmlelement4 = (XmlElement)xmlnode7;
                                    if (xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602))
                                    {
                                        pdfGenerate.AddToCell2((num4.ToString() + u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2332)) + num5.ToString());
                                        pdfGenerate.AddToCell2_Left(xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                                        pdfGenerate.AddToCell2_Left(xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                                        num2 += Convert.ToDecimal((xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement4.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                                        num5++;
                                    }
                                }
                                // Leaves the group's child loop. The continue below then moves to
                                // the next sibling of the group.
                                break;
                            }
                        }
                    }

                    continue;
                }
                else
                {
                    // A top-level row element of the first kind follows the same steps as inside a
                    // group. The continue skips the check for the second kind.
                    if (xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2946))
                    {
                        pdfGenerate.AddToCell2(num4.ToString());
                        pdfGenerate.AddToCell2_Left(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                        num2 += Convert.ToDecimal((xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                        num4++;
                        continue;
                    }
                    else
                    {
                        // At the top level, the second kind repeats the group logic, except the
                        // sub-rows come from an XPath query run on the parent node.
                        if (xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2884))
                        {
                            pdfGenerate.AddToCell2(num4.ToString());
                            pdfGenerate.AddToCell2_Left(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                            // As in the group branch, num3 is overwritten with this element's
                            // value before the derived row is computed.
                            num3 = Convert.ToDecimal((xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                            num2 += Convert.ToDecimal((xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                            num4++;
                            pdfGenerate.AddToCell2(num4.ToString());
                            pdfGenerate.AddToCell2_Left(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4140), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4148)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement2.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4148))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((num1 - num3), 2).ToString()), 1, 1);
                            int num6 = 1;
                            // SelectNodes runs relative to xmlnode, the parent of all rows, not
                            // the current element. Each result is cast to XmlElement.
                            foreach (XmlElement xmlelement5 in xmlnode.SelectNodes(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4158)))
                            {
                                if (xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2300)) == u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602))
                                {
                                    pdfGenerate.AddToCell2((num4.ToString() + u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2332)) + num6.ToString());
                                    pdfGenerate.AddToCell2_Left(xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2222)), 1, 1);
                                    pdfGenerate.AddToCell2_Left(xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(4128)), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(3108))), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242))), 1, 1);
                                    num2 += Convert.ToDecimal((xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)) == "") ? u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2602) : xmlelement5.GetAttribute(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2242)));
                                    num6++;
                                }
                            }
                            // This break ends the outer loop, so no later child of xmlnode is
                            // written.
                            break;
                        }
                    }
                }
            }
            // The total row has a label cell built with arguments 1 and 4, then one right-aligned
            // cell.
            pdfGenerate.AddToCell2(u1VaG7yQNYwaprws4j.M0sAOQUpI6c7qshnXA.RgXaAeykyd(2952), 1, 4);
            // The total is only rounded to 2 places, not passed through ConvertJE like the other
            // rows. For example, 12.5 + 7.255 = 19.755 prints as 19.76, since decimal rounding
            // sends midpoints to the even digit.
            pdfGenerate.AddToCell2_Right(Math.Round(num2, 2).ToString(), 1, 1);
            // The table is added to the section only after all its cells are written, then
            // NewSectionPage is called for the section.
            pdfGenerate.AddInSection(pdfptable, section5);
            pdfGenerate.NewSectionPage(section5);
        }
    }
}
