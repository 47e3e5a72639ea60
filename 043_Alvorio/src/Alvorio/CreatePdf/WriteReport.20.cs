/*
 * Each public method adds one report section to a PDF from the project's `gc.ListQtxmEx` list,
 * keeping only the items whose `DataType` matches that report. Every method follows the same
 * order. It starts a new page, creates a section under `chap`, and writes a centred title and a
 * fixed-font project-name line. It then builds a table with one header row, one row per matching
 * item, optional extra rows, and finally attaches the table and breaks the page. Layout and fonts
 * come from the `Report` settings, while `pdfCommon` does the actual cell and section work, so the
 * same `pdfCommon` carries the document through successive calls. Item values are read from
 * `DicData` by string key and formatted as amounts through `WriteCommon.ConvertToJe`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 生成PDF报表类
    /// </summary>
    class WriteReport
    {
        /// <summary>
        /// 生成材料价格确认测算汇总表（工）
        /// </summary>
        public static void WriteCbrclCe_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Filters the list once and materialises it, so the emptiness check and the index loop
            // below work on the same snapshot.
            List<QingBiaoData> lstCbrcl_CE_Gx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.材料_工程_差额).ToList();

            // The page break is requested before the section is created, so the report begins on
            // its own page.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // The title text, font, size, style and colour all come from the report configuration
            // rather than being fixed here.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;   //水平居中   
            section.Add(title);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point 宋体 black font, independent of the
            // configured table fonts, and is added to the section before the table.
            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            section.Add(p1);

            // Ten widths define ten columns, and the name column gets four units against one for
            // the number column. Every row written below must add exactly ten cells, or later
            // cells shift into the wrong columns.
            float[] cbrcl_CE_Gx_Widths = new float[] { 1f, 4f, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(cbrcl_CE_Gx_Widths);
            // Marking the first row as a header lets the table repeat it on each page when it runs
            // over several pages, so exactly one header row (ten cells) must be added before any
            // data.
            pdfTable.HeaderRows = 1;//表明第一行为表头 

            // For header cells the fifth argument is the literal 1, which equals
            // `Element.ALIGN_CENTER`, so header text is centred horizontally and vertically.
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "名称、规格、型号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "风险系数(%)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "基准单价\n(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "投标单价\n(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "确认单价（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "价差（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "合计价差（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // With no matching items the table is still emitted with only its header, and the
            // total row is skipped even if enabled. The page break still happens so the next
            // report starts fresh.
            if (lstCbrcl_CE_Gx.Count == 0)
            {
                pdfCommon.AddInSection(pdfTable, section);
                //分页
                section.NewPage();
                return;
            }

            for (int i = 0; i < lstCbrcl_CE_Gx.Count; i++)
            {
                QingBiaoData m = lstCbrcl_CE_Gx[i];
                // Data cells read fixed keys from `DicData`: `Xh` supplies the row number, so
                // numbering follows the stored data, not the loop index.
                pdfCommon.AddToCell(pdfTable, m.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableContentFont);
                // Name and specification are concatenated with no separator, so "螺纹钢" + "Φ12"
                // prints as "螺纹钢Φ12".
                pdfCommon.AddToCell(pdfTable, m.DicData["Mc"] + m.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont, "");
                pdfCommon.AddToCell(pdfTable, m.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont, "");

                // Quantity, risk factor and the three unit prices are passed through `ConvertToJe`
                // and right-aligned as numbers.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Fxxs"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["JzDj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["TbDj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Fbrqrdj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);

                // The 价差 and 合计价差 columns get empty cells, which keeps each data row at ten cells
                // (3 text + 5 numeric + 2).
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont);
            }

            //是否打印汇总行
            if (report.ReportTableSum.IsPrint)
            {
                // The sum font is only built when the total row is enabled, because it is used
                // solely for the 合计 label.
                Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The total row also has ten cells: one empty cell, the 合计 label in the name
                // column, then eight empty cells, so no totals are printed here.
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableSumFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            }

            // The table is attached only after every row is in place, then the section ends with a
            // page break.
            pdfCommon.AddInSection(pdfTable, section);

            //分页
            section.NewPage();
        }

        /// <summary>
        /// 生成材料价格确认测算汇总表（工）
        /// </summary>
        public static void WriteCbrclCe_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Uses the same filter, widths and headers as `WriteCbrclCe_GX`. The only difference
            // is in the data rows.
            List<QingBiaoData> lstCbrcl_CE_Gx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.材料_工程_差额).ToList();

            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;   //水平居中   
            section.Add(title);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            section.Add(p1);

            float[] cbrcl_CE_Gx_Widths = new float[] { 1f, 4f, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(cbrcl_CE_Gx_Widths);
            pdfTable.HeaderRows = 1;//表明第一行为表头 

            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "名称、规格、型号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "风险系数(%)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "基准单价\n(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "投标单价\n(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "确认单价（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "价差（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "合计价差（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // As in the other methods, an empty list yields a header-only table followed by a page
            // break, and no total row.
            if (lstCbrcl_CE_Gx.Count == 0)
            {
                pdfCommon.AddInSection(pdfTable, section);
                //分页
                section.NewPage();
                return;
            }

            for (int i = 0; i < lstCbrcl_CE_Gx.Count; i++)
            {
                QingBiaoData m = lstCbrcl_CE_Gx[i];
                // Row number, name plus specification, and unit are written exactly as in the
                // first method.
                pdfCommon.AddToCell(pdfTable, m.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, m.DicData["Mc"] + m.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont, "");
                pdfCommon.AddToCell(pdfTable, m.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont, "");

                // Here the 数量 column is written as an empty cell instead of the formatted `Sl`
                // value, while the other numeric columns are kept. The row still totals ten cells
                // (3 + 1 + 4 + 2).
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Fxxs"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["JzDj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["TbDj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Fbrqrdj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);

                // The two price-difference columns stay blank, as in the first method.
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont);
            }

            //是否打印汇总行
            if (report.ReportTableSum.IsPrint)
            {
                // The total row repeats the ten-cell layout of the first method: only the 合计 label
                // has text.
                Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableSumFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            }

            pdfCommon.AddInSection(pdfTable, section);

            //分页
            section.NewPage();
        }

        /// <summary>
        /// 生成材料价格确认测算汇总表（政）
        /// </summary>
        public static void WriteCbrclZs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This report draws on a different `DataType` and lists weights and price indices
            // instead of prices.
            List<QingBiaoData> lst = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.竣工后法规变化引起的价格波动).ToList();

            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;   //水平居中   
            section.Add(title);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            section.Add(p1);

            // Six columns: the name column is twice the width of the index columns and four times
            // the width of the number column. Each row below, including the two trailing rows,
            // must supply six cells.
            float[] fWidths = new float[] { 1f, 4f, 2, 2, 2, 2 };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(fWidths);
            pdfTable.HeaderRows = 1;//表明第一行为表头 

            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "名称、规格、型号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "变值权重B", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "基本价格指数F0", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "现行价格指数Ft", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // The early return skips both the 定值权重A row and the total row, so an empty list prints
            // only the header.
            if (lst.Count == 0)
            {
                pdfCommon.AddInSection(pdfTable, section);
                //分页
                section.NewPage();
                return;
            }

            // Running sum of the variable weights B, used afterwards to derive the fixed weight A.
            decimal dqzb = 0;
            for (int i = 0; i < lst.Count; i++)
            {
                QingBiaoData m = lst[i];
                pdfCommon.AddToCell(pdfTable, m.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableContentFont);
                // Unlike the price reports, name and specification are joined with a single space.
                pdfCommon.AddToCell(pdfTable, m.DicData["Mc"] + " " + m.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont, "");
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["QzB"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["F0"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Ft"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                // The 备注 text is written as-is without number formatting.
                pdfCommon.AddToCell(pdfTable, m.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                // An empty `QzB` counts as 0. Any other value must parse as a decimal, or
                // `Convert.ToDecimal` throws a `FormatException` and the report aborts mid-table.
                // For example, weights "0.15", "" and "0.25" give dqzb = 0.40.
                dqzb += Convert.ToDecimal(m.DicData["QzB"] == "" ? "0" : m.DicData["QzB"]);
            }

            // After the item rows comes one extra six-cell row for the fixed weight A. It is
            // always written when the list is non-empty, whether or not the total row is enabled.
            pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, Element.ALIGN_MIDDLE, tableContentFont);
            pdfCommon.AddToCell(pdfTable, "定值权重A", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            // A is derived as 1 − ΣB. With dqzb = 0.40 this prints 0.60. If the B weights exceed
            // 1, the value goes negative and is printed as such.
            pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe((1m - dqzb).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
            pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

            //是否打印汇总行
            if (report.ReportTableSum.IsPrint)
            {
                Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableSumFont);
                // The weight total is the literal "1" rather than a computed sum. By construction
                // A + ΣB equals 1, since A is 1 − ΣB, so the printed total matches the rows above.
                pdfCommon.AddToCell(pdfTable, "1", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            }

            pdfCommon.AddInSection(pdfTable, section);

            //分页
            section.NewPage();
        }

        /// <summary>
        /// 生成发包人路材料汇总表
        /// </summary>
        public static void WriteFbrcl_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This report has no emptiness check. With no matching items it still produces the
            // header and, if enabled, the total row.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;   //水平居中   
            section.Add(title);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            section.Add(p1);

            // Eight columns, matching the eight header cells and the eight cells written per data
            // row.
            float[] fWidths = new float[] { 1f, 4f, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(fWidths);
            pdfTable.HeaderRows = 1;//表明第一行为表头 
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "材料（工程设备）名称、规格、型号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "单价(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "交货方式", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "送达地点", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // Row numbers are generated locally, starting at 1 and incrementing per matching item,
            // instead of coming from the stored `Xh` value.
            int irow = 1;
            // The filter is enumerated lazily inside the `foreach`, so the list is walked once and
            // no count is taken.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.发包人供应材料表))
            {
                pdfCommon.AddToCell(pdfTable, (irow++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tableContentFont);
                // Name and specification are concatenated without a separator, as in the price
                // reports.
                pdfCommon.AddToCell(pdfTable, m.DicData["Mc"] + m.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont, "");
                pdfCommon.AddToCell(pdfTable, m.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableContentFont, "");

                // Quantity and unit price are formatted as amounts. 交货方式, 送达地点 and 备注 are printed
                // as raw text.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE,tableContentFont);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(m.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, m.DicData["Jhfs"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, m.DicData["Sddd"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, m.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            }

            //是否打印汇总行
            if (report.ReportTableSum.IsPrint)
            {
                Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                // The 合计 cell is given 4 in the span position. With it covering four columns, the
                // four empty cells that follow complete the eight-column row, so no total value is
                // printed.
                pdfCommon.AddToCell(pdfTable, "合计", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableSumFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);

                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableContentFont);
            }

            // As in the other reports, the completed table is attached to the section, which then
            // ends with a page break.
            pdfCommon.AddInSection(pdfTable, section);

            //分页
            section.NewPage();
        }
    }
}
