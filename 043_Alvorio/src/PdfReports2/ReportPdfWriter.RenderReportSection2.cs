/*
 * Builds one cost-summary section of a PDF report with iTextSharp. The layout is picked by the
 * project's fbdylx value and the report's ysfl value, and no branch match means nothing is
 * written. Each layout adds a titled section under chapter p and a one-row header whose amount
 * caption is a nested table. Rows follow for ListFbfx entries and for the measure entries tied to
 * the Fydm codes of ListJjcx children. Rounded per-row products of quantity and unit amounts are
 * summed into totals. Summary and grand-total rows close the table, which goes into the section
 * before a page break. PdfPTable fills cells left to right, so every row must supply exactly as
 * many cells as there are columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using Alvorio.CreatePdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// 写分部分项工程费用汇总表 施工,监理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderReportSection2(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u)
        {
            // This branch handles fbdylx "1" construction reports with a seven-column table. The
            // next branch (fbdylx "2") adds an eighth safety-measure column. The last branch runs
            // for any 监理 report, whatever fbdylx is. A 施工 report whose fbdylx is neither "1" nor
            // "2", or any other ysfl, adds nothing to the chapter.
            if (m.Xmxx.DicData["fbdylx"] == "1" && o.DicData["ysfl"] == "施工") //施工
            {
                
                // Every branch calls SetPageLayout before AddSection2; keep that order when
                // editing so the section is created under the layout just set.
                u.SetPageLayout(1);
                // All title, label and table content of this branch goes into this section. The
                // table itself is attached only at the end by AddElementToSection, after every row
                // has been written.
                Section section = u.AddSection2("费用汇总表", 1, p);
                // The title text is centred and uses the font, size, style and colour configured
                // in s.ReportTitle.
                Paragraph ph = new Paragraph("分部分项工程费用汇总表", u.GetFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                ph.Alignment = Element.ALIGN_CENTER;
                section.Add(ph);

                // This header font is shared by the five outer header cells and by the three cells
                // of the nested amount header.
                Font fontTablecellheader = u.GetFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);

                // The single-project line is a Phrase holding a fixed label, with a Chunk holding
                // o.Mc appended. Both use 9-point 宋体 in black, and the line sits between the title
                // and the table.
                Phrase pha = new Phrase("单项工程名称：", u.GetFont("宋体", 9, 0, Color.BLACK));
                Chunk ck = new Chunk(o.Mc, u.GetFont("宋体", 9, 0, Color.BLACK));
                pha.Add(ck);
                section.Add(pha);

                // Seven width values give seven columns: sequence, code, name, unit, quantity, and
                // two amount columns. Every row below must supply exactly seven cells, or later
                // rows shift.
                float[] widths = new float[] { 1f, 3f, 5f, 1f, 2f, 2f, 2f };
                PdfPTable table = u.CreateTable(widths);
                // The single header row here is made of the five plain cells plus the nested
                // table. Repeating it therefore repeats both lines of the amount caption together
                // on each page.
                table.HeaderRows = 1;//需要设置表头重复，那这里就要设置一下
                // Across this method the fifth AddTableCell argument is 1 for headers, codes and
                // most blanks, 0 for name and label text, and 2 for amounts. These are the same
                // numbers as iTextSharp's ALIGN_CENTER, ALIGN_LEFT and ALIGN_RIGHT constants.
                u.AddTableCell(table, "序号", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目编码", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目名称", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "计量单位", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTablecellheader, null);

                //定义第一行嵌套的表格
                float[] widths1 = new float[] { 2f, 2f };
                // The nested header has two columns. 金额（元） gets 2 where its siblings get 1,
                // matching that column count, so it forms its own caption line above 综合单价 and 合价.
                PdfPTable table1 = u.CreateTable(widths1);
                u.AddTableCell(table1, "金额（元）", 1, 2, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "综合单价", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "合价", 1, 1, 1, 5, fontTablecellheader, null);
                // The nested table is added as one cell of the outer header row and covers the
                // remaining outer columns: 5 plain cells plus this 2-wide cell make 7.
                u.AddElementCell(table, table1, 1, 2);

                // This content font is used by every body, heading and total cell written below in
                // this branch.
                Font fontTablecellcontent = u.GetFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);

                // Totals for block 十, fed only by numbered item rows. jine adds the gljf text as
                // parsed, unrounded. jine1 adds rgf × quantity, jine2 adds (Zcf+Clf+Sbf) ×
                // quantity, jine3 gljj × quantity, jine4 gdf × quantity, and sum gxs × quantity.
                // Each of those products passes through MathRound(…, 2) before it is added.
                decimal jine = 0;
                decimal jine1 = 0;
                decimal jine2 = 0;
                decimal jine3 = 0;
                decimal jine4 = 0;
                decimal sum = 0;
                // These six collect the same quantities for the 十一 measure rows taken from
                // ListCsxm. gljfsum holds the gljf text, rgsum rgf, clsum Zcf+Clf+Sbf, gljjsum
                // gljj, gdfsum gdf and gxssum gxs, each multiplied by the quantity.
                decimal gljjsum = 0;
                decimal gljfsum = 0;
                decimal clsum = 0;
                decimal gxssum = 0;
                decimal gdfsum = 0;
                decimal rgsum = 0;
                int a = 1;
                if (o.ListFbfx.Any(v => v.Level >= 0))
                {
                    _ = o.ListFbfx.FirstOrDefault(v => v.Level >= 0).Level;
                }
                if (o.ListCsxm.Any(v => v.Level > 0))
                {
                    _ = o.ListCsxm.FirstOrDefault(v => v.Level > 0).Level;
                }
                // list refers to o.ListFbfx itself, not a copy, so whatever SetRelation does to it
                // is done to the report's own list.
                List<QingBiaoData> list = o.ListFbfx;

                // SetRelation is called on the list before any row is written from it; keep it
                // ahead of the loops that follow.
                DataCommon.SetRelation(list, 0);

                // From here the sequence number a runs unbroken through blocks 十 and 十一. For
                // example, after 12 item rows the first measure item is numbered 13.
                a = 1;
                // Heading row of block 十. Only the third column carries text (十, left-aligned),
                // and the seven cells fill exactly one row.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "十", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);

                // Each ListFbfx entry becomes one row. An entry of type 工程 gives an unnumbered
                // group row. An entry of any other type gives a numbered item row, and only item
                // rows feed the six block-十 totals.
                foreach (QingBiaoData data in list)
                {
                    // These per-row values are reset for each entry and stay 0 for group rows,
                    // which never read them.
                    decimal gcl = 0;
                    decimal rgf = 0;
                    decimal gljf = 0;
                    decimal gljj = 0;
                    decimal gds = 0;
                    decimal gxs = 0;
                    if (data.DataType == EnumDataType.工程)
                    {
                        // hj[0] is read below, so SumAmountsByType must return at least one value
                        // for a group entry.
                        List<decimal> hj = SumAmountsByType(data);

                        // The group row shows only its code and name, leaves the unit, quantity
                        // and unit-price columns blank, and puts the rounded hj[0] in the 合价
                        // column.
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, data.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddFontTableCell(table, data.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                    }
                    else    //分部子工程
                    {
                        // a++ prints the current number and then advances it, so the first item
                        // row shows 1.
                        u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, data.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                        // The name cell joins Mc and Xmtz with "--"; for example, Mc "A" and Xmtz
                        // "B" print as "A--B". Name and unit go through AddFontTableCell with 宋体
                        // passed as an extra argument.
                        u.AddFontTableCell(table, data.Mc + "--" + data.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                        u.AddFontTableCell(table, data.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                        // The quantity, 综合单价 and 合价 cells print the gcsl, rgf and gljf text from
                        // DicData through ConvertToJe. They are not recomputed from the numbers
                        // parsed below.
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        // The parsed values serve only the running totals; the cells above already
                        // show the stored text.
                        gcl = WriteCommon.ConvertToDecimal(data.DicData["gcsl"]);
                        rgf = WriteCommon.ConvertToDecimal(data.DicData["rgf"]);
                        // gljf is rebuilt from Zcf+Clf+Sbf by converting the sum to text and
                        // parsing it back. It therefore does not come from DicData["gljf"], which
                        // is what the 合价 cell shows.
                        gljf = WriteCommon.ConvertToDecimal((data.Zcf + data.Clf + data.Sbf).ToString());
                        gljj = WriteCommon.ConvertToDecimal(data.DicData["gljj"]);
                        gds = WriteCommon.ConvertToDecimal(data.DicData["gdf"]);
                        gxs = WriteCommon.ConvertToDecimal(data.DicData["gxs"]);
                        // jine adds the stored 合价 text as parsed. The other five add products
                        // rounded to two places, so their totals are sums of per-row rounded
                        // values. For example, rgf 12.5 with quantity 4 adds 50 to jine1.
                        jine += WriteCommon.ConvertToDecimal(data.DicData["gljf"]);
                        jine1 += WriteCommon.MathRound(rgf * gcl, 2);
                        // Uses the rebuilt gljf. For example, Zcf 10, Clf 5, Sbf 2 and quantity 3
                        // add 51 to jine2.
                        jine2 += WriteCommon.MathRound(gljf * gcl, 2);
                        jine3 += WriteCommon.MathRound(gljj * gcl, 2);
                        jine4 += WriteCommon.MathRound(gds * gcl, 2);
                        sum += WriteCommon.MathRound(gxs * gcl, 2);
                    }
                }

                // Six summary rows for block 十, each with its label in column 3 and its total in
                // column 7. In order they print jine, jine1, jine2, jine3, jine4 and sum, each
                // rounded to two places and formatted by ConvertToJe.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);//最后的合计
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                // jine was summed unrounded, so this is the only rounding it gets.
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine1, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine2, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine3, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine4, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                // Block 十一 is written once for each child of each ListJjcx entry. The child's Fydm
                // selects the 措施项目 rows in ListCsxm whose QfID matches. 工程 rows pass the filter
                // for every child, so with two children each group row appears twice. With no
                // children at all, no 十一 rows are written and the totals below stay 0.
                foreach (QingBiaoData data in o.ListJjcx)//建安措施部分
                {
                    foreach (QingBiaoData data1 in data.Children)
                    {
                        // qfid is declared inside the loop, so the Where predicate below compares
                        // against the current child's code.
                        string qfid = data1.Fydm;

                        // Heading row of the 十一 block, written once per child: 十一 in column 3,
                        // 建安措施费合计 centred in column 4, and seven cells in total.
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "十一", 1, 1, 0, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "建安措施费合计", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        // Rows matching neither condition are skipped. The filtered sequence is
                        // enumerated afresh for each child.
                        foreach (QingBiaoData data2 in o.ListCsxm.Where(v => (v.DataType == EnumDataType.工程 || (v.DataType == EnumDataType.措施项目 && v.QfID == qfid))))
                        {
                            decimal gcl = 0;
                            decimal rgf = 0;
                            decimal gljf = 0;
                            decimal gljj = 0;
                            decimal gds = 0;
                            decimal gxs = 0;
                            if (data2.DataType == EnumDataType.工程)
                            {
                                // As in block 十, a group row needs at least one value from
                                // SumAmountsByType and prints hj[0] in the last column.
                                List<decimal> hj = SumAmountsByType(data2);

                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                            }
                            else    //分部子工程
                            {
                                // The sequence continues from block 十 rather than restarting.
                                u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc + "--" + data2.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");

                                u.AddFontTableCell(table, data2.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                gcl = WriteCommon.ConvertToDecimal(data2.DicData["gcsl"]);
                                rgf = WriteCommon.ConvertToDecimal(data2.DicData["rgf"]);
                                // Same text round trip as in block 十; this value feeds clsum, not
                                // the printed 合价 cell.
                                gljf = WriteCommon.ConvertToDecimal((data2.Zcf + data2.Clf + data2.Sbf).ToString());
                                gljj = WriteCommon.ConvertToDecimal(data2.DicData["gljj"]);
                                gds = WriteCommon.ConvertToDecimal(data2.DicData["gdf"]);
                                gxs = WriteCommon.ConvertToDecimal(data2.DicData["gxs"]);
                                // These six totals keep growing across every child, so the summary
                                // rows after the loop cover all children, not only the last one.
                                gljfsum += WriteCommon.ConvertToDecimal(data2.DicData["gljf"]);
                                rgsum += WriteCommon.MathRound(rgf * gcl, 2);
                                gljjsum += WriteCommon.MathRound(gljj * gcl, 2);
                                clsum += WriteCommon.MathRound(gljf * gcl, 2);
                                gdfsum += WriteCommon.MathRound(gds * gcl, 2);
                                gxssum += WriteCommon.MathRound(gxs * gcl, 2);
                            }
                        }
                    }
                }

                // Six summary rows for block 十一, laid out like those of block 十. They print
                // gljfsum, rgsum, clsum, gljjsum, gdfsum and gxssum in that order.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gljfsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gljjsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gdfsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gxssum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                // Grand totals add the matching totals of both blocks before rounding. For
                // example, jine 100.00 plus gljfsum 25.50 prints 125.50 in the first row. The
                // later rows pair jine1 with rgsum, jine2 with clsum, jine3 with gljjsum, jine4
                // with gdfsum, and sum with gxssum.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine + gljfsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine1 + rgsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine2 + clsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine3 + gljjsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine4 + gdfsum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum + gxssum, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                // The table goes into the section only after every row exists. NewPage then ends
                // the section with a page break, so following content starts on a new page.
                u.AddElementToSection(table, section);
                section.NewPage();
            }
            else if (m.Xmxx.DicData["fbdylx"] == "2" && o.DicData["ysfl"] == "施工")
            {
                
                // The fbdylx "2" construction branch has the same flow as the one above, with an
                // eighth column, 安全生产措施费. For each item that column holds the sum of its
                // Children's rgf × gcsl products, each rounded to two places away from zero.
                u.SetPageLayout(1);
                Section section = u.AddSection2("费用汇总表", 1, p);
                Paragraph ph = new Paragraph("分部分项工程费用汇总表", u.GetFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                ph.Alignment = Element.ALIGN_CENTER;
                section.Add(ph);

                Font fontTablecellheader = u.GetFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);

                Phrase pha = new Phrase("单项工程名称：", u.GetFont("宋体", 9, 0, Color.BLACK));
                Chunk ck = new Chunk(o.Mc, u.GetFont("宋体", 9, 0, Color.BLACK));
                pha.Add(ck);
                section.Add(pha);

                // Eight width values. Every row must total eight cells, so several summary rows
                // below end with an empty cell that looks like the start of the next row.
                float[] widths = new float[] { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };
                PdfPTable table = u.CreateTable(widths);
                table.HeaderRows = 1;//需要设置表头重复，那这里就要设置一下
                u.AddTableCell(table, "序号", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目编码", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目名称", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "计量单位", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTablecellheader, null);

                //定义第一行嵌套的表格
                float[] widths1 = new float[] { 2f, 2f, 2f };
                PdfPTable table1 = u.CreateTable(widths1);
                // 金额（元） spans all three nested columns, with 综合单价, 合价 and 安全生产措施费 beneath it. The
                // nested table fills outer columns 6 to 8 (5 + 3 = 8).
                u.AddTableCell(table1, "金额（元）", 1, 3, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "综合单价", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "合价", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "安全生产措施费", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddElementCell(table, table1, 1, 3);

                Font fontTablecellcontent = u.GetFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);

                // Roles of the block-十 totals: jine holds the gljf text, jine1 the safety column,
                // jine2 rgf × qty, jine3 (Zcf+Clf+Sbf) × qty, jine5 gljj × qty, jine7 gdf × qty
                // and jine9 gxs × qty. For block 十一, jine4, jine6, jine8, jine10, jine12, jine11
                // and jine13 hold the same quantities in that order.
                decimal jine = 0;
                decimal jine1 = 0;
                decimal jine2 = 0;
                decimal jine3 = 0;
                decimal jine4 = 0;
                decimal jine5 = 0;
                decimal jine6 = 0;
                decimal jine7 = 0;
                decimal jine8 = 0;
                decimal jine9 = 0;
                decimal jine10 = 0;
                decimal jine11 = 0;
                decimal jine12 = 0;
                decimal jine13 = 0;

                int a = 1;
                if (o.ListFbfx.Any(v => v.Level >= 0))
                {
                    _ = o.ListFbfx.FirstOrDefault(v => v.Level >= 0).Level;
                }
                if (o.ListCsxm.Any(v => v.Level > 0))
                {
                    _ = o.ListCsxm.FirstOrDefault(v => v.Level > 0).Level;
                }
                List<QingBiaoData> list = o.ListFbfx;

                DataCommon.SetRelation(list, 0);

                a = 1;
                // Heading row of block 十, now eight cells wide.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "十", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);

                foreach (QingBiaoData data in list)
                {
                    decimal gcl = 0;
                    decimal rgf = 0;
                    decimal gljf = 0;
                    decimal gljj = 0;
                    decimal gds = 0;
                    decimal gxs = 0;
                    if (data.DataType == EnumDataType.工程)
                    {
                        // Here both hj[0] (column 7) and hj[1] (column 8) are printed, so
                        // SumAmountsByType must return at least two values.
                        List<decimal> hj = SumAmountsByType(data);

                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, data.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddFontTableCell(table, data.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[1], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                    }
                    else    //分部子工程
                    {
                        // Safety amount for an item row. Each child adds rgf × gcsl rounded to two
                        // places with MidpointRounding.AwayFromZero; for example, 0.5 × 0.25 =
                        // 0.125 becomes 0.13, where banker's rounding would give 0.12. An item
                        // with an empty Children list shows 0.
                        decimal sum = 0;
                        foreach (QingBiaoData data1 in data.Children)
                        {
                            sum += Math.Round(WriteCommon.ConvertToDecimal(data1.DicData["rgf"]) * WriteCommon.ConvertToDecimal(data1.DicData["gcsl"]), 2, MidpointRounding.AwayFromZero);
                        }
                        u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, data.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddFontTableCell(table, data.Mc + "--" + data.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                        u.AddFontTableCell(table, data.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                        // The safety sum is printed as computed, in column 8, after the three
                        // stored text values.
                        u.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                        // Parsing and accumulation match the first branch, except that the safety
                        // sum also feeds jine1. Note the non-consecutive indexes: jine5, jine7 and
                        // jine9 belong to block 十.
                        gcl = WriteCommon.ConvertToDecimal(data.DicData["gcsl"]);
                        rgf = WriteCommon.ConvertToDecimal(data.DicData["rgf"]);
                        gljf = WriteCommon.ConvertToDecimal((data.Zcf + data.Clf + data.Sbf).ToString());
                        gljj = WriteCommon.ConvertToDecimal(data.DicData["gljj"]);
                        gds = WriteCommon.ConvertToDecimal(data.DicData["gdf"]);
                        gxs = WriteCommon.ConvertToDecimal(data.DicData["gxs"]);
                        jine += WriteCommon.ConvertToDecimal(data.DicData["gljf"]);
                        jine1 += WriteCommon.MathRound(sum, 2);
                        jine2 += WriteCommon.MathRound(rgf * gcl, 2);
                        jine3 += WriteCommon.MathRound(gljf * gcl, 2);
                        jine5 += WriteCommon.MathRound(gljj * gcl, 2);
                        jine7 += WriteCommon.MathRound(gds * gcl, 2);
                        jine9 += WriteCommon.MathRound(gxs * gcl, 2);
                    }
                }

                // Block-十 summary. The first row carries two values, jine in column 7 and the
                // safety total jine1 in column 8. Each later row has its total in column 7 and an
                // empty column 8.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);//最后的合计
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine1, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine2, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                // This empty cell is column 8 of the 材料费合计 row. Each following summary row
                // likewise ends with a blank eighth cell written just before its two leading
                // blanks.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine3, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine5, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine7, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine9, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                // Eighth cell of the 利润合计 row. Without it, every later row would be shifted one
                // cell to the left.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);

                // Block 十一 for each ListJjcx child, chosen by Fydm against QfID as in the first
                // branch, with an eight-cell heading row per child.
                foreach (QingBiaoData data in o.ListJjcx)//建安措施部分
                {
                    foreach (QingBiaoData data1 in data.Children)
                    {
                        string qfid = data1.Fydm;

                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "十一", 1, 1, 0, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "建安措施费合计", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        foreach (QingBiaoData data2 in o.ListCsxm.Where(v => (v.DataType == EnumDataType.工程 || (v.DataType == EnumDataType.措施项目 && v.QfID == qfid))))
                        {
                            decimal gcl = 0;
                            decimal rgf = 0;
                            decimal gljf = 0;
                            decimal gljj = 0;
                            decimal gds = 0;
                            decimal gxs = 0;
                            if (data2.DataType == EnumDataType.工程)
                            {
                                // Group rows again print hj[0] and hj[1], so two values are
                                // required.
                                List<decimal> hj = SumAmountsByType(data2);

                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[1], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                            }
                            else    //分部子工程
                            {
                                // Same safety sum as in block 十, taken over this measure row's
                                // Children.
                                decimal sum = 0;
                                foreach (QingBiaoData data3 in data2.Children)
                                {
                                    sum += Math.Round(WriteCommon.ConvertToDecimal(data3.DicData["rgf"]) * WriteCommon.ConvertToDecimal(data3.DicData["gcsl"]), 2, MidpointRounding.AwayFromZero);
                                }
                                u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc + "--" + data2.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");

                                u.AddFontTableCell(table, data2.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                // The measure row's safety amount goes in column 8.
                                u.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                                gcl = WriteCommon.ConvertToDecimal(data2.DicData["gcsl"]);
                                rgf = WriteCommon.ConvertToDecimal(data2.DicData["rgf"]);
                                gljf = WriteCommon.ConvertToDecimal((data2.Zcf + data2.Clf + data2.Sbf).ToString());
                                gljj = WriteCommon.ConvertToDecimal(data2.DicData["gljj"]);
                                gds = WriteCommon.ConvertToDecimal(data2.DicData["gdf"]);
                                gxs = WriteCommon.ConvertToDecimal(data2.DicData["gxs"]);
                                // Block-十一 totals grow across all children. jine6 adds the safety
                                // sum through Math.Round with AwayFromZero; the other products go
                                // through MathRound.
                                jine4 += WriteCommon.ConvertToDecimal(data2.DicData["gljf"]);
                                jine6 += Math.Round(sum, 2, MidpointRounding.AwayFromZero);
                                jine8 += WriteCommon.MathRound(rgf * gcl, 2);
                                jine10 += WriteCommon.MathRound(gljf * gcl, 2);
                                jine12 += WriteCommon.MathRound(gljj * gcl, 2);
                                jine11 += WriteCommon.MathRound(gds * gcl, 2);
                                jine13 += WriteCommon.MathRound(gxs * gcl, 2);
                            }
                        }
                    }
                }

                // Block-十一 summary. The first row shows jine4 and jine6, and the later rows show
                // jine8, jine10, jine12, jine11 and jine13 in column 7, each followed by an empty
                // eighth cell.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine4, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine6, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine8, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine10, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine12, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine11, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine13, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                // Column 8 of the 利润合计 row above; the grand-total rows begin with the next cell.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                // Grand totals pair the two blocks: jine+jine4 and jine1+jine6 in the first row,
                // then jine2+jine8, jine3+jine10, jine5+jine12, jine7+jine11 and jine9+jine13. For
                // example, jine1 3.20 and jine6 1.05 print 4.25 in column 8.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine + jine4, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine1 + jine6, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine2 + jine8, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine3 + jine10, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine5 + jine12, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine7 + jine11, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine9 + jine13, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                // Eighth cell of the final row; it completes the table before it is attached.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddElementToSection(table, section);
                section.NewPage();
            }
            else if (o.DicData["ysfl"] == "监理")
            {
                
                // The supervision branch is titled 费用汇总 and uses eight columns like the branch
                // above. Rows are grouped per child of each ListJjcx entry, and that child's Fydm
                // selects both the ListFbfx rows and the ListCsxm rows written under it.
                u.SetPageLayout(1);
                Section section = u.AddSection2("费用汇总", 1, p);
                Paragraph ph = new Paragraph("费用汇总", u.GetFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                ph.Alignment = Element.ALIGN_CENTER;
                section.Add(ph);

                Font fontTablecellheader = u.GetFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);

                Phrase pha = new Phrase("单项工程名称：", u.GetFont("宋体", 9, 0, Color.BLACK));
                Chunk ck = new Chunk(o.Mc, u.GetFont("宋体", 9, 0, Color.BLACK));
                pha.Add(ck);
                section.Add(pha);

                // Same eight-column layout and nested three-column amount header as the fbdylx "2"
                // branch.
                float[] widths = new float[] { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };
                PdfPTable table = u.CreateTable(widths);
                table.HeaderRows = 1;//需要设置表头重复，那这里就要设置一下
                u.AddTableCell(table, "序号", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目编码", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "项目名称", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "计量单位", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTablecellheader, null);

                //定义第一行嵌套的表格
                float[] widths1 = new float[] { 2f, 2f, 2f };
                PdfPTable table1 = u.CreateTable(widths1);
                u.AddTableCell(table1, "金额（元）", 1, 3, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "综合单价", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "合价", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddTableCell(table1, "安全生产措施费", 1, 1, 1, 5, fontTablecellheader, null);
                u.AddElementCell(table, table1, 1, 3);

                Font fontTablecellcontent = u.GetFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);

                // jine to jine6 collect the ListFbfx rows: gljf text, safety sum, rgf × qty,
                // (Zcf+Clf+Sbf) × qty, gljj × qty, gdf × qty and gxs × qty. jine7 to jine13
                // collect the same seven for the ListCsxm rows. These index roles differ from the
                // branch above.
                decimal jine = 0;
                decimal jine1 = 0;
                decimal jine2 = 0;
                decimal jine3 = 0;
                decimal jine4 = 0;
                decimal jine5 = 0;
                decimal jine6 = 0;
                decimal jine7 = 0;
                decimal jine8 = 0;
                decimal jine9 = 0;
                decimal jine10 = 0;
                decimal jine11 = 0;
                decimal jine12 = 0;
                decimal jine13 = 0;

                // a numbers the rows taken from ListFbfx and b numbers the ListCsxm item rows.
                // Both restart at 1 for every child code.
                int a = 1;
                int b = 1;
                // level stays -1 when no ListFbfx entry matches MatchesDataType1Rule04, and -1
                // turns off the level test for measure rows below. Otherwise level is the Level of
                // the first entry matching MatchesDataType1Rule05.
                int level = -1;
                if (o.ListFbfx.Any(PredicateCache.SharedInstance.MatchesDataType1Rule04))
                {
                    level = o.ListFbfx.FirstOrDefault(PredicateCache.SharedInstance.MatchesDataType1Rule05).Level;
                }
                if (o.ListCsxm.Any(PredicateCache.SharedInstance.MatchesDataType1AndCslb2Rule06))
                {
                    _ = o.ListCsxm.FirstOrDefault(PredicateCache.SharedInstance.MatchesDataType1Rule07).Level;
                }
                List<QingBiaoData> list = o.ListFbfx;

                // SetRelation runs before the loops below, which read the Children of these
                // entries and of their children.
                DataCommon.SetRelation(list, 0);

                // Everything is written per child: a heading row, the matching ListFbfx rows, a 十一
                // heading, and the matching ListCsxm rows. The totals print once after all
                // children and sum over every child. With no children, the table holds only the
                // header and six grand-total rows built from zeros.
                foreach (QingBiaoData data in o.ListJjcx)//建安措施部分
                {
                    foreach (QingBiaoData data1 in data.Children)
                    {
                        // A new filter is built for each child with that child's Fydm as Code. Its
                        // MatchesTypeTwoCode and MatchesCategoryTwoCode members are passed as the
                        // Where predicates below.
                        ThirdCategoryFilter filter = new ThirdCategoryFilter();
                        filter.Code = data1.Fydm;
                        a = 1;
                        b = 1;

                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        // Heading row for this child: column 3 shows a DicData field of the child,
                        // and the other seven cells are blank.
                        u.AddTableCell(table, data1.DicData["UNREADABLE_39570"], 1, 1, 0, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);

                        // The whole ListFbfx is scanned once per child code, so with n children it
                        // is walked n times. Only rows that pass the checks for the current code
                        // are written.
                        foreach (QingBiaoData data2 in list)
                        {
                            decimal gcl = 0;
                            decimal rgf = 0;
                            decimal gljf = 0;
                            decimal gljj = 0;
                            decimal gds = 0;
                            decimal gxs = 0;
                            if (data2.DataType == EnumDataType.工程)
                            {
                                // A group row is written only when its DicData field equals the
                                // fixed value and ContainsQfId accepts it for this code.
                                // SumAmountsByQfId for the same code supplies hj[0] (column 7) and
                                // hj[1] (column 8), so it must return at least two values.
                                if (data2.DicData["UNREADABLE_40124"] == "UNREADABLE_11444" && ContainsQfId(data2, filter.Code))
                                {
                                    List<decimal> hj = SumAmountsByQfId(data2, filter.Code);

                                    u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                    u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                    u.AddFontTableCell(table, data2.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                    u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                    u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                    u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                                    u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                                    u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[1], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                                    // Under a written group, the direct children passing
                                    // MatchesTypeTwoCode become numbered rows. Their code, name
                                    // and unit come from DicData keys instead of the Bh, Mc and Dw
                                    // properties used elsewhere.
                                    foreach (QingBiaoData data3 in data2.Children.Where(filter.MatchesTypeTwoCode))
                                    {
                                        decimal sum = 0;
                                        // Safety sum over the child's own Children, each product
                                        // rounded to two places away from zero.
                                        foreach (QingBiaoData data4 in data3.Children)
                                        {
                                            sum += Math.Round(WriteCommon.ConvertToDecimal(data4.DicData["rgf"]) * WriteCommon.ConvertToDecimal(data4.DicData["gcsl"]), 2, MidpointRounding.AwayFromZero);
                                        }
                                        u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, data3.DicData["UNREADABLE_12214"], 1, 1, 1, 5, fontTablecellcontent, null);
                                        // "--" and the second name field are added only when that
                                        // key is present; otherwise the first field prints alone.
                                        if (data3.DicData.ContainsKey("UNREADABLE_21728"))
                                        {
                                            u.AddFontTableCell(table, data3.DicData["UNREADABLE_12252"] + "--" + data3.DicData["UNREADABLE_21728"], 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                        }
                                        else
                                        {
                                            u.AddFontTableCell(table, data3.DicData["UNREADABLE_12252"], 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                        }
                                        u.AddFontTableCell(table, data3.DicData["UNREADABLE_12328"], 1, 1, 1, 5, fontTablecellcontent, "宋体");
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                                        // gljf is not set for these rows. The material product on
                                        // the jine3 line uses the child's Zcf+Clf+Sbf directly,
                                        // without the text round trip.
                                        gcl = WriteCommon.ConvertToDecimal(data3.DicData["gcsl"]);
                                        rgf = WriteCommon.ConvertToDecimal(data3.DicData["rgf"]);
                                        gljj = WriteCommon.ConvertToDecimal(data3.DicData["gljj"]);
                                        gds = WriteCommon.ConvertToDecimal(data3.DicData["gdf"]);
                                        gxs = WriteCommon.ConvertToDecimal(data3.DicData["gxs"]);
                                        // jine adds the stored gljf text; jine1 adds the safety
                                        // sum after converting it to text and parsing it back.
                                        jine += WriteCommon.ConvertToDecimal(data3.DicData["gljf"]);
                                        jine1 += WriteCommon.ConvertToDecimal(sum.ToString());
                                        jine2 += WriteCommon.MathRound(rgf * gcl, 2);
                                        jine3 += WriteCommon.MathRound((data3.Zcf + data3.Clf + data3.Sbf) * gcl, 2);
                                        jine4 += WriteCommon.MathRound(gljj * gcl, 2);
                                        jine5 += WriteCommon.MathRound(gds * gcl, 2);
                                        jine6 += WriteCommon.MathRound(gxs * gcl, 2);
                                    }
                                }
                            }
                            else if (data2.DataType == EnumDataType.措施项目)
                            {
                                // Measure rows in ListFbfx are written only when level is -1 or
                                // equals their Level, and their QfID equals the current code. For
                                // example, with level 2, a matching row at Level 3 is skipped.
                                // Rows of any other type are ignored.
                                if (level == -1 || data2.Level == level)
                                {
                                    if (data2.QfID == filter.Code)
                                    {
                                        decimal sum = 0;
                                        foreach (QingBiaoData data3 in data2.Children)
                                        {
                                            sum += Math.Round(WriteCommon.ConvertToDecimal(data3.DicData["rgf"]) * WriteCommon.ConvertToDecimal(data3.DicData["gcsl"]), 2, MidpointRounding.AwayFromZero);
                                        }
                                        // Measure rows share the counter a with the group children
                                        // above, so numbering runs through both kinds within one
                                        // child.
                                        u.AddTableCell(table, (a++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                        u.AddFontTableCell(table, data2.Mc + "--" + data2.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                        u.AddFontTableCell(table, data2.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                                        // Accumulation matches the group-child rows, except that
                                        // gljf comes from the Zcf+Clf+Sbf text round trip.
                                        gcl = WriteCommon.ConvertToDecimal(data2.DicData["gcsl"]);
                                        rgf = WriteCommon.ConvertToDecimal(data2.DicData["rgf"]);
                                        gljf = WriteCommon.ConvertToDecimal((data2.Zcf + data2.Clf + data2.Sbf).ToString());
                                        gljj = WriteCommon.ConvertToDecimal(data2.DicData["gljj"]);
                                        gds = WriteCommon.ConvertToDecimal(data2.DicData["gdf"]);
                                        gxs = WriteCommon.ConvertToDecimal(data2.DicData["gxs"]);
                                        jine += WriteCommon.ConvertToDecimal(data2.DicData["gljf"]);
                                        jine1 += WriteCommon.ConvertToDecimal(sum.ToString());
                                        jine2 += WriteCommon.MathRound(rgf * gcl, 2);
                                        jine3 += WriteCommon.MathRound(gljf * gcl, 2);
                                        jine4 += WriteCommon.MathRound(gljj * gcl, 2);
                                        jine5 += WriteCommon.MathRound(gds * gcl, 2);
                                        jine6 += WriteCommon.MathRound(gxs * gcl, 2);
                                    }
                                }
                            }
                        }

                        // 十一 heading for this child, with 施工 in column 5. It is written even when
                        // no ListCsxm row matches.
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "十一", 1, 1, 0, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "建安措施费合计", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "施工", 1, 1, 2, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                        // ListCsxm rows accepted by MatchesCategoryTwoCode are written in list
                        // order. 工程 rows become unnumbered group rows using SumAmountsByQfId for
                        // this code, so two values are needed. Any other type becomes an item row
                        // numbered by b.
                        foreach (QingBiaoData data2 in o.ListCsxm.Where(filter.MatchesCategoryTwoCode))
                        {
                            decimal gcl = 0;
                            decimal rgf = 0;
                            decimal gljf = 0;
                            decimal gljj = 0;
                            decimal gds = 0;
                            decimal gxs = 0;
                            if (data2.DataType == EnumDataType.工程)
                            {
                                List<decimal> hj = SumAmountsByQfId(data2, filter.Code);

                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, "", 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[0], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj[1], 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                            }
                            else    //分部子工程
                            {
                                // Safety sum of this measure row's Children, rounded per product
                                // away from zero.
                                decimal sum = 0;
                                foreach (QingBiaoData data3 in data2.Children)
                                {
                                    sum += Math.Round(WriteCommon.ConvertToDecimal(data3.DicData["rgf"]) * WriteCommon.ConvertToDecimal(data3.DicData["gcsl"]), 2, MidpointRounding.AwayFromZero);
                                }
                                u.AddTableCell(table, (b++).ToString(), 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, data2.Bh, 1, 1, 1, 5, fontTablecellcontent, null);
                                u.AddFontTableCell(table, data2.Mc + "--" + data2.Xmtz, 1, 1, 0, 5, fontTablecellcontent, "宋体");
                                u.AddFontTableCell(table, data2.Dw, 1, 1, 1, 5, fontTablecellcontent, "宋体");
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gcsl"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["rgf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data2.DicData["gljf"]), 1, 1, 2, 5, fontTablecellcontent, null);
                                // The safety amount fills column 8 of the item row.
                                u.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontTablecellcontent, null);

                                gcl = WriteCommon.ConvertToDecimal(data2.DicData["gcsl"]);
                                rgf = WriteCommon.ConvertToDecimal(data2.DicData["rgf"]);
                                gljf = WriteCommon.ConvertToDecimal((data2.Zcf + data2.Clf + data2.Sbf).ToString());
                                gljj = WriteCommon.ConvertToDecimal(data2.DicData["gljj"]);
                                gds = WriteCommon.ConvertToDecimal(data2.DicData["gdf"]);
                                gxs = WriteCommon.ConvertToDecimal(data2.DicData["gxs"]);
                                // These feed the second half of each grand total and keep growing
                                // across all children.
                                jine7 += WriteCommon.ConvertToDecimal(data2.DicData["gljf"]);
                                jine8 += WriteCommon.ConvertToDecimal(sum.ToString());
                                jine9 += WriteCommon.MathRound(rgf * gcl, 2);
                                jine10 += WriteCommon.MathRound(gljf * gcl, 2);
                                jine11 += WriteCommon.MathRound(gljj * gcl, 2);
                                jine12 += WriteCommon.MathRound(gds * gcl, 2);
                                jine13 += WriteCommon.MathRound(gxs * gcl, 2);
                            }
                        }
                    }
                }

                // Grand totals print once, after all child blocks. 人工费合计 shows jine+jine7 in
                // column 7 and jine1+jine8 in column 8. The later rows use jine2+jine9,
                // jine3+jine10, jine4+jine11, jine5+jine12 and jine6+jine13, each followed by an
                // empty eighth cell.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);//最后的合计
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "人工费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine + jine7, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine1 + jine8, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "材料费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine2 + jine9, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "机械费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine3 + jine10, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "管理费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine4 + jine11, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "财务费合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine5 + jine12, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "利润合计", 1, 1, 0, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jine6 + jine13, 2).ToString()), 1, 1, 2, 5, fontTablecellcontent, null);
                // Eighth cell of the last grand-total row; without it the final row would be
                // incomplete.
                u.AddTableCell(table, "", 1, 1, 1, 5, fontTablecellcontent, null);
                // As in the other branches, the finished table is attached to the section, and
                // then a page break ends it.
                u.AddElementToSection(table, section);
                section.NewPage();
            }
        }
    }
}
