/*
 * Builds summary chapters for a project's PDF report. Each chapter holds a centered title, a
 * project-name line and one table of per-unit cost amounts. Both methods follow the same path.
 * They write the header cells and a nested header table, then loop over units drawn from
 * project.gGcList. For each unit they sum amounts from its ListDwhz, ListQtxm and ListCsxm rows
 * into per-row cells and into running totals, and they can add a rounded sum row at the end. The
 * chapter reaches writer.PdfDocument only after the table is finished.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes a flat table with one row per unit in project.gGcList that passes
        /// PredicateCache.SharedInstance.IsLbThree. Rows are numbered continuously from 1, and the
        /// totals cover every listed unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddGroupedReportChapter(XmData project, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            Chapter chapter = writer.CreateChapter(report.ReportChapter, true);
            Paragraph title;
            title = new Paragraph(report.ReportTitle.Title, writer.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);
            Phrase projectPhrase;
            projectPhrase = new Phrase("项目名称：", writer.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk projectName = new Chunk(project.Xmxx.Mc, writer.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            projectPhrase.Add(projectName);
            chapter.Add(projectPhrase);
            // The six widths match the six cells each data row adds: number, name, then four
            // amounts.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f };
            Font headerFont = writer.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            // The header row is three plain cells followed by subTable, which AddElementCell
            // places into the main table.
            writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "单位工程汇总表", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "金额(元)", 1, 1, 1, 5, headerFont);
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "单位工程汇总表(人材机)", 1, 3, 1, 5, headerFont);
            writer.AddTableCell(subTable, "人工费", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "材机费", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "安全文明施工费", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 3);
            // The four per-unit amounts are cleared for every unit. The four total values are
            // never cleared, so they accumulate over all units for the sum row.
            Decimal laborCost = 0;
            Decimal materialCost = 0;
            Decimal measureCost = 0;
            Decimal machineCost = 0;
            Decimal totalLabor = 0;
            Decimal totalMaterial = 0;
            Decimal totalMeasure = 0;
            Decimal totalMachine = 0;
            // Declared outside the loop, so numbering runs 1, 2, 3 across the whole table.
            int index = 1;
            foreach (ReportData unit in project.gGcList.Where(PredicateCache.SharedInstance.IsLbThree))
            {
                // Without this reset, each row would also show the amounts of every earlier unit.
                laborCost = 0;
                materialCost = 0;
                measureCost = 0;
                machineCost = 0;
                writer.AddTableCell(table, index.ToString(), 1, 1, 1, 5, contentFont);
                writer.AddLabeledCell(table, unit.DicData["单位工程目录名称"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                foreach (QingBiaoData item in unit.ListDwhz)
                {
                    if (item.DicData["费用性质"] == "人工费")
                    {
                        // An empty amount counts as zero. Any other non-numeric text makes
                        // Convert.ToDecimal throw. Each matching row is added to both the cell
                        // and the running total.
                        laborCost += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                        totalLabor += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                    }
                    // This is a separate if rather than else-if. Since 费用性质 holds one string, a
                    // labor row never also enters this chain.
                    if (item.DicData["费用性质"] == "机械费")
                    {
                        machineCost += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                        totalMachine += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                    }
                    else if (item.DicData["费用性质"] == NativeCryptoHelper.DecryptPayloadText(14194) || item.DicData["费用性质"] == "暂列金额")
                    {
                        // These two types read 汇总 instead of 造价. For example, a 暂列金额 row with 汇总
                        // "500" and 造价 "450" adds 500.
                        materialCost += Convert.ToDecimal(item.DicData["汇总"] == "" ? "0" : item.DicData["汇总"]);
                        totalMaterial += Convert.ToDecimal(item.DicData["汇总"] == "" ? "0" : item.DicData["汇总"]);
                    }
                }
                // The labor cell is written here because labor is complete after ListDwhz, while
                // materialCost still grows in the next loop.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(laborCost.ToString()), 1, 1, 2, 5, contentFont);
                // Rows of type 安全施工费 add their 造价 to materialCost and totalMaterial. The material
                // cell is therefore the ListDwhz 汇总 amounts plus these amounts.
                foreach (QingBiaoData otherItem in unit.ListQtxm)
                {
                    if (otherItem.DicData["项目类型"] == "安全施工费")
                    {
                        materialCost += Convert.ToDecimal(otherItem.DicData["造价"] == "" ? "0" : otherItem.DicData["造价"]);
                        totalMaterial += Convert.ToDecimal(otherItem.DicData["造价"] == "" ? "0" : otherItem.DicData["造价"]);
                    }
                }
                writer.AddTableCell(table, WriteCommon.ConvertToJe(materialCost.ToString()), 1, 1, 2, 5, contentFont);
                // Only the first matching ListCsxm row counts, because of the assignment and the
                // break. Matching rows of 300 then 400 give a cell of 300 and add 300 to
                // totalMeasure. With no match the value stays 0 from the reset.
                foreach (QingBiaoData measureItem in unit.ListCsxm)
                {
                    if (measureItem.DicData["项目类型"] == NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        measureCost = Convert.ToDecimal(measureItem.DicData["造价"] == "" ? "0" : measureItem.DicData["造价"]);
                        totalMeasure += measureCost;
                        break;
                    }
                }
                writer.AddTableCell(table, WriteCommon.ConvertToJe(measureCost.ToString()), 1, 1, 2, 5, contentFont);
                // The machine amount was summed in the first loop but is written last. The cell
                // order is labor, material, measure, machine.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(machineCost.ToString()), 1, 1, 2, 5, contentFont);
                index += 1;
            }
            // Totals are always accumulated; this flag only decides whether the sum row is added.
            if (report.ReportTableSum.IsPrint)
            {
                var sumFont = writer.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                writer.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                // Per-unit cells print the raw decimal string, while each sum is first passed to
                // WriteCommon.MathRound with 2. For example, labor of 100.5 and 200.25 gives a
                // total of 300.75.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalLabor, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMaterial, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMeasure, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMachine, 2).ToString()), 1, 1, 2, 5, contentFont);
            }
            // The table must be complete before it joins the chapter. The chapter is added to the
            // document last, after its contents and the NewPage call.
            chapter.Add(table);
            chapter.NewPage();
            writer.PdfDocument.Add(chapter);
        }

        /// <summary>
        /// Matches AddGroupedReportChapter, except that it walks groups passing IsLbTwoStrict and
        /// writes a row for each child unit of those groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddHierarchicalReportChapter(XmData project, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            Chapter chapter = writer.CreateChapter(report.ReportChapter, true);
            Paragraph title;
            title = new Paragraph(report.ReportTitle.Title, writer.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);
            Phrase projectPhrase;
            projectPhrase = new Phrase("项目名称：", writer.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk projectName = new Chunk(project.Xmxx.Mc, writer.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            projectPhrase.Add(projectName);
            chapter.Add(projectPhrase);
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f };
            Font headerFont = writer.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "单位工程汇总表", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "金额(元)", 1, 1, 1, 5, headerFont);
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "单位工程汇总表(人材机)", 1, 3, 1, 5, headerFont);
            writer.AddTableCell(subTable, "人工费", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "材机费", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "安全文明施工费", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 3);
            Decimal laborCost = 0;
            Decimal materialCost = 0;
            Decimal measureCost = 0;
            Decimal machineCost = 0;
            Decimal totalLabor = 0;
            Decimal totalMaterial = 0;
            Decimal totalMeasure = 0;
            Decimal totalMachine = 0;
            // Rows from every group go into one table, with no row of their own for the group.
            foreach (ReportData group in project.gGcList.Where(PredicateCache.SharedInstance.IsLbTwoStrict))
            {
                // Numbering restarts for each group, so two groups with 2 and 3 units are numbered
                // 1, 2, 1, 2, 3.
                int index = 1;
                foreach (ReportData unit in group.Children)
                {
                    // These amounts are cleared for every child, while the totals span all groups
                    // and children.
                    laborCost = 0;
                    materialCost = 0;
                    measureCost = 0;
                    machineCost = 0;
                    writer.AddTableCell(table, index.ToString(), 1, 1, 1, 5, contentFont);
                    writer.AddLabeledCell(table, unit.DicData["单位工程目录名称"], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                    foreach (QingBiaoData item in unit.ListDwhz)
                    {
                        if (item.DicData["费用性质"] == "人工费")
                        {
                            // Every matching row is added to both the cell and the total.
                            laborCost += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                            totalLabor += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                        }
                        // As in the flat method, a row matches at most one of the labor, machine
                        // or material branches, because 费用性质 holds a single string.
                        if (item.DicData["费用性质"] == "机械费")
                        {
                            machineCost += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                            totalMachine += Convert.ToDecimal(item.DicData["造价"] == "" ? "0" : item.DicData["造价"]);
                        }
                        else if (item.DicData["费用性质"] == NativeCryptoHelper.DecryptPayloadText(14194) || item.DicData["费用性质"] == "暂列金额")
                        {
                            // These types use 汇总, not 造价. An empty 汇总 counts as 0.
                            materialCost += Convert.ToDecimal(item.DicData["汇总"] == "" ? "0" : item.DicData["汇总"]);
                            totalMaterial += Convert.ToDecimal(item.DicData["汇总"] == "" ? "0" : item.DicData["汇总"]);
                        }
                    }
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(laborCost.ToString()), 1, 1, 2, 5, contentFont);
                    // 安全施工费 amounts from ListQtxm go into the material cell, so that cell is
                    // written only after this loop.
                    foreach (QingBiaoData otherItem in unit.ListQtxm)
                    {
                        if (otherItem.DicData["项目类型"] == "安全施工费")
                        {
                            materialCost += Convert.ToDecimal(otherItem.DicData["造价"] == "" ? "0" : otherItem.DicData["造价"]);
                            totalMaterial += Convert.ToDecimal(otherItem.DicData["造价"] == "" ? "0" : otherItem.DicData["造价"]);
                        }
                    }
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(materialCost.ToString()), 1, 1, 2, 5, contentFont);
                    foreach (QingBiaoData measureItem in unit.ListCsxm)
                    {
                        // The break keeps only the first matching row, which replaces the reset
                        // value instead of adding to it.
                        if (measureItem.DicData["项目类型"] == NativeCryptoHelper.DecryptPayloadText(14194))
                        {
                            measureCost = Convert.ToDecimal(measureItem.DicData["造价"] == "" ? "0" : measureItem.DicData["造价"]);
                            totalMeasure += measureCost;
                            break;
                        }
                    }
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureCost.ToString()), 1, 1, 2, 5, contentFont);
                    // The cell order per child is labor, material, measure, machine, matching the
                    // flat method.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(machineCost.ToString()), 1, 1, 2, 5, contentFont);
                    index += 1;
                }
            }
            // The sum row covers every child of every group, with each value rounded through
            // WriteCommon.MathRound to 2.
            if (report.ReportTableSum.IsPrint)
            {
                var sumFont = writer.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                writer.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalLabor, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMaterial, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMeasure, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalMachine, 2).ToString()), 1, 1, 2, 5, contentFont);
            }
            // The chapter is added to writer.PdfDocument only after the table and NewPage, as in
            // the flat method.
            chapter.Add(table);
            chapter.NewPage();
            writer.PdfDocument.Add(chapter);
        }
    }
}
