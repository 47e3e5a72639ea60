/*
 * Writes one chapter of the report into the PDF as a six-column table. The chapter's rows are the
 * QingBiaoData entries whose Jglb matches the project's Gcsx flag: "1" selects Jglb "1" and "0"
 * selects Jglb "2". It opens a section under the given chapter, adds a centered title and the
 * project name, then lays out a repeating header row, one row per entry, a 合计 row and an optional
 * 分部合计 row. All drawing goes through the PdfReportWriter helper. The section ends with a page
 * break so later content starts on a fresh page.
 */
namespace PdfReports2
{
    #region 引用命名空间

    using DataBaseInterFace.BLL;
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;

    #endregion

    internal partial class ReportPdfWriter
    {

        #region 添加章节:QTXMQBC

        /// <summary>
        /// The two branches are identical except for the Jglb filter value and the section title.
        /// In the "1" branch the section takes ReportInfo.ReportChapter and the heading takes
        /// ReportTitle.Title. In the "0" branch both use a fixed string. A Gcsx value other than
        /// "1" or "0" skips both branches, so no section, title or table is written and the page
        /// number is not reset. xmData is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter2(XmData xmData, ReportData dwgcData, Chapter chapter, ReportEntry ReportInfo, PdfReportWriter pdf)
        {
            // String comparison against "1"; a value such as " 1" or "01" does not match and falls
            // through to the "0" test.
            if (dwgcData.DicData["Gcsx"] == "1")
            {
                #region 获取数据

                QingBiaoData qingBiao = null;
                // ToList materialises the filter once, so Count and the indexed access in the loop
                // below walk the same list without re-running the Where.
                List<QingBiaoData> qtxmExs = dwgcData.ListQtxmEx.Where(p => p.DicData["Jglb"] == "1").ToList();

                #endregion

                #region 添加章节内容

                // 设置章节页码
                pdf.RestPageNumber(1);

                // 建立章节
                Section section = pdf.AddSection2(ReportInfo.ReportChapter, 1, chapter);

                // The heading takes its font settings from ReportInfo.ReportTitle, while the
                // section itself was created with ReportInfo.ReportChapter.
                Paragraph paragraph = new Paragraph(
                   ReportInfo.ReportTitle.Title,
                    pdf.InitFont(ReportInfo.ReportTitle.Font, ReportInfo.ReportTitle.FontSize, ReportInfo.ReportTitle.FontStyle, ReportInfo.ReportTitle.FontColor));
                paragraph.Alignment = Element.ALIGN_CENTER;
                section.Add(paragraph);

                // 表格头字体
                Font tableHeaderFont = pdf.InitFont(ReportInfo.ReportTableHeader.Font, ReportInfo.ReportTableHeader.FontSize, ReportInfo.ReportTableHeader.FontStyle, ReportInfo.ReportTableHeader.FontColor);

                // 表格内容字体
                Font tableContentFont = pdf.InitFont(ReportInfo.ReportTableContent.Font, ReportInfo.ReportTableContent.FontSize, ReportInfo.ReportTableContent.FontStyle, ReportInfo.ReportTableContent.FontColor);

                //工程名称
                Phrase p_gcmc = new Phrase("工程名称:", pdf.InitFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                // The label and the project name share one 9pt font setting but are built from two
                // separate InitFont calls; the Chunk is appended to the Phrase so both print on
                // one line.
                Chunk c_gcmc = new Chunk(dwgcData.Mc, pdf.InitFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                p_gcmc.Add(c_gcmc);
                section.Add(p_gcmc);

                #region Cell  操作

                //创建6列的表格
                float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, };
                // Relative widths 1:4:2:2:2:2 sum to 13, so the second column gets 4/13 of the
                // table width and each of the last four gets 2/13.
                PdfPTable table = pdf.CreateTable(widths);
                // Marks the first row as a header, which iTextSharp repeats at the top of each
                // page the table spans; it only holds if the first six cells added are the header
                // cells.
                table.HeaderRows = 1;

                // Cells fill the table left to right, so each group of six calls here forms one
                // row; an extra or missing call shifts every later cell into the wrong column.
                pdf.AddTableCell(table, "序号", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "单位", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "结算数", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "审核数", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "核对检查记录", 1, 1, 1, 5, tableHeaderFont);

                // With no matching entries, the 合计 row and the 分部合计 row are both written, whatever
                // ReportTableSum.IsPrint says. The table is then closed out and the method returns
                // early.
                if (qtxmExs.Count == 0)
                {
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "合计", 1, 1, 1, 5, tableContentFont);

                    pdf.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "分部合计", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "1", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    // The table is attached only after its last row, so nothing added to it later
                    // would reach the section.
                    pdf.AddElementToSection(table, section);
                    // Section.NewPage inserts a page break at the end of the section, so whatever
                    // follows starts on a new page.
                    section.NewPage();
                    return;
                }

                decimal totalNum = 0;
                // One table row per entry, in list order; the Xh value is printed as stored and is
                // not renumbered.
                for (int i = 0; i < qtxmExs.Count(); i++)
                { 
                    qingBiao = qtxmExs[i];

                    pdf.AddTableCell(table, qingBiao.DicData["Xh"], 1, 1, 1, 5, tableContentFont);
                    // The name column joins Xmmc and Jldw with "(" between them. This column and
                    // the last one go through SpliteCell, while the other four use AddTableCell.
                    pdf.SpliteCell(table, qingBiao.DicData["Xmmc"] + @"(" + qingBiao.DicData["Jldw"], 1, 1, 0, 5, tableContentFont, "WHITE");
                    // The Bs, Jsz and Shz fields in the third to fifth columns are passed through
                    // WriteCommon.ConvertToJe before display.
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Bs"]), 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Jsz"]), 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Shz"]), 1, 1, 2, 5, tableContentFont);
                    pdf.SpliteCell(table, qingBiao.DicData["Hdjscl"], 1, 1, 0, 5, tableContentFont, "WHITE");

                    // A blank Bs is mapped to "0" because Convert.ToDecimal throws FormatException
                    // on an empty string; any other non-numeric text still throws and stops the
                    // chapter mid-table. Example: Bs values "12.5", "" and "3" add up to 15.5.
                    totalNum += Convert.ToDecimal(qingBiao.DicData["Bs"] == "" ? "0" : qingBiao.DicData["Bs"]);
                }

                // The 合计 row prints only its label; its five other cells are empty strings.
                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "合计", 1, 1, 1, 5, tableContentFont);

                pdf.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);


                //需要求和情况
                if (ReportInfo.ReportTableSum.IsPrint)
                {
                    // 表格求和字体
                    Font tableSumFont = pdf.InitFont(ReportInfo.ReportTableSum.Font, ReportInfo.ReportTableSum.FontSize, ReportInfo.ReportTableSum.FontStyle, ReportInfo.ReportTableSum.FontColor);

                    //空白一行
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    // Only the label uses the ReportTableSum font; the "1" beside it and the
                    // trailing cells use the content font. Together with the blank cell above,
                    // this makes a full row of six.
                    pdf.AddTableCell(table, "分部合计", 1, 1, 1, 5, tableSumFont);
                    pdf.AddTableCell(table, "1", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);
                }

                #endregion

                // Same closing steps as the empty-list path: attach the finished table, then break
                // the page.
                pdf.AddElementToSection(table, section);
                section.NewPage();

                #endregion

            }
            else if (dwgcData.DicData["Gcsx"] == "0")
            {
                #region 获取数据

                QingBiaoData qingBiao = null;
                // Same selection as the first branch but for Jglb "2"; the rest of this branch
                // repeats the first one step for step.
                List<QingBiaoData> qtxmExs = dwgcData.ListQtxmEx.Where(p => p.DicData["Jglb"] == "2").ToList();

                #endregion

                #region 添加章节内容

                // 设置章节页码
                pdf.RestPageNumber(1);

                // This fixed string is used both as the section title and as the centered heading,
                // in place of the ReportInfo values used by the "1" branch.
                string chapterTitle = "章节标题";

                // 建立章节
                Section section = pdf.AddSection2(chapterTitle, 1, chapter);

                Paragraph paragraph = new Paragraph(
                   chapterTitle,
                    pdf.InitFont(ReportInfo.ReportTitle.Font, ReportInfo.ReportTitle.FontSize, ReportInfo.ReportTitle.FontStyle, ReportInfo.ReportTitle.FontColor));
                paragraph.Alignment = Element.ALIGN_CENTER;
                section.Add(paragraph);

                // 表格头字体
                Font tableHeaderFont = pdf.InitFont(ReportInfo.ReportTableHeader.Font, ReportInfo.ReportTableHeader.FontSize, ReportInfo.ReportTableHeader.FontStyle, ReportInfo.ReportTableHeader.FontColor);

                // 表格内容字体
                Font tableContentFont = pdf.InitFont(ReportInfo.ReportTableContent.Font, ReportInfo.ReportTableContent.FontSize, ReportInfo.ReportTableContent.FontStyle, ReportInfo.ReportTableContent.FontColor);

                //工程名称
                Phrase p_gcmc = new Phrase("工程名称:", pdf.InitFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                Chunk c_gcmc = new Chunk(dwgcData.Mc, pdf.InitFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                p_gcmc.Add(c_gcmc);
                section.Add(p_gcmc);

                #region Cell  操作

                //创建6列的表格
                float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, };
                PdfPTable table = pdf.CreateTable(widths);
                table.HeaderRows = 1;

                pdf.AddTableCell(table, "序号", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "单位", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "结算数", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "审核数", 1, 1, 1, 5, tableHeaderFont);
                pdf.AddTableCell(table, "核对检查记录", 1, 1, 1, 5, tableHeaderFont);

                // As in the first branch, an empty list still produces both summary rows and
                // returns early.
                if (qtxmExs.Count == 0)
                {
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "合计", 1, 1, 1, 5, tableContentFont);

                    pdf.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "分部合计", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "1", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    pdf.AddElementToSection(table, section);
                    section.NewPage();
                    return;
                }

                decimal totalNum = 0;
                // Each iteration emits exactly six cells, keeping every entry on its own row.
                for (int i = 0; i < qtxmExs.Count(); i++)
                {
                    qingBiao = qtxmExs[i];

                    pdf.AddTableCell(table, qingBiao.DicData["Xh"], 1, 1, 1, 5, tableContentFont);
                    pdf.SpliteCell(table, qingBiao.DicData["Xmmc"] + @"(" + qingBiao.DicData["Jldw"], 1, 1, 0, 5, tableContentFont, "WHITE");
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Bs"]), 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Jsz"]), 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiao.DicData["Shz"]), 1, 1, 2, 5, tableContentFont);
                    pdf.SpliteCell(table, qingBiao.DicData["Hdjscl"], 1, 1, 0, 5, tableContentFont, "WHITE");

                    // Same blank-to-"0" handling as the first branch; non-numeric Bs text throws
                    // FormatException here too.
                    totalNum += Convert.ToDecimal(qingBiao.DicData["Bs"] == "" ? "0" : qingBiao.DicData["Bs"]);
                }

                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "合计", 1, 1, 1, 5, tableContentFont);

                pdf.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);


                //需要求和情况
                if (ReportInfo.ReportTableSum.IsPrint)
                {
                    // 表格求和字体
                    Font tableSumFont = pdf.InitFont(ReportInfo.ReportTableSum.Font, ReportInfo.ReportTableSum.FontSize, ReportInfo.ReportTableSum.FontStyle, ReportInfo.ReportTableSum.FontColor);

                    //空白一行
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);

                    pdf.AddTableCell(table, "分部合计", 1, 1, 1, 5, tableSumFont);
                    pdf.AddTableCell(table, "1", 1, 1, 2, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdf.AddTableCell(table, "", 1, 1, 0, 5, tableContentFont);
                }

                #endregion

                // Attaches the table and ends the section with a page break, as the "1" branch
                // does.
                pdf.AddElementToSection(table, section);
                section.NewPage();

                #endregion
            }
        }

        #endregion

    }
}
