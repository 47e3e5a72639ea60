/*
 * Renders three report pages into a PDF with iTextSharp, each filled from XML held in
 * PdfWriterDialog.GlobalCache: an itemised list of one unit, added as a section of a chapter kept
 * in the cache, and two summary chapters that list parent units or fee entries with their child
 * rows. Every writer sets a font, writes a title paragraph and one subtitle line, then fills a
 * table built by its own private CreateTable, whose first row is a header repeated on each page.
 * Cells go in through PDFGenerate with no table argument, so call order alone decides placement,
 * and every row must supply as many cells (spans included) as the table has columns. Amounts are
 * summed as decimal, and totals are rounded to two places, midpoint away from zero, before the
 * table is attached and the section or chapter is closed.
 */
#pragma warning disable 1591
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Text;
using System.Xml;
using Alvorio.ZTB.Core;

namespace BD
{
    /// <summary>
    /// 单位工程清单(15分部)
    /// </summary>
    public partial class DwgcSectionWriter
    {
        /// <summary>
        /// Builds the four-column item table and writes its header row. The widths are relative, so
        /// of 11 units the name column gets 5, about 45% of the table, and each other column gets
        /// 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            float[] widths = new float[] { 2, 5, 2, 2 };
            PdfPTable table = o.CreatePDFTable(4, widths);
            // One header row means iTextSharp repeats the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            // The font is set before the header cells are added, so those cells and every later
            // row use the 9-point face until SetFont is called again.
            o.SetFont(StringResources.StringTable.GetString(0), 9);
            o.AddToCell2(StringResources.StringTable.GetString(8));

            o.AddToCell2(StringResources.StringTable.GetString(242662));
            o.AddToCell2(StringResources.StringTable.GetString(2280));
            o.AddToCell2(StringResources.StringTable.GetString(141064));
            return table;
        }

        /// <summary>
        /// Writes the unit item list as a section of globalCache.chap, so that chapter must exist
        /// before this runs. Rows are numbered sequentially, with two kinds of sub-rows numbered
        /// parent, separator, counter; the total row sums only top-level amounts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //构造一个相应的行
            Section sect = pdfGenerate.CreateSection(StringResources.StringTable.GetString(246420), 1, globalCache.chap);
            //写入标题
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(246420)), sect);
            //第二行字体
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            // The subtitle joins the unit name and number from the cache with two string-table
            // pieces around the number.
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(10272) + globalCache.strDwgcBH + StringResources.StringTable.GetString(10278));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c1), sect);
            //第三行放置表格
            PdfPTable table = CreateTable(pdfGenerate);

            // Both lists come from the same cached XML document. The stage list is read once and
            // reused for every matching item below.
            XmlNodeList stageNodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(2890));
            XmlNodeList itemNodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(148700));
            // index is the next top-level number; subIndex numbers child items and restarts for
            // each top-level row; stageIndex numbers stage rows and is set only here, never reset.
            decimal total = 0;
            int index = 1;
            int subIndex = 1;
            int stageIndex = 1;
            foreach (XmlNode node in itemNodes)
            {
                XmlElement ele = (XmlElement)node;
                string type = ele.GetAttribute(StringResources.StringTable.GetString(3832));
                // Items whose type has no separator and is not the excluded type become top-level
                // rows. Anything else reaches the else-if below, and only the one type tested
                // there is printed; other such items are skipped.
                if (type.IndexOf(StringResources.StringTable.GetString(2062)) < 0 && type != StringResources.StringTable.GetString(5228))
                {
                    subIndex = 1;
                    // This type gets its own row followed by the stage rows; every other top-level
                    // type takes the else branch.
                    if (type == StringResources.StringTable.GetString(5156))
                    {
                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(216)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(2362))), 1, 1);
                        // The fourth column is left empty on every data row, so each row still
                        // supplies four cells.
                        pdfGenerate.AddToCell2("");

                        // Every stage node is checked in document order. Three attribute values
                        // are excluded; each remaining stage produces one sub-row.
                        for (int i = 0; i < stageNodes.Count; i++)//写入子阶段
                        {
                            XmlElement ele2 = (XmlElement)stageNodes[i];
                            if (ele2.GetAttribute(StringResources.StringTable.GetString(2878)) != StringResources.StringTable.GetString(4922) && ele2.GetAttribute(StringResources.StringTable.GetString(2878)) != StringResources.StringTable.GetString(2056) && ele2.GetAttribute(StringResources.StringTable.GetString(2878)) != StringResources.StringTable.GetString(5156))
                            {
                                // index was already advanced for the parent row, so index - 1 is
                                // the parent's number. After parent 2 with stageIndex at 1, this
                                // prints 2, the separator, then 1, and stageIndex becomes 2.
                                pdfGenerate.AddToCell2((index - 1).ToString() + StringResources.StringTable.GetString(2062) + (stageIndex++).ToString());
                                pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(114) + ele2.GetAttribute(StringResources.StringTable.GetString(216)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(StringResources.StringTable.GetString(2362))), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                        }

                        // Only the parent amount enters the total; stage rows are printed but not
                        // summed. An empty attribute is replaced by a string-table fallback, and a
                        // non-numeric value makes Convert.ToDecimal throw a FormatException under
                        // the current culture.
                        total += Convert.ToDecimal(ele.GetAttribute(StringResources.StringTable.GetString(2362)) == "" ? StringResources.StringTable.GetString(2130) : ele.GetAttribute(StringResources.StringTable.GetString(2362)));
                    }
                    else
                    {
                        // In this branch only three types add their amount to the total, while
                        // every type in the branch is still printed. Rows of other types show an
                        // amount that the total row leaves out.
                        if (type == StringResources.StringTable.GetString(2068) || type == StringResources.StringTable.GetString(2074) || type == StringResources.StringTable.GetString(6004))
                        {
                            total += Convert.ToDecimal(ele.GetAttribute(StringResources.StringTable.GetString(2362)) == "" ? StringResources.StringTable.GetString(2130) : ele.GetAttribute(StringResources.StringTable.GetString(2362)));
                        }
                        // Rows in this branch are numbered just like the row above, so the same
                        // top-level counter is shared across both branches.
                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(216)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(2362))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                }
                else if (type == StringResources.StringTable.GetString(146250))
                {
                    // index was already advanced when the parent row was written, so index - 1 is
                    // the parent's number. For example, after parent 3 this prints "3", the
                    // separator, then the next subIndex. subIndex restarts at 1 for each top-level
                    // row.
                    pdfGenerate.AddToCell2((index - 1).ToString() + StringResources.StringTable.GetString(2062) + (subIndex++).ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(216)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(2362))), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }
            // The label cell spans two columns, so with the amount and empty cell the total row
            // still fills all four.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(242674), 1, 2);
            // Rounding happens only on the final total. A sum of 12.345 becomes 12.35, and
            // concatenating with an empty string formats it with the current culture before
            // ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, sect);
            // The table is attached before NewSectionPage, so the whole list belongs to this
            // section.
            pdfGenerate.NewSectionPage(sect);
        }
    }
    /// <summary>
    /// 单位工程汇总(两级建设单位 不包含其他费用)
    /// </summary>
    public class HzChapterWriter
    {
        /// <summary>
        /// Builds the five-column summary table. Its header places a nested two-column table in the
        /// last two columns: one cell spanning both across the top, with two sub-headings
        /// underneath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9);

            float[] widths = new float[] { 2, 5, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(28766));
            o.AddToCell2(StringResources.StringTable.GetString(2280));
            float[] widths2 = new float[] { 2, 2 };
            PdfPTable table2 = o.CreatePDFTable(widths2);
            // The span of two makes this heading sit over both sub-headings, so the nested table
            // holds two rows.
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(237674), 1, 2));
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(237690)));
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(142400)));         

            // Adding the nested table with a span of two fills columns four and five, completing
            // the five-column header row.
            o.AddToCell2(table2, 1, 2);
            return table;
        }

        /// <summary>
        /// Writes a new chapter that lists each employer unit with its contractor units below it.
        /// Parent rows show their own two amounts, yet only the child amounts are summed into the
        /// total row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(246444));

            //第一行
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            //写入标题
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(246444)), chap);
            //第二行
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chap);
            //第三行放置表格
            PdfPTable table = CreateTable(pdfGenerate);

            // sum1 accumulates the first amount attribute and sum2 the second, both taken from
            // child nodes only.
            decimal sum1 = 0;
            decimal sum2 = 0;

            int i1 = 1;
            // i1 numbers parent units from 1 and advances after each parent's children are
            // written, so child numbers can use it unchanged.
            XmlNodeList unitNodes = globalCache.ReadNodes(StringResources.StringTable.GetString(237760));
            foreach (XmlNode node in unitNodes) //发包人单位
            {
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(i1.ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(142622)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(197042))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(135776))), 1, 1);
                pdfGenerate.AddToCell2("");

                // i2 restarts at 1 for each parent. The second child of parent 3 is numbered 3,
                // separator, 2.
                int i2 = 1;
                foreach (XmlNode chdnode in node.SelectNodes(StringResources.StringTable.GetString(135752))) //施工单位
                {
                    XmlElement chdele = (XmlElement)chdnode;
                    pdfGenerate.AddToCell2(i1.ToString() + StringResources.StringTable.GetString(2062) + (i2++).ToString());
                    pdfGenerate.AddToCell2_Left(chdele.GetAttribute(StringResources.StringTable.GetString(28766)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(chdele.GetAttribute(StringResources.StringTable.GetString(197042))), 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(chdele.GetAttribute(StringResources.StringTable.GetString(135776))), 1, 1);
                    // A child row writes five cells, the last empty, matching the five parent
                    // columns.
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    // Empty attributes fall back to a string-table value before conversion, and a
                    // non-numeric one throws. The values are added unrounded; rounding is applied
                    // only to the totals.
                    decimal fee1 = Convert.ToDecimal(chdele.GetAttribute(StringResources.StringTable.GetString(197042)) == "" ? StringResources.StringTable.GetString(2130) : chdele.GetAttribute(StringResources.StringTable.GetString(197042)));
                    decimal fee2 = Convert.ToDecimal(chdele.GetAttribute(StringResources.StringTable.GetString(135776)) == "" ? StringResources.StringTable.GetString(2130) : chdele.GetAttribute(StringResources.StringTable.GetString(135776)));
                    sum2 += fee2;
                    sum1 += fee1;
                }
                i1++;
            }

            // The label spans two columns, placing sum1 under column three and sum2 under column
            // four, with column five left empty.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3872), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum1, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInChapter(table, chap);
            // The chapter is added to the document only after the table is complete.
            pdfGenerate.AddInChapter(chap, true);
        }
    }
    /// <summary>
    /// 单位工程汇总(两级建设单位 包含其他费用)
    /// </summary>
    public class HzNodeChapterWriter
    {
        /// <summary>
        /// Builds the same five-column header as HzChapterWriter: three headings, then a nested
        /// two-level heading over the last two columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9);

            float[] widths = new float[] { 2, 5, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(28766));
            o.AddToCell2(StringResources.StringTable.GetString(2280));
            float[] widths2 = new float[] { 2, 2 };
            PdfPTable table2 = o.CreatePDFTable(widths2);
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(237674), 1, 2));
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(237690)));
            table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(142400)));

            o.AddToCell2(table2, 1, 2);
            return table;
        }

        /// <summary>
        /// Writes a summary chapter with one row per fee node. A fifth column shows a per-row sum
        /// over child entries of three types, and the totals cover columns four and five.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The node is cast to XmlElement, so it must be an element; any other node type makes
            // the cast throw InvalidCastException.
            XmlNode n1 = globalCache.ReadNode(StringResources.StringTable.GetString(237760));
            XmlElement planEle = (XmlElement)n1;

            Chapter chap = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(246444));
            //第一行
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            //写入标题
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(246444)), chap);
            //第二行
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            // The subtitle uses an attribute of the node read above instead of a cached project
            // name.
            Chunk chunk1 = pdfGenerate.CreateChunk(planEle.GetAttribute(StringResources.StringTable.GetString(142622)));

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chap);
            //第三行放置表格
            PdfPTable table = CreateTable(pdfGenerate);

            XmlNodeList feeNodes = globalCache.ReadNodes(StringResources.StringTable.GetString(200920));
            decimal sum1 = 0;
            decimal sum2 = 0;
            foreach (XmlNode node in feeNodes) //发包人编号
            {
                XmlElement ele = (XmlElement)node;
                // The number cell comes from an attribute as stored, not from a counter, so
                // numbering follows the source XML.
                pdfGenerate.AddToCell2(ele.GetAttribute(StringResources.StringTable.GetString(28750)));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(28766)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(197042))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(135776))), 1, 1);
                // fee3 restarts for every fee node and collects only that node's children.
                decimal fee3 = 0;
                foreach (XmlNode chdele in node.SelectNodes(StringResources.StringTable.GetString(246482))) //施工单位
                {
                    XmlElement chdele2 = (XmlElement)chdele;
                    string type = chdele2.GetAttribute(StringResources.StringTable.GetString(136054));
                    // Only children whose type attribute matches one of three values add to fee3;
                    // others are ignored.
                    if (type == StringResources.StringTable.GetString(145038) || type == StringResources.StringTable.GetString(145052)
                       || type == StringResources.StringTable.GetString(145070))
                    {
                        // With two matching children of 10.005 and 2, fee3 is 12.005 and that row
                        // prints 12.01, while sum1 still adds the unrounded 12.005.
                        fee3 += Convert.ToDecimal(chdele2.GetAttribute(StringResources.StringTable.GetString(133130)) == "" ? StringResources.StringTable.GetString(2130) : chdele2.GetAttribute(StringResources.StringTable.GetString(133130)));
                    }
                }
                // fee2 is the same attribute already shown in column four, converted so it can be
                // summed.
                decimal fee2 = Convert.ToDecimal(ele.GetAttribute(StringResources.StringTable.GetString(135776)) == "" ? StringResources.StringTable.GetString(2130) : ele.GetAttribute(StringResources.StringTable.GetString(135776)));
                sum1 += fee3;
                sum2 += fee2;
                // This fifth cell closes the row, and it is written after the child loop so fee3
                // is complete.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fee3, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);
            }

            // The label spans three columns, so column three has no total; sum2 falls under column
            // four and sum1, the fee3 total, under column five.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3872), 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum1, 2, MidpointRounding.AwayFromZero) + ""), 1, 1);

            pdfGenerate.AddInChapter(table, chap);
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
#pragma warning restore 1591
