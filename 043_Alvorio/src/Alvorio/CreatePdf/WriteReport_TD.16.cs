/*
 * Renders one cover page and three table reports into a PDF with iTextSharp, all from project
 * data. The cover is drawn as text at fixed coordinates on the writer's direct content layer. Each
 * table method starts a new page and adds a section under the given chapter. It writes a centered
 * title and a "工程名称" line, then builds a PdfPTable with a repeating header row and writes one row
 * per item in gc.ListQtxmEx whose DataType matches. Last it may append a summary row, adds the
 * table to the section and calls NewPage. The two filtered methods return before touching the
 * document when nothing matches; WriteFbrcl_GX always emits its page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal class WriteReport_TD
    {
        
        /// <summary>
        /// 封面（招标控制价）
        /// </summary>
        public static void WriteFy_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts a fresh page and adds a chapter to the document before drawing; everything
            // after is placed with absolute coordinates rather than flowing with the chapter.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            // DirectContent coordinates are in points from the bottom-left corner of the page.
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            
            //工程名称
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            // The project name is wrapped into lines of row_num (18) characters. col_num is the
            // ceiling of length / 18: a 40-character name gives 40 % 18 = 4, so 40 / 18 + 1 = 3
            // lines of 18, 18 and 4 characters. An empty name gives 0 lines and skips the loop.
            string text = xm.Xmxx.Mc;
            int row_num = 18;
            // hh grows by 30 for every name line except the last, and later fields subtract it. A
            // 3-line name gives hh = 60, so the title lands at y 520 instead of 580.
            int hh = 0;
            int col_num = (text.Length % row_num) == 0 ? text.Length / row_num : text.Length / row_num + 1;
            // A run of 36 underscores is drawn 2 points below each name line to act as its
            // underline.
            string temp = "".PadLeft(row_num * 2, '_');
            for (int i = 0; i < col_num; i++)
            {
                string temp2 = "";
                // Only the last line can be shorter than 18; its length is length % 18, or a full
                // 18 when the name divides evenly. That line's underline also gets four leading
                // spaces and the suffix "工程" appended.
                if (i == col_num - 1)
                {
                    temp2 = text.Substring(i * row_num, ((text.Length % row_num) != 0) ? (text.Length % row_num) : row_num);
                    temp = "    " + temp + "工程";
                }
                else
                {
                    temp2 = text.Substring(i * row_num, row_num);
                    hh += 30;
                }
                // Alignment 1 centers the text on x, which sits 18 points right of the page
                // middle; each name line is 50 points below the previous one, starting at y 762.
                cb.ShowTextAligned(1,
                    temp2,
                    pdfCommon.document.PageSize.Width / 2 + 18,
                    762 - i * 50, 0);
                cb.ShowTextAligned(1,
                    temp,
                    pdfCommon.document.PageSize.Width / 2 + 18,
                    760 - i * 50, 0);
            }
            // The report title uses its configured size and moves down with hh, so a longer
            // project name pushes it lower.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(1, report.ReportTitle.Title,
                pdfCommon.document.PageSize.Width / 2 + 18, 580 - hh, 0);

            // All signature labels below use 16-point text; each value is written 2 points above
            // its label's baseline so it sits on the underscore blank.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            text = xm.Ztbxx.DicData["ZbZbr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "招 标 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 420, 0);
            // Values up to 10 characters fit on the blank. Longer ones are split into the first 10
            // characters and the rest, drawn 20 points apart: a 14-character value gives 10 on the
            // upper line and 4 on the lower. Only this split form subtracts hh; the single-line
            // form does not.
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 128, 422, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text.Substring(0, 10),
                    pdfCommon.document.PageSize.Left + 125, 442 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text.Substring(10),
                    pdfCommon.document.PageSize.Left + 125, 422 - hh, 0);
            }
            //造价咨询单位
            text = xm.Ztbxx.DicData["ZbZxr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "造价咨询人: ____________________",
                pdfCommon.document.PageSize.Left + 300, 420, 0);
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 394, 422, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(0, 10),
                   pdfCommon.document.PageSize.Left + 390, 442 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(10),
                   pdfCommon.document.PageSize.Left + 390, 422 - hh, 0);
            }
            //法定代表人
            text = xm.Ztbxx.DicData["ZbZbrDb"];
            // The legal-representative label takes two lines, at y 320 and 300, and its value
            // blank is on the second line.
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "法定代表人",
                pdfCommon.document.PageSize.Left + 29, 320, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 29, 300, 0);
            // Same 10-character rule as above; the split form is drawn at y 382 and 362 minus hh.
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 124, 302, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(0, 10),
                   pdfCommon.document.PageSize.Left + 124, 382 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(10),
                   pdfCommon.document.PageSize.Left + 124, 362 - hh, 0);
            }
            //法定代表人
            text = xm.Ztbxx.DicData["ZbZxrDb"];
            // Same two-line label and 10-character value layout for the second party, at x offset
            // 300.
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "法定代表人",
                pdfCommon.document.PageSize.Left + 300, 320, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 300, 300, 0);
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 398, 302, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(0, 10),
                   pdfCommon.document.PageSize.Left + 398, 382 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(10),
                   pdfCommon.document.PageSize.Left + 398, 362 - hh, 0);
            }
            //编制人
            text = xm.Ztbxx.DicData["Bzr"];
            // The preparer and reviewer rows follow the same pattern at y 180, with split values
            // at 202 and 182 minus hh.
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "编 制 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 180, 0);
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 130, 182, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(0, 10),
                   pdfCommon.document.PageSize.Left + 125, 202 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(10),
                   pdfCommon.document.PageSize.Left + 125, 182 - hh, 0);
            }
            //复核人
            text = xm.Ztbxx.DicData["ZbFhr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "复 核 人: ____________________",
                pdfCommon.document.PageSize.Left + 320, 180, 0);
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                    text,
                    pdfCommon.document.PageSize.Left + 398, 182, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(0, 10),
                   pdfCommon.document.PageSize.Left + 393, 202 - hh, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT,
                   text.Substring(10),
                   pdfCommon.document.PageSize.Left + 393, 182 - hh, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "编 制 时 间：",
                pdfCommon.document.PageSize.Left + 42, 90, 0);
            // An empty date is drawn as an empty string. Any other value is parsed with
            // Convert.ToDateTime under the current culture, which throws when the text is not a
            // date. A parsed value is rewritten as four-digit year, two-digit month and two-digit
            // day, each followed by its Chinese unit character.
            string depiction = xm.Ztbxx.DicData["ZbBzTime"];
            if (depiction != "")
            {
                DateTime aTime = Convert.ToDateTime(depiction);
                depiction = aTime.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                depiction,
                pdfCommon.document.PageSize.Left + 142, 90, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                "复 核 时 间：",
                pdfCommon.document.PageSize.Left + 315, 90, 0);
            // The review date follows the same empty-or-parse rule as the preparation date.
            string depictiontime = xm.Ztbxx.DicData["ZbFhTime"];
            if (depictiontime != "")
            {
                DateTime aTime = Convert.ToDateTime(depictiontime);
                depictiontime = aTime.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                depictiontime,
                pdfCommon.document.PageSize.Left + 415, 90, 0);
            // Stamp hints use 10-point text 10 points below each label row, at y 410, 290 and 170.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(单位盖章)",
                   pdfCommon.document.PageSize.Left + 172, 410, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(单位资质专用章)",
                   pdfCommon.document.PageSize.Left + 440, 410, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(签字或盖章)",
                   pdfCommon.document.PageSize.Left + 172, 290, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(签字或盖章)",
                   pdfCommon.document.PageSize.Left + 440, 290, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(造价人员签字盖专用章)",
                   pdfCommon.document.PageSize.Left + 138, 170, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT,
                   "(造价工程师签字盖专用章)",
                   pdfCommon.document.PageSize.Left + 410, 170, 0);

            // Closes the text block opened by BeginText; leaving it out leaves the content stream
            // unbalanced.
            cb.EndText();
        }
        /// <summary>
        /// 材料查对（工程设备）清单
        /// </summary>
        public static void WriteCbrclCe_GX(Dwgc gc,
            Chapter chap, Report report, PdfCommon pdfCommon)
        {
            
            // qdata is reassigned on each loop pass; it only names the current row.
            QingBiaoData qdata = null;
            // Only items typed as 材料查对清单 are printed; with none, the method returns before
            // creating a page or section.
            List<QingBiaoData> ListQtxm = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.材料查对清单).ToList();
            if (ListQtxm.Count == 0)
                return;
            pdfCommon.NewPage(1);
            Section sect = pdfCommon
                .CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title,
            pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            p.Alignment = 1; //设置文字居中 0靠左,1,居中，2，右
            sect.Add(p);
            //报表头样式
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //报表内容样式
            Font textFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            // The project name line always uses 9-point 宋体 in black, whatever fonts the report
            // config sets for its table.
            Phrase ph = new Phrase("工程名称：",
                pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chun = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(chun);
            sect.Add(ph);
            //创建表格
            float[] fW = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTableHead = pdfCommon.CreatePDFTable(fW);
            //设置重头
            pdfTableHead.HeaderRows = 1;
            pdfCommon.AddToCell(pdfTableHead, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "单位", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "数量", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "风险系数(%)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "基准单价\n(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "投标单价\n(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "确认单价（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "价差（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "合计价差（元）", 1, 1, 1, 5, headerFont);
            for (int qtxm = 0; qtxm < ListQtxm.Count(); qtxm++)
            {

                // Row values are read from the item's DicData by key, in the same order as the
                // header cells above.
                qdata = ListQtxm[qtxm];
                //写入数据
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Xh"], 1, 1, 1, 5, textFont);
                // Name and specification are joined with no separator.
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Mc"] + qdata.DicData["Gg"], 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Dw"], 1, 1, 1, 5, textFont);
                // Quantity is parsed to decimal and rounded to 6 places with MathRound, then the
                // rounded text goes through ConvertToJe.
                pdfCommon.AddToCell(pdfTableHead, 
                    WriteCommon.ConvertToJe(WriteCommon.MathRound(
                    WriteCommon.ConvertToDecimal(qdata.DicData["Sl"]),
                    6).ToString()),
                    1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["Fxxs"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["JzDj"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["TbDj"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["Fbrqrdj"]), 1, 1, 2, 5, textFont);
                // The two price-difference columns are written empty for every row.
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 1, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 1, 5, textFont);
            }
            // The summary row is written only when the sum style is set to print. "合计" takes 4 in
            // the span position plus six empty cells, so 4 + 6 = 10 columns, matching fW. No
            // totals are computed.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(pdfTableHead, "合计", 1, 4, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
            }
            // The table is attached to the section, and sect.NewPage makes the next content start
            // on a new page.
            pdfCommon.AddInSection(pdfTableHead, sect);
            sect.NewPage();
        }
        /// <summary>
        /// 造价指数（设备）表
        /// </summary>
        public static void WriteCbrclZs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            QingBiaoData qdata = null;
            // Only items typed as 造价指数设备表 are printed; with none, the method returns before any
            // page is added.
            List<QingBiaoData> ListQtxm = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.造价指数设备表).ToList();
            if (ListQtxm.Count == 0)
                return;

            pdfCommon.NewPage(1);
            Section sect = pdfCommon
                .CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title,
            pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            p.Alignment = 1; //设置文字居
            sect.Add(p);

            //报表头样式
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //报表内容样式
            Font textFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            Phrase ph = new Phrase("工程名称：",
                pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chun = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(chun);
            sect.Add(ph);
            //创建表格
            float[] fW = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTableHead = pdfCommon.CreatePDFTable(fW);
            //设置重头
            pdfTableHead.HeaderRows = 1;
            pdfCommon.AddToCell(pdfTableHead, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "变值权重B", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "基本价格指数F0", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "现行价格指数Ft", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "备注", 1, 1, 1, 5, headerFont);
            for (int qtxm = 0; qtxm < ListQtxm.Count(); qtxm++)
            {
                qdata = ListQtxm[qtxm];
               
                //写入数据
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Xh"], 1, 1, 1, 5, textFont);
                // Unlike the other tables, name and specification are separated by a space.
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Mc"] + " " + qdata.DicData["Gg"], 1, 1, 0, 5, textFont);
                // Weight and both price indexes go through ConvertToJe; the remark column is
                // written as stored.
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["QzB"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["F0"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["Ft"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Bz"], 1, 1, 0, 5, textFont);
            }
            //定值权重A
            string value = null;
            gc.DicData.TryGetValue("QzA", out value);
            if (string.IsNullOrEmpty(value))
                value = "";
            // The fixed-weight row is always appended after the item rows: blank serial, label,
            // value under the weight column, "-" under both index columns and an empty remark, six
            // cells in all.
            pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 1, 5, textFont);
            pdfCommon.AddToCell(pdfTableHead, "定值权重A", 1, 1, 0, 5, textFont);
            
            pdfCommon.AddToCell(pdfTableHead, value, 1, 1, 2, 5, textFont);
            pdfCommon.AddToCell(pdfTableHead, "-", 1, 1, 1, 5, textFont);
            pdfCommon.AddToCell(pdfTableHead, "-", 1, 1, 1, 5, textFont);
            pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans 2 columns plus four cells, 2 + 4 = 6. The weight total is the literal
                // "1" and is not summed from the rows.
                pdfCommon.AddToCell(pdfTableHead, "合计", 1, 2, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableHead, "1", 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "-", 1, 1, 1, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "-", 1, 1, 1, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
            }
            // The table is attached to the section, and the section then starts a new page.
            pdfCommon.AddInSection(pdfTableHead,sect);
            sect.NewPage();
            
        }
        /// <summary>
        /// 发包材料一览表
        /// </summary>
        public static void WriteFbrcl_GX(Dwgc gc,
            Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This method does not check for matching items first; with none it still emits the
            // title, the project line and a header-only table.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon
                .CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title,
            pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            p.Alignment = 1; //设置文字居中 0靠左,1,居中，2，右
            sect.Add(p);
            //报表头样式
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //报表内容样式
            Font textFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            Phrase ph = new Phrase("工程名称：",
                pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chun = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(chun);
            sect.Add(ph);
            //创建表格
            float[] fW = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTableHead = pdfCommon.CreatePDFTable(fW);
            //设置重头
            pdfTableHead.HeaderRows = 1;
            pdfCommon.AddToCell(pdfTableHead, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "单位", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "数量", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "单价(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "交货方式", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "送达地点", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(pdfTableHead, "备注", 1, 1, 1, 5, headerFont);
            // Serial numbers are generated here from 1 in print order, not read from the item's Xh
            // value; the post-increment writes 1, 2, 3 and so on.
            int i = 1;
            // Rows are filtered to items typed as 发包材料一览表, keeping their order in ListQtxmEx.
            foreach (var qdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.发包材料一览表))
            {
                //序号	材料（工程设备）名称、规格、型号	单位	数量	单价(元)	交货方式	送达地点	备注

                pdfCommon.AddToCell(pdfTableHead, (i++).ToString(), 1, 1, 1, 5, textFont);
                // Name and specification are joined with no separator, as in the check list.
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Mc"] + qdata.DicData["Gg"], 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Dw"], 1, 1, 1, 5, textFont);
                // Quantity goes straight to ConvertToJe without the 6-place rounding used in the
                // check list.
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["Sl"]), 1, 1, 2, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, WriteCommon.ConvertToJe(qdata.DicData["Dj"]), 1, 1, 2, 5, textFont);
                // Delivery method, delivery place and remark are copied as stored text.
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Jhfs"], 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Sddd"], 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, qdata.DicData["Bz"], 1, 1, 0, 5, textFont);
            }
            // The summary row is written only when the sum style is set to print. "合计" spans 4
            // columns and four empty cells follow, 4 + 4 = 8. Nothing is totaled.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(pdfTableHead, "合计", 1, 4, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
                pdfCommon.AddToCell(pdfTableHead, "", 1, 1, 0, 5, textFont);
            }
            // The table is attached to the section, and sect.NewPage makes the next content start
            // on a new page.
            pdfCommon.AddInSection(pdfTableHead,sect);
            sect.NewPage();
        }
    }
}
