/*
 * Writes a fee summary table into a PDF chapter, choosing which rows to show by form type. The
 * form_type entry picks one of two nearly identical branches. 申报 takes rows whose SB_TABLE_PART is
 * "1" and titles the section from the report entry, while 概算 takes rows whose GS_TABLE_PART is "1"
 * and uses a fixed section name and title. Each branch sets the page layout, opens a section under
 * the given chapter, and adds the title and the 建设单位 line. It then builds a ten-column table with
 * a repeating header, one row per selected item and an optional total row. The table goes into the
 * section, which then breaks the page, and any other form_type writes nothing.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using System;
using System.Linq;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryReport(XmData xmData, ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer)
        {
            // The value must equal one of the two literals exactly, since this is an ordinal
            // string comparison, so a value with extra spaces matches neither branch and the
            // method writes nothing.
            if (reportData.DicData["form_type"] == "申报")
            {
                QingBiaoData qingBiaoData = null;
                // Only items whose SB_TABLE_PART is "1" go into the table, kept in their
                // ListQtxmEx order, which is the order the 序号 numbers follow.
                var list = reportData.ListQtxmEx.Where((QingBiaoData item) => item.DicData["SB_TABLE_PART"] == "1").ToList();
                writer.SetPageLayout(1);
                // The section takes its name from the report entry's chapter text and is attached
                // to the chapter passed in, so the caller's chapter receives this table.
                Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
                // Alignment 1 is iTextSharp's centred alignment, so the title is centred above the
                // table.
                Paragraph value = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor))
                {
                    Alignment = 1
                };
                section.Add(value);
                // Header cells use font, data and blank cells use font2, and the 合计 label later
                // gets its own sum font.
                Font font = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                Font font2 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                // The 建设单位 line is always 9pt 宋体 in black, whatever fonts the report entry sets,
                // with the unit name from reportData.Mc appended as a chunk.
                Phrase phrase = new Phrase("建设单位：", writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                Chunk chunk = new Chunk(reportData.Mc, writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                // The widths are relative and sum to 21, so 序号 gets 1/21 of the table width, the
                // name column 4/21 and each of the other eight columns 2/21. Each row below must
                // add exactly ten cells, because PdfPTable fills cells left to right and starts a
                // new row after the tenth, so a missing or extra cell would shift every later
                // cell.
                float[] columnwidth = new float[]
                {
                    1f,
                    4f,
                    2f,
                    2f,
                    2f,
                    2f,
                    2f,
                    2f,
                    2f,
                    2f
                };
                PdfPTable pdfPTable = writer.CreateTable(columnwidth);
                // HeaderRows = 1 marks the first row as a header, which iTextSharp repeats at the
                // top of each page the table spans.
                pdfPTable.HeaderRows = 1;
                writer.AddTableCell(pdfPTable, "序号", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "工程或费用名称", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "设计文件工程量", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "单位", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "建安工程费(万元)", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "安装工程费(万元)", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "设备购置费(万元)", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "费用累计(万元)", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "单位投资(万元/单位)", 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, "备注", 1, 1, 1, 5, font, null);
                // With no matching items the table holds only the header row. It is still placed
                // in the section and the page still breaks, but no total row is written even when
                // IsPrint is set.
                if (list.Count == 0)
                {
                    writer.AddElementToSection(pdfPTable, section);
                    section.NewPage();
                    return;
                }
                // This running sum of feiyong is written into the total row below.
                decimal num = 0m;
                for (int i = 0; i < list.Count(); i++)
                {
                    qingBiaoData = list[i];
                    // Convert.ToDecimal parses the raw string, so a non-numeric feiyong throws
                    // here and stops the report. For example, values 12.5 and 7.25 give num =
                    // 19.75.
                    num += Convert.ToDecimal(qingBiaoData.DicData["feiyong"]);
                    // 序号 counts from 1, so the third matching item shows 3.
                    writer.AddTableCell(pdfPTable, (i + 1).ToString(), 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(pdfPTable, qingBiaoData.DicData["GCORFYNAME"], 1, 1, 1, 5, font2, null);
                    // The code and the quantity share one cell on two lines, split by the newline.
                    writer.AddFormattedCell(pdfPTable, qingBiaoData.DicData["gongcheng_code"] + "\n" + qingBiaoData.DicData["shuliang"], 1, 1, 0, 5, font2, "", null);
                    writer.AddFormattedCell(pdfPTable, qingBiaoData.DicData["danwei"], 1, 1, 1, 5, font2, "", null);
                    // The fee cells show each value through ConvertToJe, while the running sum is
                    // built from the unformatted feiyong strings.
                    writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["jzgc_feiyong"]), 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["anzhuang_feiyong"]), 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["shebei_feiyong"]), 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["feiyong"]), 1, 1, 2, 5, font2, null);
                    // These two blank cells pad the row out to the ten columns of the header.
                    writer.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
                }

                // The total row is optional. When printed, it also has ten cells: the 合计 label in
                // the sum font, the running sum under 费用累计 and eight blank cells.
                if (reportEntry.ReportTableSum.IsPrint)
                {
                    Font font3 = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "合计", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    // The sum goes through decimal.ToString and then ConvertToJe, so the 19.75
                    // from the example is formatted like the per-row 费用累计 cells. It is the eighth
                    // cell, which puts it under that column.
                    writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num.ToString()), 1, 1, 2, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
                }

                // The table is added only after all its rows are in, and NewPage then starts the
                // next content on a fresh page.
                writer.AddElementToSection(pdfPTable, section);
                section.NewPage();
                return;
            }
            else
            {
                // This branch repeats the layout above. Only the row filter key and the fixed
                // section name and title differ.
                if (reportData.DicData["form_type"] == "概算")
                {
                    QingBiaoData qingBiaoData2 = null;
                    // Rows are chosen by GS_TABLE_PART here, so an item's two flags decide
                    // independently whether it appears in the 申报 table, the 概算 table, both or
                    // neither.
                    var list2 = reportData.ListQtxmEx.Where((QingBiaoData item) => item.DicData["GS_TABLE_PART"] == "1").ToList();
                    writer.SetPageLayout(1);
                    // Both the section name and the title are the fixed text 初设概算书单表-第三部分, not the
                    // report entry's chapter and title.
                    Section section2 = writer.AddSection2("初设概算书单表-第三部分", 1, chapter);
                    Paragraph value2 = new Paragraph("初设概算书单表-第三部分", writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor))
                    {
                        Alignment = 1
                    };
                    section2.Add(value2);
                    Font font4 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                    Font font5 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                    Phrase phrase2 = new Phrase("建设单位：", writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                    Chunk chunk2 = new Chunk(reportData.Mc, writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                    phrase2.Add(chunk2);
                    section2.Add(phrase2);
                    float[] columnwidth2 = new float[]
                    {
                        1f,
                        4f,
                        2f,
                        2f,
                        2f,
                        2f,
                        2f,
                        2f,
                        2f,
                        2f
                    };
                    PdfPTable pdfPTable2 = writer.CreateTable(columnwidth2);
                    pdfPTable2.HeaderRows = 1;
                    writer.AddTableCell(pdfPTable2, "序号", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "工程或费用名称", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "设计文件工程量", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "单位", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "建安工程费(万元)", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "安装工程费(万元)", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "设备购置费(万元)", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "费用累计(万元)", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "单位投资(万元/单位)", 1, 1, 1, 5, font4, null);
                    writer.AddTableCell(pdfPTable2, "备注", 1, 1, 1, 5, font4, null);
                    // As in the other branch, an empty selection yields a header-only table and no
                    // total row.
                    if (list2.Count == 0)
                    {
                        writer.AddElementToSection(pdfPTable2, section2);
                        section2.NewPage();
                        return;
                    }
                    decimal num2 = 0m;
                    for (int j = 0; j < list2.Count(); j++)
                    {
                        qingBiaoData2 = list2[j];
                        // The running total for this branch is built from feiyong the same way as
                        // num, with the same parse rules.
                        num2 += Convert.ToDecimal(qingBiaoData2.DicData["feiyong"]);
                        writer.AddTableCell(pdfPTable2, (j + 1).ToString(), 1, 1, 1, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, qingBiaoData2.DicData["GCORFYNAME"], 1, 1, 1, 5, font5, null);
                        writer.AddFormattedCell(pdfPTable2, qingBiaoData2.DicData["gongcheng_code"] + "\n" + qingBiaoData2.DicData["shuliang"], 1, 1, 0, 5, font5, "", null);
                        writer.AddFormattedCell(pdfPTable2, qingBiaoData2.DicData["danwei"], 1, 1, 1, 5, font5, "", null);
                        writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData["jzgc_feiyong"]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData["anzhuang_feiyong"]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData["shebei_feiyong"]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData["feiyong"]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, font5, null);
                    }

                    // The total row has the same ten-cell layout as above, with num2 in the 费用累计
                    // column.
                    if (reportEntry.ReportTableSum.IsPrint)
                    {
                        Font font6 = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "合计", 1, 1, 1, 5, font6, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                        writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5, null);
                    }
                    
                    // The finished table is placed and the page broken in the same order as the 申报
                    // branch.
                    writer.AddElementToSection(pdfPTable2, section2);
                    section2.NewPage();
                }
                // A form_type other than the two handled values reaches here without adding
                // anything to the chapter.
                return;
            }
        }
    }
}
