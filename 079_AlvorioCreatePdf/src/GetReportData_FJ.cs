/*
 * Lays out two kinds of pages for a bid report PDF with iTextSharp: a cover page drawn as
 * absolutely positioned text on the writer's direct content, and a unit-price analysis section
 * with one 12-column table per bill item. On the cover, writeMultirow splits long field values
 * into fixed-length chunks and stacks them above each underlined label. WriteZhdj_QH adds the
 * section and, for each item, calls InsertXM, InsertDeBt, InsertDeData and InsertClfMx in that
 * order. All four append cells to the same table, so each must add exactly enough column span to
 * finish whole 12-column rows. Model values come from string dictionaries and are parsed, rounded
 * and formatted through WriteCommon helpers.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation()]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Caller must have set a font and opened a text block with BeginText, because each chunk
        /// is drawn with ShowTextAligned. Chunks are laid out bottom-up, so the last chunk sits
        /// just above the baseline y and earlier chunks rise by lineheight each.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Number of chunks is the length divided by num, rounded up; a 60-character value with
            // num 28 gives 3 chunks of 28, 28 and 4 characters, and an empty string gives 0 chunks
            // and draws nothing.
            int totallen = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < totallen; i++)
            {
                string temp = "";
                // The last chunk takes the remainder, or a full num characters when the length
                // divides evenly, so Substring never runs past the end.
                if (i == totallen - 1)
                {
                    temp = strTemp.Substring(i * num, strTemp.Length % num == 0 ? num : strTemp.Length % num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                // Chunk i is raised by (totallen - i - 1) lines; with 3 chunks and lineheight 14
                // they land at y+30, y+16 and y+2, so the text reads top to bottom and ends just
                // above the underline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + lineheight * (totallen - i - 1), 0);
            }
        }

        /// <summary>
        /// 渠河封面
        /// </summary>
        public static void WriteFy_TB_QH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //新加一页
            pdfCommon.NewPage();
            //新加段落，设定段落标题
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            // The chapter is added before any direct-content drawing, so the cover has its outline
            // entry on the new page.
            pdfCommon.document.Add(chap);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();

            // The y coordinates count up from the bottom of the page; each field below steps y
            // down from 760, giving label rows at 665, 560, 530, 500, 395, 290, 185 and 105.
            int num = 25;
            float y = 760;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, y, 0);

            // Each field follows one pattern: reset the font to 15, since the previous field may
            // have switched to 10, draw the label and underline at x 35, then wrap the value
            // starting at x 125.
            string temp = xm.Ztbxx.DicData["Zbr"];

            int totallineheight = 14;
            y = y - 95;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: __________________________________________________________", 35, y, 0);
            num = 28;
            // Values longer than 150 characters switch to a 10-point font with 40 characters per
            // line and 10-point line spacing so more text fits above the underline.
            if (temp.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                num = 40;
                totallineheight = 10;
            }
            writeMultirow(cb, temp, num, 125, y, totallineheight);

            temp = xm.Xmxx.Mc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 35, y, 0);
            num = 28;
            if (temp.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                num = 40;
                totallineheight = 10;
            }
            writeMultirow(cb, temp, num, 125, y, totallineheight);

            temp = xm.Ztbxx.DicData["Zzj"];
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 30;
            // The lower-case total price is written on one line with no wrapping, 2 points above
            // the underline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", pdfCommon.document.PageSize.Left + 35, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 225, y + 2, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ____________________________________________________", pdfCommon.document.PageSize.Left + 35, y, 0);
            // Convert.ToDecimal throws if the stored total is not numeric; the text returned by
            // MoneyChange is wrapped at 28 characters per line from x 225.
            temp = WriteCommon.MoneyChange(Convert.ToDecimal(temp));
            writeMultirow(cb, temp, 28, pdfCommon.document.PageSize.Left + 225, y, totallineheight);


            temp = xm.Ztbxx.DicData["Tbr"];
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 35, y, 0);
            num = 28;
            if (temp.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                num = 40;
                totallineheight = 10;
            }
            writeMultirow(cb, temp, num, 125, y, totallineheight);

            temp = xm.Ztbxx.DicData["TbrDb"];
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 35, y + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 35, y, 0);
            num = 28;
            if (temp.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                num = 40;
                totallineheight = 10;
            }
            writeMultirow(cb, temp, num, 125, y, totallineheight);

            // The compiler field is given an empty value, so writeMultirow draws no chunks and
            // only the label and underline appear.
            temp = "";
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            totallineheight = 14;
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 35, y, 0);
            num = 28;
            if (temp.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                num = 40;
                totallineheight = 10;
            }
            writeMultirow(cb, temp, num, 125, y, totallineheight);

            //编制时间
            totallineheight = 14;
            y = y - 80;
            temp = "";
            if (temp != "")
            {
                temp = Convert.ToDateTime(temp).ToString("yyyy年MM月dd日");
            }
            // The time row uses whatever font size was last set: 15, or 10 if the compiler field
            // took the long-value branch.
            string sDateTitle = "时       间:  " + temp;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sDateTitle, 35, y, 0);

            //落款 盖章
            y = 382;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, y, 0);
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, y, 0);
            y = y - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 35, y, 0);
            // Closes the text block opened by BeginText; every ShowTextAligned call on the cover
            // must come before this.
            cb.EndText();
        }

        /// <summary>
        /// 渠河章单价
        /// </summary>
        public static void WriteZhdj_QH(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            //设定段落并添加到根录下
            pdfCommon.NewPage();
            // Adds a level-1 section under the given chapter, so this method needs the chapter
            // that the report's chapter-creating code has already built.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pra = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pra.Alignment = Element.ALIGN_CENTER;
            sec.Add(pra);
            Paragraph praGc = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            praGc.Alignment = Element.ALIGN_LEFT;
            sec.Add(praGc);

            // Twelve equal columns; every helper below fills rows whose column spans add up to 12.
            float[] widths = new float[12] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable table = null;
            iTextSharp.text.Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Only bill-item rows from the sub-item list are rendered, each in a fresh table, so
            // one item's rows never share a table with another's.
            foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                //创建表格
                table = pdfCommon.CreatePDFTable(widths);
                //创建项目表头--项目编码、项目名称、计量单位、工程量
                InsertXM(pdfCommon, table, fbfxQd, fontHeader);
                //插入清单综合单价组成明细
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, PdfPCell.ALIGN_CENTER, 5, fontContent);
                InsertDeBt(pdfCommon, table, fontContent);
                InsertDeData(pdfCommon, table, fbfxQd, fontContent, DQInfo);
                InsertClfMx(gc, pdfCommon, table, fbfxQd, fontContent);
                pdfCommon.AddInSection(table, sec);
            }

            foreach (QingBiaoData fbfxQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                // Measure items whose Hj is zero get no table.
                if (fbfxQd.Hj != 0)
                {//施工措施项目
                    //创建表格
                    table = pdfCommon.CreatePDFTable(widths);
                    //创建项目表头--项目编码、项目名称、计量单位、工程量
                    InsertXM(pdfCommon, table, fbfxQd, fontHeader);
                    //插入清单综合单价组成明细
                    pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, PdfPCell.ALIGN_CENTER, 5, fontContent);
                    InsertDeBt(pdfCommon, table, fontContent);
                    InsertDeData(pdfCommon, table, fbfxQd, fontContent, DQInfo);

                    GetReportData_FJ.InsertClfMx(gc, pdfCommon, table, fbfxQd, fontContent);
                    pdfCommon.AddInSection(table, sec);
                }
            }
            // Ends the section with a page break so following content starts on a new page.
            sec.NewPage();
        }

        /// <summary>
        /// Header row of eight cells with column spans 2, 2, 2, 2, 1, 1, 1, 1, which total one full
        /// 12-column row.
        /// </summary>
        private static void InsertXM(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            // The item quantity is formatted through ConvertToJe like money values.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Sl"]), 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
        }

        /// <summary>
        /// Four single-column headings followed by two nested 4-column tables, each placed in a
        /// cell spanning 4 columns, fill the 12 columns. Each nested table has a title row spanning
        /// its 4 columns over the four cost headings.
        /// </summary>
        private static void InsertDeBt(PdfCommon pdfCommon, PdfPTable table, iTextSharp.text.Font tableFont)
        {
            pdfCommon.AddToCell(table, "定额编号", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            float[] widthsD = new float[] { 1f, 1f, 1f, 1f };
            PdfPTable tableBtJe = pdfCommon.CreatePDFTable(widthsD);
            pdfCommon.AddToCell(tableBtJe, "单价", 1, 4, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtJe, "人工费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtJe, "材料费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtJe, "机械费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtJe, "管理费和利润", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, tableBtJe, 1, 4);
            PdfPTable tableBtHj = pdfCommon.CreatePDFTable(widthsD);
            pdfCommon.AddToCell(tableBtHj, "合价", 1, 4, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtHj, "人工费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtHj, "材料费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtHj, "机械费", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(tableBtHj, "管理费和利润", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, tableBtHj, 1, 4);
        }

        /// <summary>
        /// Writes one 12-cell row per quota child: four descriptive cells, four unit costs and four
        /// totals. After that it adds three summary rows built from the item's own values.
        /// </summary>
        private static void InsertDeData(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont, string DQInfo)
        {
            foreach (QingBiaoData fbfxDe in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, fbfxDe.DicData["Bh"], 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
                pdfCommon.AddToCell(table, fbfxDe.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, tableFont);
                pdfCommon.AddToCell(table, fbfxDe.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
                // Sl_Qd is the multiplier for the total cells and is shown rounded to 3 decimals,
                // while money cells are rounded to 2.
                decimal clNum = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Sl_Qd"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clNum, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                decimal rgjf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Rgf"]);
                decimal clf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Clf"]);
                decimal jxf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Jxf"]);
                decimal glf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Glf"]);
                decimal lrf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Lr"]);
                decimal sbcbf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Sbf"]);
                decimal zccbf = WriteCommon.ConvertToDecimal(fbfxDe.DicData["Zcf"]);
                // The material unit cost shown excludes the Zcf and Sbf amounts; with Clf 100, Zcf
                // 30 and Sbf 10 it shows 60, and with Sl_Qd 0.5 the matching total cell shows 30.
                clf = clf - zccbf - sbcbf;

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgjf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((glf + lrf), 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);

                // Each total is the unit cost times Sl_Qd, rounded after multiplying; the last
                // column combines Glf and Lr.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgjf * clNum, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf * clNum, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * clNum, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf * clNum + lrf * clNum, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            }
            //工日
            decimal rgjjfc = 0;
            //主材
            decimal zcclfc = 0;
            //辅材
            decimal fcclfc = 0;
            //设备
            decimal sbclfc = 0;
            //机械
            decimal jxclfc = 0;
            //管理
            decimal glfc = 0;
            //利润
            decimal lrfc = 0;

            // The summary rows use the item-level dictionary, not sums of the quota rows drawn
            // above.
            rgjjfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Rgf"]);
            fcclfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            jxclfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Jxf"]);
            glfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Glf"]);
            lrfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Lr"]);
            sbclfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            zcclfc = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]);
            // The subtotal row spans 2 + 6 + 1 + 1 + 1 + 1 columns, and its amounts go through
            // ConvertToJe without the MathRound step used for the quota rows.
            pdfCommon.AddToCell(table, "人工单价", 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 6, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgjjfc.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            // The same Zcf and Sbf exclusion as in the quota rows applies to the item's material
            // subtotal.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((fcclfc - zcclfc - sbclfc).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxclfc.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((glfc + lrfc).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);


            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Rggrdj"]) + "元/工日", 1, 2, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 6, PdfPCell.ALIGN_CENTER, 5, tableFont);

            // The unpriced material cell adds back exactly the Zcf and Sbf amounts removed from
            // the material columns.
            decimal wjjclf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(wjjclf, 2).ToString()), 1, 4, PdfPCell.ALIGN_CENTER, 5, tableFont);


            // Final row of the block: a label spanning 8 columns and the item's Dj spanning the
            // remaining 4.
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 8, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 4, PdfPCell.ALIGN_CENTER, 5, tableFont);
        }

        /// <summary>
        /// 插入材料费明细
        /// </summary>
        private static void InsertClfMx(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            List<QingBiaoData> listRcj = fbfxQd.ListRcj.ToList();
            QingBiaoData rcjhzMx = null;
            // Starts at 3 for the block's heading row and the two closing rows; each qualifying
            // material adds one row. Five resources that are two labour, one machine and two
            // materials give 5.
            int cellNum = 3;
            foreach (QingBiaoData rcj in listRcj)
            {
                // Each resource is matched to its summary record by comparing RcjId as a string; a
                // resource with no match is left out of both the count and the rows.
                rcjhzMx = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjhzMx != null && rcjhzMx.DicData["Rcjlb"] != "人工" && rcjhzMx.DicData["Rcjlb"] != "机械")
                {
                    cellNum++;
                }
            }
            // The first value passed is cellNum, so this label cell covers every row of the block;
            // the second loop must use the same filter, or the table rows fall out of line.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", cellNum, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "单价\r(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "合价\r(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);

            string bh = "";
            string dw = "";
            decimal dj = 0;
            decimal snzgjhj = 0;
            decimal wzgjhj = 0;
            // Repeats the first loop's filter so that one row is written for each material that
            // was counted.
            foreach (QingBiaoData rcj in listRcj)
            {
                rcjhzMx = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjhzMx != null && rcjhzMx.DicData["Rcjlb"] != "人工" && rcjhzMx.DicData["Rcjlb"] != "机械")
                {
                    // The name and spec are joined into one cell spanning 5 columns, and with
                    // unit, quantity and four price cells the row fills 11 columns.
                    bh = rcjhzMx.DicData["Mc"] + rcjhzMx.DicData["Gg"];
                    dw = rcjhzMx.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(rcjhzMx.DicData["Dj"]);
                    pdfCommon.AddToCell(table, bh, 1, 5, PdfPCell.ALIGN_LEFT, 5, tableFont);
                    pdfCommon.AddToCell(table, dw, 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rcj.DicData["Sl"]), 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                    // A Zgjbz value of "false", compared without regard to case, puts the price
                    // and total in the regular columns with the estimate columns blank; any other
                    // value swaps them.
                    if (rcjhzMx.DicData["Zgjbz"].ToLower() == "false")
                    {
                        //非暂估价
                        snzgjhj = snzgjhj + dj * WriteCommon.ConvertToDecimal(rcj.DicData["Sl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjhzMx.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, 5, tableFont);
                    }
                    else
                    {
                        wzgjhj = wzgjhj + dj * WriteCommon.ConvertToDecimal(rcj.DicData["Sl"]);
                        pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcjhzMx.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
                    }


                }
            }
            decimal clfhj = 0;
            decimal qtclf = 0;
            decimal zxclf = 0;
            decimal qttzgjhj = 0;
            decimal cel = 0;

            // cel is the item's material cost, and clfhj is turned from the Zgj amount into a
            // per-unit value by dividing by the item quantity.
            cel = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            //材料费合价
            clfhj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            //清单数量
            decimal qdsl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            // A zero quantity would make the division throw, so the per-unit value is set to 0
            // instead.
            if (qdsl != 0)
            {
                clfhj = WriteCommon.MathRound(clfhj / qdsl, 2);
            }
            else
            {
                clfhj = 0;
            }

            // Splits material cost into a non-estimated part and an estimated part, then subtracts
            // the listed materials to leave the "other" amounts. With Clf 120, Zgj 400 and Sl 10,
            // clfhj is 40 and qttzgjhj 80; listed sums of 50 and 35 leave 30 and 5.
            qttzgjhj = cel - clfhj;

            qtclf = qttzgjhj - snzgjhj;
            zxclf = clfhj - wzgjhj;

            // Each closing row spans 7 + 1 + 1 + 1 + 1 columns, beside the tall label cell in the
            // first column.
            pdfCommon.AddToCell(table, "其他材料费", 1, 7, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtclf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zxclf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);

            pdfCommon.AddToCell(table, "材料费小计", 1, 7, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            // The subtotal row shows the non-estimated part and the estimated per-unit amount,
            // with dashes in the unit-price columns.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qttzgjhj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, PdfPCell.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfhj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, tableFont);

            // The notes and the blank row after them each span all 12 columns without borders,
            // closing the item's table with spacing before the next one.
            pdfCommon.AddCellNoBoard_Left(table, "注: 1.如不使用省级或行业建设主管部门发布的计价依据，可不填定额项目、编号等。\n" +
                                       "    2.招标文件中提供了暂估单价的材料，按暂估的单价填入表内“暂估单价”栏及“暂估合计”栏。\n" +
                                       "    3.本次招标报价暂不提交工程量清单综合单价分析表，该分析表由中标人领取中标通知书时在向提供两份，其内容与招标文件中的价格一致。", tableFont, 1, 12);

            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 12);
        }
    }
}
