/*
 * Writes one PDF section listing a tree of cost items read through globalCache.ReadNode_Temp. Each
 * top-level element is matched by local name against string-table names and becomes a five-cell
 * row: index, kind label, amount, an empty cell and a remark. The grand total counts only
 * top-level amounts and the amounts of the children of one container kind. Rows nested under the
 * kind matched by StringTable.GetString(10738) show their own amounts or subtotals but are never
 * added. Elements whose names match no branch produce no row and add nothing. As in the other
 * writers, the table is created first, filled cell by cell through the generator, and only then
 * added to the section.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace PdfReports
{
    public class ItemizedReportWriter
    {
        /// <summary>
        /// 创建@S20的表格
        /// </summary>
        /// <param name="generator">PDFGenerate实例</param>
        /// <returns>返回表格实例</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate generator)
        {
            generator.SetFont(StringTable.GetString(846), 9);
            // The relative widths sum to 12, so the kind-label column gets 4/12 of the width.
            float[] floats = new float[] { 1f, 4f, 2f, 2f, 3f };
            var table = generator.CreatePDFTable(5, floats);
            // iTextSharp repeats this header row on every page the table spans.
            table.HeaderRows = 1;
            generator.AddToCell2(StringTable.GetString(854));
            generator.AddToCell2(StringTable.GetString(862));
            generator.AddToCell2(StringTable.GetString(2638));
            generator.AddToCell2(StringTable.GetString(11674));
            generator.AddToCell2(StringTable.GetString(874));
            return table;
        }

        /// <summary>
        /// 写@S20的内容
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate实例</param>
        /// <param name="globalCache">ElvaLio.GlobalCache实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.GetString(1894), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(846), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(1894)), section);
            pdfGenerate.SetFont(StringTable.GetString(846), 9);
            Phrase prefix = pdfGenerate.CreatePhrase(StringTable.GetString(926));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(7136) + globalCache.strDwgcBH + StringTable.GetString(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prefix, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            decimal totalMoney = 0;
            // Enumerating the returned node walks its direct children, so each child is one
            // candidate row.
            XmlNode xmlNode = globalCache.ReadNode_Temp(StringTable.GetString(11692));
            foreach (XmlNode node in xmlNode)
            {
                // Every child must be an element: the hard cast throws InvalidCastException for a
                // text or comment node.
                XmlElement xmlElement = (XmlElement)node;
                // The second cell prints the matched name itself rather than an attribute, so the
                // label shown equals the string compared here.
                if (xmlElement.LocalName == StringTable.GetString(11714))
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                    pdfGenerate.AddToCell2_Left(StringTable.GetString(11714), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(11726))), 1, 1);
                    // This empty cell keeps each row at five cells. Because the generator fills
                    // cells in sequence, a row with one cell too few or too many would shift every
                    // later cell into the wrong column.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(874)), 1, 1);
                    // A blank amount falls back to the table string before conversion, and
                    // non-numeric text throws. The amount is added only after the row's cells are
                    // written.
                    decimal amount = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(11726)));
                    totalMoney += amount;
                }
                else if (xmlElement.LocalName == StringTable.GetString(10738))
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                    pdfGenerate.AddToCell2_Left(StringTable.GetString(10738), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(11726))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(874)), 1, 1);
                    // Only the parent's own amount enters the grand total. The nested rows written
                    // below are display only, so the breakdown is not counted a second time.
                    decimal amount2 = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(11726)));
                    totalMoney += amount2;
                    // Children are matched against three names; a child with any other name is
                    // skipped without a row. Each child must be an element, or the cast throws.
                    foreach (XmlNode childNode in xmlElement.ChildNodes)
                    {
                        XmlElement xmlElement2 = (XmlElement)childNode;
                        if (xmlElement2.LocalName == StringTable.GetString(11734))
                        {
                            // The subtotal sums the 5244 attribute of each grandchild with
                            // decimal.Parse. Unlike the top-level amounts there is no blank
                            // fallback, so a missing or empty attribute throws FormatException.
                            decimal subTotal = 0;
                            foreach (XmlNode itemNode in childNode.ChildNodes)
                            {
                                XmlElement xmlElement3 = (XmlElement)itemNode;
                                subTotal += decimal.Parse(xmlElement3.GetAttribute(StringTable.GetString(5244)));
                            }
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(854)));
                            pdfGenerate.AddToCell2_Left(StringTable.GetString(11748), 1, 1);
                            // Grandchildren of 1.005 and 2 give 3.005, which rounds half away from
                            // zero to 3.01.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(874)), 1, 1);
                        }
                        else if (xmlElement2.LocalName == StringTable.GetString(11764))
                        {
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(854)));
                            pdfGenerate.AddToCell2_Left(StringTable.GetString(11782), 1, 1);
                            // This child's amount is only formatted and never parsed, so a blank
                            // value cannot throw here and is not summed.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(11726))), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(874)), 1, 1);
                        }
                        else if (xmlElement2.LocalName == StringTable.GetString(11802))
                        {
                            // The subtotal is built the same way as the first nested kind, from
                            // the grandchildren's 5244 attribute with the same strict parsing, but
                            // the row carries a different label.
                            decimal subTotal2 = 0;
                            foreach (XmlNode itemNode2 in childNode.ChildNodes)
                            {
                                XmlElement xmlElement4 = (XmlElement)itemNode2;
                                subTotal2 += decimal.Parse(xmlElement4.GetAttribute(StringTable.GetString(5244)));
                            }
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(854)));
                            pdfGenerate.AddToCell2_Left(StringTable.GetString(11822), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subTotal2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(874)), 1, 1);
                        }
                    }
                }
                else if (xmlElement.LocalName == StringTable.GetString(11844))
                {
                    // This branch matches the first top-level branch except for the label, and its
                    // amount also feeds the grand total.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                    pdfGenerate.AddToCell2_Left(StringTable.GetString(11844), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(11726))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(874)), 1, 1);
                    decimal amount5 = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(11726)));
                    totalMoney += amount5;
                }
                else if (xmlElement.LocalName == StringTable.GetString(11854))
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                    pdfGenerate.AddToCell2_Left(StringTable.GetString(11854), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(11726))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(874)), 1, 1);
                    decimal amount6 = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(11726)));
                    totalMoney += amount6;
                }
                else if (xmlElement.LocalName == StringTable.GetString(11870))
                {
                    // The container element gets no row of its own. Each of its children becomes a
                    // row with a shared label, and each child's amount is added to the grand
                    // total.
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        XmlElement xmlElement5 = (XmlElement)subNode;
                        pdfGenerate.AddToCell2(xmlElement5.GetAttribute(StringTable.GetString(854)));
                        pdfGenerate.AddToCell2_Left(StringTable.GetString(15842), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringTable.GetString(11726))), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(xmlElement5.GetAttribute(StringTable.GetString(874)), 1, 1);
                        // As at the top level, a blank amount uses the fallback string, while
                        // non-numeric text throws.
                        decimal amount7 = Convert.ToDecimal(xmlElement5.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement5.GetAttribute(StringTable.GetString(11726)));
                        totalMoney += amount7;
                    }
                }
            }
            // The label spans two columns so the total lands in the third, the amount column. The
            // two empty cells after it complete the five.
            pdfGenerate.AddToCell2(StringTable.GetString(3726), 1, 2);
            // The grand total is rounded to two places with halves away from zero, so 7.125
            // becomes 7.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after the total row, so it reaches the
            // section fully built.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
