/*
 * Builds one report section in a PDF: a centered title, a left-aligned "合计" label, and then one
 * six-column cost table for each entry of m.ListFbfx that passes the shared predicate. Each table
 * stacks a header block and a row of column titles. It then lists three groups of resource rows
 * (labour, materials, machinery), found by matching the entry's ListRcj against m.ListRcjhzMx on
 * RcjId and category, each group followed by a subtotal row. Four fee rows and a closing cell end
 * the table. The fee amounts come from the entry's own DicData, except the machinery subtotal,
 * which is summed from the entry's Children. When no entry passes the filter, a single table
 * holding only the column titles is written instead, and the section ends with a page break in
 * both cases.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataBaseInterFace;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using DataBaseInterFace.SqlServer;
using Ionic.Zip;
using Ionic.Zlib;



using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;


using DataBaseInterFace.Model;


namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Static entry point taking the report data, the parent chapter, the report entry that
        /// supplies title and table styles, and the writer that creates fonts, cells and tables;
        /// NoInlining stops the JIT from inlining it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection2(ReportData m, Chapter wordChapter, ReportModels.ReportEntry item, PdfWriting.PdfReportWriter write)
        {
            // The outline is initialised at level 1 before the section is added at depth 1 under
            // wordChapter; the title, label and tables below all go into the returned section.
            write.InitPdfOutlineWord(1);
            Section section = write.AddSection2(item.ReportChapter, 1, wordChapter);

            // Title text, font name, size, style and colour all come from item.ReportTitle, so
            // each report entry controls its own heading.
            Paragraph p = new Paragraph(item.ReportTitle.Title, write.SetFont(item.ReportTitle.Font, (float)item.ReportTitle.FontSize, item.ReportTitle.FontStyle, item.ReportTitle.FontColor));
            // 设置字体样式
            p.Alignment = Element.ALIGN_CENTER;
            // 字体位置
            section.Add(p);

            // This label uses a fixed 9-point 宋体 black font rather than the entry's styles, and is
            // added once, above all tables.
            Paragraph xiangmump = new Paragraph("合计", write.SetFont("宋体", 9f, 0, Color.BLACK));
            xiangmump.Alignment = Element.ALIGN_LEFT;
            section.Add(xiangmump);

            // Six relative column widths; every row below is written as six cells (item ID, name,
            // unit, quantity, unit price and total in the resource rows), so a column change means
            // changing this array and every row in step.
            float[] widths = new float[6] { 2f, 3f, 2f, 2f, 3f, 4f };

            // Reassigned to a fresh table for each entry, so each entry gets a separate table in
            // the section.
            PdfPTable table = null;
            // Both fonts are created once and reused for every table and row below.
            Font fontHeader = write.SetFont(item.ReportTableHeader.Font, (float)item.ReportTableHeader.FontSize, item.ReportTableHeader.FontStyle, item.ReportTableHeader.FontColor);
            Font fontContent = write.SetFont(item.ReportTableContent.Font, (float)item.ReportTableContent.FontSize, item.ReportTableContent.FontStyle, item.ReportTableContent.FontColor);
            List<QingBiaoData> listQingBiao = new List<QingBiaoData>();
            // The filtered entries are copied into a list, so the predicate runs once per entry
            // and the empty check and the loop see the same set.
            foreach (QingBiaoData qingBiao in m.ListFbfx.Where(qb => PredicateCache.SharedInstance.MatchesDataType2WithDicEntryRule14(qb)))
            {
                listQingBiao.Add(qingBiao);
            }
            // Running sequence number shown in each table's header; being post-incremented from 1,
            // the first table shows "1", the second "2", and so on across all entries.
            int i = 1;
            // Chooses between one full table per entry and a single title-only table when nothing
            // matched the filter.
            if (listQingBiao.Count() > 0)
            {
                foreach (QingBiaoData qingBiao in listQingBiao)
                {
                    table = write.CreateTable(widths);
                    ////排名表： 表头
                    write.AddCenteredCell(table, "序号", fontHeader, 1, 1);
                    // The report-level name m.Mc sits in the header beside the sequence column; on
                    // the next row the entry's Bh and Mc fill the "工程名称" and "工程说明" slots.
                    write.AddCenteredCell(table, m.Mc, fontHeader, 1, 1);
                    write.AddCenteredCell(table, "单位", fontHeader, 1, 2);
                    //第二行
                    write.AddCenteredCell(table, (i++).ToString(), fontHeader, 1, 2);
                    write.AddCenteredCell(table, "工程名称", fontHeader, 1, 1);
                    write.AddCenteredCell(table, qingBiao.Bh, fontHeader, 1, 1);
                    write.AddCenteredCell(table, "工程说明", fontHeader, 1, 2);
                    write.AddCenteredCell(table, qingBiao.Mc, fontHeader, 1, 2);
                    //标题行
                    write.AddTableCell(table, "取费专业", 1, 1, 1, 5, fontHeader, null);
                    write.AddTableCell(table, "计算方法", 1, 1, 1, 5, fontHeader, null);
                    write.AddTableCell(table, "费率(%)", 1, 1, 1, 5, fontHeader, null);
                    write.AddTableCell(table, "计算基础", 1, 1, 1, 5, fontHeader, null);
                    write.AddTableCell(table, "金额(元)", 1, 1, 1, 5, fontHeader, null);
                    write.AddTableCell(table, "备注", 1, 1, 1, 5, fontHeader, null);
                    // The entry's four cost totals are read once per table; rgf, clf and jxf feed
                    // the fee rows at the end, and gcl is the denominator for each child's share
                    // below.
                    decimal rgf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qingBiao.DicData["人工费"]);
                    decimal clf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qingBiao.DicData["材料费"]);
                    decimal jxf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qingBiao.DicData["机械费"]);
                    decimal gcl = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qingBiao.DicData["工料费"]);
                    //第一行
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "排名表", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    // Reset for each entry so one table's machinery subtotal never carries into
                    // the next.
                    decimal qitarcjztjRcj = 0; //其他人材机总体计算
                    foreach (QingBiaoData item3 in qingBiao.Children)
                    {
                        decimal glf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["工料费"]);
                        decimal rgf2 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["人工费"]);
                        decimal cllf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["材料费"]);
                        decimal cljf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["机械费"]);
                        decimal zgclf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["主材费"]);
                        decimal zzsbfzzsbfzzsbfzzsbf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item3.DicData["设备费"]);
                        // Each child's 工料费 becomes a share of the parent's 工料费, rounded to six
                        // places. For example, 50 / 200 gives 0.250000. If the parent's gcl is
                        // zero, the share is taken as zero.
                        glf = gcl == 0 ? 0m : Alvorio.CreatePdf.WriteCommon.MathRound(glf / gcl, 6);
                        // The child's five cost parts are scaled by its share and rounded to two
                        // places before being added. For example, parts summing to 400 with a
                        // share of 0.250000 add 100.00; because every term is rounded first, the
                        // total is the sum of the rounded terms.
                        qitarcjztjRcj += Alvorio.CreatePdf.WriteCommon.MathRound(((rgf2 + cllf + cljf + zgclf + zzsbfzzsbfzzsbfzzsbf) * glf), 2);//按照消耗量统计是多少。


                    }
                    // For every resource of the entry, the whole summary list is scanned for rows
                    // with the same RcjId and category "人工费". Each match writes one six-cell row,
                    // so an ID that appears twice in the summary with that category prints twice,
                    // and the work grows with the product of the two list sizes.
                    foreach (QingBiaoData item4 in qingBiao.ListRcj)
                    {
                        // 对每一个人材机
                        foreach (QingBiaoData item2 in m.ListRcjhzMx)
                        {
                            if (item4.RcjId == item2.RcjId && item2.Rcjlb == "人工费")
                            {
                                // ID, name and unit go in as text, with the name cell passing 0
                                // where the ID and unit pass 1; quantity, unit price and total go
                                // through ToString and ConvertToJe and pass 2.
                                write.AddTableCell(table, item4.RcjId, 1, 1, 1, 5, fontContent, null);
                                write.AddCellWordRight(table, item4.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                write.AddCellWordRight(table, item4.Dw, 1, 1, 1, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Sl.ToString()), 1, 1, 2, 5, fontContent, null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Dj.ToString()), 1, 1, 2, 5, fontContent, null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Hj.ToString()), 1, 1, 2, 5, fontContent, null);
                            }
                        }
                    }
                    // Marker row for the labour subtotal; no amount is written in it.
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "人工小计", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    foreach (QingBiaoData item4 in qingBiao.ListRcj)
                    {// 对每一个人材机
                        foreach (QingBiaoData item2 in m.ListRcjhzMx)
                        {
                            if (item4.RcjId == item2.RcjId)
                            {

                                // Four categories are gathered into the material group, so a
                                // resource with any of them is printed here and not in the labour
                                // or machinery groups.
                                if (item2.Rcjlb == "材料费" || item2.Rcjlb == "主材费" || item2.Rcjlb == "工程设备费"
                                    || item2.Rcjlb == "未计价材料费")
                                {

                                    write.AddTableCell(table, item4.RcjId, 1, 1, 1, 5, fontContent, null);
                                    write.AddCellWordRight(table, item4.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    write.AddCellWordRight(table, item4.Dw, 1, 1, 1, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Sl.ToString()), 1, 1, 2, 5, fontContent, null);
                                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Dj.ToString()), 1, 1, 2, 5, fontContent, null);
                                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Hj.ToString()), 1, 1, 2, 5, fontContent, null);

                                }
                            }
                        }
                    }

                    // Marker row for the material subtotal, again with no amount.
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "材料小计", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    foreach (QingBiaoData item4 in qingBiao.ListRcj)
                    {// 对每一个人材机
                        foreach (QingBiaoData item2 in m.ListRcjhzMx)
                        {
                            // Only the "台班机械费" category reaches the machinery group; a resource
                            // whose category matches none of the three group conditions is printed
                            // in no group.
                            if (item4.RcjId == item2.RcjId && item2.Rcjlb == "台班机械费")
                            {
                                write.AddTableCell(table, item4.RcjId, 1, 1, 1, 5, fontContent, null);
                                write.AddCellWordRight(table, item4.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                write.AddCellWordRight(table, item4.Dw, 1, 1, 1, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Sl.ToString()), 1, 1, 2, 5, fontContent, null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Dj.ToString()), 1, 1, 2, 5, fontContent, null);
                                write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item4.Hj.ToString()), 1, 1, 2, 5, fontContent, null);
                                // 这里列入机械费
                            }
                        }
                    }

                    // The machinery subtotal row carries qitarcjztjRcj rounded to two places in
                    // its last cell; since each added term already has at most two places, this
                    // rounding leaves the value unchanged.
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "机械小计", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "直接费", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(qitarcjztjRcj, 2).ToString(), 1, 1, 2, 5, fontContent, null);

                    // The three fee rows use "直接费" as the method text and show, in order, the
                    // entry's clf, jxf and rgf rounded to two places; their rate and base cells
                    // stay empty.
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "规费", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "直接费", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(clf, 2).ToString(), 1, 1, 2, 5, fontContent, null);

                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "临时设施费", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "直接费", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(jxf, 2).ToString(), 1, 1, 2, 5, fontContent, null);

                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "管理费", 1, 1, 0, 5, fontContent, null);
                    write.AddTableCell(table, "直接费", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    write.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(rgf, 2).ToString(), 1, 1, 2, 5, fontContent, null);

                    // Closing cell with the text "合计" and 6 as its last argument, matching the
                    // table's six columns.
                    write.AddCenteredCell(table, "合计", fontContent, 1, 6);

                    // The finished table is attached to the section before the loop moves to the
                    // next entry.
                    write.AddElementToSection(table, section);

                }
            }
            else
            {
                //排名表空值   什么都没有 那还是需要按照表头来制作一个空的情况
                table = write.CreateTable(widths);
                // With iTextSharp's HeaderRows set to 1, the column-title row repeats at the top
                // of each page the table spans; the per-entry tables above do not set this.
                table.HeaderRows = 1;

                //标题行
                write.AddTableCell(table, "取费专业", 1, 1, 1, 5, fontHeader, null);
                write.AddTableCell(table, "计算方法", 1, 1, 1, 5, fontHeader, null);
                write.AddTableCell(table, "费率(%)", 1, 1, 1, 5, fontHeader, null);
                write.AddTableCell(table, "计算基础", 1, 1, 1, 5, fontHeader, null);
                write.AddTableCell(table, "金额(元)", 1, 1, 1, 5, fontHeader, null);
                write.AddTableCell(table, "备注", 1, 1, 1, 5, fontHeader, null);
                write.AddElementToSection(table, section);
            }
            // Runs after both branches, so whatever follows this section begins on a new page.
            section.NewPage();

        }




    }
}
