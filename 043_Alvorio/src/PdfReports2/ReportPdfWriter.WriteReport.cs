/*
 * Builds one PDF section for a unit: a bill-style table of its items and measures, in one of three
 * column layouts. Each branch follows the same steps. It sets the page layout, adds a section
 * under the given chapter, writes a centred title and a line with unit.Mc, then fills a PdfPTable
 * through the PdfReportWriter cell helpers. Rows come first from unit.ListFbfx, each item followed
 * by its children. Then come rows from unit.ListCsxm, grouped under every child of each ListJjcx
 * category by matching fydm, with one row counter shared by both passes. The finished table is
 * attached to the section, followed by a page break.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Static entry that writes the whole section for one unit and returns nothing; all output
        /// goes through writer and the section it creates under chapter. The fonts come from the
        /// ReportEntry passed as style. NoInlining stops the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(XmData project, ReportData unit, Chapter chapter, ReportEntry style, PdfReportWriter writer)
        {
            // The layout is chosen by two string flags. xmlsh "1" with jsqdsh "0" gives this
            // twelve-column table, xmlsh "1" with jsqdsh "1" the thirteen-column one with zhf.
            // jsqdsh "2" gives the variant further down. Any other pair of values adds no
            // section for this unit.
            if ((project.Xmxx.DicData["xmlsh"] == "1") && (unit.DicData["jsqdsh"] == "0"))
            {
                // Assigned from AddSection2 just below. The title, the unit line and the table for
                // this layout are all added to this one section.
                Section section;
                // The page layout is set before the section is added, so the section starts under
                // layout 1. All three branches pass the same value here.
                writer.SetPageLayout(1);
                // Adds the section under the chapter passed in. This layout and the
                // thirteen-column one both use the name temp1_1; only the jsqdsh "2" layout uses
                // its own title text as the name.
                section = writer.AddSection2("temp1_1", 1, chapter);
                Paragraph title = new Paragraph("二、单位工程导表", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                // 1 is iTextSharp's centre value for Paragraph.Alignment, so the title is centred
                // across the page.
                title.Alignment = 1;
                section.Add(title);
                // This font is used for the header cells, including every cell of the nested
                // amount table. Body rows use the table-content font created further down.
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                // The label and the value both use a fixed 9-point black 宋体 font, not a style
                // entry, so this line does not change when the ReportEntry fonts change.
                Phrase phrase = new Phrase("单位工程编号：", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                // Appending the chunk keeps the label and unit.Mc in one Phrase, so they print as
                // one run between the title and the table.
                phrase.Add(chunk);
                section.Add(phrase);
                // Twelve relative widths set the column count. The second column is 4, the third
                // is 5 and the rest are 2 each, for a total of 29. Every row written below must
                // add exactly twelve cells, with the nested amount cell counting as six, or the
                // later cells shift into the wrong columns.
                float[] widths = new float[] { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table = writer.CreateTable(widths);
                // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each
                // page the table runs onto. That row is the six titles plus the nested amount
                // block.
                table.HeaderRows = 1;
                // These six header cells fill columns one to six. The nested table added after
                // them fills columns seven to twelve and completes the header row.
                writer.AddTableCell(table, "编码", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "名称", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "项目特征", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "计量单位", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "工程量", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "综合合价", 1, 1, 1, 5, headerFont, null);
                // Reassigning the local creates a new array for the nested table. The outer table
                // keeps the array it was built with.
                widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable amountTable = writer.CreateTable(widths);
                // The title cell spans all six nested columns, so it makes up the nested table's
                // first row. The six labels after it form the second row.
                writer.AddTableCell(amountTable, "金额（元）", 1, 6, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "人工费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "材料费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "机械费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "管理费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "利润", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "规费", 1, 1, 1, 5, headerFont, null);
                // The nested table is placed as one cell spanning 6. Together with the six plain
                // header cells this fills the twelve-column header row.
                writer.AddElementCell(table, amountTable, 1, 6);
                // Body font taken from the style's table-content entry. Every data row, heading
                // row and placeholder row below uses it.
                Font rowFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                // Numbering starts at 1 and is shared by the ListFbfx pass and the ListCsxm pass.
                // Measure rows therefore carry on from the last item number. Only non-Info
                // top-level rows take a number.
                int rowNumber = 1;
                // Placeholder row of twelve cells with 本表暂无数据 in the third column. It is written
                // before any data and without a check on the lists, so it always sits directly
                // under the header.
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTextCell(table, "本表暂无数据", 1, 1, 0, 5, rowFont, "宋体", null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                // Items are written in list order. A non-Info item is followed straight away by
                // its Children; an Info item writes no children.
                foreach (QingBiaoData item in unit.ListFbfx)
                {
                    // Reset for each item. They hold the parsed labour, machine and material
                    // amounts, which are used only for the summed column.
                    decimal labor = 0;
                    decimal machine = 0;
                    decimal material = 0;
                    // Info rows act as headings: only Bh and Mc are shown, the other ten cells
                    // stay blank, and rowNumber does not advance.
                    if (item.DataType == EnumDataType.Info)
                    {
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, item.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                    }
                    else
                    {
                        // The three amounts are parsed to decimal before any cell is written,
                        // because the eighth cell needs their sum. These keys, like glf, gf, lrf
                        // and sf below, are read with no ContainsKey check, unlike fydm in the
                        // measure filter.
                        labor = WriteCommon.ConvertToDecimal(item.DicData["rgf"]);
                        machine = WriteCommon.ConvertToDecimal(item.DicData["jxf"]);
                        material = WriteCommon.ConvertToDecimal(item.DicData["clf"]);
                        // Post-increment prints the current number and then advances it. With
                        // items Info, A and B in that order, A shows 1 and B shows 2.
                        writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        // Name text goes through AddTextCell with a 宋体 font name, while codes and
                        // amounts go through AddTableCell. The name cell passes 0 where the code
                        // cells pass 1.
                        writer.AddTextCell(table, item.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTextCell(table, item.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                        // Amount cells hand the raw dictionary strings to ConvertToJe and pass 2
                        // where the code cells pass 1.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["rgf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                        // This cell is calculated, not read from the data. With rgf 10.5, clf 20
                        // and jxf 3, labor + material + machine is 33.5. decimal.ToString turns it
                        // back into text using the current culture, and ConvertToJe then formats
                        // it.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                        // Children get a blank first cell, so they never advance rowNumber. The
                        // loop reuses the parent's three locals and overwrites them for each
                        // child.
                        foreach (QingBiaoData child in item.Children)
                        {
                            labor = WriteCommon.ConvertToDecimal(child.DicData["rgf"]);
                            machine = WriteCommon.ConvertToDecimal(child.DicData["jxf"]);
                            material = WriteCommon.ConvertToDecimal(child.DicData["clf"]);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            writer.AddTableCell(table, child.Bh, 1, 1, 1, 5, rowFont, null);
                            writer.AddTextCell(table, child.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                            writer.AddTextCell(table, child.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                            // Child rows show the quantity Sl in the fifth cell, where the parent
                            // row showed rgf in the same column.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                        }
                    }
                }
                // Categories write no row of their own. Only their Children produce output, each
                // as a heading row followed by its matching measures.
                foreach (QingBiaoData category in unit.ListJjcx)
                {
                    foreach (QingBiaoData entry in category.Children)
                    {
                        // Copied into a local declared inside the loop, so the filter delegate
                        // below captures this entry's code and not a later one.
                        string fydm = entry.Fydm;
                        // The heading row has fixed text: "--- 其中 " in the third column and 建筑工程
                        // in the fourth, for every entry. The entry contributes only its fee code
                        // to the filter.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, "--- 其中 ", 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "建筑工程", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        // The filter scans all of ListCsxm again for each entry. A measure whose
                        // fydm matches several entries is written under each of them, and a
                        // measure that matches none is never written.
                        foreach (QingBiaoData measure in unit.ListCsxm.Where<QingBiaoData>(delegate (QingBiaoData candidate) {
                            // Measures without an fydm key are skipped rather than indexed, so a
                            // missing key does not throw inside the filter.
                            if (!candidate.DicData.ContainsKey("fydm"))
                            {
                                return false;
                            }
                            // Plain string equality, so the match is exact and case-sensitive. For
                            // example, "A01" does not match "a01".
                            return (candidate.DicData["fydm"] == fydm);
                        }))
                        {
                            // The same per-row reset as in the item loop. These values belong to
                            // one measure and its children only.
                            decimal labor = 0;
                            decimal machine = 0;
                            decimal material = 0;
                            // As with items, Info measures become heading rows that use the Bh and
                            // Mc properties, and their children are not written.
                            if (measure.DataType == EnumDataType.Info)
                            {
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.Bh, 1, 1, 1, 5, rowFont, null);
                                writer.AddTextCell(table, measure.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            }
                            else
                            {
                                // Non-Info measures take their code, name and unit from DicData
                                // bh, mc and dw instead of the properties used for items, so those
                                // keys must be present on every numbered measure.
                                labor = WriteCommon.ConvertToDecimal(measure.DicData["rgf"]);
                                machine = WriteCommon.ConvertToDecimal(measure.DicData["jxf"]);
                                material = WriteCommon.ConvertToDecimal(measure.DicData["clf"]);
                                // Carries on the shared counter. If the item pass used numbers 1
                                // to 3, the first numbered measure here shows 4.
                                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                writer.AddTextCell(table, measure.DicData["mc"], 1, 1, 0, 5, rowFont, "宋体", null);
                                writer.AddTextCell(table, measure.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                // Measure rows show the quantity Sl in the fifth cell, unlike item
                                // rows, which show rgf there.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                // Same summed column as for items: parsed rgf, clf and jxf added
                                // as decimals and formatted through ConvertToJe.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                                // Measure children, like item children, are unnumbered. They also
                                // read their text from DicData and not from the properties.
                                foreach (QingBiaoData measureChild in measure.Children)
                                {
                                    labor = WriteCommon.ConvertToDecimal(measureChild.DicData["rgf"]);
                                    machine = WriteCommon.ConvertToDecimal(measureChild.DicData["jxf"]);
                                    material = WriteCommon.ConvertToDecimal(measureChild.DicData["clf"]);
                                    writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                    writer.AddTableCell(table, measureChild.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                    writer.AddTextCell(table, measureChild.DicData["mc"], 1, 1, 0, 5, rowFont, "宋体", null);
                                    writer.AddTextCell(table, measureChild.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                                }
                            }
                        }
                    }
                }
                // The table is attached only after every row has been added, so it reaches the
                // section as one finished element.
                writer.AddElementToSection(table, section);
                // NewPage on the iTextSharp Section adds a page break after the table, so whatever
                // the caller adds next starts on a fresh page.
                section.NewPage();
            }
            else if ((project.Xmxx.DicData["xmlsh"] == "1") && (unit.DicData["jsqdsh"] == "1"))
            {
                // Same build order as the twelve-column layout. The differences are the title, one
                // extra column, and a zhf cell at the end of every numbered or child row.
                Section section;
                Paragraph title;
                writer.SetPageLayout(1);
                section = writer.AddSection2("temp1_1", 1, chapter);
                // The title carries the (含综合费) suffix. The section name temp1_1 is the same one
                // the twelve-column layout uses.
                title = new Paragraph("二、单位工程导表(含综合费)", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                title.Alignment = 1;
                section.Add(title);
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                Phrase phrase = new Phrase("单位工程编号：", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                // Thirteen relative widths totalling 31. The extra 2 makes room for zhf, so every
                // row in this branch must add thirteen cells.
                float[] widths = new float[] { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table = writer.CreateTable(widths);
                table.HeaderRows = 1;
                writer.AddTableCell(table, "编码", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "名称", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "项目特征", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "计量单位", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "工程量", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "综合合价", 1, 1, 1, 5, headerFont, null);
                widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable amountTable = writer.CreateTable(widths);
                // The title spans 7 here to cover the seven nested labels, which end with 税金.
                writer.AddTableCell(amountTable, "金额（元）", 1, 7, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "人工费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "材料费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "机械费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "管理费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "利润", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "规费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "税金", 1, 1, 1, 5, headerFont, null);
                // A nested cell spanning 7, plus the six plain header cells, fills the
                // thirteen-column header row.
                writer.AddElementCell(table, amountTable, 1, 7);
                Font rowFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                // Numbering is shared as before: items come first and measures carry on the count.
                int rowNumber = 1;
                // Placeholder row, now thirteen cells wide, written before any data just as in the
                // twelve-column layout.
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTextCell(table, "本表暂无数据", 1, 1, 0, 5, rowFont, "宋体", null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                // This item pass mirrors the twelve-column one but adds a thirteenth cell to every
                // row.
                foreach (QingBiaoData item in unit.ListFbfx)
                {
                    decimal labor = 0;
                    decimal machine = 0;
                    decimal material = 0;
                    // Info heading rows here need eleven blank cells after Bh and Mc to reach
                    // thirteen.
                    if (item.DataType == EnumDataType.Info)
                    {
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, item.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                    }
                    else
                    {
                        // Amounts parsed only for the summed eighth cell, exactly as in the
                        // twelve-column layout.
                        labor = WriteCommon.ConvertToDecimal(item.DicData["rgf"]);
                        machine = WriteCommon.ConvertToDecimal(item.DicData["jxf"]);
                        material = WriteCommon.ConvertToDecimal(item.DicData["clf"]);
                        writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, item.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTextCell(table, item.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["rgf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                        // zhf comes last, after sf. It is read with no key check, so every
                        // non-Info item shown in this layout needs a zhf entry.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                        foreach (QingBiaoData child in item.Children)
                        {
                            labor = WriteCommon.ConvertToDecimal(child.DicData["rgf"]);
                            machine = WriteCommon.ConvertToDecimal(child.DicData["jxf"]);
                            material = WriteCommon.ConvertToDecimal(child.DicData["clf"]);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            writer.AddTableCell(table, child.Bh, 1, 1, 1, 5, rowFont, null);
                            writer.AddTextCell(table, child.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                            writer.AddTextCell(table, child.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                            // Child rows again show Sl in the fifth cell and end with zhf as the
                            // thirteenth.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                        }
                    }
                }
                // Same fee-code grouping of measures as in the twelve-column layout, widened to
                // thirteen cells.
                foreach (QingBiaoData category in unit.ListJjcx)
                {
                    foreach (QingBiaoData entry in category.Children)
                    {
                        // Per-iteration local, so each delegate compares against this entry's own
                        // code.
                        string fydm = entry.Fydm;
                        // Heading row with the same fixed texts as before, padded to thirteen
                        // cells.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, "--- 其中 ", 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "建筑工程", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        // The same filter, enumerated once per entry by the foreach that consumes
                        // it.
                        foreach (QingBiaoData measure in unit.ListCsxm.Where<QingBiaoData>(delegate (QingBiaoData candidate) {
                            if (!candidate.DicData.ContainsKey("fydm"))
                            {
                                return false;
                            }
                            return (candidate.DicData["fydm"] == fydm);
                        }))
                        {
                            decimal labor = 0;
                            decimal machine = 0;
                            decimal material = 0;
                            if (measure.DataType == EnumDataType.Info)
                            {
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.Bh, 1, 1, 1, 5, rowFont, null);
                                writer.AddTextCell(table, measure.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                                // Thirteen cells in total for an Info measure: the blank number
                                // cell, Bh, Mc and ten blanks.
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            }
                            else
                            {
                                labor = WriteCommon.ConvertToDecimal(measure.DicData["rgf"]);
                                machine = WriteCommon.ConvertToDecimal(measure.DicData["jxf"]);
                                material = WriteCommon.ConvertToDecimal(measure.DicData["clf"]);
                                // Carries on from the last number used in the item pass.
                                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                writer.AddTextCell(table, measure.DicData["mc"], 1, 1, 0, 5, rowFont, "宋体", null);
                                writer.AddTextCell(table, measure.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                                // zhf follows sf for numbered measures, keeping the row at
                                // thirteen cells.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                                foreach (QingBiaoData measureChild in measure.Children)
                                {
                                    labor = WriteCommon.ConvertToDecimal(measureChild.DicData["rgf"]);
                                    machine = WriteCommon.ConvertToDecimal(measureChild.DicData["jxf"]);
                                    material = WriteCommon.ConvertToDecimal(measureChild.DicData["clf"]);
                                    writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                    writer.AddTableCell(table, measureChild.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                    writer.AddTextCell(table, measureChild.DicData["mc"], 1, 1, 0, 5, rowFont, "宋体", null);
                                    writer.AddTextCell(table, measureChild.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["sf"]), 1, 1, 2, 5, rowFont, null);
                                    // Measure children also end with zhf, so each of them needs
                                    // that key too.
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                                }
                            }
                        }
                    }
                }
                // The thirteen-column table is attached once all rows are in place.
                writer.AddElementToSection(table, section);
                // Page break after the table, as in the twelve-column layout.
                section.NewPage();
            }
            else if (unit.DicData["jsqdsh"] == "2")
            {
                // This branch is chosen by jsqdsh "2" alone, with no test on xmlsh. A unit with
                // xmlsh "1" and jsqdsh "2" therefore lands here as well.
                Section section;
                Paragraph title;
                writer.SetPageLayout(1);
                // Both the section name and the title are 单位工程导表 here, not temp1_1.
                section = writer.AddSection2("单位工程导表", 1, chapter);
                title = new Paragraph("单位工程导表", writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                title.Alignment = 1;
                section.Add(title);
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                Phrase phrase = new Phrase("单位工程编号：", writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("宋体", 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                // Back to twelve columns. The last amount column holds zhf in place of sf.
                float[] widths = new float[] { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table = writer.CreateTable(widths);
                table.HeaderRows = 1;
                writer.AddTableCell(table, "编码", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "名称", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "项目特征", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "计量单位", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "工程量", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, "综合合价", 1, 1, 1, 5, headerFont, null);
                widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable amountTable = writer.CreateTable(widths);
                // Six nested labels again, with 税金 as the last in place of 规费.
                writer.AddTableCell(amountTable, "金额（元）", 1, 6, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "人工费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "材料费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "机械费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "管理费", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "利润", 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(amountTable, "税金", 1, 1, 1, 5, headerFont, null);
                // A span of 6 plus the six plain header cells completes the twelve-column header.
                writer.AddElementCell(table, amountTable, 1, 6);
                Font rowFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                // Shared counter again: items first, then measures.
                int rowNumber = 1;
                // Twelve-cell placeholder row, written before any data.
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTextCell(table, "本表暂无数据", 1, 1, 0, 5, rowFont, "宋体", null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                // Same item walk. Only the name text and the last amount column differ from the
                // other twelve-column layout.
                foreach (QingBiaoData item in unit.ListFbfx)
                {
                    decimal labor = 0;
                    decimal machine = 0;
                    decimal material = 0;
                    // Info headings keep the plain Mc with no Xmtz added.
                    if (item.DataType == EnumDataType.Info)
                    {
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, item.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                    }
                    else
                    {
                        // Parsed for the summed column only; sf is never read in this branch.
                        labor = WriteCommon.ConvertToDecimal(item.DicData["rgf"]);
                        machine = WriteCommon.ConvertToDecimal(item.DicData["jxf"]);
                        material = WriteCommon.ConvertToDecimal(item.DicData["clf"]);
                        writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, rowFont, null);
                        // The name cell joins Mc, the text returned by DecryptPayloadText(40322)
                        // and Xmtz into one string. Only numbered items get Xmtz; their children
                        // keep the plain Mc.
                        writer.AddTextCell(table, item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(40322) + item.Xmtz, 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTextCell(table, item.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["rgf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                        // zhf fills the twelfth cell, where the other twelve-column layout puts
                        // sf.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                        foreach (QingBiaoData child in item.Children)
                        {
                            labor = WriteCommon.ConvertToDecimal(child.DicData["rgf"]);
                            machine = WriteCommon.ConvertToDecimal(child.DicData["jxf"]);
                            material = WriteCommon.ConvertToDecimal(child.DicData["clf"]);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            writer.AddTableCell(table, child.Bh, 1, 1, 1, 5, rowFont, null);
                            writer.AddTextCell(table, child.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                            writer.AddTextCell(table, child.Dw, 1, 1, 1, 5, rowFont, "宋体", null);
                            // Child rows keep Sl in the fifth cell and end with zhf like their
                            // parent.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                        }
                    }
                }
                // Measures are grouped by fee code exactly as in the other layouts.
                foreach (QingBiaoData category in unit.ListJjcx)
                {
                    foreach (QingBiaoData entry in category.Children)
                    {
                        // Per-iteration copy of the entry's code, captured by the filter below.
                        string fydm = entry.Fydm;
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTextCell(table, "--- 其中 ", 1, 1, 0, 5, rowFont, "宋体", null);
                        writer.AddTableCell(table, "建筑工程", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                        // Filter rerun over the whole ListCsxm for each entry, skipping measures
                        // with no fydm key.
                        foreach (QingBiaoData measure in unit.ListCsxm.Where<QingBiaoData>(delegate (QingBiaoData candidate) {
                            if (!candidate.DicData.ContainsKey("fydm"))
                            {
                                return false;
                            }
                            return (candidate.DicData["fydm"] == fydm);
                        }))
                        {
                            decimal labor = 0;
                            decimal machine = 0;
                            decimal material = 0;
                            if (measure.DataType == EnumDataType.Info)
                            {
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.Bh, 1, 1, 1, 5, rowFont, null);
                                writer.AddTextCell(table, measure.Mc, 1, 1, 0, 5, rowFont, "宋体", null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                            }
                            else
                            {
                                labor = WriteCommon.ConvertToDecimal(measure.DicData["rgf"]);
                                machine = WriteCommon.ConvertToDecimal(measure.DicData["jxf"]);
                                material = WriteCommon.ConvertToDecimal(measure.DicData["clf"]);
                                // Numbering carries on after the item pass.
                                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, rowFont, null);
                                writer.AddTableCell(table, measure.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                // Numbered measures append the same DecryptPayloadText(40322) text
                                // and Xmtz to DicData mc, while the Info headings above use the Mc
                                // property alone.
                                writer.AddTextCell(table, measure.DicData["mc"] + Resources.NativeCryptoHelper.DecryptPayloadText(40322) + measure.Xmtz, 1, 1, 0, 5, rowFont, "宋体", null);
                                writer.AddTextCell(table, measure.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                // zhf closes the measure row, matching the zhf column used for
                                // items in this branch.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(measure.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                                foreach (QingBiaoData measureChild in measure.Children)
                                {
                                    labor = WriteCommon.ConvertToDecimal(measureChild.DicData["rgf"]);
                                    machine = WriteCommon.ConvertToDecimal(measureChild.DicData["jxf"]);
                                    material = WriteCommon.ConvertToDecimal(measureChild.DicData["clf"]);
                                    writer.AddTableCell(table, "", 1, 1, 1, 5, rowFont, null);
                                    writer.AddTableCell(table, measureChild.DicData["bh"], 1, 1, 1, 5, rowFont, null);
                                    // Measure children show DicData mc unchanged, with no Xmtz
                                    // added.
                                    writer.AddTextCell(table, measureChild.DicData["mc"], 1, 1, 0, 5, rowFont, "宋体", null);
                                    writer.AddTextCell(table, measureChild.DicData["dw"], 1, 1, 1, 5, rowFont, "宋体", null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.Sl.ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["clf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["jxf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe((labor + material + machine).ToString()), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["glf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["gf"]), 1, 1, 2, 5, rowFont, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["lrf"]), 1, 1, 2, 5, rowFont, null);
                                    // zhf closes each measure child row as well.
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(measureChild.DicData["zhf"]), 1, 1, 2, 5, rowFont, null);
                                }
                            }
                        }
                    }
                }
                // The table is attached once all item and measure rows are written.
                writer.AddElementToSection(table, section);
                // Page break after the table, as in the other two layouts.
                section.NewPage();
            }
        }
    }
}
