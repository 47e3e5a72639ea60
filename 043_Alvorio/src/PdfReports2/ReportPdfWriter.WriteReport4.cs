/*
 * Builds one summary table section for a single report unit and adds it to the given chapter,
 * choosing one of three layouts from the unit's "子项价格类型" value and, for "分项", the project's "项目种类"
 * value. Each layout writes a title, a "单项工程项目名称:" line with unit.Mc, and then a table. The
 * table's rows come from walking unit.ListJjcx children as group headings and pulling matching
 * unit.ListQtxm entries under each. Running decimal totals are kept while rows are written, and an
 * optional sum row closes the table. If no branch matches, nothing is added to the chapter.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Alvorio.CreatePdf;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using Resources;
using ReportModels;
using PdfWriting;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining makes the JIT keep this method as its own call rather than folding it into
        /// callers. The branches below are tested in order, and the third tests only "子项价格类型", so
        /// "单价" units get the third layout whatever their project kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport4(XmData xmData, ReportData unit, Chapter chapter, ReportEntry style, PdfReportWriter writer)
        {
            // This branch runs only when both keys hold these exact strings, so "分项" units of any
            // other project kind fall through and produce no output.
            if (xmData.Xmxx.DicData["项目种类"] == "房屋建筑工程" && unit.DicData["子项价格类型"] == "分项")
            {
                writer.SetPageLayout(1);
                Section sec = writer.AddSection2("填充数据", 1, chapter);
                // Alignment 1 is iText's centre alignment for the title paragraph.
                Paragraph para2 = new Paragraph("工程量清单报价汇总表", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                para2.Alignment = 1;
                sec.Add(para2);
                var Header = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle,
                style.ReportTableHeader.FontColor);
                var content = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle,
                    style.ReportTableContent.FontColor);

                // The unit name line uses a fixed 宋体 9pt black font rather than any font from
                // style, so report styling does not change it.
                var phi = new Phrase("单项工程项目名称:", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                var ch = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                phi.Add(ch);
                sec.Add(phi);
                // Five relative column widths; every row below must add exactly five cells,
                // because iText only lays out complete PdfPTable rows.
                var widths = new float[] { 1f, 4f, 2f, 2f, 2f };
                var PdfPTableEx = writer.CreateTable(widths);
                // With HeaderRows set to 1, the first row of five cells repeats at the top of each
                // page the table spans.
                PdfPTableEx.HeaderRows = 1;

                writer.AddTableCell(PdfPTableEx, "序号", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "工程名称", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "含税金额", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "不含税金额", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "税额", 1, 1, 1, 5, Header);
                // Totals are summed unrounded across all groups and rounded only when the sum row
                // is written.
                decimal totalCsHj = 0;
                decimal totalSj = 0;
                decimal totalHsHj = 0;
                foreach (var item in unit.ListJjcx)
                {
                    foreach (var item1 in item.Children)
                    {
                        // Fydm is the key used to find this child's rows in unit.ListQtxm.
                        var code = item1.Fydm;

                        // Group heading row: only the second cell carries the child's "名称" value,
                        // and the other four are blank so the row stays five cells wide.
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, item1.DicData["名称"], 1, 1, 0, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        // Row numbering restarts at 1 under each group heading.
                        int index = 1;
                        // The level of the first ListQtxm entry whose Ex1 contains code becomes
                        // the only level listed. If no entry matches, level stays -1 and the loop
                        // below finds nothing, leaving the heading with no rows under it.
                        var level = -1;
                        if (unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault() != null)
                        {
                            level = unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault().Level;
                        }
                        // Only entries at the first match's level are shown. For example, if the
                        // first match has Level 2, matching entries at Level 3 are skipped and add
                        // nothing to the totals.
                        foreach (var item2 in unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code) && c.Level == level))
                        {
                            // Every listed row adds to all three totals in this layout, whatever
                            // its Xmlb.
                            totalCsHj += item2.CsHj;
                            totalSj += item2.Sj;
                            totalHsHj += item2.HsHj;
                            writer.AddTableCell(PdfPTableEx, (index++).ToString(), 1, 1, 1, 5, content);
                            writer.AddTextCell(PdfPTableEx, item2.Mc, 1, 1, 0, 5, content, "宋体");
                            // CsHj, Sj and HsHj fill columns three to five in that order and are
                            // passed to ConvertToJe unrounded.
                            writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.CsHj.ToString()), 1, 1, 2, 5, content);
                            writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.Sj.ToString()), 1, 1, 2, 5, content);
                            writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.HsHj.ToString()), 1, 1, 2, 5, content);
                        }

                    }
                }
                // The sum row is optional. Its five cells keep the row complete, with "总计" in the
                // second column under the names.
                if (style.ReportTableSum.IsPrint)
                {
                    var font2 = writer.CreateFont(style.ReportTableSum.Font, style.ReportTableSum.FontSize, style.ReportTableSum.FontStyle, style.ReportTableSum.FontColor);
                    writer.AddTableCell(PdfPTableEx, "", 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, "总计", 1, 1, 1, 5, font2);
                    // Each total is rounded with MathRound to 2 digits before ConvertToJe formats
                    // it.
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalCsHj, 2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalSj, 2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHsHj, 2).ToString()), 1, 1, 2, 5, font2);
                }

                // The table is handed to the section only after all rows are added, and the page
                // break follows it so later content starts on a new page.
                writer.AddElementToSection(PdfPTableEx, sec);
                sec.NewPage();
            }
            else if (xmData.Xmxx.DicData["项目种类"] == "公路工程" && unit.DicData["子项价格类型"] == "分项")
            {
                writer.SetPageLayout(1);
                Section sec = writer.AddSection2("填充数据", 1, chapter);
                Paragraph para2 = new Paragraph("工程量清单费用汇总表", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                para2.Alignment = 1;
                sec.Add(para2);
                var Header = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle,
                style.ReportTableHeader.FontColor);
                var content = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle,
                    style.ReportTableContent.FontColor);

                var phi = new Phrase("单项工程项目名称:", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                var ch = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                phi.Add(ch);
                sec.Add(phi);
                var widths = new float[] { 1f, 4f, 2f, 2f, 2f };
                var PdfPTableEx = writer.CreateTable(widths);
                PdfPTableEx.HeaderRows = 1;

                writer.AddTableCell(PdfPTableEx, "序号", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "工程名称", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "含税金额", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "不含税金额", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "税额", 1, 1, 1, 5, Header);
                decimal totalCsHj = 0;
                decimal totalSj = 0;
                decimal totalHsHj = 0;
                // The grouping and level selection below work exactly as in the first layout.
                foreach (var item in unit.ListJjcx)
                {

                    foreach (var item1 in item.Children)
                    {
                        var code = item1.Fydm;
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, item1.DicData["名称"], 1, 1, 0, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        int index = 1;
                        var level = -1;
                        if (unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault() != null)
                        {
                            level = unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault().Level;
                        }
                        foreach (var item2 in unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code) && c.Level == level))
                        {

                            writer.AddTableCell(PdfPTableEx, (index++).ToString(), 1, 1, 1, 5, content);
                            writer.AddTextCell(PdfPTableEx, item2.Mc, 1, 1, 0, 5, content, "宋体");
                            // "配合比" rows are numbered and named but show "/" in all three amount
                            // columns and are left out of the totals. For example, rows with CsHj
                            // 100 and a "配合比" row with CsHj 30 give a CsHj total of 100.
                            if (item2.Xmlb == "配合比")
                            {
                                writer.AddTableCell(PdfPTableEx, "/", 1, 1, 2, 5, content);
                                writer.AddTableCell(PdfPTableEx, "/", 1, 1, 2, 5, content);
                                writer.AddTableCell(PdfPTableEx, "/", 1, 1, 2, 5, content);
                            }
                            else
                            {
                                // Only rows that are not "配合比" reach these sums, so the sum row
                                // matches the amounts actually printed.
                                totalCsHj += item2.CsHj;
                                totalSj += item2.Sj;
                                totalHsHj += item2.HsHj;

                                writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.CsHj.ToString()), 1, 1, 2, 5, content);
                                writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.Sj.ToString()), 1, 1, 2, 5, content);
                                writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.HsHj.ToString()), 1, 1, 2, 5, content);

                            }
                        }
                    }
                }
                // The sum row has the same five-cell shape as the first layout's.
                if (style.ReportTableSum.IsPrint)
                {
                    var font2 = writer.CreateFont(style.ReportTableSum.Font, style.ReportTableSum.FontSize, style.ReportTableSum.FontStyle, style.ReportTableSum.FontColor);
                    writer.AddTableCell(PdfPTableEx, "", 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, "总计", 1, 1, 1, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalCsHj, 2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalSj, 2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHsHj, 2).ToString()), 1, 1, 2, 5, font2);
                }

                writer.AddElementToSection(PdfPTableEx, sec);
                sec.NewPage();

            }
            else if (unit.DicData["子项价格类型"] == "单价")
            {
                writer.SetPageLayout(1);
                Section sec = writer.AddSection2("单价", 1, chapter);
                Paragraph para2 = new Paragraph("单价", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                para2.Alignment = 1;
                sec.Add(para2);
                var Header = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle,
                style.ReportTableHeader.FontColor);
                var content = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle,
                    style.ReportTableContent.FontColor);

                var phi = new Phrase("单项工程项目名称:", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                var ch = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                phi.Add(ch);
                sec.Add(phi);
                // Four widths here, so the heading, data and sum rows in this branch each add four
                // cells.
                var widths = new float[] { 1f, 4f, 2f, 2f };
                var PdfPTableEx = writer.CreateTable(widths);
                PdfPTableEx.HeaderRows = 1;

                writer.AddTableCell(PdfPTableEx, "序号", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "工程名称", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "含税金额", 1, 1, 1, 5, Header);
                writer.AddTableCell(PdfPTableEx, "备注", 1, 1, 1, 5, Header);
                // A single total collects HsHj, the only amount shown in this layout.
                decimal total = 0;
                foreach (var item in unit.ListJjcx)
                {
                    foreach (var item1 in item.Children)
                    {
                        var code = item1.Fydm;
                        // This heading row has four cells to match the four columns.
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, item1.DicData["名称"], 1, 1, 0, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        writer.AddTableCell(PdfPTableEx, "", 1, 1, 1, 5, content);
                        int index = 1;
                        var level = -1;
                        // The level chosen here comes from the first match regardless of Xmlb. If
                        // that entry's Xmlb is not in the list below, its level still decides
                        // which rows are considered.
                        if (unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault() != null)
                        {
                            level = unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code)).FirstOrDefault().Level;
                        }
                        foreach (var item2 in unit.ListQtxm.Where(c => c.Ex1 != null && c.Ex1.Contains(code) && c.Level == level))
                        {

                            // Rows whose Xmlb is not one of these seven values are skipped
                            // entirely. They get no row, no number and no share of the total, so
                            // index counts only printed rows.
                            if (new[] { "单价", "分项", "配合比", "单项", "合同段", "项目", "章" }.Contains(item2.Xmlb))
                            {
                                // "配合比" rows are printed with their HsHj but not added to the
                                // total. For example, a "单价" row with HsHj 10 and a "配合比" row with
                                // HsHj 5 give a total of 10.
                                if (item2.Xmlb != "配合比")
                                {
                                    total += item2.HsHj;
                                }
                                writer.AddTableCell(PdfPTableEx, (index++).ToString(), 1, 1, 1, 5, content);
                                writer.AddTextCell(PdfPTableEx, item2.Mc, 1, 1, 0, 5, content, "宋体");

                                writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(item2.HsHj.ToString()), 1, 1, 2, 5, content);
                                // The remarks text comes from the row's own DicData under "备注" and
                                // is written with AddTextCell in 宋体, like the name cell.
                                writer.AddTextCell(PdfPTableEx, item2.DicData["备注"], 1, 1, 0, 5, content, "宋体");
                            }
                        }
                    }
                }
                // The sum row here has four cells, with the rounded HsHj total in the third column
                // and a blank remarks cell.
                if (style.ReportTableSum.IsPrint)
                {
                    var font2 = writer.CreateFont(style.ReportTableSum.Font, style.ReportTableSum.FontSize, style.ReportTableSum.FontStyle, style.ReportTableSum.FontColor);
                    writer.AddTableCell(PdfPTableEx, "", 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, "总计", 1, 1, 1, 5, font2);
                    writer.AddTableCell(PdfPTableEx, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(PdfPTableEx, "", 1, 1, 2, 5, font2);
                }

                // The table is added and the page break follows, as in the other two layouts.
                writer.AddElementToSection(PdfPTableEx, sec);
                sec.NewPage();
            }
        }
    }
}
