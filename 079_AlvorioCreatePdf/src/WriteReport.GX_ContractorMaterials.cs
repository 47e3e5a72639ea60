/*
 * Writes three contractor material price-adjustment tables into a PDF with iTextSharp, each built
 * from the project's ListQtxmEx entries filtered by one DataType value. Every method follows the
 * same order: start a new page, create a section under the given chapter, add the centred report
 * title and a project-name line, build a table with a repeating header row, add one row per entry
 * from its DicData values, optionally add a total row, then attach the table and break to a new
 * page. The first two tables share a ten-column layout and differ only in whether the quantity is
 * printed. The third lists weight B and two price indices and derives the fixed weight A as one
 * minus the summed B weights.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using System.Xml.XPath;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {//3主要价格材料风险系数调值表(GZLHT11)
        /// <summary>
        /// Builds the risk-coefficient table with quantities shown; each row's cells come from one
        /// entry's DicData, and the total row sums the JzDj values of all entries.
        /// </summary>
        public static void WriteCbrclCe_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Reused for each entry in turn inside the loop; it stays null only when the list is
            // empty, and the method returns before reading it.
            QingBiaoData qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = null;
            // Only entries whose DataType is ChengBaoRenCeCl are listed, in their stored order;
            // ToList fixes the set so the index-based loop below reads a stable list.
            var ListCbclCgOrZzsbCgOrCgzgeOrCgz = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenCeCl).ToList();
            // The page break comes before the section is created so that the title starts the
            // table on a fresh page.
            pdfCommon.NewPage(1);
            // Later content is added to this section rather than to chap, so the title, project
            // line and table all belong to it.
            Section chapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题 
            Paragraph titleParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleParagraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(titleParagraph);

            //字体样式
            var fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            // Unlike the title and table fonts, this line uses a fixed 9-point font and does not
            // follow the Report settings.
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk gcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phrase.Add(gcmc);
            chapter.Add(phrase);

            //创建表格列

            float[] b = { 1, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            // Ten relative widths give ten columns, and the name column is four times as wide as
            // the index column; every row below must add exactly ten cells, or later cells shift
            // into the wrong columns.
            PdfPTable table = pdfCommon.CreatePDFTable(b);
            // With one header row, iTextSharp repeats the first row of cells at the top of each
            // page when the table spans pages.
            table.HeaderRows = 1;//设置标题行数
            // These ten header cells fill the first row and match the ten widths; text columns
            // pass 1 in the fifth argument and numeric data cells below pass 2.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "风险系数(%)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "基准单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "投标单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "确认单价（元）", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "价差（元）", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "合计价差（元）", 1, 1, 1, 5, fontHeader);
            
            // With no entries, the table holds only its header and no total row is written, even
            // when the report asks for one.
            if (ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count == 0)
            {
                pdfCommon.AddInSection(table, chapter);
                chapter.NewPage();
                return;
            }
            // Running total of the JzDj values, rounded to two places only when printed.
            decimal d = 0;
            for (int i = 0; i < ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count(); i++)
            {
                qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = ListCbclCgOrZzsbCgOrCgzgeOrCgz[i];
                // An empty JzDj is counted as zero; any other text that Convert.ToDecimal cannot
                // parse throws and stops the report. For example, entries with JzDj "12.5", "" and
                // "3" give d = 15.5.
                d = d + Convert.ToDecimal((qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"] == "" ? "0" : qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"]));
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Xh"], 1, 1, 1, 5, fontContent);
                // Name and specification share one cell, joined by a line break so the
                // specification prints on a second line.
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Mc"] + "\n" + qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Gg"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Dw"], 1, 1, 1, 5, fontContent, "");
                // Numeric fields go through ConvertToJe before printing, while the running total
                // reads the raw JzDj text.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Sl"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Fxxs"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["TbDj"]), 1, 1, 2, 5, fontContent);
                // The confirmed price, price difference and total difference columns are left
                // blank, so each data row still has ten cells.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);           
            }
            // The total row is optional and follows the report's sum settings; its ten cells keep
            // the column count.
            if (report.ReportTableSum.IsPrint)
            {      
                var fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                // The rounded total sits in the sixth column, under the base unit price header,
                // since it is the sum of JzDj.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
            }

            // The table is attached only after all rows are added, and the trailing page break
            // keeps the next report off this page.
            pdfCommon.AddInSection(table, chapter);
            chapter.NewPage();
        }
        //4主要价格材料风险系数调值表(GZLHT11-1)(不计息)
        public static void WriteCbrclCe_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same filter and layout as WriteCbrclCe_GX; only the quantity cell in each row
            // differs.
            QingBiaoData qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = null;
            var ListCbclCgOrZzsbCgOrCgzgeOrCgz = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenCeCl).ToList();
            pdfCommon.NewPage(1);
            Section chapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题 
            Paragraph titleParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleParagraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(titleParagraph);

            //字体样式
            var fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk gcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phrase.Add(gcmc);
            chapter.Add(phrase);

            //创建表格列

            float[] b = { 1, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(b);
            table.HeaderRows = 1;//设置标题行数
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "风险系数(%)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "基准单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "投标单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "确认单价（元）", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "价差（元）", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "合计价差（元）", 1, 1, 1, 5, fontHeader);

            // As in the first table, an empty list yields a header-only table with no total row.
            if (ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count == 0)
            {
                pdfCommon.AddInSection(table, chapter);
                chapter.NewPage();
                return;
            }
            decimal d = 0;
            for (int i = 0; i < ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count(); i++)
            {
                qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = ListCbclCgOrZzsbCgOrCgzgeOrCgz[i];
                // The total again sums JzDj, with empty strings counted as zero and unparsable
                // text throwing.
                d = d + Convert.ToDecimal((qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"] == "" ? "0" : qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"]));
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Xh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Mc"] + "\n" + qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Gg"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Dw"], 1, 1, 1, 5, fontContent, "");
                // The quantity column stays blank in this variant, though the Sl value is present
                // in the first table's rows.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Fxxs"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["JzDj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["TbDj"]), 1, 1, 2, 5, fontContent);
                // Confirmed price and the two difference columns stay blank, keeping ten cells per
                // row.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
            }
            if (report.ReportTableSum.IsPrint)
            {
                var fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                // The rounded JzDj total is placed in the sixth column, matching the first table.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
            }

            pdfCommon.AddInSection(table, chapter);
            chapter.NewPage();
        }
        //主要价格材料造价指数调值表(GZLHT12)
        public static void WriteCbrclZs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            QingBiaoData qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = null;
            // This table reads entries of type ChengBaoRenZsCl, a different set from the two
            // risk-coefficient tables.
            var ListCbclCgOrZzsbCgOrCgzgeOrCgz = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).ToList();
            pdfCommon.NewPage(1);
            Section chapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题 
            Paragraph titleParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleParagraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(titleParagraph);

            //字体样式
            var fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk gcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phrase.Add(gcmc);
            chapter.Add(phrase);

            //创建表格列

            float[] b = { 1, 4, 2, 2, 2, 2 };
            // Six relative widths give six columns, so every row below adds exactly six cells.
            PdfPTable table = pdfCommon.CreatePDFTable(b);
            table.HeaderRows = 1;//设置标题行数
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, fontHeader);
            // The B, F0 and Ft columns hold variable weight, base price index and current price
            // index per material.
            pdfCommon.AddToCell(table, "变值权重B", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "基本价格指数F0", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "现行价格指数Ft", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontHeader);

            // With no entries there are no variable weights, so fixed weight A is printed as 1 and
            // a total row is always added here, whatever the sum settings say.
            if (ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count == 0)
            {
                // Blank index cell, then the fixed-weight label, its value and dashes for the two
                // index columns, which do not apply to A.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "定值权重A", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);


                // This total row is written unconditionally, unlike the one gated by IsPrint in
                // the non-empty path.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);

                pdfCommon.AddInSection(table, chapter);
                chapter.NewPage();
                return;

            }
            // Running sum of the QzB weights, used only to derive fixed weight A after the loop.
            decimal d = 0;
            for (int i = 0; i < ListCbclCgOrZzsbCgOrCgzgeOrCgz.Count(); i++)
            {
                qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl = ListCbclCgOrZzsbCgOrCgzgeOrCgz[i];
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Xh"], 1, 1, 1, 5, fontContent);
                // Here name and specification are joined by a space on one line, not by a line
                // break as in the risk-coefficient tables.
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Mc"] + " " + qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Gg"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["QzB"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["F0"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Ft"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["Bz"], 1, 1, 0, 5, fontContent, "");

                // An empty QzB counts as zero; unparsable text makes Convert.ToDecimal throw.
                d = d + Convert.ToDecimal((qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["QzB"] == "" ? "0" : qbdGcfbfxOrMcfhqOrJsxmfyOrGlyOrAgl.DicData["QzB"]));
            }
            // After all materials, a fixed-weight row follows, so A always appears directly below
            // the last variable weight.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "定值权重A", 1, 1, 1, 5, fontContent);
            // A is one minus the summed B weights, without rounding. For example, QzB values
            // "0.25" and "0.35" give d = 0.60 and A = 0.40; if the weights sum above one, A comes
            // out negative.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((1 - d).ToString()), 1, 1, 2, 5, fontContent);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);



            // The total row is optional here, unlike in the empty-list path.
            if (report.ReportTableSum.IsPrint)
            {
                var fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontSum);
                // The total is the literal "1", not a computed sum, since A plus all B weights
                // equals one by the way A is derived.
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
            }


            // As in the other tables, the table is attached after its last row and followed by a
            // page break.
            pdfCommon.AddInSection(table, chapter);
            chapter.NewPage();
        }
    }
}
