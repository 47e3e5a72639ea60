/*
 * Builds one PDF section that holds a headed six-column table from a ReportData: a centred
 * heading, a line built from m.Mc and m.Bh, a header row, then rows for each entry of m.ListDwhz.
 * The Fylb text of each entry picks a row pattern. Several patterns then add sub-rows drawn from
 * m.ListFbfx, m.ListCsxm, m.ListQtxm, m.ListQtxmEx or a child's Children, filtered through
 * predicates on PredicateCache.SharedInstance. Every display string, dictionary key and comparison
 * value comes from NativeCryptoHelper.DecryptPayloadText by numeric id. The writer s does the
 * layout in a fixed order: it sets the page layout, creates the section from p.ReportChapter and
 * o, appends cells in row order, and attaches the table to the section only at the end, followed
 * by a new page.
 */
using App.Reporting;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using Resources;
using System;
using System.Linq;
using System.Windows.Forms;
namespace PdfReports2
{
    #region 类名：ReportPdfWriter
    /// <summary>
    /// ReportPdfWriter
    /// </summary>
    internal partial class ReportPdfWriter
    {
        #region 表三 建设单位工程清标审核对比表
        /// <summary>
        /// Returns nothing. The output is the section created inside, filled with heading, subtitle
        /// and table. m supplies all data, o is the parent chapter, p provides ReportChapter, and s
        /// is the writer whose helpers build fonts, tables and cells.
        /// </summary>
        public static void RenderSummarySection(ReportData m, Chapter o, PrintReport p, PdfReportWriter s)
        {
            // The layout is chosen before AddSection2 creates the section that every later element
            // is placed in.
            s.SetPageLayout(1);
            // Heading, subtitle and table all go into this section. The table is added only at the
            // end of the method, after every cell has been appended.
            Section section = s.AddSection2(p.ReportChapter, 1, o);
            // Heading paragraph. Its text and font name are looked up by id, and its font is built
            // with 18 where every other font in the section uses 9.
            Paragraph p1 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(37312), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 18, 1, Color.BLACK));
            p1.Alignment = Element.ALIGN_CENTER;
            section.Add(p1);
            // Subtitle line: a leading label phrase, then one chunk that joins m.Mc and m.Bh
            // between two fixed texts. For example, Mc "A" and Bh "7" give label, A, text, 7,
            // text.
            Phrase p2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            Chunk c6 = new Chunk(m.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            p2.Add(c6);
            section.Add(p2);
            // Six width values, 14 units in total. Read as row span then column span, the first
            // two numbers of each content cell give spans that add up to six per row, e.g.
            // 1+2+1+1+1 in main rows and 3+1+1+1 in the 37288 row.
            float[] width = new float[6] { 1f, 1f, 4f, 4f, 2f, 2f };
            // Title and content fonts are built with identical arguments but as separate objects,
            // so either can be changed without touching the other.
            Font fTitle = s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK);
            Font fContent = s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK);
            PdfPTable table = s.CreateTable(width);
            // The header row is written once, before the data loop, with fTitle. All later cells
            // use fContent.
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fTitle);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36338), 1, 2, 1, 5, fTitle);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36350), 1, 1, 1, 5, fTitle);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fTitle);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, fTitle);
            // HjSl gathers Rgf*Sl and HjJxf gathers Jxf*Sl for the ListFbfx pattern. Both are
            // declared outside the item loop, so a second ListDwhz entry with the same Fylb would
            // add onto the first entry's sums.
            decimal HjSl = 0;
            decimal HjJxf = 0;
            // These sums belong to the ListCsxm pattern and are kept apart from the ListFbfx sums,
            // so the two printed totals never mix.
            decimal HjSl_1 = 0;
            decimal HjJxf_1 = 0;
            // Items are written in list order. Within one item the if/else chain compares Fylb
            // with fixed texts, and the first match decides the row pattern, so the order of the
            // tests matters.
            foreach (var item in m.ListDwhz)
            {
                // First pattern: a main row for the item, then one summary row whose amount is
                // computed from ListFbfx rather than read from the item.
                if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(22864))
                {
                    // Main row: the label (key 11678), the name (key 12252, spanning two columns),
                    // the 21764 value, the amount and a fixed last cell. These three keys are read
                    // without a ContainsKey check, so every such item must carry them. Every
                    // content cell passes the same 36370 text as its last argument.
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // Each amount in the table is item or child Hj turned to text with ToString
                    // and passed through WriteCommon.ConvertToJe.
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // This fixed last-cell text is shared with the second pattern.
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36448), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));


                    // The filter does not look at item. Every ListFbfx entry passing IsDataType2
                    // counts, whichever ListDwhz entry is being written.
                    var children = m.ListFbfx.Where(PredicateCache.SharedInstance.IsDataType2).ToList();
                    foreach (var c in children)
                    {
                        // Each child's products are passed through MathRound(..., 2) before they
                        // are summed, so rounding is applied per child and not to the sum. For
                        // example, Sl 3, Rgf 12.5 and Jxf 4 add 37.5 to HjSl and 12 to HjJxf.
                        var Sl = c.Sl;
                        var jgflhjRgf = c.Rgf;
                        var jgflhjJxf = c.Jxf;
                        HjSl = HjSl + WriteCommon.MathRound(jgflhjRgf * Sl, 2);
                        HjJxf = HjJxf + WriteCommon.MathRound(jgflhjJxf * Sl, 2);
                    }
                    // The summary row label is the item label plus a fixed suffix. Its six cells
                    // each span one column.
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(21570), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36482), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36500), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // The printed total is MathRound(HjSl + HjJxf, 2). With the example above,
                    // 37.5 + 12 gives 49.5 before ConvertToJe.
                    s.AddContentCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSl + HjJxf, 2).ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // This summary row leaves the last column blank.
                    s.AddContentCell(table, "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));

                }
                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(36538))
                {
                    // Second pattern: the same main row as the first pattern, then a summary row.
                    // This row reads ListCsxm through IsDataType2Alt and keeps its sums in HjSl_1
                    // and HjJxf_1.
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36448), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));

                    // This filter is also independent of item. It takes from the whole ListCsxm.
                    var children = m.ListCsxm.Where(PredicateCache.SharedInstance.IsDataType2Alt).ToList();
                    foreach (var c in children)
                    {
                       
                        var Sl =  c.Sl;
                        var jgflhjRgf = c.Rgf;
                        var jgflhjJxf = c.Jxf;
                        // Rounding happens per child here too, as in the ListFbfx loop.
                        HjSl_1 = HjSl_1 + WriteCommon.MathRound(jgflhjRgf * Sl, 2);
                        HjJxf_1 = HjJxf_1 + WriteCommon.MathRound(jgflhjJxf * Sl, 2);
                    }
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(21570), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36482), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // Of all the cells, only the fourth cell's text differs from the ListFbfx
                    // summary row.
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36548), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // Printed total of this pattern: MathRound(HjSl_1 + HjJxf_1, 2).
                    s.AddContentCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSl_1 + HjJxf_1, 2).ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));

                }
                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(36590))
                {
                    // Third pattern: a main row with its own last-cell text, then one row for each
                    // ListCsxm entry that passes IsDataType3Alt and whose Xmlb equals the 12942
                    // text.
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36600), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // index counts only the rows actually written. It is raised inside the label
                    // expression and only when Xmlb matches. Children with Xmlb [match, other,
                    // match] get suffixes 1 and 2.
                    var index = 1;
                    var children = m.ListCsxm.Where(PredicateCache.SharedInstance.IsDataType3Alt).ToList();
                    foreach (var c in children)
                    {
                        // Entries whose Xmlb differs produce no row and leave index unchanged.
                        if (c.Xmlb == NativeCryptoHelper.DecryptPayloadText(12942))
                        {
                            // index++ is postfix, so the first written row shows 1 and the counter
                            // moves to 2 afterwards.
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + index++, 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36626), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36648), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            // The amount comes from the child's own Hj, not the item's.
                            s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36600), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        }
                    }
                }
                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                {
                    // Fourth pattern: a main row whose last cell is the 18730 entry of DicData, or
                    // an empty string when that key is absent. Rows follow for each ListQtxm entry
                    // passing IsDataType8WithoutKeyAlt.
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // Each child c is matched against name markers in a fixed order: 36674, 21522,
                    // 21534, 21544, then the fallback. Each branch ends with continue, so an Mc
                    // that contains two markers is handled only by the first.
                    var children = m.ListQtxm.Where(PredicateCache.SharedInstance.IsDataType8WithoutKeyAlt).ToList();
                    foreach (var c in children)
                    {
                        // Marker 36674: a heading row for c. Its sub-rows come from ListQtxmEx,
                        // not from c.Children.
                        if (c.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(36674)))
                        {
                            // Labels chain the item label, the 11778 separator text and c's label.
                            // Sub-rows then add the separator again and a running number.
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36688), 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36708), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            // index restarts at 1 for each heading row, so sub-row numbers start
                            // over under every child c.
                            var index = 1;
                            // The sub-rows come from the whole ListQtxmEx filtered by
                            // IsDataType16XmlMissingB, whichever child c is being written.
                            var children2 = m.ListQtxmEx.Where(PredicateCache.SharedInstance.IsDataType16XmlMissingB).ToList();
                            foreach (var ce in children2)
                            {

                                // The sub-row label ends with index, e.g. item label, separator, c
                                // label, separator, 2 for the second sub-row.
                                s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (index), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                // The second column is written once, on the first sub-row, with a
                                // row span that covers the sub-rows below it. Later sub-rows
                                // therefore add only five cells each.
                                if (index == 1)
                                {
                                    // The row span is counted from ListQtxmEx with the same test
                                    // as the one that picks the rows in children2: the count must
                                    // equal the number of sub-rows written, or the table layout
                                    // drifts.
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), m.ListQtxmEx.Where(PredicateCache.SharedInstance.IsDataType16XmlMissingC).Count(), 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                // Xmlb chooses the fixed texts of the third, fourth and sixth
                                // columns. The amount is ce.Hj in both cases.
                                if (ce.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194))
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36764), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36786), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36826), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                else if (ce.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214))
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36852), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36874), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36826), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                // index advances for every ce, so the number follows the position
                                // in children2.
                                index++;
                            }
                            // continue keeps c from reaching the later marker checks and the
                            // fallback rows.
                            continue;
                        }
                        // Marker 21522: the heading row shows c's own name (key 12252). Sub-rows
                        // come from c.Children, each with its own name and Hj and fixed texts in
                        // columns four and six.
                        if (c.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(21522)))
                        {
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, c.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36934), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            // index is local to this branch and starts at 1 for this child's
                            // sub-rows.
                            var index = 1;
                            foreach (var ce in c.Children)
                            {
                                s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (index), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                if (index == 1)
                                {
                                    // The row span equals c.Children.Count(), the number of
                                    // sub-rows this loop writes, so the spanned column ends with
                                    // the last child. With no children, neither sub-rows nor the
                                    // spanned cell appear.
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), c.Children.Count(), 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                s.AddContentCell(table, ce.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37006), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                index++;
                            }
                            continue;
                        }
                        // Marker 21534: built like the previous branch, but each child's Xmlb
                        // chooses the texts of columns three, four and six among three values.
                        if (c.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(21534)))
                        {
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, c.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37032), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            var index = 1;
                            foreach (var ce in c.Children)
                            {
                                s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (index), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                if (index == 1)
                                {
                                    // The span again equals the child count, matching the rows
                                    // written by this loop.
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), c.Children.Count(), 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                // The amount cell is the same in all three Xmlb cases. Only the
                                // fixed label texts change.
                                if (ce.Xmlb == NativeCryptoHelper.DecryptPayloadText(18796))
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37078), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37104), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37148), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                else if (ce.Xmlb == NativeCryptoHelper.DecryptPayloadText(18806))
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37174), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                else if (ce.Xmlb == NativeCryptoHelper.DecryptPayloadText(25172))
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37200), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37222), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                // index advances for every child, whichever Xmlb value it has.
                                index++;
                            }
                            continue;
                        }
                        // Marker 21544: the name column shows the marker text itself across two
                        // columns. Sub-rows take name, amount and optional 18730 remark from each
                        // child and leave column four blank.
                        if (c.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(21544)))
                        {
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(21544), 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37248), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            var index = 1;
                            foreach (var ce in c.Children)
                            {
                                s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (index), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                if (index == 1)
                                {
                                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), c.Children.Count(), 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                }
                                s.AddContentCell(table, ce.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                s.AddContentCell(table, "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                s.AddContentCell(table, WriteCommon.ConvertToJe(ce.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                // The remark falls back to an empty string when the child has no
                                // 18730 key, so this cell is written in every case.
                                s.AddContentCell(table, ce.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? ce.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                                index++;
                            }
                            continue;
                        }
                        // Fallback for any other child: a heading row with c's name, a blank third
                        // cell and an optional remark, then one sub-row per entry of c.Children.
                        s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        s.AddContentCell(table, c.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        s.AddContentCell(table, "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        s.AddContentCell(table, WriteCommon.ConvertToJe(c.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        s.AddContentCell(table, c.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? c.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                        // rowIndex numbers this child's sub-rows from 1 and is raised after each
                        // one.
                        var rowIndex = 1;
                        foreach (var child in c.Children)
                        {
                            s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + c.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (rowIndex), 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            if (rowIndex == 1)
                            {
                                // The span of c.Children.Count() keeps the second column covering
                                // exactly the sub-rows written below.
                                s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(36474), c.Children.Count(), 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            }
                            s.AddContentCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, WriteCommon.ConvertToJe(child.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            s.AddContentCell(table, child.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? child.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                            rowIndex++;
                        }
                    }
                }
                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(37288))
                {
                    // Fifth pattern: a single row whose first cell spans three columns with a
                    // fixed text in place of label and name. The spans 3+1+1+1 still total six,
                    // and no sub-rows follow.
                    s.AddContentCell(table, NativeCryptoHelper.DecryptPayloadText(37370), 1, 3, 0, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                }
                else if (item.Fylb != NativeCryptoHelper.DecryptPayloadText(12942) && item.Fylb != NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(21764)], 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    s.AddContentCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                    // The remark cell falls back to an empty string when the 18730 key is absent,
                    // so the row keeps its fifth cell.
                    s.AddContentCell(table, item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730)) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)] : "", 1, 1, 0, 0, fContent, NativeCryptoHelper.DecryptPayloadText(36370));
                }

            }
            // The table enters the section only after every cell has been appended, in the order
            // written above.
            s.AddElementToSection(table, section);
            // Ends the section with a new page, so content added after it begins on a fresh page.
            section.NewPage();
        }
        #endregion
    }
    #endregion
}
