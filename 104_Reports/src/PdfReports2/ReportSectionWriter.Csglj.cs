/*
 * Builds one PDF section: a title, a line of text and an eight-column table with one block of rows
 * for each record in the cached XML document. The method returns early only when both of two
 * cached nodes are absent. Otherwise it parses one XML node into a lookup DataTable and walks the
 * children of another node. Each child is either a group whose children are records, or a record
 * itself, and both kinds render the same block. A block has header rows, item rows sorted into
 * three categories with spanning labels and subtotals, and closing rows of totals. Every cell goes
 * through pdfGenerate's AddToCell2 calls in row-major order, so the cell spans must fill exactly
 * eight columns per row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportDialog;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports2
{
    public partial class ReportSectionWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. Callers pass a
        /// PDFGenerate that is ready to write content and a GlobalCache, of which this method reads
        /// doc_temp, chap and strDwgcMC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCSglj(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //读取值
            XmlNode feizgxy = globalCache.ReadNode(LocalizedStrings.StringResources.GetString(108556));
            XmlNode zanguyinru = globalCache.ReadNode(LocalizedStrings.StringResources.GetString(108682));
            // The section is skipped only when both nodes are missing. If either one exists, the
            // title, the text line and the table are all written, even when the table ends up with
            // no rows.
            if (zanguyinru == null && feizgxy == null) return;
            //添加目录
            Section sectionCatelog = pdfGenerate.CreateSection(LocalizedStrings.StringResources.GetString(21004), 1, globalCache.chap);
            // The title uses size 18 with a third argument of 1, which the body font set next
            // leaves out. SetFont changes the state that later paragraphs, chunks and cells pick
            // up, so each call must come before the content it styles.
            pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(2178), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringResources.GetString(21004)), sectionCatelog);

            //设置正文样式
            pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(2178), 9);

            //创建段落
            Phrase phrase = pdfGenerate.CreatePhrase(LocalizedStrings.StringResources.GetString(3348));
            // The chunk holding globalCache.strDwgcMC is joined to the label phrase, so both
            // appear as one line. An empty strDwgcMC leaves only the label.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionCatelog);

            // This styled size-10 font is replaced by a plain size-10 font after the lookup data
            // is found and before any cell is written, so no cell uses it.
            pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(2178), 10, 1);
            // Eight equal relative widths, so each column gets one eighth of the table width. The
            // array length must match the column count of 8 passed next.
            float[] widths = { 2, 2, 2, 2, 2, 2, 2, 2 };
            // Cells are never added to table directly in this method. Every cell goes through
            // pdfGenerate's AddToCell2 calls, and the table object is only handed to the section
            // at the end.
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // The lookup node is serialized with OuterXml and parsed into a DataSet. If the node
            // is missing, SelectSingleNode yields null and reading OuterXml throws, which aborts
            // the whole section.
            DataSet dataset = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(LocalizedStrings.StringResources.GetString(4820)).OuterXml);
            // With no tables, the row-building loop is skipped, and the empty table is still added
            // to the section.
            if (dataset.Tables.Count != 0)
            {
                // Only dt.Table is used below, so any sort or filter on the view has no effect.
                // Each Select scans the underlying table.
                DataView dt = dataset.Tables[0].DefaultView;
                // The children of this node drive every block of rows. If the node is missing,
                // root is null and iterating its children throws.
                XmlNode root = globalCache.doc_temp.SelectSingleNode(LocalizedStrings.StringResources.GetString(2708));
                // The plain body font is set once before the loop, and nothing inside the loop
                // changes it, so every cell in the table uses it.
                pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(2178), 10);
                // Each child is cast to XmlElement in both branches below, so a child that is not
                // an element, such as a comment, throws InvalidCastException.
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement ele = (XmlElement)node;
                    // These values are declared once per root child and overwritten by each record
                    // read under it. e2, e3, e4 and hj4 feed the closing rows of a block, and e5
                    // is reassigned from each item before it is printed.
                    decimal dwdjsf1 = 0;
                    decimal dwdjsf3 = 0;
                    decimal e1 = 0;
                    decimal e2 = 0;
                    decimal e3 = 0;
                    decimal e4 = 0;
                    decimal e5 = 0;
                    decimal hj4 = 0;

                    // A child whose local name matches the group name is treated as a container,
                    // and each of its children becomes a record. Any other child is rendered as a
                    // single record. Both branches build the same block layout, so a change to the
                    // layout must be made in both.
                    if (node.LocalName == LocalizedStrings.StringResources.GetString(2746))
                    {
                        // Each child of the group is one record and yields one complete block,
                        // which ends with a borderless separator row.
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                            // e99 and je are reassigned for every printed item row, and hj5 is
                            // read from the record's attributes.
                            decimal e99 = 0;
                            decimal je = 0;
                            decimal hj5 = 0;
                            XmlElement cars = (XmlElement)node2;
                            // Each attribute read follows the same pattern. An empty or absent
                            // attribute (GetAttribute returns an empty string for both) is
                            // replaced by a fixed resource string. The result goes to
                            // Convert.ToDecimal, which parses with the current culture and throws
                            // FormatException on text that is not a number, stopping the whole
                            // method.
                            hj4 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7778)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7778)));
                            // A record whose first amount converts to zero produces no rows at
                            // all, not even its header rows, and the loop moves on to the next
                            // record.
                            if (hj4 == 0)
                                continue;
                            dwdjsf1 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7436)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7436)));
                            e1 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7446)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7446)));
                            dwdjsf3 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7456)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7456)));
                            e2 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7466)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7466)));
                            e3 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7476)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7476)));
                            e4 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(14188)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(14188)));
                            e5 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(2548)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(2548)));
                            hj5 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(5334)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(5334)));
                            // First header row: three label and value pairs, with the second value
                            // spanning three columns, which gives 1+1+1+3+1+1 = 8 columns.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7918));
                            pdfGenerate.AddToCell2(cars.GetAttribute(LocalizedStrings.StringResources.GetString(16754)));
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7316));
                            pdfGenerate.AddToCell2_Left(cars.GetAttribute(LocalizedStrings.StringResources.GetString(3500)), 1, 3);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7328));
                            pdfGenerate.AddToCell2(cars.GetAttribute(LocalizedStrings.StringResources.GetString(6722)));
                            // A single cell spanning all eight columns forms a row of its own.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7790), 1, 8);
                            // Column headings: the first cell spans two rows and the name heading
                            // spans two rows and three columns. Borderless blanks sit under the
                            // third and fourth, and the last heading spans two columns over the
                            // two sub-headings that follow.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(2282), 2, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108792), 2, 3);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6688), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6696), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3290), 1, 2);
                            pdfGenerate.AddToCell2_NoBoard("");
                            pdfGenerate.AddToCell2_NoBoard("");
                            // These two sub-headings fill columns 7 and 8 under the heading that
                            // spans two columns. This row counts four columns still covered from
                            // above, plus two blanks, plus these two, which makes 8.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6704));
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4636));

                            // a, b and c start at 1 and become the row span of each category's
                            // label: one row per matching item plus one subtotal row. a1, b1 and
                            // c1 count only the items and become the span of the side cell. For
                            // example, two matching items give a = 3 and a1 = 2, so the label
                            // covers both item rows and the subtotal row.
                            int a = 1, a1 = 0;
                            int b = 1, b1 = 0;
                            int c = 1, c1 = 0;
                            // This first pass only counts, because the spans must be known before
                            // the label cells are written. The three later passes visit the same
                            // children again, and each prints one category so its rows stay
                            // together under its label. The child node must exist, or the call on
                            // null throws.
                            foreach (XmlNode list in node2.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                            {
                                XmlElement element = (XmlElement)list;
                                // The lookup row is found with a filter expression made of two
                                // fixed strings around the item's key attribute, and the first
                                // match is taken. If no row matches, indexing the empty result
                                // throws IndexOutOfRangeException. Every later pass repeats the
                                // same lookup.
                                DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                // The checks run in order and the first match wins. The second
                                // category accepts either of two values. An item that matches none
                                // of the three is neither counted nor printed, but it still needs
                                // a lookup row.
                                if (yfsbmc == LocalizedStrings.StringResources.GetString(3734))
                                {
                                    a++;
                                    a1++;
                                }
                                else if (yfsbmc == LocalizedStrings.StringResources.GetString(3790) || yfsbmc == LocalizedStrings.StringResources.GetString(3964))
                                {
                                    b++;
                                    b1++;
                                }
                                else if (yfsbmc == LocalizedStrings.StringResources.GetString(3916))
                                {
                                    c++;
                                    c1++;
                                }
                            }
                            // The label takes column 1 for a rows. When a1 is zero it spans only
                            // the subtotal row.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3734), a, 1);
                            decimal jiashuidianxia = 0;
                            // The side cell is written only when there is at least one item,
                            // because a span of zero rows would not fit. Without it, the subtotal
                            // row alone fills columns 2 to 8.
                            if (a1 != 0)
                            {
                                // The side cell sits in column 2 and covers all a1 item rows. The
                                // first item row then adds 2+1+1+1+1 = 6 columns after the label
                                // and side cell. Later item rows add only those six, because
                                // columns 1 and 2 are already covered, so every row totals eight.
                                pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102150), a1, 1);
                                foreach (XmlNode list in node2.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                                {
                                    XmlElement element = (XmlElement)list;
                                    DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                    string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                    string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                    string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                    string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                    if (yfsbmc == LocalizedStrings.StringResources.GetString(3734))
                                    {
                                        // e5 and je come from the item element, and e99 comes from
                                        // the lookup row. e5 is printed as parsed, while e99 and
                                        // je are rounded to two places only for display.
                                        e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                        e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                        je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                        // The subtotal adds up unrounded je values, so the printed
                                        // subtotal can differ from the sum of the printed rows.
                                        // For example, two items of 1.005 each print as 1.00,
                                        // because Math.Round on decimal rounds halves to even,
                                        // while their subtotal of 2.010 prints as 2.01.
                                        jiashuidianxia += je;
                                        // The name cell joins two lookup columns with a fixed
                                        // separator and spans columns 3 and 4.
                                        pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                        pdfGenerate.AddToCell2(jldw);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                    }
                                }
                            }
                            // Subtotal row: a caption spanning six columns plus the amount fills
                            // columns 2 to 8, beside the label that spans down from above.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108806), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiashuidianxia, 2).ToString()), 1, 1);
                            // The second category repeats the label, side cell, item rows and
                            // subtotal layout, with b as the label span and b1 as the item count.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3790), b, 1);
                            // q adds up je for items whose category matches either of the two
                            // values this group accepts.
                            decimal q = 0;
                            if (b1 != 0)
                            {
                                // Written only when b1 is non-zero, for the same reason as the
                                // first category's side cell.
                                pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102418), b1, 1);
                                foreach (XmlNode list in node2.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                                {
                                    XmlElement element = (XmlElement)list;
                                    DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                    string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                    string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                    string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                    string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                    // This test must accept the same two values as the counting
                                    // pass. Otherwise the number of rows written would not match
                                    // b1, and the spans would push later cells into the wrong
                                    // columns.
                                    if (yfsbmc == LocalizedStrings.StringResources.GetString(3790) || yfsbmc == LocalizedStrings.StringResources.GetString(3964))
                                    {
                                        e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                        e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                        je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                        q += je;
                                        pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                        pdfGenerate.AddToCell2(jldw);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                    }
                                }
                            }
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7764), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(q, 2).ToString()), 1, 1);
                            // The third category follows the same scheme with c and c1.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3916), c, 1);
                            decimal jiashuidianxia3 = 0;
                            if (c1 != 0)
                            {
                                // Side cell for the third category, covering its c1 item rows.
                                pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102426), c1, 1);
                                foreach (XmlNode list in node2.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                                {
                                    XmlElement element = (XmlElement)list;
                                    DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                    string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                    string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                    string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                    string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                    // Must match the third value used in the counting pass, so the
                                    // printed rows agree with c1.
                                    if (yfsbmc == LocalizedStrings.StringResources.GetString(3916))
                                    {
                                        e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                        e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                        je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                        jiashuidianxia3 += je;
                                        pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                        pdfGenerate.AddToCell2(jldw);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                    }
                                }
                            }
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108820), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiashuidianxia3, 2).ToString()), 1, 1);
                            // hj is the sum of the three unrounded subtotals and is rounded only
                            // when printed. For example, subtotals of 10.005, 20 and 5 give
                            // 35.005, which is shown as 35.00 under round-half-to-even.
                            decimal hj = jiashuidianxia + q + jiashuidianxia3;
                            // Each closing row has a one-column label, a six-column caption and
                            // one amount, so 1+6+1 = 8. The first shows hj. The next four show the
                            // record's own e2, e3, e4 and hj4 attributes, which are not derived
                            // from the items.
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3964));
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108834), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2).ToString()), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4106));
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(7406), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e2, 2).ToString()), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3710));
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(7416), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e3, 2).ToString()), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4158));
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108866), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e4, 2).ToString()), 1, 1);
                            pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(13004));
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108878), 1, 6);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj4, 2).ToString()), 1, 1);
                            // A borderless row across all eight columns separates this record's
                            // block from the next one.
                            pdfGenerate.AddToCell2_NoBoard(LocalizedStrings.StringResources.GetString(100838), 1, 8);
                        }
                    }
                    else
                    {
                        // A root child that is not a group is itself the record. This path builds
                        // exactly the same block as the grouped one, reading its attributes and
                        // items from node.
                        decimal e99 = 0;
                        decimal je = 0;
                        decimal hj5 = 0;
                        XmlElement cars = (XmlElement)node;
                        // As in the grouped branch, a first amount of zero skips this child. Here
                        // continue moves to the next root child.
                        hj4 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7778)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7778)));
                        if (hj4 == 0)
                            continue;
                        dwdjsf1 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7436)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7436)));
                        e1 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7446)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7446)));
                        dwdjsf3 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7456)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7456)));
                        e2 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7466)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7466)));
                        e3 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(7476)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(7476)));
                        e4 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(14188)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(14188)));
                        e5 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(2548)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(2548)));
                        hj5 = Convert.ToDecimal(cars.GetAttribute(LocalizedStrings.StringResources.GetString(5334)) == "" ? LocalizedStrings.StringResources.GetString(66) : cars.GetAttribute(LocalizedStrings.StringResources.GetString(5334)));
                        // The header row, the full-width row and the two heading rows match the
                        // grouped branch cell for cell, with the same eight-column count in each
                        // row.
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7918));
                        pdfGenerate.AddToCell2(cars.GetAttribute(LocalizedStrings.StringResources.GetString(16754)));
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7316));
                        pdfGenerate.AddToCell2_Left(cars.GetAttribute(LocalizedStrings.StringResources.GetString(3500)), 1, 3);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7328));
                        pdfGenerate.AddToCell2(cars.GetAttribute(LocalizedStrings.StringResources.GetString(6722)));
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7790), 1, 8);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(2282), 2, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108792), 2, 3);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6688), 1, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6696), 1, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3290), 1, 2);
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(6704));
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4636));

                        // Span counters work as in the grouped branch: each label spans its
                        // matching items plus one, and each side cell spans the item count.
                        int a = 1, a1 = 0;
                        int b = 1, b1 = 0;
                        int c = 1, c1 = 0;
                        // Counting uses cars, while the printing passes below use node. Both refer
                        // to the same element, so the counts and the printed rows come from the
                        // same children.
                        foreach (XmlNode list in cars.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                        {
                            XmlElement element = (XmlElement)list;
                            // A missing lookup row throws here before any category cell is
                            // written, but after this record's header rows have already been
                            // added.
                            DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                            string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                            if (yfsbmc == LocalizedStrings.StringResources.GetString(3734))
                            {
                                a++;
                                a1++;
                            }
                            else if (yfsbmc == LocalizedStrings.StringResources.GetString(3790) || yfsbmc == LocalizedStrings.StringResources.GetString(3964))
                            {
                                b++;
                                b1++;
                            }
                            else if (yfsbmc == LocalizedStrings.StringResources.GetString(3916))
                            {
                                c++;
                                c1++;
                            }
                        }
                        // Worked through for one first-category item and none in the other two:
                        // the label spans 2 rows, then the side cell and six item cells, then the
                        // subtotal caption and amount. The other two labels each span only their
                        // own subtotal row.
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3734), a, 1);
                        decimal jiashuidianxia = 0;
                        if (a1 != 0)
                        {
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102150), a1, 1);
                            // The pass again visits every item child, prints only the first
                            // category, and skips the rest.
                            foreach (XmlNode list in node.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                            {
                                XmlElement element = (XmlElement)list;
                                DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                if (yfsbmc == LocalizedStrings.StringResources.GetString(3734))
                                {
                                    e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                    e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                    je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                    // Unrounded as in the grouped branch, so the subtotal and the
                                    // printed item amounts can differ by rounding.
                                    jiashuidianxia += je;
                                    pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                    pdfGenerate.AddToCell2(jldw);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                }
                            }
                        }
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108806), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiashuidianxia, 2).ToString()), 1, 1);
                        // The second category label spans b rows, covering its items and its
                        // subtotal.
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3790), b, 1);
                        decimal q = 0;
                        if (b1 != 0)
                        {
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102418), b1, 1);
                            foreach (XmlNode list in node.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                            {
                                XmlElement element = (XmlElement)list;
                                DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                // Must use the same two values as the counting pass above, or the
                                // rows written would not match b1.
                                if (yfsbmc == LocalizedStrings.StringResources.GetString(3790) || yfsbmc == LocalizedStrings.StringResources.GetString(3964))
                                {
                                    e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                    e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                    je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                    q += je;
                                    pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                    pdfGenerate.AddToCell2(jldw);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                }
                            }
                        }
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(7764), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(q, 2).ToString()), 1, 1);
                        // The third category label spans c rows.
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3916), c, 1);
                        decimal jiashuidianxia3 = 0;
                        if (c1 != 0)
                        {
                            pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(102426), c1, 1);
                            foreach (XmlNode list in node.SelectSingleNode(LocalizedStrings.StringResources.GetString(12232)).ChildNodes)
                            {
                                XmlElement element = (XmlElement)list;
                                DataRow kh = dt.Table.Select(LocalizedStrings.StringResources.GetString(7692) + element.GetAttribute(LocalizedStrings.StringResources.GetString(7678)) + LocalizedStrings.StringResources.GetString(7710))[0];
                                string yfsbmc = kh[LocalizedStrings.StringResources.GetString(7048)].ToString();
                                string gjmc = kh[LocalizedStrings.StringResources.GetString(3500)].ToString();
                                string cjmc = kh[LocalizedStrings.StringResources.GetString(6982)].ToString();
                                string jldw = kh[LocalizedStrings.StringResources.GetString(6722)].ToString();
                                // Matches the third value from the counting pass, keeping the
                                // printed rows equal to c1.
                                if (yfsbmc == LocalizedStrings.StringResources.GetString(3916))
                                {
                                    e5 = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7716)));
                                    e99 = Convert.ToDecimal(kh[LocalizedStrings.StringResources.GetString(6730)].ToString() == "" ? LocalizedStrings.StringResources.GetString(66) : kh[LocalizedStrings.StringResources.GetString(6730)].ToString());
                                    je = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)) == "" ? LocalizedStrings.StringResources.GetString(66) : element.GetAttribute(LocalizedStrings.StringResources.GetString(7730)));
                                    jiashuidianxia3 += je;
                                    pdfGenerate.AddToCell2_Left(gjmc + LocalizedStrings.StringResources.GetString(10266) + cjmc, 1, 2);
                                    pdfGenerate.AddToCell2(jldw);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e5.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e99, 2).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2).ToString()), 1, 1);
                                }
                            }
                        }
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(108820), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiashuidianxia3, 2).ToString()), 1, 1);
                        // The grand total is computed from the three subtotals before rounding,
                        // exactly as in the grouped branch.
                        decimal hj = jiashuidianxia + q + jiashuidianxia3;
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3964));
                        pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108834), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2).ToString()), 1, 1);
                        // These four closing rows print record attributes read at the start of
                        // this branch. Their values come from this record, because each root child
                        // overwrites them.
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4106));
                        pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(7406), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e2, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3710));
                        pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(7416), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e3, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4158));
                        pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108866), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(e4, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(13004));
                        pdfGenerate.AddToCell2_Left(LocalizedStrings.StringResources.GetString(108878), 1, 6);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj4, 2).ToString()), 1, 1);
                        // The separator row ends this record's block, the same as in the grouped
                        // branch.
                        pdfGenerate.AddToCell2_NoBoard(LocalizedStrings.StringResources.GetString(100838), 1, 8);
                    }
                }
            }
            // The table is attached only once, after all blocks are built, so it appears below the
            // title and the line with strDwgcMC.
            pdfGenerate.AddInSection(table, sectionCatelog);
            // Called last, so the section already holds its title, text line and table when it is
            // handed to NewSectionPage. This happens even when the table has no rows.
            pdfGenerate.NewSectionPage(sectionCatelog);
        }
    }
}
