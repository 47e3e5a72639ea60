/*
 * Builds three report sections in a PDF, one table per kind of extra item in a project. The three
 * kinds are provisional material prices, provisional specialty works and daywork. Each method
 * starts a new page and creates a section under the given chapter. It adds a centred title and a
 * project-name line, then builds a table, appends it to the section and ends with a page break.
 * Rows come from gc.ListQtxmEx, filtered by DataType. Cell text is mostly read from each item's
 * DicData by key, and a running total is kept for an optional sum row. Every row must fill the
 * table's full column count, or all later cells shift.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Writes the provisional material price table for one project. Only the bid quantity, the
        /// provisional unit price, the provisional amount and the remark are filled in. The
        /// confirmed and difference columns are printed empty. The log receives a note when a row
        /// has no "Sl" key.
        /// </summary>
        public static void WriteClzg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, ClassLog log)
        {
            // The page break is requested before the section is created, so the title starts at
            // the top of a fresh page.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);


            //大标题
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));//标题
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);

            // The header and body fonts are built once from the report settings and reused for
            // every cell below.
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            #region 表格上方文字
            // The project line always uses a fixed 9 pt 宋体 font rather than the report's
            // configured fonts. The same holds in all three methods.
            Phrase text1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The name is followed by the code in parentheses. For example, Mc "Plant" and Bh "01"
            // give "Plant(01)".
            Chunk projectname = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text1.Add(projectname);
            section.Add(text1);
            #endregion

            #region 表格头部
            // Thirteen relative column widths. Each header, data and sum row below must add up to
            // exactly 13 columns: 4 single cells, 4 nested pairs of 2, then 1 remark.
            float[] ss1 = new float[] { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(ss1);
            // The whole two-level header is a single row of table1, because the two-line captions
            // are nested tables. One header row is therefore enough for it to repeat at the top of
            // each page.
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "序号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//序号
            pdfCommon.AddToCell(table1, "材料编码", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//编码
            pdfCommon.AddToCell(table1, "材料（工程设备）名称、规格、型号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//名称规格

            pdfCommon.AddToCell(table1, "计量单位", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//单位

            // Each nested table has two columns. Its caption spans both, so the two sub-captions
            // wrap onto a second line inside the same outer cell.
            ss1 = new float[] { 2, 2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(ss1);
            pdfCommon.AddToCell(table2, "数量", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//数量
            pdfCommon.AddToCell(table2, "投标", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table2, "确认", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            // The nested table is placed with a span of 2, so its two sub-columns line up with the
            // two outer columns for bid and confirmed quantity.
            pdfCommon.AddToCell(table1, table2, 1, 2);


            // ss1 and table2 are reused as variables, but each group gets a newly created nested
            // table.
            ss1 = new float[] { 2, 2 };
            table2 = pdfCommon.CreatePDFTable(ss1);
            pdfCommon.AddToCell(table2, "暂估（元）", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//暂估
            pdfCommon.AddToCell(table2, "单价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table2, "合价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table1, table2, 1, 2);

            ss1 = new float[] { 2, 2 };
            table2 = pdfCommon.CreatePDFTable(ss1);
            pdfCommon.AddToCell(table2, "确认（元）", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//确认
            pdfCommon.AddToCell(table2, "单价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table2, "合价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table1, table2, 1, 2);

            ss1 = new float[] { 2, 2 };
            table2 = pdfCommon.CreatePDFTable(ss1);
            pdfCommon.AddToCell(table2, "差额±（元）", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//差额
            pdfCommon.AddToCell(table2, "单价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table2, "合价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table1, table2, 1, 2);

            // The remark caption is the 13th column and closes the single header row.
            pdfCommon.AddToCell(table1, "备注", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//备注
            #endregion


            #region 表格数据
            // The total is summed from the unrounded Hj values and rounded to 2 places only when
            // printed in the sum row.
            decimal fhj = 0;
            // Items keep their order from ListQtxmEx. If none match, only the header and, if
            // enabled, a sum row of 0 are written.
            List<QingBiaoData> qbd = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg).ToList();
            foreach (QingBiaoData qtxm in qbd)
            {
                decimal sl = 0;
                // "Sl" is the only key checked before use. When it is missing, the row still
                // prints with a quantity of 0 and the log lists the keys the row does have.
                if (qtxm.DicData.ContainsKey("Sl"))
                {
                    // An empty string counts as 0. Any other text must parse as a decimal under
                    // the current culture, or Convert.ToDecimal throws.
                    sl = Convert.ToDecimal(qtxm.DicData["Sl"] == "" ? "0" : qtxm.DicData["Sl"]);
                }
                else
                {
                    log.WriteLog("key:sl不存在。" + string.Join(",", qtxm.DicData.Keys));
                }
                // Hj is read without a key check, so each row must carry Hj, as well as Xh, Bh,
                // Mc, Gg, Dw, Dj and Bz. For example, Hj values "12.5", "" and "7.5" give fhj =
                // 20.
                fhj = fhj + Convert.ToDecimal(qtxm.DicData["Hj"] == "" ? "0" : qtxm.DicData["Hj"]);
                pdfCommon.AddToCell(table1, qtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//序号
                pdfCommon.AddToCell(table1, qtxm.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编码
                // The name and the specification share one left-aligned cell, joined by a single
                // space.
                pdfCommon.AddToCell(table1, qtxm.DicData["Mc"] + " " + qtxm.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//名称规格


                pdfCommon.AddToCell(table1, qtxm.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位
                // The quantity cell uses the parsed decimal, passed through MathRound with 6 and
                // then ConvertToJe. A missing or empty "Sl" therefore shows as the formatted 0.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 6).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//投标数量


                // The confirmed quantity stays blank. Only the bid side carries figures.
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//确认数量


                // The unit price and amount go to ConvertToJe as the raw strings from DicData, not
                // the parsed values. An empty Hj is counted as 0 in the total, but its cell shows
                // whatever ConvertToJe makes of "".
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.DicData["Dj"].ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂估单价
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.DicData["Hj"].ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂估合价


                // Both confirmed cells stay blank, keeping the row at 13 cells.
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//确认单价
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//确认合价



                // Both difference cells stay blank as well.
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//差额单价
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//差额合价


                // The remark is the 13th cell of the data row.
                pdfCommon.AddToCell(table1, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//备注

            }
            #endregion
            #region 合计
            // The sum row is written only when IsPrint is true. Otherwise fhj is computed but
            // never shown.
            if (report.ReportTableSum.IsPrint == true)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the first four columns, up to the unit. Three blanks follow for the
                // two quantities and the provisional unit price, then the amount under the
                // provisional total. Five blanks close the row: 4 + 3 + 1 + 5 = 13.
                pdfCommon.AddToCell(table1, "合计", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);//合计
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fhj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
            }
            #endregion

            // The table is added to the section only after all rows are in place.
            pdfCommon.AddInSection(table1, section); //添加表格

            // The section gets a page break after the table, so anything written after this report
            // starts on a new page.
            section.NewPage();

        }


        /// <summary>
        /// Writes the provisional specialty works table for one project. It uses a flat
        /// seven-column layout with only the provisional amount filled. Unlike WriteClzg, it takes
        /// no log and checks no keys.
        /// </summary>
        public static void WriteZygczg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //大标题
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));//标题
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);
            // The header and body fonts come from the report settings, as in WriteClzg. The title
            // font above does too.
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            #region 表格上方文字
            // This label uses an ASCII colon, while the other two methods use the full-width one.
            Phrase text1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk projectname = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text1.Add(projectname);
            section.Add(text1);
            #endregion

            #region 表格头部
            // Seven columns, with every header caption a plain cell in one row. Data and sum rows
            // must also fill 7 cells.
            float[] ss1 = new float[] { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(ss1);
            // The single header row repeats on each page.
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "序号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//序号
            pdfCommon.AddToCell(table1, "工程名称", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//工程名称
            pdfCommon.AddToCell(table1, "工程内容", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//工程内容

            pdfCommon.AddToCell(table1, "暂估金额（元）", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//暂估金额
            pdfCommon.AddToCell(table1, "结算金额（元）", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//结算金额
            pdfCommon.AddToCell(table1, "差额±（元）", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//差额金额

            pdfCommon.AddToCell(table1, "备注", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//备注

            #endregion


            #region 表格数据
            // The total adds the same parsed decimals that are shown in each row.
            decimal fhj = 0;
            // Only items of type Zygczg are listed, in their stored order.
            List<QingBiaoData> qbd = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg).ToList();
            foreach (QingBiaoData qtxm in qbd)
            {

                // Hj is parsed once and reused. The amount cell therefore shows the parsed
                // decimal's text, not the raw string. For example, "" becomes 0, and "1500.50"
                // keeps its two places.
                decimal bchj = Convert.ToDecimal(qtxm.DicData["Hj"] == "" ? "0" : qtxm.DicData["Hj"]);
                fhj = fhj + bchj;
                pdfCommon.AddToCell(table1, qtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//序号
                pdfCommon.AddToCell(table1, qtxm.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//工程名称
                // The works content comes from the "Gznr" key. It, Xh, Mc and Bz are read without
                // checks.
                pdfCommon.AddToCell(table1, qtxm.DicData["Gznr"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//工程内容

                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bchj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂估金额
                // The settlement and difference amounts stay blank.
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//结算金额

                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//差额金额

                // The remark completes the seven cells of the data row.
                pdfCommon.AddToCell(table1, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//备注

            }
            #endregion
            #region 合计
            // The sum row is only written when IsPrint is true.
            if (report.ReportTableSum.IsPrint == true)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the number, name and content columns. The rounded total then sits
                // under the provisional amount, followed by three blanks: 3 + 1 + 3 = 7.
                pdfCommon.AddToCell(table1, "合计", 1, 3, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);//合计

                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fhj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);

            }
            #endregion

            // The table is appended to the section after the optional sum row.
            pdfCommon.AddInSection(table1, section); //添加表格

            // A page break follows the table.
            section.NewPage();

        }


        /// <summary>
        /// Writes the daywork table for one project. Items are grouped by the "Lb" value. Types 1
        /// to 3 print a heading row, one row per child and a subtotal. Type 4 prints a single line.
        /// A grand total sums all subtotals and type-4 amounts.
        /// </summary>
        public static void WriteJrg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region 文件头部
            // The title here always uses a fixed 18 pt bold 宋体 font. The report's title font
            // settings are ignored, and only the title text is taken from them.
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));//标题
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);

            Phrase text1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk projectname = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text1.Add(projectname);
            section.Add(text1);
            #endregion
            #region 表格头部
            // Eight columns: six single header cells plus one nested pair for the two amount
            // captions. Every later row must also fill 8 cells.
            float[] ss1 = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table1 = pdfCommon.CreatePDFTable(ss1);
            // As in the other methods, the nested header still forms one outer row, so one header
            // row repeats per page.
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "编号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//编号
            pdfCommon.AddToCell(table1, "项目名称", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//项目名称
            pdfCommon.AddToCell(table1, "单位", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//单位

            pdfCommon.AddToCell(table1, "暂定数量", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//暂定数量
            pdfCommon.AddToCell(table1, "实际数量", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//实际数量


            pdfCommon.AddToCell(table1, "综合单价(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            ss1 = new float[] { 2, 2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(ss1);

            pdfCommon.AddToCell(table2, "合价（元）", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);//合价
            pdfCommon.AddToCell(table2, "暂定", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            pdfCommon.AddToCell(table2, "实际", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableheader);
            // The nested amount header spans the last two columns, provisional and actual.
            pdfCommon.AddToCell(table1, table2, 1, 2);



            #endregion
            #region 表格内容
            // The grand total gathers each group's child sum and each type-4 amount, unrounded
            // until printed.
            decimal fhj = 0;
            // Only items of type Jrg are listed, in stored order.
            List<QingBiaoData> qbd = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg).ToList();
            foreach (QingBiaoData qtxm in qbd)
            {
                // These subtotals are reset for each item, and each "Lb" branch adds only into its
                // own one. The other two stay 0 for that item.
                decimal lrhj = 0, cjhj = 0, jxhj = 0;
                // "Lb" is compared as text against "1", "2", "3" and "4". An item with any other
                // value adds no rows and nothing to the total.
                if (qtxm.DicData["Lb"].ToString() == "1")
                {
                    // The group heading row has 8 cells. Only the number, name and the item's own
                    // Hj are filled.
                    pdfCommon.AddToCell(table1, qtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                    pdfCommon.AddToCell(table1, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                    // The heading shows the item's stored Hj. The subtotal and grand total instead
                    // use the sum of the children's Hj, so the two figures can differ.
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    // Each child gives one 8-cell row: number, name, unit, quantity, blank actual
                    // quantity, unit price, provisional amount and blank actual amount.
                    foreach (QingBiaoData sqtxm in qtxm.Children)
                    {
                        pdfCommon.AddToCell(table1, sqtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                        pdfCommon.AddToCell(table1, sqtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                        pdfCommon.AddToCell(table1, sqtxm.Dw, 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                        // The child quantity goes through MathRound with 6 and ConvertToJe, as the
                        // bid quantity does in WriteClzg.
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sqtxm.Sl, 6).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                        // For example, children with Hj 100 and 50.5 give lrhj = 150.5.
                        lrhj = lrhj + sqtxm.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    }
                    // The subtotal label spans six columns, so only the two amount columns remain
                    // for the figure and a blank.
                    pdfCommon.AddToCell(table1, "人工小计", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);
                    // The child sum goes into the grand total unrounded. With the example above,
                    // fhj rises by 150.5.
                    fhj += lrhj;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrhj, 2).ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                }
                else if (qtxm.DicData["Lb"].ToString() == "2")
                {
                    // Type "2" repeats the type-1 layout cell for cell, summing children into cjhj
                    // under "材料小计".
                    pdfCommon.AddToCell(table1, qtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                    pdfCommon.AddToCell(table1, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    foreach (QingBiaoData sqtxm in qtxm.Children)
                    {
                        pdfCommon.AddToCell(table1, sqtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                        pdfCommon.AddToCell(table1, sqtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                        pdfCommon.AddToCell(table1, sqtxm.Dw, 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sqtxm.Sl, 6).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                        // Child amounts here add only into cjhj.
                        cjhj = cjhj + sqtxm.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    }
                    pdfCommon.AddToCell(table1, "材料小计", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);
                    // The material subtotal is added to the grand total before it is printed
                    // rounded.
                    fhj += cjhj;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(cjhj, 2).ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                }
                else if (qtxm.DicData["Lb"].ToString() == "3")
                {
                    // Type "3" repeats the same layout, summing children into jxhj under "机械小计".
                    pdfCommon.AddToCell(table1, qtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                    pdfCommon.AddToCell(table1, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    foreach (QingBiaoData sqtxm in qtxm.Children)
                    {
                        pdfCommon.AddToCell(table1, sqtxm.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//编号
                        pdfCommon.AddToCell(table1, sqtxm.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);//项目名称
                        pdfCommon.AddToCell(table1, sqtxm.Dw, 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//单位

                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sqtxm.Sl, 6).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontent);//暂定数量
                        // Child amounts here add only into jxhj.
                        jxhj = jxhj + sqtxm.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际数量


                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//综合单价
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sqtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                        pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                    }
                    pdfCommon.AddToCell(table1, "机械小计", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);
                    // The machinery subtotal joins the grand total the same way as the other two.
                    fhj += jxhj;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxhj, 2).ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                }
                else if (qtxm.DicData["Lb"].ToString() == "4")
                {
                    // Type "4" prints one row with the number and name joined by "、" across six
                    // columns. Unlike the other branches, the name here comes from DicData["Mc"].
                    // Children are not printed.
                    pdfCommon.AddToCell(table1, qtxm.DicData["Xh"] + "、" + qtxm.DicData["Mc"], 1, 6, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontent);
                    // The item's own Hj goes straight into the total. For example, after the 150.5
                    // group, an Hj of 30 makes fhj 180.5.
                    fhj += qtxm.Hj;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//暂定合价
                    pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablecontent);//实际合价
                }
            }
            #endregion
            #region 合计
            // The total row is only written when IsPrint is true.
            if (report.ReportTableSum.IsPrint == true)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "总计" spans six columns. The rounded grand total and a blank fill the two amount
                // columns: 6 + 1 + 1 = 8.
                pdfCommon.AddToCell(table1, "总计", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);//合计

                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fhj, 2).ToString()), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
                pdfCommon.AddToCell(table1, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tablesum);
            }
            #endregion
            // The table is added to the section after all group and total rows.
            pdfCommon.AddInSection(table1, section); //添加表格

            // A page break after the table ends this report's section.
            section.NewPage();

        }
    }
}
