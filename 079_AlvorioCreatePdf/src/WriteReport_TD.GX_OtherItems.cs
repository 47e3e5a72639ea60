/*
 * Builds four report tables for one project with iTextSharp, each through the same sequence of
 * pdfCommon calls: break the page, create a section under the given chapter, add the centered
 * title and the project-name line, build a PdfPTable with one repeating header row, append body
 * cells, optionally append total rows when report.ReportTableSum.IsPrint is set, then add the
 * table to the section and break the page. Three methods group their rows by walking every child
 * of every gc.ListJjcx entry and pulling matching gc.ListQtxm items by QfID, each keeping only
 * certain Xmlb codes. The material method reads gc.ListRcjhzMx instead, or gc.ListQtxmEx when that
 * list is empty. Cells fill the table left to right, so within each row the column spans must add
 * up to the widths array length or every later cell shifts into the wrong column.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {

        /// <summary>
        /// 写其他项目
        /// </summary>
        /// <param name="gc">工程信息</param>
        /// <param name="chap">根章节</param>
        public static void WriteQtxm_GX_ZB(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The method opens with pdfCommon.NewPage(1) and ends with section1.NewPage(), so this
            // table is bracketed by page breaks.
            pdfCommon.NewPage(1);
            //节坐标
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region  表名
            // The title text and its font, size, style and color all come from report.ReportTitle,
            // and the title is centered above the table.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section1.Add(title);
            #endregion

            Font fTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point 宋体 black font rather than the report's
            // font settings, built as a label Phrase followed by a Chunk holding gc.Mc.
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk mc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(mc);
            section1.Add(gcmc);

            // Relative widths over 9 parts, so the name column gets 4/9, about 44% of the table
            // width, and the number column about 11%.
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iText repeat the first row on each page the table spans, so the
            // next four cells must be exactly that header row.
            pdfPTable.HeaderRows = 1;

            #region 表头
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "金额(元)", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fTableHeader);
            #endregion

            #region 表内容
            // Every child of every gc.ListJjcx entry becomes a group, and each group first writes
            // a heading row of an empty number cell plus one cell spanning 3 columns (1 + 3 = 4).
            // The heading row is written even when no item matches it.
            foreach (QingBiaoData dwgcx in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in dwgcx.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 3, 0, 5, fTableContent);
                    // Items join a group when their QfID text equals the group's Fydm by plain
                    // string equality, which is case-sensitive. An item whose QfID matches no
                    // group is never printed, and a Fydm that appears under two groups prints its
                    // items under both.
                    foreach (QingBiaoData dxmx in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Array.IndexOf returns -1 when Xmlb is not in the array, so this is a
                        // membership test. Codes 1, 3, 4, 5, 7, 9 and 0 land here, while
                        // WriteZlje_GX takes 2 and WriteZygczg_GX takes 6; a null Xmlb matches
                        // none of them.
                        if (Array.IndexOf(new string[] { "1", "3", "4", "5", "7", "9", "0" }, dxmx.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfPTable, dxmx.Xh, 1, 1, 1, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.Mc, 1, 1, 0, 5, fTableContent);
                            // The decimal Hj is turned into text with the current culture before
                            // WriteCommon.ConvertToJe formats it for the amount column.
                            pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(dxmx.Hj.ToString()), 1, 1, 2, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.DicData["Bz"], 1, 1, 0, 5, fTableContent);
                        }
                    }
                }
            }
            #region 合计
            // The total row spans 2 + 1 + 1 = 4 columns, and both cells after the label are
            // written empty, so no sum is printed here.
            if (report.ReportTableSum.IsPrint)
            {
                Font f = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(pdfPTable, "合计", 1, 2, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
            }
            #endregion
            #endregion
            // The table is placed in the section only after every row has been appended.
            pdfCommon.AddInSection(pdfPTable, section1);section1.NewPage();
        }

        /// <summary>
        /// 写暂列金额
        /// </summary>
        /// <param name="gc">工程信息</param>
        /// <param name="chap">根章节</param>
        public static void WriteZlje_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            //节坐标
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region  表名
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section1.Add(title);
            #endregion

            Font fTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk mc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(mc);
            section1.Add(gcmc);

            // Five columns over 11 relative parts, with the name column taking 4/11.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
            pdfPTable.HeaderRows = 1;
            #region 表头
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "计量单位", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "暂定金额(元)", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fTableHeader);
            #endregion

            #region  
            // ghj starts at 0 and is printed, rounded to two places, in the total row, so a
            // project with no counted items shows the formatted zero.
            decimal ghj = 0;
            foreach (QingBiaoData dwgcx in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in dwgcx.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                    // Here the heading cell spans 4 columns so that, with the empty number cell,
                    // the row covers all 5 columns.
                    pdfCommon.AddToCell(pdfPTable, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 4, 1, 5, fTableContent);
                    foreach (QingBiaoData dxmx in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only Xmlb "2" items are printed in this table.
                        if (Array.IndexOf(new string[] { "2" }, dxmx.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfPTable, dxmx.Xh, 1, 1, 1, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.Mc, 1, 1, 0, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.Dw, 1, 1, 0, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(dxmx.Hj.ToString()), 1, 1, 2, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.DicData["Bz"], 1, 1, 0, 5, fTableContent);
                        }
                        if (dxmx.Xmlb == "1")
                        {
                            ghj += dxmx.Hj;
                        }
                    }
                }
            }
            #endregion

            #region 合计
            if (report.ReportTableSum.IsPrint)
            {
                Font f = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                // The total row is 3 + 1 + 1 = 5 columns, which places the rounded ghj under
                // 暂定金额(元).
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 3, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(ghj,2).ToString()), 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
            }
            #endregion

            pdfCommon.AddInSection(pdfPTable, section1); section1.NewPage();
        }

        /// <summary>
        /// 材料暂估
        /// </summary>
        /// <param name="gc">工程信息</param>
        /// <param name="chap">根章节</param>
        public static void WriteClzg_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //增加判断是否有材料明细数据，如果没有按照工程设备暂估协议来
            pdfCommon.NewPage(1);
            //节坐标
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region  表名
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section1.Add(title);
            #endregion

            Font fTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk mc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(mc);
            section1.Add(gcmc);

            // Twelve columns: the number column, a wide name column and ten columns of 2 parts
            // each, 26 parts in total.
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
            pdfPTable.HeaderRows = 1;

            #region 表头
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "计量单位", 1, 1, 1, 5, fTableHeader);

            // Each two-column sub-table holds a two-level header: its caption spans both
            // sub-columns, then two sub-captions fill its second row. The whole sub-table goes
            // into one outer cell spanning 2 columns, so the header covers 3 + 4 × 2 + 1 = 12
            // columns while still being one outer row for HeaderRows.
            widths = new float[] { 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTableView = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(pdfPTableView, "数量", 1, 2, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "暂估", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "确认", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, pdfPTableView, 1, 2);

            widths = new float[] { 2f, 2f };
            pdfPTableView = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(pdfPTableView, "暂估（元）", 1, 2, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "单价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "合价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, pdfPTableView, 1, 2);

            widths = new float[] { 2f, 2f };
            pdfPTableView = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(pdfPTableView, "确认（元）", 1, 2, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "单价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "合价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, pdfPTableView, 1, 2);

            widths = new float[] { 2f, 2f };
            pdfPTableView = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(pdfPTableView, "差额±（元）", 1, 2, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "单价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTableView, "合价", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, pdfPTableView, 1, 2);


            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fTableHeader);
            #endregion
            // xh numbers the printed rows, hj totals the provisional amounts, gyfhj totals the
            // rows marked Gyf = "1", and esff holds the remark text for the current row.
            int xh = 1; decimal hj = 0, gyfhj = 0; string esff = "";
            #region 表内容
            // The detail list decides the source outright. If it has any rows, gc.ListQtxmEx is
            // not read, even when no row passes the Zgclbz test, and the body then stays empty.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData clmx in gc.ListRcjhzMx)
                {
                    // The flag is compared as the exact text "true", so a value such as "True"
                    // does not select the row.
                    if (clmx.DicData["Zgclbz"] == "true")
                    {
                        // esff is reset on every row so the 甲供材 remark of an earlier row does not
                        // carry into this one.
                        esff = "";
                        if (clmx.DicData["Gyf"] == "1")
                        {
                            gyfhj += clmx.Hj;
                            esff = "甲供材";
                        }
                        // An empty Hj string is read as 0 because Convert.ToDecimal rejects an
                        // empty string; for example, Hj values "120.5", "" and "30" add 150.5 to
                        // hj. Text that is not a number still throws.
                        hj += Convert.ToDecimal(clmx.DicData["Hj"] == "" ? "0" : clmx.DicData["Hj"]);
                        // The post-increment prints the current value before raising it, so rows
                        // are numbered 1, 2, 3 with no gaps for rows the filter skipped.
                        pdfCommon.AddToCell(pdfPTable, (xh++).ToString(), 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, clmx.DicData["Mc"] + " " + clmx.DicData["Gg"], 1, 1, 0, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, clmx.DicData["Dw"], 1, 1, 1, 5, fTableContent);
                        // The quantity goes under 暂估 rounded to 3 places, and the 确认 quantity cell
                        // right after it stays empty, as do the four confirmed and difference
                        // cells before the remark. That gives 4 + 1 + 2 + 4 + 1 = 12 cells.
                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(clmx.Sl, 3).ToString()), 1, 1, 2, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(clmx.DicData["Dj"].ToString()), 1, 1, 2, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(clmx.DicData["Hj"].ToString()), 1, 1, 2, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                        pdfCommon.AddToCell(pdfPTable, esff, 1, 1, 0, 5, fTableContent);
                    }
                }
            }
            else
            {
                // The fallback takes only ListQtxmEx entries whose DataType is Clzg and fills all
                // twelve cells from their DicData values.
                foreach (QingBiaoData mx in gc.ListQtxmEx.Where(v => v.DataType == EnumDataType.Clzg))
                {
                    // Only the provisional total Zghj feeds hj, with an empty string counted as 0.
                    // gyfhj is not changed in this branch, so its total row prints a rounded zero.
                    hj += Convert.ToDecimal(mx.DicData["Zghj"] == "" ? "0" : mx.DicData["Zghj"]);
                    pdfCommon.AddToCell(pdfPTable, (xh++).ToString(), 1, 1, 1, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, mx.DicData["Mc"] + " " + mx.DicData["Gg"], 1, 1, 0, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, mx.DicData["Dw"], 1, 1, 1, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Zgsl"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Qrsl"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Dj"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Zghj"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Qrdj"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Qrhj"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Djce"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(mx.DicData["Hjce"]), 1, 1, 2, 5, fTableContent);
                    pdfCommon.AddToCell(pdfPTable, mx.DicData["Bz"], 1, 1, 0, 5, fTableContent);
                }
            }
            #endregion

            #region 合计
            // Both total rows use the same layout. A label spanning 6 columns puts the amount in
            // column 7, the 暂估 合价 column, and five empty cells fill columns 8 to 12.
            if (report.ReportTableSum.IsPrint)
            {
                Font f = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(pdfPTable, "合计", 1, 6, 1, 5, f);//合计
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()), 1, 1, 2, 5, f);//暂估金额
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                // This second row carries gyfhj, the sum of Hj over detail rows marked Gyf = "1",
                // rounded to two places.
                pdfCommon.AddToCell(pdfPTable, "其中：甲供材", 1, 6, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(gyfhj,2).ToString()), 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, f);
            }
            #endregion
            pdfCommon.AddInSection(pdfPTable, section1); section1.NewPage();

        }

        /// <summary>
        /// 专业工程暂估价
        /// </summary>
        /// <param name="gc">工程信息</param>
        /// <param name="chap">根章节</param>
        public static void WriteZygczg_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region  表名
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section1.Add(title);
            #endregion
            Font fTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk mc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(mc);
            section1.Add(gcmc);
            // Six columns over 13 relative parts.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
            pdfPTable.HeaderRows = 1;

            #region 表头
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "工程名称", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "工程内容", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "暂列金额(元)", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "结算金额(元)", 1, 1, 1, 5, fTableHeader);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fTableHeader);
            #endregion

            #region 
            decimal ghj = 0;
            foreach (QingBiaoData dwgcx in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in dwgcx.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, fTableContent);
                    // The group heading spans 5 columns so that, with the empty number cell, it
                    // fills the 6-column row.
                    pdfCommon.AddToCell(pdfPTable, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 5, 1, 5, fTableContent);
                    foreach (QingBiaoData dxmx in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only Xmlb "6" items are printed in this table.
                        if (Array.IndexOf(new string[] { "6" }, dxmx.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfPTable, dxmx.Xh, 1, 1, 1, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.Mc, 1, 1, 0, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.DicData["Bz"], 1, 1, 0, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(dxmx.Hj.ToString()), 1, 1, 2, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fTableContent);
                            pdfCommon.AddToCell(pdfPTable, dxmx.DicData["Bz"], 1, 1, 0, 5, fTableContent);
                        }
                        if (dxmx.Xmlb == "5")
                        {
                            ghj += dxmx.Hj;
                        }
                    }
                }
            }
            #endregion

            #region 合计
            if (report.ReportTableSum.IsPrint)
            {
                Font f = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // This total row is six single cells: the label goes in the second column and the
                // rounded ghj goes in the fourth column, under 暂列金额(元).
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 1, 1, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(ghj,2).ToString()), 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, f);

            }
            #endregion

            // As in the other methods, the finished table is added to the section before the
            // closing page break.
            pdfCommon.AddInSection(pdfPTable, section1); section1.NewPage();

        }
    }

}
