/*
 * Builds a cost chapter in a PDF report from XML held in a GlobalCache. WriteCostReport checks a
 * flag attribute, opens a section, loads a material table from XML into a DataSet and passes it,
 * with a package node, to WritePackages. WritePackages walks the package tree depth-first. For
 * each qualifying item it totals item costs by category, combines them with amounts read from
 * attributes, and writes headings plus a seven-column table into the section. CreateCostTable
 * supplies that table. Rows are emitted through successive PDFGenerate calls, seven cells per row,
 * so the order of those calls fixes the layout.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Runtime.CompilerServices;
using PdfWriterDialog;
using ResourceStrings;

namespace Reporting.Cost
{
    /// <summary>
    /// Only static methods and no fields, so every piece of state travels through the parameters.
    /// </summary>
    public class CostReportWriter
    {
        /// <summary>
        /// Sets the header font, then creates the seven-column table that is returned. It also
        /// builds a second table that holds the title followed by seven header cells, one per
        /// column, and hands it to pdfGenerate.AddToCell2. The seven header cells must stay in step
        /// with the seven widths and with the seven cells written per row by WritePackages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostTable(PDFGenerate pdfGenerate, GlobalCache globalCache, String title)
        {
            pdfGenerate.SetFont(StringLookup.y1AWaIxq5B(834), 10f, 1);
            // Seven relative widths, where the second column gets twice the weight of each of the
            // other six. The array length must equal the column count passed alongside it.
            float[] cols = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable mjrbcPdfPTable = pdfGenerate.CreatePDFTable(7, cols);
            // With HeaderRows = 1, iTextSharp repeats the first row at the top of each page when a
            // long cost table breaks across pages.
            mjrbcPdfPTable.HeaderRows = 1;
            cols = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable1 = pdfGenerate.CreatePDFTable(cols);
            // The 7 passed here matches the column count, and the title comes before the header
            // cells so it sits above them.
            pdfPTable1.AddCell(pdfGenerate.AddToCell2_Left(title, 1, 7));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(842)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(1340)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(1472)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(1018)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(1356)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(2772)));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(StringLookup.y1AWaIxq5B(2786)));
            pdfGenerate.AddToCell2(pdfPTable1, 1, 7);
            return mjrbcPdfPTable;

        }

        /// <summary>
        /// Entry point for the chapter. It returns early unless a flag attribute matches, otherwise
        /// it adds a section with a heading, builds the material lookup table, writes every
        /// package, and ends with a section page break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCostReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // If the node is missing, the cast yields null and GetAttribute throws
            // NullReferenceException. A node that is not an element makes the cast throw
            // InvalidCastException.
            XmlNode node = globalCache.ReadNode(StringLookup.y1AWaIxq5B(2800));
            XmlElement xe = (XmlElement)node;
            // When the attribute differs from the expected string, nothing at all is added to the
            // document, not even the section.
            if (xe.GetAttribute(StringLookup.y1AWaIxq5B(2824)) != StringLookup.y1AWaIxq5B(3994)) return;


            // The section number comes from the shared globalCache.chap value, so it depends on
            // what earlier chapters left there.
            Section chapter = pdfGenerate.CreateSection(StringLookup.y1AWaIxq5B(5586), 1, globalCache.chap);
            pdfGenerate.SetFont(StringLookup.y1AWaIxq5B(886), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.y1AWaIxq5B(5586)), chapter);
            //生成数据集合
            DataSet sqrDs = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode(StringLookup.y1AWaIxq5B(2880)).OuterXml);
            // Only the first table of the converted DataSet is used. WritePackages queries
            // view.Table directly, so any filter or sort on this view has no effect on the
            // lookups.
            DataView dv = sqrDs.Tables[0].DefaultView;
            XmlNode plNode = globalCache.ReadNode(StringLookup.y1AWaIxq5B(1102));
            ArrayList iList = new ArrayList();
            WritePackages(pdfGenerate, globalCache, iList, plNode, dv, chapter);

            //显示下一个chapter开始页
            pdfGenerate.NewSectionPage(chapter);
        }

        /// <summary>
        /// Recursive writer for one package node and everything beneath it. materialView supplies
        /// material rows by key, and every output goes into section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePackages(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode, DataView materialView, Section section)
        {
            // Nested packages are handled before this node's own items, so their tables appear
            // earlier in the section than this level's.
            foreach (XmlNode xn in parentNode.SelectNodes(StringLookup.y1AWaIxq5B(1148)))
            {
                WritePackages(pdfGenerate, globalCache, list, xn, materialView, section);
            }
            foreach (XmlNode xn in parentNode.SelectNodes(StringLookup.y1AWaIxq5B(1290)))
            {
                XmlElement xeBD = (XmlElement)xn;
                // Items whose attribute contains the marker string are skipped entirely, with no
                // heading and no table. The ordinal, case-sensitive Contains decides this.
                if (!xeBD.GetAttribute(StringLookup.y1AWaIxq5B(1160)).Contains(StringLookup.y1AWaIxq5B(1218)))
                {
                    // Heading block: a paragraph, a title built from the item attribute plus a
                    // suffix, a line with the attribute checked above, and another paragraph.
                    pdfGenerate.SetFont(StringLookup.y1AWaIxq5B(886), 12f, 1);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.y1AWaIxq5B(894)), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xeBD.GetAttribute(StringLookup.y1AWaIxq5B(990)) + StringLookup.y1AWaIxq5B(2928)), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.y1AWaIxq5B(2936) + xeBD.GetAttribute(StringLookup.y1AWaIxq5B(1160))), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.y1AWaIxq5B(894)), section);


                    // The table is created before any amounts are known. Rows are added by the
                    // later calls, and the table joins the section only at the end.
                    PdfPTable biaodanPtable = CreateCostTable(pdfGenerate, globalCache, xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2950)));



                    pdfGenerate.SetFont(StringLookup.y1AWaIxq5B(834), 10f);
                    // Accumulators are declared inside the loop, so each qualifying item starts
                    // from zero and no totals carry across items.
                    decimal qgfei1 = 0;
                    decimal qgfei2 = 0;
                    decimal qgfei3 = 0;
                    decimal qgfei4 = 0;
                    decimal qita1 = 0;
                    decimal qita2 = 0;
                    decimal qita3 = 0;
                    decimal qgkki1 = 0;
                    decimal qgkki2 = 0;
                    decimal qgkki3 = 0;

                    // First pass only computes category totals and writes nothing. The totals have
                    // to be known first because each group's subtotal row is printed above that
                    // group's detail rows.
                    foreach (XmlNode xnn in xeBD.SelectSingleNode(StringLookup.y1AWaIxq5B(2962)).ChildNodes)
                    {
                        // The cost type comes from the item, not the child, so it is the same on
                        // every iteration and picks one price column for all children.
                        String costType = xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2982));
                        XmlElement xe6 = (XmlElement)xnn;
                        // Children without a material key are skipped here and in each later pass,
                        // so they never count toward a total or appear as a row.
                        if (xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) == "")
                            continue;
                        // The filter is built by concatenating the key into the expression. If no
                        // material row matches, indexing [0] throws IndexOutOfRangeException. If
                        // several match, only the first is used.
                        DataRow drMaterial = materialView.Table.Select(StringLookup.y1AWaIxq5B(3010) + xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) + StringLookup.y1AWaIxq5B(3028))[0];
                        String zxlx = drMaterial[StringLookup.y1AWaIxq5B(3034)].ToString();
                        String zxbz = drMaterial[StringLookup.y1AWaIxq5B(3048)].ToString();
                        // An empty quantity is replaced by a fallback string before conversion. A
                        // non-empty value that is not a number makes Convert.ToDecimal throw
                        // FormatException, and parsing follows the current culture.
                        decimal slxmj = Convert.ToDecimal(xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)) == "" ? StringLookup.y1AWaIxq5B(1334) : xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)));
                        decimal dj;
                        // The cost type chooses which material column supplies the unit price.
                        // Empty prices get the same fallback as quantities.
                        if (costType == StringLookup.y1AWaIxq5B(3082))
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString());
                        }
                        else
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString());
                        }
                        // Three category tests. A child whose zxbz equals the first marker counts
                        // only in qgfei1, even if its zxlx would also match the qita1 test. A
                        // child with zxlx matching the qita2 test but zxbz equal to the second
                        // marker counts in none of them. A child matching no test is left out of
                        // every total.
                        if (zxbz == StringLookup.y1AWaIxq5B(3114))
                        {
                            decimal qgfei = dj * slxmj;
                            qgfei1 += qgfei;
                        }

                        if (zxlx == StringLookup.y1AWaIxq5B(1244) && zxbz != StringLookup.y1AWaIxq5B(3114))
                        {
                            decimal qgfei = dj * slxmj;
                            qita1 += qgfei;
                        }
                        if (zxlx == StringLookup.y1AWaIxq5B(1260) && zxbz != StringLookup.y1AWaIxq5B(3114) && zxbz != StringLookup.y1AWaIxq5B(3134))
                        {
                            decimal qgfei = dj * slxmj;
                            qita2 += qgfei;
                        }
                    }
                    // Empty attributes fall back to the same string as above, and non-numeric
                    // values throw FormatException.
                    qgfei4 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3158)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3158)));
                    // Example: qgfei1 100, qita1 20, qita2 30 and qgfei4 50 give qgkki1 = 200.
                    qgkki1 = qgfei1 + qita1 + qita2 + qgfei4;

                    decimal qgfei5 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3168)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3168)));
                    qgfei2 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5502)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5502)));
                    qgfei3 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5520)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5520)));

                    // Example: qgfei2 5 and qgfei3 15 give qgkki3 = 20.
                    qgkki3 = qgfei2 + qgfei3;

                    qita3 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3218)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3218)));
                    decimal qgq1 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3228)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3228)));
                    decimal qgq2 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(4028)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(4028)));
                    decimal qgq3 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3236)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3236)));
                    decimal qgq4 = Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3250)) == "" ? StringLookup.y1AWaIxq5B(1334) : xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3250)));
                    // Continuing the example, qgkki1 200 plus qgfei5 10 plus qgkki3 20 gives
                    // qgkki2 = 230.
                    qgkki2 = qgkki1 + qgfei5 + qgkki3;


                    decimal allzj = 0;
                    // Continuing with qita3 7, qgq1 3, qgq2 2, qgq3 1 and qgq4 4: allzj = 230 + 7
                    // + 3 + 2 + 1 + 4 = 247.
                    allzj = qgkki2 + qita3 + qgq1 + qgq2 + qgq3 + qgq4;

                    decimal qtal = 0;
                    // qtal is allzj without qgq4, 243 in the example. The base column of the qgq4
                    // row shows it, so that base plus amount equals allzj.
                    qtal = qgkki2 + qita3 + qgq1 + qgq2 + qgq3;

                    // Each summary row is exactly seven cells: marker, left-aligned label, item
                    // attribute, fixed text, two right-aligned values and the amount. This first
                    // row prints qgkki2 rounded but not passed through ConvertJE, unlike the rows
                    // after it.
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(1180));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3308), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    // Math.Round on decimal uses banker's rounding, so 2.345 becomes 2.34 and
                    // 2.355 becomes 2.36.
                    pdfGenerate.AddToCell2_Right(Math.Round(qgkki2, 2).ToString(), 1, 1);


                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(1250));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3338), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki1, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4058));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3362), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgfei1, 2).ToString()), 1, 1);
                    // Second pass lists the qgfei1 children under their subtotal row. It uses the
                    // same test as the totals pass, so the rows add up to the subtotal apart from
                    // rounding: three rows of 0.333 each show 0.33, yet the subtotal of 0.999
                    // shows 1.00.
                    foreach (XmlNode xnn in xeBD.SelectSingleNode(StringLookup.y1AWaIxq5B(2962)).ChildNodes)
                    {
                        String costType = xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2982));
                        XmlElement xe6 = (XmlElement)xnn;
                        if (xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) == "")
                            continue;
                        DataRow drMaterial = materialView.Table.Select(StringLookup.y1AWaIxq5B(3010) + xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) + StringLookup.y1AWaIxq5B(3028))[0];
                        String zxbz = drMaterial[StringLookup.y1AWaIxq5B(3048)].ToString();
                        decimal slxmj = Convert.ToDecimal(xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)) == "" ? StringLookup.y1AWaIxq5B(1334) : xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)));
                        decimal dj;
                        if (costType == StringLookup.y1AWaIxq5B(3082))
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString());
                        }
                        else
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString());
                        }
                        if (zxbz == StringLookup.y1AWaIxq5B(3114))
                        {
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(drMaterial[StringLookup.y1AWaIxq5B(990)].ToString(), 1, 1);
                            pdfGenerate.AddToCell2(drMaterial[StringLookup.y1AWaIxq5B(2272)].ToString());
                            pdfGenerate.AddToCell2(zxbz);
                            // Quantity is shown to three places and price to two. The amount is
                            // rounded from the unrounded product, so it need not equal the shown
                            // figures multiplied. For example, price 1.005 shows as 1.00, and with
                            // quantity 3 the amount 3.015 shows as 3.02.
                            pdfGenerate.AddToCell2_Right(Math.Round(slxmj, 3).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(dj, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj * slxmj, 2).ToString()), 1, 1);
                        }
                    }

                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4072));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3382), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qita1, 2).ToString()), 1, 1);
                    // Third pass lists the qita1 children. Its test repeats the one used for the
                    // qita1 total, so the listed rows belong to that subtotal.
                    foreach (XmlNode xnn in xeBD.SelectSingleNode(StringLookup.y1AWaIxq5B(2962)).ChildNodes)
                    {
                        String costType = xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2982));
                        XmlElement xe6 = (XmlElement)xnn;
                        if (xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) == "")
                            continue;
                        DataRow drMaterial = materialView.Table.Select(StringLookup.y1AWaIxq5B(3010) + xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) + StringLookup.y1AWaIxq5B(3028))[0];
                        String zxlx = drMaterial[StringLookup.y1AWaIxq5B(3034)].ToString();
                        String zxbz = drMaterial[StringLookup.y1AWaIxq5B(3048)].ToString();
                        decimal slxmj = Convert.ToDecimal(xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)) == "" ? StringLookup.y1AWaIxq5B(1334) : xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)));
                        decimal dj;
                        if (costType == StringLookup.y1AWaIxq5B(3082))
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString());
                        }
                        else
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString());
                        }
                        if (zxlx == StringLookup.y1AWaIxq5B(1244) && zxbz != StringLookup.y1AWaIxq5B(3114))
                        {
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(drMaterial[StringLookup.y1AWaIxq5B(990)].ToString(), 1, 1);
                            pdfGenerate.AddToCell2(drMaterial[StringLookup.y1AWaIxq5B(2272)].ToString());
                            pdfGenerate.AddToCell2(zxbz);
                            pdfGenerate.AddToCell2_Right(Math.Round(slxmj, 3).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(dj, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj * slxmj, 2).ToString()), 1, 1);
                        }
                    }

                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4086));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3402), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qita2, 2).ToString()), 1, 1);
                    // Fourth pass lists the qita2 children, again repeating the test used for the
                    // qita2 total. A change to one test must be mirrored in the other.
                    foreach (XmlNode xnn in xeBD.SelectSingleNode(StringLookup.y1AWaIxq5B(2962)).ChildNodes)
                    {
                        String costType = xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2982));
                        XmlElement xe6 = (XmlElement)xnn;
                        if (xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) == "")
                            continue;
                        DataRow drMaterial = materialView.Table.Select(StringLookup.y1AWaIxq5B(3010) + xe6.GetAttribute(StringLookup.y1AWaIxq5B(2996)) + StringLookup.y1AWaIxq5B(3028))[0];
                        String zxlx = drMaterial[StringLookup.y1AWaIxq5B(3034)].ToString();
                        String zxbz = drMaterial[StringLookup.y1AWaIxq5B(3048)].ToString();
                        decimal slxmj = Convert.ToDecimal(xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)) == "" ? StringLookup.y1AWaIxq5B(1334) : xe6.GetAttribute(StringLookup.y1AWaIxq5B(3068)));
                        decimal dj;
                        if (costType == StringLookup.y1AWaIxq5B(3082))
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3096)].ToString());
                        }
                        else
                        {
                            dj = Convert.ToDecimal(drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString() == "" ? StringLookup.y1AWaIxq5B(1334) : drMaterial[StringLookup.y1AWaIxq5B(3104)].ToString());
                        }
                        if (zxlx == StringLookup.y1AWaIxq5B(1260) && zxbz != StringLookup.y1AWaIxq5B(3114) && zxbz != StringLookup.y1AWaIxq5B(3134))
                        {
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(drMaterial[StringLookup.y1AWaIxq5B(990)].ToString(), 1, 1);
                            pdfGenerate.AddToCell2(drMaterial[StringLookup.y1AWaIxq5B(2272)].ToString());
                            pdfGenerate.AddToCell2(zxbz);
                            pdfGenerate.AddToCell2_Right(Math.Round(slxmj, 3).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(dj, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj * slxmj, 2).ToString()), 1, 1);
                        }
                    }

                    // Summary rows follow the detail groups. Several rows pair a base value in the
                    // sixth column with the amount in the seventh.
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4100));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(4114), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgfei4, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3372));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3460), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    // These three attributes are converted without the empty-value fallback, so
                    // each must hold a number or Convert.ToDecimal throws FormatException. Their
                    // sum is formatted unrounded, with a suffix appended.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3474))) + Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3492))) + Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3510)))).ToString()) + StringLookup.y1AWaIxq5B(3542), 1, 1);
                    // Base qgkki1 with amount qgfei5. The two values are displayed side by side,
                    // not multiplied here.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki1, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgfei5, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3392));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3558), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    // The same precondition applies to these two attributes: empty or non-numeric
                    // text throws.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5608))) + Convert.ToDecimal(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(5630)))).ToString()) + StringLookup.y1AWaIxq5B(3542), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki1, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki3, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(1244));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3636), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    // The attribute text is shown as-is with the suffix, not converted. The base
                    // moves up to qgkki2 and the amount is qita3.
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3646)) + StringLookup.y1AWaIxq5B(3542), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki2, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qita3, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(1260));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3660), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3668)) + StringLookup.y1AWaIxq5B(3542), 1, 1);
                    // The base accumulates row by row. Here it is qgkki2 + qita3, which is 237 in
                    // the example, before qgq1 is added further down.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgkki2 + qita3, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgq1, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(1278));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(4126), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));


                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgq2, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4144));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3686), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgq3, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(4150));
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3708), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(3716)) + StringLookup.y1AWaIxq5B(3542), 1, 1);
                    // Base qtal with amount qgq4. In the example, 243 + 4 = 247, matching the
                    // grand total row below.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qtal, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qgq4, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3772), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));


                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    // Grand total allzj, rounded to two places.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allzj, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(StringLookup.y1AWaIxq5B(3780), 1, 1);
                    pdfGenerate.AddToCell2(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(2272)));
                    pdfGenerate.AddToCell2(StringLookup.y1AWaIxq5B(3322));
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(""), 1, 1);
                    // This attribute text goes into the amount column unconverted and unrounded.
                    pdfGenerate.AddToCell2_Right(xeBD.GetAttribute(StringLookup.y1AWaIxq5B(1584)), 1, 1);

                    String bzsm = "";
                    // If the notes node is missing, SelectSingleNode returns null and reading
                    // ChildNodes throws NullReferenceException. Each child must be an element, or
                    // the cast throws.
                    foreach (XmlNode xnn in xeBD.SelectSingleNode(StringLookup.y1AWaIxq5B(3796)).ChildNodes)
                    {
                        XmlElement xe3 = (XmlElement)xnn;
                        // The separator is appended after every note, including the last one.
                        bzsm = bzsm + xe3.GetAttribute(StringLookup.y1AWaIxq5B(3814)) + StringLookup.y1AWaIxq5B(3826);
                    }
                    // When the text ends with the separator, one trailing character is dropped.
                    // With no notes the text stays empty and only the label is printed.
                    if (bzsm.EndsWith(StringLookup.y1AWaIxq5B(3826))) bzsm = bzsm.Substring(0, bzsm.Length - 1);
                    // The notes row and the closing line carry the same 7 as the column count, and
                    // both use the borderless cell variants.
                    pdfGenerate.AddToCell2_NoBoard_Left(StringLookup.y1AWaIxq5B(3832) + bzsm, 1, 7);

                    pdfGenerate.AddToCell2_NoBoard(StringLookup.y1AWaIxq5B(3844), 1, 7);
                    // The table is added to the section only after all of its rows, so each
                    // qualifying item produces exactly one complete table.
                    pdfGenerate.AddInSection(biaodanPtable, section);
                }
            }
        }
    }
}
