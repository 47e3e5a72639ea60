/*
 * Builds pages of a construction cost PDF report with iTextSharp, using PdfCommon for pages, fonts
 * and cells and WriteCommon for number parsing, rounding and formatting. The two table methods
 * follow the same path. They open a new page and a section under the chapter they are given, then
 * add a centred title and a project name line. They fill a PdfPTable cell by cell from
 * QingBiaoData records, whose values are read as strings from DicData, optionally add a sum row,
 * and finally place the table in the section and start a new page. The cover method creates and
 * adds its own chapter and draws text at fixed page coordinates. The material-detail helper writes
 * only into a table owned by its caller.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// 材料费明细
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        static void InsertClfMx_LN(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only records whose Zyclbz is exactly the string "true" get detail rows. Any other
            // value leaves the material out, and its amount is then never added to zjzHj below.
            List<QingBiaoData> listRcj = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            // The label cell is given this count so it covers the heading row, one row per listed
            // material, and the two summary rows. With 4 materials it covers 7 rows, so the count
            // must change if rows are added or removed here.
            int index = listRcj.Count + 3;//材料费数量
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", index, 1, 1, 5, tableFont);
            // Every row after the label adds column counts totalling 14 (7+1+1+1+2+1+1), which
            // with the label makes the 15 used by the closing blank cell. PdfPTable places cells
            // left to right, so a row with a different total shifts every later cell.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            string mc = "";
            string dw = "";
            decimal dj = 0;
            decimal zjzHj = 0;
            decimal zgjHj = 0;
            QingBiaoData Hbzgcl = null;
            foreach (QingBiaoData rcj in listRcj)
            {
                // Name, unit and unit price come from the project's resource summary, matched by
                // comparing its RcjId as text with this record's RcjId string. Quantity and total
                // still come from the bill item's own record. If several entries match, the first
                // one is used.
                Hbzgcl = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (Hbzgcl != null)
                {
                    // Name and specification are joined with no separator.
                    mc = Hbzgcl.DicData["Mc"] + Hbzgcl.DicData["Gg"];
                    dw = Hbzgcl.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(Hbzgcl.DicData["Dj"]);
                    pdfCommon.AddToCell(table, mc, 1, 7, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, dw, 1, 1, TEXTALIGN_MODE.CellCenter, 5, tableFont);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                    // Only the exact string "false" counts as a non-provisional material, and
                    // every other Zgjbz value goes to the provisional branch. Each branch writes
                    // amounts into one pair of price columns and blanks into the other, always
                    // four cells, so the row keeps its width.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        // Sum of the listed non-provisional totals, which is subtracted below to
                        // get the other-material line.
                        zjzHj += WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]), 2).ToString()), 1, 2, TEXTALIGN_MODE.CellRight, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    }
                    else
                    {
                        // Sum of the listed provisional totals, which is subtracted below from the
                        // provisional figure.
                        zgjHj += WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                        pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]), 2).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                    }
                }
                else
                {
                    // When no summary entry matches, seven blank cells fill the same 14 columns so
                    // later rows stay aligned. This material adds nothing to either running sum.
                    pdfCommon.AddToCell(table, "", 1, 7, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                }
            }
            decimal clfTotal = 0;
            decimal zgjTotal = 0;
            decimal zgjSl = 0;
            decimal cllyz = 0;
            decimal jsbz = 0;
            // These three totals come from the bill item itself, not from the listed materials.
            clfTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            zgjTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            zgjSl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            // Dividing a decimal by zero would throw DivideByZeroException, so a zero quantity
            // sets the provisional figure to 0 instead.
            if (zgjSl != 0)
                zgjTotal /= zgjSl;
            else
                zgjTotal = 0;
            // Example: Clf 100, Zgj 40 and Sl 2 give zgjTotal 20 and cllyz 80. With listed
            // non-provisional totals of 50, jsbz is 30. If the listed provisional totals are 15,
            // the provisional column below shows 5.
            cllyz = clfTotal - zgjTotal;
            jsbz = cllyz - zjzHj;
            // Other-material row: a 9-wide caption, then "--", the 2-wide amount, "--" and the
            // provisional remainder, again 14 columns.
            pdfCommon.AddToCell(table, "其它材料费", 1, 9, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jsbz, 2).ToString()), 1, 2, TEXTALIGN_MODE.CellRight, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjTotal - zgjHj, 2).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
            // The subtotal row shows cllyz and zgjTotal, not sums of the printed rows.
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cllyz, 2).ToString()), 1, 2, TEXTALIGN_MODE.CellRight, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, TEXTALIGN_MODE.CellCenter, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjTotal, 2).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
            // A borderless 15-wide blank cell adds spacing after the block.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }
        public static void WriteCsxm1_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The title, project line and table all go into this section. The table is only
            // attached at the end by AddInSection, after every row has been added.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //添加表格标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER; //居中
            sect.Add(title);

            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project line is the name followed by its code in parentheses, in a fixed 9-point
            // font independent of the report settings.
            Phrase gcmcRow = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkcontrol = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmcRow.Add(chunkcontrol);
            sect.Add(gcmcRow);

            // Nine columns. Each row below adds nine single-width cells except the sum row, whose
            // label spans five.
            float[] widths = new float[] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table breaks
            // across.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableFont);
            // hjAll sums only measure-item rows. Group amounts are shown but not added.
            decimal hj = 0;
            decimal hjAll = 0;
            // Sequence numbers run continuously across groups and ungrouped items.
            int index = 1;
            int iMaxLevel = -1;

            // When any group record exists, the level of the first group becomes the only level at
            // which plain measure items are printed. Otherwise iMaxLevel stays -1 and no item is
            // filtered.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.GCLB))
                iMaxLevel = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.GCLB).Level;
            foreach (QingBiaoData obj in gc.ListCsxm)
            {
                // A group row leaves the number and code columns blank and shows the name and the
                // group amount rounded to 4 places, then lists the group's children as numbered
                // rows.
                if (obj.DataType == EnumDataType.GCLB)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, obj.DicData["Mc"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    hj = WriteCommon.ConvertToDecimal(obj.DicData["Hj"]);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    foreach (QingBiaoData csxm in obj.Children)
                    {
                        pdfCommon.AddToCell(table, (index++).ToString(), 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, csxm.DicData["Bh"], 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, csxm.DicData["Mc"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                        pdfCommon.AddToCell(table, csxm.DicData["Jsjc"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                        decimal fl = WriteCommon.ConvertToDecimal(csxm.DicData["Fl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                        // Each child's amount goes into hjAll.
                        hj = WriteCommon.ConvertToDecimal(csxm.DicData["Hj"]);
                        hjAll += hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    }
                }
                else if (obj.DataType == EnumDataType.CSXM)
                {
                    // Measure items at a different level from the first group are skipped when
                    // groups exist. Records of any other DataType are ignored entirely.
                    if (iMaxLevel != -1 && obj.Level != iMaxLevel)
                        continue;
                    pdfCommon.AddToCell(table, (index++).ToString(), 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, obj.DicData["Bh"], 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, obj.DicData["Mc"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    pdfCommon.AddToCell(table, obj.DicData["Jsjc"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, tableFont);
                    decimal fl = WriteCommon.ConvertToDecimal(obj.DicData["Fl"]);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                    hj = WriteCommon.ConvertToDecimal(obj.DicData["Hj"]);
                    hjAll += hj;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                }
            }
            // The sum row appears only when the report enables it. It uses a 5-wide caption, the
            // total, and three blanks to reach nine columns.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjAll, 4).ToString()), 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
            }
            pdfCommon.AddInSection(table, sect);
            // Ends the section's page so the next report starts fresh.
            sect.NewPage();
        }
        //造价封面
        public static void WriteFy_ZB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //首页打印
            pdfCommon.NewPage(1);
            // Unlike the table methods, this cover page makes its own chapter and adds it to the
            // document straight away.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            //直接内容填写
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Text is drawn on the writer's direct content at absolute coordinates in points from
            // the bottom-left corner. Every ShowTextAligned call must sit between this BeginText
            // and the EndText at the end.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            //工程名称
            string sGCMC = xm.Xmxx.Mc;
            // y counts the extra height taken by wrapped name lines and is used to push the title
            // and long signature values down.
            int iWordPerLine = 18;
            int y = 0;
            // Number of 18-character lines, rounded up. A 40-character name gives 40 % 18 = 4, so
            // 3 lines of 18, 18 and 4 characters. An empty name gives 0 lines, so nothing is drawn
            // and y stays 0.
            int iLineCountmc = sGCMC.Length % iWordPerLine == 0 ? sGCMC.Length / iWordPerLine : sGCMC.Length / iWordPerLine + 1;
            // The underline is 36 underscores, twice the characters per line.
            string gcStr = "".PadLeft(iWordPerLine * 2, '_');
            for (int iLine = 0; iLine < iLineCountmc; iLine++)
            {
                string strLine = "";
                if (iLine == iLineCountmc - 1)
                {
                    // The last line takes the remainder, or a full 18 characters when the length
                    // divides evenly, so Substring stays within the string.
                    strLine = sGCMC.Substring(iLine * iWordPerLine, sGCMC.Length % iWordPerLine != 0 ? sGCMC.Length % iWordPerLine : iWordPerLine);
                    // Only the last line's underline is indented and suffixed, because gcStr
                    // changes just before that line is drawn.
                    gcStr = "    " + gcStr + "工程";
                }
                else
                {
                    strLine = sGCMC.Substring(iLine * iWordPerLine, iWordPerLine);
                    // Each line before the last adds 30 to y, so the 40-character example ends
                    // with y = 60.
                    y += 30;
                }
                // Lines are 50 points apart, horizontally centred 18 points right of page centre.
                // Each underline sits 2 points below its text.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strLine, pdfCommon.document.PageSize.Width / 2 + 18, 762 - iLine * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, gcStr, pdfCommon.document.PageSize.Width / 2 + 18, 760 - iLine * 50, 0);
            }
            //打印类型
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title moves down by y: 580 for a single-line name and 520 in the 40-character
            // example.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - y, 0);
            //公共使用
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            // sGCMC is reused for each signature value read from Ztbxx. Each value is drawn 2
            // points above its printed underline label.
            sGCMC = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 128, 422, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - y, 0);
            }
            sGCMC = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 420, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 394, 422, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 442 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 390, 422 - y, 0);
            }
            sGCMC = xm.Ztbxx.DicData["ZbrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 124, 302, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 382 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 124, 362 - y, 0);
            }
            sGCMC = xm.Ztbxx.DicData["ZxrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 398, 302, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 382 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 398, 362 - y, 0);
            }
            sGCMC = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 130, 182, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - y, 0);
            }
            sGCMC = xm.Ztbxx.DicData["Fhr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180, 0);
            if (sGCMC.Length <= 10)
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC, pdfCommon.document.PageSize.Left + 398, 182, 0);
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sGCMC.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - y, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 70 - 28, 90, 0);
            // An empty date prints as an empty string. Otherwise Convert.ToDateTime parses it,
            // throwing FormatException for text it cannot read, and it is reformatted as year,
            // month and day with Chinese unit characters.
            string strTime = xm.Ztbxx.DicData["BzTime"];
            if (strTime != "")
            {
                DateTime date = Convert.ToDateTime(strTime);
                strTime = date.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, strTime, pdfCommon.document.PageSize.Left + 142, 90, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90, 0);
            strTime = xm.Ztbxx.DicData["FhTime"];
            if (strTime != "")
            {
                strTime = Convert.ToDateTime(strTime).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, strTime, pdfCommon.document.PageSize.Left + 415, 90, 0);

            // The stamp and signature captions use a smaller 10-point font and sit just below
            // their fields.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);//单位盖章
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 410, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 290, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 290, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 136 + 2, 170, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 408 + 2, 170, 0);

            // Closes the text block opened by BeginText.
            cb.EndText();
        }
        public static void WriteCbrclCe_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // Same page, section, title and project-line setup as the measure-item table, with
            // separate header and content fonts.
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //添加表格标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER; //居中
            sect.Add(title);
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase gcmcRow = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkcontrol = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmcRow.Add(chunkcontrol);
            sect.Add(gcmcRow);
            // Nine columns, with the name column four times as wide as the number column.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "风险系数(%)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "基准单价\n(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "投标单价\n(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "发承包人确认单价(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);
            QingBiaoData csxm = null;
            // Only JCQT_XM_MX records from ListQtxmEx become rows, in list order. The sequence
            // number comes from the record's Xh, not from a counter.
            List<QingBiaoData> listqtxmEx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JCQT_XM_MX).ToList();
            for (int i = 0; i < listqtxmEx.Count; i++)
            {
                csxm = listqtxmEx[i];
                pdfCommon.AddToCell(table, csxm.DicData["Xh"], 1, 1, TEXTALIGN_MODE.CellCenter, 5, contentFont);
                // Name and specification are joined with a single space.
                pdfCommon.AddToCell(table, csxm.DicData["Mc"] + " " + csxm.DicData["Gg"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
                pdfCommon.AddToCell(table, csxm.DicData["Dw"], 1, 1, TEXTALIGN_MODE.CellCenter, 5, contentFont);
                // The quantity is parsed, rounded to 6 places and then formatted. The three price
                // fields that follow are passed to ConvertToJe as raw strings, without parsing or
                // rounding.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]), 6).ToString()), 1, 1, TEXTALIGN_MODE.CellRight, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(csxm.DicData["Fxxs"]), 1, 1, TEXTALIGN_MODE.CellRight, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(csxm.DicData["JzDj"]), 1, 1, TEXTALIGN_MODE.CellRight, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(csxm.DicData["TbDj"]), 1, 1, TEXTALIGN_MODE.CellRight, 5, contentFont);
                // The confirmed-price column is always left blank.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, csxm.DicData["Bz"], 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
            }
            // The sum row has only a 4-wide caption and five blank cells to fill nine columns. No
            // total is computed for this table.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, TEXTALIGN_MODE.CellLeft, 5, contentFont);
            }
            // The table is attached only after all rows exist, then the page is ended.
            pdfCommon.AddInSection(table, sect);
            sect.NewPage();
        }
    }
}
