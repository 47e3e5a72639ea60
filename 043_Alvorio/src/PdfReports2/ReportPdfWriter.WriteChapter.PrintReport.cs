/*
 * Builds one chapter section of a PDF report: a centred title, a project line and a summary table
 * of unit-project construction costs taken from m. Rows come from m.ListDwhz in order, and each
 * row's Fylb value picks its layout. Codes "1" and "2" add a breakdown row summed from m.ListFbfx
 * or m.ListCsxm, "3" lists selected items of m.ListCsxm, and "4" expands m.ListQtxm into numbered
 * sub-rows with their own detail rows. Other codes get a plain row, a totals-style row, or no row.
 * All cells go into one PdfPTable through s, which is attached to the section only after the loop,
 * and then a new page is started.
 */
using System;
using System.Linq;
using System.Data;

using App.Reporting;
using DataBaseInterFace.Model;
using PdfWriting;
using Resources;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 根据表号赋值相应字段内容表数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteChapter(
            DataBaseInterFace.Model.Dwgc m,
            iTextSharp.text.Chapter o,
            App.Reporting.PrintReport p,
            PdfWriting.PdfReportWriter s
        )
        {
            // The page mode is set on the writer before the section exists, so it is in force
            // while the section is created.
            s.SetPageMode(1);
            // The section created under chapter o with p.ReportChapter as its title source; the
            // title paragraph, the project line and the finished table are all added to it.
            iTextSharp.text.Section i = s.AddSection2(p.ReportChapter, 1, o);
            #region  单位工程施工费用汇总表

            // The title and every font below use the same decrypted text as the first argument to
            // s.GetFont; only size and style differ, with 18f for the title and 9f elsewhere.
            Paragraph paragraph1 = new Paragraph("单位工程施工费用汇总表", s.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 18f, 1, Color.BLACK));
            // Alignment 1 is iTextSharp's centre alignment, so the title is centred across the
            // page.
            paragraph1.Alignment = 1;
            i.Add(paragraph1);
            // The label and the project data share one Phrase, so they print on the same line
            // before the table.
            Phrase phrase = new Phrase("工程名称：", s.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            // The project name m.Mc and the quote type m.Bh are joined with literal runs of
            // spaces, which act as the only horizontal spacing on this line.
            Chunk chunk = new Chunk(m.Mc + "                                  报价类型：" + m.Bh + "           ", s.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            phrase.Add(chunk);
            i.Add(phrase);
            // Relative column widths 1:1:4:4:2:2 across six columns; CreateTable receives the
            // array and all header and content cells below fill this table.
            float[] widths1 = new float[6] { 1f, 1f, 4f, 4f, 2f, 2f };
            // font1 is used for the header cells and font2 for every content cell; both are built
            // with the same arguments.
            Font font1 = s.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
            Font font2 = s.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
            PdfPTable t1 = s.CreateTable(widths1);
            // Header cells are added in visual order, left to right, before any content row, so
            // they form the top row of t1.
            s.AddTableCell(t1, "序号", 1, 1, 1, 5, font1, null);
            s.AddTableCell(t1, "名称", 1, 2, 1, 5, font1, null);
            s.AddTableCell(t1, "取费基数", 1, 1, 1, 5, font1, null);
            s.AddTableCell(t1, "费率(%)", 1, 1, 1, 5, font1, null);
            s.AddTableCell(t1, "金额(元)", 1, 4, 1, 5, font1, null);
            // These four totals are declared once, outside the row loop. If m.ListDwhz holds more
            // than one row with Fylb "1" (or "2"), the later row's breakdown amount includes the
            // sums added by the earlier rows.
            decimal dbfrfy = 0M;
            decimal dbqzfy = 0M;
            decimal csxmfy = 0M;
            decimal zhfy = 0M;
            // Rows are emitted in the order of m.ListDwhz, and the Fylb value of each row selects
            // exactly one branch below. An unrecognised code may end up in the catch-all row at
            // the bottom or produce no row.
            foreach (QingBiaoData list in m.ListDwhz)
            {
                // Fylb "1" prints the item's own row and then a second row whose amount is rebuilt
                // from the detail list m.ListFbfx rather than taken from the summary row.
                if (list.Fylb == "1")//分部分项
                {
                    // SN, Mc and Qfjs are read through the DicData indexer with no ContainsKey
                    // check, unlike CsxmQfjs further down, so every summary row must carry these
                    // keys.
                    s.AddContentCell(t1, list.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, list.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The amount is the row's Hj converted to text by ToString and then formatted
                    // by WriteCommon.ConvertToJe.
                    s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The fifth cell of the main row holds fixed text rather than a value from the
                    // data.
                    s.AddContentCell(t1, "直接工程费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // Only detail items whose Lbid equals either CD.LBID_QD_LJ or
                    // CD.LBID_QD_LJ_PDF add to the breakdown; all other items in m.ListFbfx are
                    // ignored.
                    foreach (QingBiaoData fbfx in m.ListFbfx.Where(y => y.Lbid == CD.LBID_QD_LJ || y.Lbid == CD.LBID_QD_LJ_PDF))
                    {
                        decimal sl = fbfx.Sl;
                        decimal rgf = fbfx.Rgf;
                        decimal jxf = fbfx.Jxf;
                        // Each item's quantity times unit cost is rounded with
                        // WriteCommon.MathRound to 2 places before it is added, so rounding
                        // happens per item and not once on the total. Two items with Rgf 10, Sl 3
                        // and Rgf 5, Sl 2 add 30 and 10, giving dbqzfy 40.
                        dbqzfy += WriteCommon.MathRound((rgf * sl), 2);
                        dbfrfy += WriteCommon.MathRound((jxf * sl), 2);
                    }
                    // The breakdown row's number is the parent SN followed by four spaces and a
                    // fixed label, so with SN "1" it reads "1" then the spaces and the label text.
                    s.AddContentCell(t1, list.DicData["SN"] + "    " + "其中人工费", 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The same fixed text "110.2-630%" fills this column in the breakdown rows of
                    // every branch below.
                    s.AddContentCell(t1, "110.2-630%", 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, "人工费，机械费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36500), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The printed breakdown amount is the labour sum plus the machinery sum,
                    // rounded again to 2 places. With dbqzfy 40 and dbfrfy 9.5, it shows the
                    // converted text of 49.5.
                    s.AddContentCell(t1, WriteCommon.ConvertToJe((WriteCommon.MathRound(dbqzfy + dbfrfy, 2)).ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // An empty cell closes the breakdown row so that it has the same number of
                    // cells as the main row above it.
                    s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                }
                else if (list.Fylb == "2")
                {
                    // Fylb "2" mirrors the "1" branch, but it draws its breakdown from m.ListCsxm
                    // and uses csxmfy and zhfy as accumulators. The label cell uses a different
                    // decrypted text.
                    s.AddContentCell(t1, list.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, list.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, "直接工程费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The same two Lbid values select which measure items take part in the sum.
                    foreach (QingBiaoData csxmfx in m.ListCsxm.Where(y => y.Lbid == CD.LBID_QD_LJ || y.Lbid == CD.LBID_QD_LJ_PDF))
                    {
                        decimal sl = csxmfx.Sl;
                        decimal rgf = csxmfx.Rgf;
                        decimal jxf = csxmfx.Jxf;
                        // As in the "1" branch, each product is rounded on its own, and the sums
                        // keep growing across every row that has Fylb "2".
                        csxmfy += WriteCommon.MathRound((rgf * sl), 2);
                        zhfy += WriteCommon.MathRound((jxf * sl), 2);
                    }
                    s.AddContentCell(t1, list.DicData["SN"] + "    " + "其中人工费", 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, "110.2-630%", 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, "人工费，机械费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36548), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    // The printed amount is csxmfy plus zhfy, rounded to 2 places.
                    s.AddContentCell(t1, WriteCommon.ConvertToJe((WriteCommon.MathRound(csxmfy + zhfy, 2)).ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                }
                else
                {
                    // Codes "3" and "4" are tested inside the else block and each ends with
                    // continue, so a matching row never reaches the catch-all checks further down.
                    if (list.Fylb == "3")
                    {
                        s.AddContentCell(t1, list.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        // The main row of Fylb "3" ends with fixed text; its sub-rows are built
                        // only from m.ListCsxm items and not from this row's own data.
                        s.AddContentCell(t1, "总价措施费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        // zj numbers the sub-rows and starts at 1 for each Fylb "3" row.
                        var zj = 1;
                        // Only items whose Lbid equals CD.LBID_ZJJSX are looked at, and the Xmlb
                        // check below narrows them further.
                        foreach (QingBiaoData zjcsfxm in m.ListCsxm.Where(y => y.Lbid == CD.LBID_ZJJSX))
                        {
                            // Items whose Xmlb does not match the decrypted value add no row and
                            // do not advance zj, so the numbering stays without gaps.
                            if (zjcsfxm.Xmlb == NativeCryptoHelper.DecryptPayloadText(12942))
                            {
                                // The sub-row number is the parent SN, a dot and the
                                // post-incremented counter. With SN "3", the first two matches
                                // print "3.1" and "3.2".
                                s.AddContentCell(t1, list.DicData["SN"] + "." + zj++, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "110.2-630%", 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "JYJSF", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                // The basis and formula cells are fixed strings and do not depend
                                // on the item; only the amount on the next line comes from
                                // zjcsfxm.Hj.
                                s.AddContentCell(t1, "JYJSF*3%" + "+" + "XMJSF*1%", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(zjcsfxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "总价措施费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                            }
                        }
                        // Skips the Fylb "4" branch and the catch-all checks, so this row is not
                        // also written as a generic row.
                        continue;
                    }
                    // Fylb "4" writes its own main row and then one group of sub-rows for each
                    // other-item whose name contains the night-work literal. The group's layout
                    // depends on which numbered marker the name contains.
                    if (list.Fylb == "4")
                    {
                        s.AddContentCell(t1, list.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        // The fifth cell shows CsxmQfjs when the key exists and is left empty
                        // otherwise, so a missing key yields a blank cell instead of an exception.
                        s.AddContentCell(t1, list.DicData.ContainsKey("CsxmQfjs") ? list.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        // The filter is a substring match on Mc, so any other-item whose name
                        // merely contains this literal is included, and the items are visited in
                        // list order.
                        foreach (QingBiaoData qtxm in m.ListQtxm.Where(y => y.Mc.Contains("夜间施工增加费")))
                        {
                            // The markers are tested in the order （一）, （二）, （三）, （四）, and the
                            // first one found wins. A name that contains none of them falls
                            // through to the last else.
                            if (qtxm.Mc.Contains("（一）"))
                            {
                                // A group row is numbered as parent SN dot item SN. With parent
                                // "4" and item SN "1", it reads "4.1".
                                s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "315*9%", 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36708), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                // danx numbers the detail rows of the （一） group from 1 upward.
                                var danx = 1;
                                // The detail rows for （一） come from m.ListQtxmEx by a fixed
                                // substring on Mc, not from qtxm.Children. They therefore do not
                                // depend on which （一） item is being processed.
                                foreach (QingBiaoData dan in m.ListQtxmEx.Where(y => y.Mc.Contains("夜间施工增加费（一）1单项")))
                                {
                                    // Detail rows add a third level to the number. With parent
                                    // "4", item SN "1" and danx 2, the number reads "4.1.2".
                                    s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"] + "." + danx, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    // The shared "110.2-630%" cell is added only on the first
                                    // detail row.
                                    if (danx == 1)
                                    {
                                        // In the argument place where other cells pass 1, the
                                        // filtered ListQtxmEx count is passed here; later detail
                                        // rows skip this cell and write one cell fewer. The filter
                                        // is evaluated again to get the count. With 3 matching
                                        // items, the value is 3.
                                        s.AddContentCell(t1, "110.2-630%", m.ListQtxmEx.Where(y => y.Mc.Contains("夜间施工增加费（一）1单项")).Count(), 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    // Each detail row prints different formula and basis text
                                    // depending on its Xmlb value. Any other value gets blank text
                                    // cells beside its amount.
                                    if (dan.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194))
                                    {
                                        // The formula and basis strings are fixed per branch; only
                                        // the amount cell reads data from dan.
                                        s.AddContentCell(t1, "315*7%", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "XMFJSF", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(dan.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36826), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    else if (dan.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214))
                                    {
                                        s.AddContentCell(t1, "315*6%", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "XMJSF", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(dan.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36826), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    else
                                    {
                                        // Blank cells keep the cell count of this detail row equal
                                        // to that of the two branches above.
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(dan.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    // danx grows for every detail row whatever its Xmlb, so
                                    // numbering has no gaps.
                                    danx++;
                                }
                            }
                            else if (qtxm.Mc.Contains("（二）"))
                            {
                                // The （二） group row prints the item's own Mc, a fixed basis text
                                // and its amount. Its detail rows come from qtxm.Children.
                                s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, qtxm.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "AQWMSGFY", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                var fenx = 1;
                                // With no children, only the group row is written.
                                foreach (QingBiaoData fen in qtxm.Children)
                                {
                                    s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"] + "." + fenx, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    // As in the （一） group, the shared "110.2-630%" cell appears
                                    // only on the first child row and receives the child count in
                                    // place of 1.
                                    if (fenx == 1)
                                    {
                                        s.AddContentCell(t1, "110.2-630%", qtxm.Children.Count(), 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    // Each child row shows the child's own Mc in the formula
                                    // column, together with a fixed decrypted text and a fixed
                                    // label beside its amount.
                                    s.AddContentCell(t1, fen.DicData["Mc"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, "其中人工费", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    fenx++;
                                }
                            }
                            else if (qtxm.Mc.Contains("（三）"))
                            {
                                // The （三） group lays out its header like （二）, but its basis text
                                // is a different decrypted value.
                                s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, qtxm.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37032), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                // Each group uses its own fenx counter starting at 1, so child
                                // numbering restarts within each group.
                                var fenx = 1;
                                foreach (QingBiaoData fen in qtxm.Children)
                                {
                                    s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"] + "." + fenx, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    if (fenx == 1)
                                    {
                                        s.AddContentCell(t1, "110.2-630%", qtxm.Children.Count(), 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    // The child's Xmlb is compared with three decrypted values in
                                    // turn, and each value chooses its own pair of text cells. Any
                                    // other value gets blank text cells beside its amount.
                                    if (fen.Xmlb == NativeCryptoHelper.DecryptPayloadText(18796))
                                    {
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37078), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37104), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37148), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    else if (fen.Xmlb == NativeCryptoHelper.DecryptPayloadText(18806))
                                    {
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37174), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    else if (fen.Xmlb == NativeCryptoHelper.DecryptPayloadText(25172))
                                    {
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37200), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36980), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37222), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    else
                                    {
                                        // Blank cells keep an unmatched child row the same width
                                        // as the matched ones.
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                        s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    fenx++;
                                }
                            }
                            else if (qtxm.Mc.Contains("（四）"))
                            {
                                // The （四） group prints the literal marker in place of the item
                                // name in the name cell.
                                s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "（四）", 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37248), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(36738), 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                var fenx = 1;
                                // Children of （四） show their own Mc and CsxmQfjs and leave the
                                // basis cell empty.
                                foreach (QingBiaoData fen in qtxm.Children)
                                {
                                    s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"] + "." + fenx, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    if (fenx == 1)
                                    {
                                        s.AddContentCell(t1, "110.2-630%", qtxm.Children.Count(), 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    s.AddContentCell(t1, fen.DicData["Mc"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    // CsxmQfjs is read from the child when present, and the cell
                                    // is left empty when the key is absent.
                                    s.AddContentCell(t1, fen.DicData.ContainsKey("CsxmQfjs") ? fen.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    fenx++;
                                }
                            }
                            else
                            {
                                // Items whose name contains none of the four markers get a generic
                                // group row. It shows their name, an empty basis, the amount and,
                                // when present, CsxmQfjs.
                                s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, qtxm.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                s.AddContentCell(t1, qtxm.DicData.ContainsKey("CsxmQfjs") ? qtxm.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                var fenx = 1;
                                // Their children follow the same layout as the （四） children,
                                // numbered from 1 under the item.
                                foreach (QingBiaoData fen in qtxm.Children)
                                {
                                    s.AddContentCell(t1, list.DicData["SN"] + "." + qtxm.DicData["SN"] + "." + fenx, 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    if (fenx == 1)
                                    {
                                        s.AddContentCell(t1, "110.2-630%", qtxm.Children.Count(), 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    }
                                    s.AddContentCell(t1, fen.DicData["Mc"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, WriteCommon.ConvertToJe(fen.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    s.AddContentCell(t1, fen.DicData.ContainsKey("CsxmQfjs") ? fen.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                                    fenx++;
                                }
                            }
                        }
                        // Skips the catch-all checks below, so the Fylb "4" row is not written a
                        // second time.
                        continue;
                    }
                    // A row whose Fylb equals this decrypted code is written as a totals-style
                    // row: one label cell in place of the SN and name cells, followed by basis,
                    // amount and CsxmQfjs.
                    if (list.Fylb == NativeCryptoHelper.DecryptPayloadText(37288))
                    {
                        // This label cell is passed 1, 3, 0, 5 where numbered rows pass 1, 1, 1, 5
                        // and 1, 2, 0, 0 for their first two cells.
                        s.AddContentCell(t1, NativeCryptoHelper.DecryptPayloadText(37296), 1, 3, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData.ContainsKey("CsxmQfjs") ? list.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    }
                    else if (list.Fylb != NativeCryptoHelper.DecryptPayloadText(12942) && list.Fylb != NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        // Any other code, except the two decrypted values excluded above, is
                        // written as one plain row with no sub-rows. A row with one of those two
                        // excluded codes writes nothing.
                        s.AddContentCell(t1, list.DicData["SN"], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Mc"], 1, 2, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, list.DicData["Qfjs"], 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        s.AddContentCell(t1, WriteCommon.ConvertToJe(list.Hj.ToString()), 1, 1, 2, 5, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                        // As in the other plain rows, a missing CsxmQfjs key leaves the last cell
                        // empty.
                        s.AddContentCell(t1, list.DicData.ContainsKey("CsxmQfjs") ? list.DicData["CsxmQfjs"] : "", 1, 1, 0, 0, font2, NativeCryptoHelper.DecryptPayloadText(36370), null);
                    }
                }
            }
            #endregion
            // The table is attached to the section only after all rows are added, so every row of
            // this method appears in a single table.
            s.AddElementToSection(t1, i);
            // Ends the section with a page break, so whatever is written next starts on a fresh
            // page.
            i.NewPage();
        }
    }
}
