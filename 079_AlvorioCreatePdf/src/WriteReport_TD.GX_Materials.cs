/*
 * Builds one cover page and three tables of a PDF report with iTextSharp. The cover is drawn as
 * text at absolute coordinates on the writer's direct content, placed after a chapter has been
 * created and added to the document. Each table method follows the same sequence. It starts a new
 * page through pdfCommon and creates a section under the chapter passed in. It then adds a centred
 * title and a project-name line, fills a PdfPTable from the matching entries of gc.ListQtxmEx,
 * adds the table to the section and requests a page break. Fonts, titles and the switch for
 * printing the total row all come from the Report object. Cell text is read by key from each
 * entry's DicData, and numeric columns go through WriteCommon.ConvertToJe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        //保存招标控制价封面
        public static void WriteFy_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            #region 封面
            pdfCommon.NewPage(1);
            Chapter chapCover = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapCover);

            // Direct content ignores the document's flow: coordinates are points measured from the
            // bottom-left of the page, and every ShowTextAligned call must fall between BeginText
            // and EndText.
            PdfContentByte cover = pdfCommon.pdfwriter.DirectContent;
            //开始往PDF添加文本  
            cover.BeginText();
            cover.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            // The project name is wrapped into lines of tLen (18) characters; tPage is the ceiling
            // of length/18. For example, a 40-character name gives 40/18 = 2 with remainder 4, so
            // tPage = 3 and the lines hold 18, 18 and 4 characters. An empty name gives tPage = 0,
            // so no title line and no rule is drawn.
            string t = xm.Xmxx.Mc;
            int tLen = 18;
            // titleOff grows by 30 for every line except the last, so 3 title lines give 60. Most
            // elements below are then shifted down by that amount: the report title and the split
            // (long) form of each signature field.
            int titleOff = 0;
            int tPage = t.Length%tLen == 0 ? t.Length/tLen : t.Length/tLen + 1;
            // zlt is a rule of 36 underscores drawn 2 points below each title line.
            string zlt = "".PadLeft(tLen*2, '_');
            for (int i = 0; i < tPage; i++)
            {
                string str = "";
                // Only the last line takes the remainder. When the length is an exact multiple of
                // 18, the remainder is 0, so the full 18 is used instead, which keeps Substring
                // inside the string.
                if (i == tPage - 1)
                {
                    str = t.Substring(i * tLen, t.Length % tLen != 0 ? t.Length % tLen : tLen);
                     // Only the last line's rule gets four leading spaces and the "工程" suffix;
                     // rules drawn on earlier iterations are the plain underscores.
                     zlt = "    " + zlt + "工程";
                }
                else
                {
                    str = t.Substring(i * tLen, tLen);
                    titleOff += 30;
                }

                // Each title line is centred 18 points right of the page centre, with the baseline
                // starting at 762 and dropping 50 per line. The rule at 760 sits just under it.
                cover.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width/2 + 18, 762 - i*50, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_CENTER, zlt, pdfCommon.document.PageSize.Width/2 + 18, 760 - i*50, 0);
            }

            cover.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title sits at 580 minus titleOff; with a 3-line project name it lands at
            // 520.
            cover.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - titleOff, 0);

            cover.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Each signature field follows the same pattern. A fixed label with an underline is
            // drawn first. A value of up to 10 characters goes on one line just above the
            // underline. A longer value is split after character 10 into two lines placed 20
            // points apart, and only this split form is lowered by titleOff. The value's Length is
            // read, so it must not be null.
            t = xm.Ztbxx.DicData["ZbZbr"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420, 0);
            // Example: a 14-character name is drawn as 10 characters at y 442 - titleOff, then the
            // remaining 4 at 422 - titleOff.
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 128, 422, 0);
            }
            else
            {
                // The x offset of the split form (125) differs slightly from the single-line form
                // (128).
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - titleOff, 0);
            }

            t = xm.Ztbxx.DicData["ZbZxr"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 420, 0);
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 394, 422, 0);
            }
            else
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 442 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 390, 422 - titleOff, 0);
            }

            // For the two representative fields, the label lines sit at 320/300, while the split
            // value lines are placed at 382/362 before titleOff is subtracted.
            t = xm.Ztbxx.DicData["ZbZbrDb"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320, 0);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300, 0);
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 124, 302, 0);
            }
            else
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 382 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 124, 362 - titleOff, 0);
            }

            t = xm.Ztbxx.DicData["ZbZxrDb"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320, 0);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300, 0);
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 398, 302, 0);
            }
            else
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 382 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 398, 362 - titleOff, 0);
            }

            // The preparer and reviewer fields use the same 10-character split, with the label
            // underline at 180.
            t = xm.Ztbxx.DicData["Bzr"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180, 0);
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 130, 182, 0);
            }
            else
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - titleOff, 0);
            }

            t = xm.Ztbxx.DicData["ZbFhr"];
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180, 0);
            if (t.Length <= 10)
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t, pdfCommon.document.PageSize.Left + 398, 182, 0);
            }
            else
            {
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - titleOff, 0);
                cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - titleOff, 0);
            }

            // The preparation date is printed next to its label at y 90.
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90, 0);
            string time = xm.Ztbxx.DicData["ZbBzTime"];
            // An empty date string is printed as is, so nothing visible appears. Any other text is
            // parsed with Convert.ToDateTime under the current culture and rewritten as
            // year/month/day with Chinese unit characters; text that cannot be parsed throws
            // FormatException.
            if (time != "")
            {
                DateTime dt = Convert.ToDateTime(time);
                time = dt.ToString("yyyy年MM月dd日");
            }
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time, pdfCommon.document.PageSize.Left + 142, 90, 0);

            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90, 0);
            string time2 = xm.Ztbxx.DicData["ZbFhTime"];
            // The review date uses the same rule as the preparation date: empty is kept as is,
            // anything else is parsed and reformatted.
            if (time2 != "")
            {
                time2 =  Convert.ToDateTime(time2).ToString("yyyy年MM月dd日");
            }
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time2, pdfCommon.document.PageSize.Left + 415, 90, 0);

            // Small 10-point hints are drawn under the signature lines, naming the kind of seal or
            // signature each field expects.
            cover.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410, 0);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 410, 0);

            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 290, 0);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 290, 0);

            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 170, 0);
            cover.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 170, 0);

            //结束写入文本  
            cover.EndText();
            #endregion
        }

        //保存投标人材料价格表
        public static void WriteCbrclCe_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            #region 投标人材料价格表
            QingBiaoData bjData = null;
            // Only entries whose DataType is ChengBaoRenCeCl become rows; the list keeps the order
            // of ListQtxmEx.
            List<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenCeCl).ToList();
            // With no matching entries the method returns before NewPage, so no empty table page
            // is produced.
            if (list.Count == 0)
            {
                return;
            }
            pdfCommon.NewPage(1);
            Section sectionBjbTjb = pdfCommon.CreateSection(report.ReportChapter, 1, chap);          //创建一个部分 

            Paragraph p7 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,report.ReportTitle.FontStyle,report.ReportTitle.FontColor));
            p7.Alignment = Element.ALIGN_CENTER;
            sectionBjbTjb.Add(p7);

            // Header and body fonts are built once from the report's table settings and reused for
            // every cell.
            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,report.ReportTableHeader.FontStyle,report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point font rather than the report's configured
            // fonts.
            Phrase pp = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pp.Add(ch);
            sectionBjbTjb.Add(pp);  //工程名称

            // Widths are relative: the ten values total 21 units, so the name column gets 4/21 of
            // the table width and the other columns 2/21 or 1/21 each.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//10列，设置列宽
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);                              //创建表格
            // HeaderRows = 1 makes the first row a header that is repeated on each page the table
            // breaks onto. The ten header cells must therefore be added before any data cell.
            table1.HeaderRows = 1;

            // Across this file the fourth AddToCell argument acts as a column span: each total
            // row's spans add up to the table's column count (here 4 + 6 = 10). The fifth argument
            // is 1 for centred cells, 0 for text and 2 for numbers.
            pdfCommon.AddToCell(table1, "序号",  1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "名称、规格、型号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "单位",                1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "数量",                1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "风险系数(%)",         1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "基准单价\n(元)",      1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "投标单价\n(元)",      1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "确认单价（元）",      1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "价差（元）",          1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "合计价差（元）",      1, 1, 1, 5, fontHead);


            for (int i = 0; i < list.Count; i++)
            {
                bjData = list[i];
                // The serial number comes from the entry's own Xh value, not from the loop index.
                pdfCommon.AddToCell(table1, bjData.DicData["Xh"], 1, 1, 1, 5, fontContent);
                // Name and specification are joined with no separator.
                pdfCommon.AddToCell(table1, bjData.DicData["Mc"] + bjData.DicData["Gg"], 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Dw"], 1, 1, 1, 5, fontContent);
                // Quantity is parsed to decimal, rounded to 6 places, turned back into text and
                // then formatted by ConvertToJe. The other price columns are formatted directly
                // from their stored text.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(bjData.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["Fxxs"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["JzDj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["TbDj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["Fbrqrdj"]), 1, 1, 2, 5, fontContent);
                // The price-difference and total-difference columns are always left blank; only
                // the ten-cell count matters so the row stays aligned.
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontContent);

            }
            // The total row appears only when the report enables it. It holds a "合计" label
            // spanning 4 columns followed by six empty cells.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table1, "合计", 1, 4, 1, 5, fontSum);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
               pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
               pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
            }
            pdfCommon.AddInSection(table1, sectionBjbTjb);

            // Requests a page break after the section so the next table starts on a fresh page.
            sectionBjbTjb.NewPage();
            #endregion 投标人材料价格表
        }

        /// <summary>
        /// Lists the market-change adjustment factors. Each row has a variable weight B, a base
        /// price index F0 and a current price index Ft. The rows are followed by a fixed-weight row
        /// and an optional total row.
        /// </summary>
        public static void WriteCbrclZs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            #region 市场变化因素调整表
            QingBiaoData bjData = null;
            // Rows come only from entries typed ChengBaoRenZsCl. An empty list returns before any
            // page or section is created.
            List<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).ToList();            
            if (list.Count == 0)
            {
                return;
            }
            pdfCommon.NewPage(1);
            Section sectionBjbTjb = pdfCommon.CreateSection(report.ReportChapter, 1, chap);          //创建一个部分 

            Paragraph p7 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p7.Alignment = Element.ALIGN_CENTER;
            sectionBjbTjb.Add(p7);

            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase pp = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pp.Add(ch);
            sectionBjbTjb.Add(pp);  //工程名称

            // Six columns with relative widths totalling 13 units.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };//6列，设置列宽
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);                              //创建表格
            table1.HeaderRows = 1;

            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "名称、规格、型号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "变值权重B", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "基本价格指数F0", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "现行价格指数Ft", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, fontHead);

            for (int i = 0; i < list.Count; i++)
            {
                bjData = list[i];
                pdfCommon.AddToCell(table1, bjData.DicData["Xh"], 1, 1, 1, 5, fontContent);
                // Unlike the other two tables, name and specification are separated by a space
                // here.
                pdfCommon.AddToCell(table1, bjData.DicData["Mc"] + " " + bjData.DicData["Gg"], 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["QzB"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["F0"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["Ft"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Bz"], 1, 1, 0, 5, fontContent);
            }

            // TryGetValue leaves qza null when the key is missing, and null or empty is normalised
            // to "". This makes the A cell blank instead of failing.
            string qza = null;
            gc.DicData.TryGetValue("QzA", out qza);
            if (String.IsNullOrEmpty(qza))
            {
                qza = "";
            }

            // The fixed-weight (A) row is always appended after the item rows, whether or not the
            // total row is printed. Its index columns show "-".
            pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table1, "定值权重A", 1, 1, 0, 5, fontContent);
            pdfCommon.AddToCell(table1, qza, 1, 1, 2, 5, fontContent);
            pdfCommon.AddToCell(table1, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table1, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);

            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The total label spans 2 columns, and four cells follow to complete the 6.
                pdfCommon.AddToCell(table1, "合计", 1, 2, 1, 5, fontSum);
                // The weight total is the literal "1"; it is not computed from the B and A values
                // above.
                pdfCommon.AddToCell(table1, "1", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table1, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
            }
            pdfCommon.AddInSection(table1, sectionBjbTjb);

            sectionBjbTjb.NewPage();
            #endregion 投标人市场变化因素调整表
        }

        //保存发包人材料价格表
        public static void WriteFbrcl_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            #region 发包人材料价格表
            pdfCommon.NewPage(1);
            Section sectionBjbFbrj = pdfCommon.CreateSection(report.ReportChapter, 1, chap);          //创建一个部分 
            Paragraph p8 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p8.Alignment = Element.ALIGN_CENTER;
            sectionBjbFbrj.Add(p8);


            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase pp = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pp.Add(ch);
            sectionBjbFbrj.Add(pp);  //工程名称

            // Eight columns with relative widths totalling 18 units, where the name column gets
            // 4/18.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };//8列，设置列宽
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);                              //创建表格
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "单价(元)", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "交货方式", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "送达地点", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, fontHead);

            int rownumCont = 1;
            // Rows are numbered by a local 1-based counter rather than a stored serial number. The
            // Where filter is evaluated lazily as the loop runs, keeping entries typed FaBaoRenCl.
            foreach (QingBiaoData bjData in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl))
            {
                pdfCommon.AddToCell(table1, (rownumCont++).ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Mc"] + bjData.DicData["Gg"], 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Dw"], 1, 1, 1, 5, fontContent);
                // Quantity is formatted directly by ConvertToJe, with none of the 6-place rounding
                // applied in the bidder table.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["Sl"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(bjData.DicData["Dj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Jhfs"], 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Sddd"], 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, bjData.DicData["Bz"], 1, 1, 0, 5, fontContent);
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // A label spanning 4 columns plus four empty cells completes the 8-column total
                // row.
                pdfCommon.AddToCell(table1, "合计", 1, 4, 1, 5, fontSum);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, fontContent);
            }
            pdfCommon.AddInSection(table1, sectionBjbFbrj);

            // Requests a page break after this section, as the other table methods do.
            sectionBjbFbrj.NewPage();
            #endregion 发包人材料价格表

        }
    }
}
