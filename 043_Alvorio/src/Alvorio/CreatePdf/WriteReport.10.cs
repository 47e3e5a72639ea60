/*
 * Builds individual report pages in the iTextSharp document that PdfCommon holds, and every method
 * starts by calling pdfCommon.NewPage(1). WriteGfsj_LN, WriteQtxm_LN and ZongSMwrite build flowing
 * content: a centred title, a "工程名称" line and a PdfPTable filled through pdfCommon.AddToCell. The
 * two table writers add a section under a Chapter the caller passes in, while ZongSMwrite builds
 * its own chapter. WriteFy_BD_LN, Fm_TB_GX and Fy_TB_GX add an empty chapter, then draw cover text
 * with DirectContent at fixed coordinates, inside one BeginText/EndText pair. All input arrives as
 * strings in DicData dictionaries, and WriteCommon turns money and rate strings into printed text.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Static page writers with no fields of their own. They share the caller's PdfCommon, so each
    /// one draws onto whatever document, writer and current page that object holds when it is
    /// called.
    /// </summary>
    class WriteReport
    {
        #region 工程设计单位报告LN
        /// <summary>
        /// 工程设计单位报告 莲南
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="gc"></param>
        public static void WriteGfsj_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建章节
            Section chap28 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //创建标题
            Paragraph para28 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para28.Alignment = Element.ALIGN_CENTER;
            chap28.Add(para28);
            //设置表格标题
            var titleHcFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //设置表格内容
            var HcFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //设置工程名称
            Phrase pgcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            // The name line prints Mc followed by Bh in parentheses; for example, Mc "A" and Bh
            // "01" print as "A(01)".
            Chunk cgcmc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pgcmc.Add(cgcmc);
            chap28.Add(pgcmc);
            //构造表格
            float[] widths1 = { 1f, 5f, 5f, 2f, 2f, 2f };
            // Six relative widths give a six-column table. The header and each printed body row
            // below add exactly six cells so that rows stay aligned.
            PdfPTable pdfPTable1 = pdfCommon.CreatePDFTable(widths1);
            // With HeaderRows = 1, iText repeats the first row (the six header cells added next)
            // at the top of every page the table spills onto. These header cells must therefore be
            // added before any body row.
            pdfPTable1.HeaderRows = 1;
            //构造表头
            pdfCommon.AddToCell(pdfPTable1, "序号", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "项目名称", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "计算基础", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "计算基数", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "计算费率(％)", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "金额（元）", 1, 1, 1, 5, titleHcFont);
            //构造表体
            decimal hj = 0;
            // Rows are written in list order. Each row either becomes one six-cell table row or
            // only supplies the total.
            foreach (var qb in gc.ListGfsj)
            {
                //如果是合计栏备用
                if (qb.DicData["Fylb"] == "3")
                {
                    // A row whose Fylb is "3" is never printed, and its Hj is kept as the total.
                    // If several such rows exist the last one wins; if none exists, hj stays 0 and
                    // the sum row shows zero.
                    hj = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                }
                else
                {
                    //构造每行数据
                    pdfCommon.AddToCell(pdfPTable1, qb.DicData["Xh"], 1, 1, 1, 5, HcFont);
                    // Xh, Mc and Jsjc are printed as stored, with no conversion.
                    pdfCommon.AddToCell(pdfPTable1, qb.DicData["Mc"], 1, 1, 0, 5, HcFont);
                    pdfCommon.AddToCell(pdfPTable1, qb.DicData["Jsjc"], 1, 1, 0, 5, HcFont);
                    // Js and Hj go to ConvertToJe as the raw strings. Fl is parsed first, rounded
                    // to 4 places by MathRound, then turned back into a string for ConvertToFl.
                    pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToJe(qb.DicData["Js"]), 1, 1, 2, 5, HcFont);
                    // ConvertToDecimal is used on Fl here, so a non-numeric rate throws rather
                    // than printing.
                    pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, HcFont);
                    pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, HcFont);
                }
            }
            //如果包含合计栏
            if (report.ReportTableSum.IsPrint)
            {
                // The sum row appears only when ReportTableSum.IsPrint is set. Its amount is the
                // stored Fylb "3" row's Hj rounded to 2 places, not a sum of the printed rows.
                var HjFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable1, "合计", 1, 5, 1, 5, HjFont);
                pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, HjFont);

            }
            // The table is attached to the section only after all rows are in it, so the sum row
            // ends up last.
            pdfCommon.AddInSection(pdfPTable1, chap28);
            //换页
            chap28.NewPage();
        }
        #endregion


        #region 封面表单位工程报告LN
        /// <summary>
        /// 封面表单位工程报告 莲南
        /// </summary>
        /// <param name="xm"></param>
        public static void WriteFy_BD_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts the cover on a new page before the chapter is added, so the absolute
            // coordinates below land on that page.
            pdfCommon.NewPage(1);
            Chapter bigChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(bigChap);
            // DirectContent draws at absolute positions in PDF points, with the origin at the
            // page's bottom-left. The text does not flow with the chapter. Every SetFontAndSize
            // and ShowTextAligned call must stay between BeginText and EndText.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            //提出工程名称
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string gcmc = xm.Xmxx.Mc;
            // n is the number of characters per line of the project name.
            int n = 18;       //每行容纳字数
            int len1 = 0;
            // len is the number of lines, rounded up. For example, a 40-character name gives 40/18
            // = 2 with remainder 4, so 3 lines. A 36-character name gives exactly 2. An empty name
            // gives 0, so the loop never runs and len1 stays 0.
            int len = gcmc.Length % n == 0 ? gcmc.Length / n : gcmc.Length / n + 1;
            // The underline is 36 underscores, twice n. The last line's copy gets a four-space
            // prefix and "工程" appended.
            string hstr = "".PadLeft(n * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string str = "";
                if (i == len - 1)
                {
                    str = gcmc.Substring(i * n, gcmc.Length % n == 0 ? n : gcmc.Length % n);
                    hstr = "    " + hstr + "工程";
                }
                else
                {
                    str = gcmc.Substring(i * n, n);
                    // len1 grows by 20 for each line before the last, so a 3-line name gives len1
                    // = 40. Every later element is shifted down by len1 so it stays below the
                    // name.
                    len1 += 20;
                }
                // Lines step down 30 points each: 762, 732, 702 for three lines. Each underline is
                // drawn 2 points below its text.
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, hstr, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            // The title sits at 650 − len1, which is 610 for a 3-line name and 650 for a one-line
            // name.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - len1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);


            // gcmc is reused from here on to hold each field value in turn.
            gcmc = xm.Ztbxx.DicData["Zzj"];
            // The label and its underline are centred at Width/2 − 7. The value is centred at
            // Width/2 + 18 on the same baseline, so it is printed over the underline.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, gcmc, pdfCommon.document.PageSize.Width / 2 + 18, 600 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - len1, 0);
            // ConvertToDecimal reads an empty Zzj as zero; a non-numeric one still throws.
            // MoneyChange gives the amount in words for the (大写) line.
            string dx = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(gcmc));
            // Amounts in words longer than 15 characters are split. The first 15 stay on the (大写)
            // line, the rest go 28 points lower at 542 − len1, with a fresh underline 2 points
            // beneath.
            if (dx.Length <= 15)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, dx, pdfCommon.document.PageSize.Width / 2 + 43, 570 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, dx.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, dx.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 542 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 540 - len1, 0);
            }

            // Each signer field below follows one pattern: a label with an underline at a fixed y,
            // and a value 2 points above it. A value over 10 characters is split, with the first
            // 10 raised 20 points above the underline and the rest on it.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - len1, 0);
            gcmc = xm.Ztbxx.DicData["Zbr"];
            // For example, a 14-character Zbr prints its first 10 characters at 482 − len1 and the
            // last 4 at 462 − len1.
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 462 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - len1, 0);
            }

            // Zxr goes in the right-hand column. The label starts at Left + 300 and the value at
            // Left + 398.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - len1, 0);
            gcmc = xm.Ztbxx.DicData["Zxr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 462 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - len1, 0);
            }

            // The label is split over two lines, 370 and 350, and the value sits against the
            // second line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 370 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 350 - len1, 0);
            gcmc = xm.Ztbxx.DicData["ZbrDb"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 124, 352 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 372 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 124, 352 - len1, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 370 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 350 - len1, 0);
            gcmc = xm.Ztbxx.DicData["ZxrDb"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 352 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 372 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 352 - len1, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 240 - len1, 0);
            // The Bzr value is placed in the left column at 240 − len1 and wrapped with the same
            // 10-character rule.
            gcmc = gcmc = xm.Ztbxx.DicData["Bzr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 242 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 262 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 242 - len1, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 240 - len1, 0);
            // Fhr takes the right-hand column at the same height as Bzr.
            gcmc = xm.Ztbxx.DicData["Fhr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 242 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 262 - len1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 242 - len1, 0);
            }

            // A non-empty BzTime is parsed with Convert.ToDateTime, which uses the current culture
            // and throws FormatException on text it cannot read. It is then reprinted as year,
            // month and day with Chinese unit characters.
            gcmc = xm.Ztbxx.DicData["BzTime"];
            if (gcmc != "")
            {
                DateTime time = Convert.ToDateTime(gcmc);
                gcmc = time.ToString("yyyy年MM月dd日");
            }
            // After reformatting, the value is empty only when BzTime was empty. In that case a
            // blank date template is printed instead.
            if (gcmc.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 150 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + gcmc, pdfCommon.document.PageSize.Left + 42, 150 - len1, 0);
            }
            // FhTime gets the same parse-and-format treatment as BzTime and is placed in the right
            // column.
            gcmc = xm.Ztbxx.DicData["FhTime"];
            if (gcmc != "")
            {
                DateTime time = Convert.ToDateTime(gcmc);
                gcmc = time.ToString("yyyy年MM月dd日");
            }
            if (gcmc.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 150 - len1, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + gcmc, pdfCommon.document.PageSize.Left + 315, 150 - len1, 0);
            }

            // Size 10 is used for the stamp and signature notes. They sit 10 points below their
            // matching underlines (450, 340, 230) and shift with len1 like everything else.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 450 - len1, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 340 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 340 - len1, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138, 230 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 230 - len1, 0);

            // Closes the text block opened by BeginText. Without it the content stream's text
            // operators would be unbalanced.
            cb.EndText();
        }

        #endregion

        #region 其他项目清标报告LN
        /// <summary>
        /// 其他项目清标报告 莲南
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="gc"></param>
        public static void WriteQtxm_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建章节
            Section chapter1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //创建标题
            Paragraph para1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para1.Alignment = Element.ALIGN_CENTER;
            chapter1.Add(para1);
            //设置表格标题
            var titleHcFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //设置表格内容
            var HcFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //设置工程名称
            Phrase pgcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk cgcmc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pgcmc.Add(cgcmc);
            chapter1.Add(pgcmc);
            //构造表格
            float[] widths1 = { 1f, 4f, 2f, 2f, 3f };
            // Five relative widths give a five-column table. Every row below adds exactly five
            // cells, and the sum row spans its label across two.
            PdfPTable pdfPTable1 = pdfCommon.CreatePDFTable(widths1);
            // The first row repeats as the header on each page the table spills onto.
            pdfPTable1.HeaderRows = 1;
            //构造表头
            pdfCommon.AddToCell(pdfPTable1, "序号", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "项目名称", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "金额(元)", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "结算金额（元）", 1, 1, 1, 5, titleHcFont);
            pdfCommon.AddToCell(pdfPTable1, "备注", 1, 1, 1, 5, titleHcFont);
            //构造表体
            decimal hj = 0;
            // Every row is printed, and only some of them count toward the total.
            foreach (var qb in gc.ListQtxm)
            {

                // Each Hj is rounded to 4 places before it is both printed and summed. The sum is
                // rounded again to 2 places only when printed.
                decimal clHj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Hj"]), 4);
                // Only items whose Xmlb contains no "." add to the total. For example, "1" and "2"
                // are summed and "2.1" is not. With Hj values 100 for "1", 50 for "2" and 30 for
                // "2.1", the sum row shows 150.
                if (qb.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    hj += clHj;
                }
                //构造每行数据
                pdfCommon.AddToCell(pdfPTable1, qb.DicData["Xh"], 1, 1, 1, 5, HcFont);
                pdfCommon.AddToCell(pdfPTable1, qb.DicData["Mc"], 1, 1, 0, 5, HcFont);
                // An Xmlb of exactly "2.1" gets a blank amount cell. Other dotted codes such as
                // "2.2" still print their amount, although they are not summed.
                if (qb.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(pdfPTable1, "", 1, 1, 0, 2, HcFont);
                }
                else
                {
                    pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToJe(clHj.ToString()), 1, 1, 2, 5, HcFont);
                }
                // The settlement amount column is always left blank.
                pdfCommon.AddToCell(pdfPTable1, "", 1, 1, 0, 2, HcFont);
                pdfCommon.AddToCell(pdfPTable1, qb.DicData["Bz"], 1, 1, 0, 5, HcFont);
            }
            //如果打印合计栏
            if (report.ReportTableSum.IsPrint)
            {
                var HjFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The 合计 label is followed by the total and two blank cells, which fill the
                // remaining columns.
                pdfCommon.AddToCell(pdfPTable1, "合计", 1, 2, 1, 5, HjFont);
                pdfCommon.AddToCell(pdfPTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, HjFont);
                pdfCommon.AddToCell(pdfPTable1, "", 1, 1, 2, 5, HjFont);
                pdfCommon.AddToCell(pdfPTable1, "", 1, 1, 1, 5, HjFont);
            }
            pdfCommon.AddInSection(pdfPTable1, chapter1);
            //换页
            chapter1.NewPage();
        }
        #endregion

        #region 封面页_投标_共享
        /// <summary>
        /// 封面页_投标_共享
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void Fm_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter bigChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter goes into the document before any direct-content drawing. Everything
            // after that is placed at absolute coordinates on the current page.
            pdfCommon.document.Add(bigChap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            //提出工程名称
            //格式化日期
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string bzTime = xm.Ztbxx.DicData["BzTime"];
            if (bzTime != "")
            {
                DateTime time = Convert.ToDateTime(bzTime);
                bzTime = time.ToString("yyyy年MM月dd日");
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string gcmc = xm.Xmxx.Mc;
            int n = 18;       //每行容纳字数
            int len1 = 0;
            // The same 18-characters-per-line wrap as the other cover is used, but lines step 50
            // points apart here instead of 30.
            int len = gcmc.Length % n == 0 ? gcmc.Length / n : gcmc.Length / n + 1;
            string hstr = "".PadLeft(n * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string str = "";
                if (i == len - 1)
                {
                    str = gcmc.Substring(i * n, gcmc.Length % n == 0 ? n : gcmc.Length % n);
                    hstr = "    " + hstr + "工程";
                }
                else
                {
                    str = gcmc.Substring(i * n, n);
                    // len1 grows by 30 for each line before the last. A 40-character name (3
                    // lines) gives len1 = 60, which moves the "投标总价" title from 580 down to 520.
                    len1 += 30;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, hstr, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投   标   总   价", pdfCommon.document.PageSize.Width / 2 + 18, 580 - len1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            gcmc = tbr;
            // Below the title, positions are measured down from the page height. The Tbr value is
            // drawn 2 points above its underline, starting at x = 180.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - len1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, 180, pdfCommon.document.PageSize.Height - 588 - len1, 0);
            string date = bzTime;
            // The formatted BzTime is centred on its own line with no label. An empty BzTime
            // prints nothing there.
            cb.ShowTextAligned(Element.ALIGN_CENTER, date, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - len1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp note sits 20 points below the 投标人 underline.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - len1, 0);

            cb.EndText();
        }
        #endregion

        #region 封面页_工程设计咨询单位投标报价汇总表
        /// <summary>
        /// 封面页_工程设计咨询单位投标报价汇总表
        /// </summary>
        /// <param name="xm"></param>
        public static void Fy_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter bigChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(bigChap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            //提出工程名称
            string zbr = xm.Ztbxx.DicData["Zbr"];
            // Here the project name is read from Xmxx.DicData["Mc"] rather than Xmxx.Mc.
            string gcmc = xm.Xmxx.DicData["Mc"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string bzTime = xm.Ztbxx.DicData["BzTime"];
            if (bzTime != "")
            {
                DateTime time = Convert.ToDateTime(bzTime);
                bzTime = time.ToString("yyyy年MM月dd日");
            }
            string tbdb = xm.Ztbxx.DicData["TbrDb"];
            string zxr = xm.Ztbxx.DicData["Bzr"];
            // len accumulates the downward shift for everything below the heading. It starts at
            // 30.
            int len = 30;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string gc = gcmc;
            // count is the number of characters per heading line, at size 15.
            int count = 26;        //每行容纳字数
            // count2 is the number of heading lines, rounded up. A 30-character name gives 2 lines
            // of 26 and 4 characters.
            int count2 = gc.Length % count == 0 ? gc.Length / count : gc.Length / count + 1;
            string hstr = "".PadLeft(count * 2, '_');
            for (int i = 0; i < count2; i++)
            {
                string str = "";
                if (i == count2 - 1)
                {
                    str = gc.Substring(i * count, gc.Length % count == 0 ? count : gc.Length % count);
                    hstr = "    " + hstr + "工程";
                }
                else
                {
                    str = gc.Substring(i * count, count);
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, hstr, pdfCommon.document.PageSize.Width / 2 - 15, 760 - i * 30, 0);
                // Unlike the other covers, len grows by 30 for every line, the last one included.
                // A 2-line name therefore gives len = 90.
                len += 30;
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // A one-line name adds another 20, so len = 80. This keeps the title lower when the
            // heading is short. An empty name leaves len at 30.
            if (count2 == 1)
            {
                len += 20;
            }
            // "投标总价" is drawn at Height − 50 − len, so it moves with the heading height computed
            // above.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价", pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50 - len, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            // Each field below uses a label and underline at x = 85, and a value 2 to 3 points
            // higher at x = 180 or 160.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 130 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, zbr, 180, pdfCommon.document.PageSize.Height - 127 - len, 0);
            gc = gcmc;
            // The project name field is split into 1 to 4 lines at lengths 28, 56 and 84. Each
            // extra line adds 20 to len, which pushes every later field down.
            if (gc.Length < 28)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc, 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
            }
            else if (gc.Length < 56)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                // Two roughly equal halves are used, with the remainder going to the second. For
                // example, 29 characters split into 14 and 15.
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(0, gc.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
            }
            else if (gc.Length < 84)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                // Thirds come from integer division, and the last piece takes the remainder. For
                // example, 60 characters give Substring(0,20), Substring(20,20) and Substring(40).
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(0, gc.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 3 * 1, gc.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 3 * 2), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                // Quarters work the same way. For example, 100 characters split at 25, 50 and 75,
                // and the last piece takes whatever is left after 3 × (Length/4).
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(0, gc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 4, gc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 4 * 2, gc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
                len += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - len, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gc.Substring(gc.Length / 4 * 3), 160, pdfCommon.document.PageSize.Height - 158 - len, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 190 - len, 0);
            // The numeric Zzj value is printed as stored on the lowercase total line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, zzj, 180, pdfCommon.document.PageSize.Height - 188 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 210 - len, 0);
            // An empty Zzj reads as zero; a non-numeric one still throws.
            gc = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(zzj));
            // The amount in words is printed on one line whatever its length, unlike the
            // 15-character split on the other cover.
            cb.ShowTextAligned(Element.ALIGN_LEFT, gc, 180, pdfCommon.document.PageSize.Height - 208 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 305 - len, 0);
            gc = tbr;
            cb.ShowTextAligned(Element.ALIGN_LEFT, gc, 180, pdfCommon.document.PageSize.Height - 303 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 360 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 375 - len, 0);
            // tbdb is drawn at −363, above the −375 underline, so it lines up with the two-line
            // label.
            cb.ShowTextAligned(Element.ALIGN_LEFT, tbdb, 180, pdfCommon.document.PageSize.Height - 363 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 445 - len, 0);
            // zxr holds the Bzr value and is printed on the 编制人 line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, zxr, 180, pdfCommon.document.PageSize.Height - 443 - len, 0);
            string date = "时\u3000\u3000\u3000间: " + bzTime;
            cb.ShowTextAligned(Element.ALIGN_LEFT, date, 85, pdfCommon.document.PageSize.Height - 510 - len, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The three notes sit 10 points below the 投标人, 或其授权人 and 编制人 underlines.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 385 - len, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - len, 0);
            // Closes the text block opened at the start of the method. All drawing must come
            // before this call.
            cb.EndText();
        }
        #endregion

        #region 编制说明_共享
        /// <summary>
        /// 编制说明
        /// </summary>
        /// <param name="pdfCommon"></param>
        public static void ZongSMwrite(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // This chapter is built in memory and only added to the document at the end, after its
            // content is complete.
            Chapter bigChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            var cFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            para.Alignment = Element.ALIGN_CENTER;
            bigChap.Add(para);
            Phrase pgcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk cgcmc = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pgcmc.Add(cgcmc);
            bigChap.Add(pgcmc);
            // A single width gives a one-column table, so each matching entry becomes its own
            // full-width row.
            float[] widths1 = { 10 };  // 合计10
            PdfPTable pdfPTable1 = pdfCommon.CreatePDFTable(widths1);
            // Every QtxxList entry whose Key is "编制说明" adds one row with its Value, in list order.
            // If there are none, the table is empty and only the title and name line show.
            foreach (var qb in xm.QtxxList)
            {
                if (qb.DicData["Key"] == "编制说明")
                {
                    pdfCommon.AddToCell(pdfPTable1, qb.DicData["Value"], 1, 1, 0, 5, cFont);
                }
            }
            bigChap.Add(pdfPTable1);
            // Ends the chapter with a page break, so the next page writer starts on a fresh page.
            bigChap.NewPage();//section 换页
            // The chapter is added after its title, name line, table and page break are all in it,
            // so they are written together.
            pdfCommon.document.Add(bigChap);
        }

        #endregion
    }
}
