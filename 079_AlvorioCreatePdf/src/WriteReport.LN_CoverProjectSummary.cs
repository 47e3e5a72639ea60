/*
 * Builds four kinds of pages for a bid report in PDF with iTextSharp: a weight table of
 * price-adjustment materials for one unit project, a bid cover, a title page and a project-wide
 * summary table. The two table writers fill a PdfPTable through PdfCommon helpers and add it to a
 * section or chapter, so iTextSharp handles the layout. The cover and title page instead draw text
 * at fixed coordinates on the writer's DirectContent. Running offsets push every later line down
 * whenever a field wraps onto extra lines. Each method calls NewPage(1) first and takes its fonts
 * and titles from the Report settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 参工价变值权重表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteCbrclZs_LN(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // Each call starts on a fresh page, so this table never shares a page with the
            // previous report.
            pdfCommon.NewPage(1);

            // The section is nested under the chapter the caller passes in, so this table sits
            // inside that caller's chapter rather than opening its own.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(
                report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            // The project label uses a fixed 9-point font and ignores the Report font settings,
            // unlike the title and the table.
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // Shows the unit project's name with its number in parentheses, both read from the
            // Dwgc object.
            Chunk chunk = new Chunk(gc.Mc+"("+gc.Bh+")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);

            section.Add(phrase);

            // Six relative column widths for number, name/spec, weight B, F0, Ft and remarks; the
            // name column is four times the number column.
            float[] widths = {1, 4, 2, 2, 2, 2 };
            PdfPTable table;
            table = pdfCommon.CreatePDFTable(widths);

            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of every page the
            // table spills onto.
            table.HeaderRows = 1;

            // The fifth argument to AddToCell takes 0, 1 or 2 throughout this file, which are
            // iTextSharp's left, centre and right alignment values: labels are centred, text is
            // left-aligned and numbers are right-aligned.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table,  "名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "变值权重B", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "基本价格指数F0", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "现行价格指数Ft", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);
            QingBiaoData data = null;
            // Only entries whose DataType is ChengBaoRenZsCl become rows. If none match, the loop
            // adds nothing and the table goes straight to the fixed-weight row.
            List<QingBiaoData> listdata = gc.ListQtxmEx.Where(o =>( o.DataType== EnumDataType.ChengBaoRenZsCl )).ToList();

            for (int i = 0; i < listdata.Count();i++ )
            {
                // Every matched entry's DicData is read by the keys Xh, Mc, Gg, QzB, F0, Ft and
                // Bz. Name and spec are joined with one space, so an empty spec leaves a trailing
                // space.
                data = listdata[i];
                pdfCommon.AddToCell(table, data.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, data.DicData["Mc"]+" "+data.DicData["Gg"], 1, 1, 0, 5, contentFont,"");
                pdfCommon.AddToCell(table, data.DicData["QzB"], 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, data.DicData["F0"], 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, data.DicData["Ft"], 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, data.DicData["Bz"], 1, 1, 0, 5, contentFont,"");
            }

            // The "0" set here does not survive a missing key. TryGetValue writes null into its
            // out argument when the key is absent, which is why the empty check below has to
            // restore "0".
            string qza = "0";
            gc.DicData.TryGetValue("QzA", out qza);
            if (string.IsNullOrEmpty(qza))
            {
                qza = "0";
            }

            // Fixed weight A gets its own row after the variable weights. Its index and remarks
            // cells stay blank and both price-index columns show "-", because A has no index.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, "定值权重A", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, qza, 1, 1, 2, 5, contentFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);

            // The total row is optional. "合计" spans the first two columns, so this row also fills
            // all six columns with five calls. The weight total is the literal "1" and is not
            // summed from B and A.
            if (report.ReportTableSum.IsPrint)
            {
                Font sf = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sf);
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
            }
            // The section is added only after the whole table is complete, and the page break
            // after it makes the next report start on a new page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();

        }


        /// <summary>
        /// 封面编制
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The chapter is added to the document before any drawing, and the cover text is then
            // placed absolutely on DirectContent rather than flowing through the chapter.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            PdfContentByte pdfByte = pdfCommon.pdfwriter.DirectContent;
            pdfByte.BeginText();

            // ys is the wrap width in characters. n is the running downward offset in points: each
            // extra printed line adds 20, and every later y coordinate subtracts n.
            int ys = 25;
            int n = 0;
            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // n is still 0 here, so the title sits at a fixed y of 800 from the page bottom,
            // centred horizontally.
            pdfByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800-n,
                0);

            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            string ZBR = xm.Ztbxx.DicData["Zbr"];
            // A tendering-party name shorter than 25 characters fits on the underline. A longer
            // name is split in half onto two underlines, and n becomes 20. For example, a
            // 30-character name prints characters 0-14 and then 15-29 one line lower.
            if (ZBR.Length < ys)
            {
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130,
                0);
                // The value is drawn 3 points above the underline's baseline, at x = 130, so it
                // sits on the blank line after the label.
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, ZBR, 130, pdfCommon.document.PageSize.Height - 127,
                    0);
            }
            else
            {
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130,
                0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, ZBR.Substring(0,ZBR.Length/2), 130, pdfCommon.document.PageSize.Height - 128,
                    0);
                n = 20;
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130-n,
               0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, ZBR.Substring(ZBR.Length/2), 130, pdfCommon.document.PageSize.Height - 128-n,
                    0);
            }

            string MC = xm.Xmxx.Mc;
            // Ceiling division gives the number of ys-wide lines. A 53-character name gives 3
            // lines (25, 25 and 3 characters), a 50-character name gives exactly 2, and an empty
            // name gives 0, so the loop is skipped and no name line is drawn.
            int lineN = MC.Length % ys == 0 ? MC.Length / ys : MC.Length / ys + 1;
            for (int j = 0; j < lineN; j++)
            {
                string th2 = "";
                if (j == lineN - 1)
                {
                    // The last slice takes the remainder, or a full ys when the length divides
                    // evenly, which keeps Substring inside the string.
                    th2 = MC.Substring(j * ys, MC.Length % ys != 0 ? MC.Length % ys : ys);
                    // Both branches add 20, so even a one-line name moves everything below it down
                    // by 20.
                    n += 20;
                }
                else
                {
                    th2 = MC.Substring(j * ys, ys);
                    n += 20;
                }


                // Only the first name line carries the "工程名称" label. Later lines are indented
                // blank underlines that line up with it.
                if (j == 0)
                {
                    pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160-n,
                 0);
                }
                else
                {
                    pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160-n,
                 0);
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th2, 130, pdfCommon.document.PageSize.Height - 158-n,
                    0);

            }

            // The lower-case total is drawn as stored. The upper-case line is produced by
            // WriteCommon.MoneyChange from the decimal parsed out of the same string.
            string ZZJ= xm.Ztbxx.DicData["Zzj"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height -190-n,
                    0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, ZZJ, 180, pdfCommon.document.PageSize.Height - 188-n,
                0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - n,
               0);
            string dx = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(ZZJ));
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, dx, 180, pdfCommon.document.PageSize.Height - 208 - n,
                0);
            string TBR = xm.Ztbxx.DicData["Tbr"];
            // Uses the same 25-character limit and half-split as the tendering-party name. Here
            // the split adds 20 to n, so the stamp label and the lines below move down with it.
            if (TBR.Length < 25)
            {
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330-n,
                0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, TBR, 180, pdfCommon.document.PageSize.Height - 328-n,
                    0);
            }
            else
            {
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - n,
                0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, TBR.Substring(0, TBR.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - n,
                    0);
                n += 20;
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - n,
                0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, TBR.Substring(TBR.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - n,
                    0);
            }

            string FDDBR = xm.Ztbxx.DicData["TbrDb"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450-n,
               0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470-n,
                0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, FDDBR, 180, pdfCommon.document.PageSize.Height - 468-n,
                0);
            string BZTime = xm.Ztbxx.DicData["BzTime"];
            // An empty preparation time is printed as an empty value after the label. Any other
            // value is parsed with Convert.ToDateTime and reformatted as year, month and day in
            // Chinese.
            if (BZTime != "")
            {
                BZTime = System.Convert.ToDateTime(BZTime).ToString("yyyy年MM月dd日");
            }
            
            string BZsj = "编 制 时 间: " + BZTime;
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, BZsj, 50, pdfCommon.document.PageSize.Height - 710 - n, 0);

            // The stamp hints use a 10-point font placed just left of the page centre, 20 points
            // below the bidder line (330 versus 350) and the representative line (470 versus 490).
            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2-20, pdfCommon.document.PageSize.Height - 350-n, 0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "(法人盖章)", pdfCommon.document.PageSize.Width / 2-20, pdfCommon.document.PageSize.Height - 490-n, 0);

            // BeginText and EndText must pair on the content byte, and all the ShowTextAligned
            // calls in between rely on that text block.
            pdfByte.EndText();
        }



        /// <summary>
        /// 扉页编制
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // As on the cover, the chapter is added to the document first and the text below is
            // drawn at absolute positions on DirectContent.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter,true);
            pdfCommon.document.Add(chap);

            PdfContentByte pdfByte = pdfCommon.pdfwriter.DirectContent;
            pdfByte.BeginText();
            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string MC = xm.Xmxx.Mc;
            // The project name at the top wraps every 25 characters. yy collects 20 points for
            // each line except the last and shifts the title and every later block down.
            int lineLength = 25;
            int yy = 0;

            int lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;
            // gc here is a string of 50 underscores, twice the wrap width. It is drawn at the same
            // spot as each name slice so the text sits on an underline.
            string gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = MC.Substring(i * lineLength, MC.Length % lineLength != 0 ? MC.Length % lineLength : lineLength);
                    // Only the last line's underline gets a four-space indent and the suffix "工程",
                    // so that word follows the final slice of the name.
                    gc ="    "+gc+ "工程";
                }
                else
                {
                    th = MC.Substring(i * lineLength, lineLength);
                    yy += 20;
                }
                // Name lines step down 30 points each, centred 18 points right of the page middle,
                // while yy grows by only 20 per extra line.
                pdfByte.ShowTextAligned(Element.ALIGN_CENTER, th, pdfCommon.document.PageSize.Width / 2+18, pdfCommon.document.PageSize.Height - 50 - i * 30,
                    0);
                pdfByte.ShowTextAligned(Element.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2 + 18, pdfCommon.document.PageSize.Height - 50 - i * 30,
                    0);
            }

            lineLength = 25;
            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title sits 120 points below the top, plus the extra lines of the wrapped
            // name above it.
            pdfByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 120-yy,
                0);

            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            MC = xm.Ztbxx.DicData["Zbr"];
            int yy2 = 0;
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160-yy,
                0);
            // The tendering-party name wraps at 26 characters, and its lines step 20 points apart
            // below the label. yy2 gathers 20 for each non-last line and moves every later block
            // down.
            lineLength = 26;
            lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;

            gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = MC.Substring(i * lineLength, MC.Length % lineLength != 0 ? MC.Length % lineLength : lineLength);
                }
                else
                {
                    th = MC.Substring(i * lineLength, lineLength);
                    yy2 += 20;
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th, 130, pdfCommon.document.PageSize.Height - 158 - i * 20-yy,
                    0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, gc, 130, pdfCommon.document.PageSize.Height - 160 - i * 20 - yy,
                    0);
            }




            // The project name is drawn again beside its label, wrapped at 26 characters like the
            // tendering party. yy3 adds its extra lines to the offset.
            MC = xm.Xmxx.Mc;
            lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;
            int yy3 = 0;
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - yy-yy2,
                0);
            lineLength = 26;
            lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;

            gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = MC.Substring(i * lineLength, MC.Length % lineLength != 0 ? MC.Length % lineLength : lineLength);
                }
                else
                {
                    th = MC.Substring(i * lineLength, lineLength);
                    yy3 += 20;
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th, 130, pdfCommon.document.PageSize.Height - 188 - i * 20 - yy - yy2,
                    0);
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, gc, 130, pdfCommon.document.PageSize.Height - 190 - i * 20 - yy - yy2,
                    0);
            }





            // From here every y subtracts yy, yy2 and yy3 together, so the blocks above stay
            // stacked however many lines each one wraps to.
            MC = xm.Ztbxx.DicData["Zzj"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 220 - yy-yy2-yy3,
               0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, MC, 180, pdfCommon.document.PageSize.Height - 218 - yy - yy2 - yy3,
                0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 240 - yy - yy2 - yy3,
               0);
            string dx = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(MC));
            // An upper-case amount longer than 20 characters is split in half onto two underlines.
            // yy grows by 20 so everything below moves down with it.
            if (dx.Length <= 20)
            {
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, dx, 180, pdfCommon.document.PageSize.Height - 238 - yy - yy2 - yy3,
                0);
            }
            else
            {
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, dx.Substring(0,dx.Length/2), 180, pdfCommon.document.PageSize.Height - 238 - yy - yy2 - yy3,
                0);
                yy+=20;
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "                ______________________________________________", 50, pdfCommon.document.PageSize.Height - 240 - yy - yy2 - yy3,
               0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, dx.Substring(dx.Length / 2), 180, pdfCommon.document.PageSize.Height - 238 - yy - yy2 - yy3,
                0);

            }
            string TBR = xm.Ztbxx.DicData["Tbr"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - yy - yy2 - yy3,
                0);
            lineLength = 25;
            // Bidder lines are placed upward from the baseline row. The last slice lands at 328
            // below the top and earlier slices sit 20 points higher each. With 2 lines, slice 0 is
            // at 308 and slice 1 is at 328. Nothing after this block is shifted.
            lineN = TBR.Length % lineLength == 0 ? TBR.Length / lineLength : TBR.Length / lineLength + 1;

            gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = TBR.Substring(i * lineLength, TBR.Length % lineLength != 0 ? TBR.Length % lineLength : lineLength);
                }
                else
                {
                    th = TBR.Substring(i * lineLength, lineLength);
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th, 140, pdfCommon.document.PageSize.Height - 328 + (lineN-1) * 20 - i * 20 - yy - yy2 - yy3,
                    0);
            }

            //法人代表
            MC = xm.Ztbxx.DicData["TbrDb"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 420 - yy - yy2 - yy3,
               0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 440 - yy - yy2 - yy3,
                0);
            lineLength = 25;
            // The representative name wraps the same way as the bidder and also grows upward from
            // its row at 438 below the top.
            lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;

            gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = MC.Substring(i * lineLength, MC.Length % lineLength != 0 ? MC.Length % lineLength : lineLength);
                }
                else
                {
                    th = MC.Substring(i * lineLength, lineLength);
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th, 140, pdfCommon.document.PageSize.Height - 438 + (lineN-1) * 20 - i * 20 - yy - yy2 - yy3,
                    0);
            }

            //编制人
            MC = xm.Ztbxx.DicData["Bzr"];
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 530 - yy - yy2 - yy3,
                0);
            lineLength = 25;
            // The preparer name uses the same upward wrapping at 25 characters and a 140-point
            // indent, anchored at 528 below the top.
            lineN = MC.Length % lineLength == 0 ? MC.Length / lineLength : MC.Length / lineLength + 1;

            gc = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineN; i++)
            {
                string th = "";
                if (i == lineN - 1)
                {
                    th = MC.Substring(i * lineLength, MC.Length % lineLength != 0 ? MC.Length % lineLength : lineLength);
                }
                else
                {
                    th = MC.Substring(i * lineLength, lineLength);
                }
                pdfByte.ShowTextAligned(Element.ALIGN_LEFT, th, 140, pdfCommon.document.PageSize.Height - 528 + (lineN-1) * 20 - i * 20 - yy - yy2 - yy3,
                    0);
            }


            // The stamp and signature hints are placed 20 points below each of the three label
            // rows and moved by the same yy offsets.
            pdfByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - yy - yy2 - yy3, 0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 450 - yy - yy2 - yy3, 0);
            pdfByte.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 550 - yy - yy2 - yy3, 0);

            pdfByte.EndText();

        }

        /// <summary>
        /// 工程项目总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteXmhz_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // This chapter collects the title, the project label and the table, and it is added to
            // the document only at the end, after all its content.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(
                report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chap.Add(title);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);

            chap.Add(phrase);



            // Seven columns: number, single-project name, amount, and four breakdown columns.
            float[] widths = { 1, 4, 2, 2, 2, 2, 2 };
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
               report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, headerFont);

            // The nested table2 holds the "其中" heading across its four columns above four
            // sub-headings. It is added as one cell to the outer header row, which then fills 3 +
            // 4 = 7 columns.
            widths = new float[]{2,2,2,2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(widths);

            pdfCommon.AddToCell(table2, "其中：(元)", 1, 4, 1, 5, headerFont);
            pdfCommon.AddToCell(table2, "暂估价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table2, "安全文明施工费", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table2, "规费", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table2, "税金", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, table2, 1, 4);


            int xh = 1;
            decimal hjZZJ = 0;
            decimal hj暂估价 = 0;
            decimal hj安全文明施工费 = 0;
            decimal hj规费 = 0;
            decimal hj税金 = 0;
            // Only projects with Lb == 2 are listed. Each row adds its amount, provisional sum,
            // safety fee and regulatory fee to running totals used by the total row.
            foreach (Dwgc gc in xm.gGcList.Where(s=>s.Lb==2))
            {
                //序号
                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, contentFont);
                //名称
                pdfCommon.AddToCell(table, gc.DicData["Mc"], 1, 1, 0, 5, contentFont, "");
                //金额
                decimal _ZZJ = WriteCommon.ConvertToDecimal(gc.DicData["Zzj"]);
                hjZZJ += _ZZJ;
                pdfCommon.AddToCell(table, _ZZJ.ToString(), 1, 1, 2, 5, contentFont);
                //暂估价
                decimal _ZGJ = WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]);
                hj暂估价 += _ZGJ;
                pdfCommon.AddToCell(table, _ZGJ.ToString(), 1, 1, 2, 5, contentFont);
                //其中:安全文明施工费
                decimal _Aqwmf = WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]);
                hj安全文明施工费 += _Aqwmf;
                pdfCommon.AddToCell(table, _Aqwmf.ToString(), 1, 1, 2, 5, contentFont);
                //规费
                decimal _Gf = WriteCommon.ConvertToDecimal(gc.DicData["Gf"]);
                hj规费 += _Gf;

                pdfCommon.AddToCell(table, _Gf.ToString(), 1, 1, 2, 5, contentFont);
                //税金
                decimal _Sj = 0;
                // The tax is not read from the project's own DicData. It is summed from the
                // children's ListDwhz entries whose Fylb is "7". A project with no children shows
                // 0.
                foreach (Dwgc dwgc in gc.Children)
                {
                    foreach (var b in dwgc.ListDwhz.Where(s => s.Fylb == "7"))
                    {
                        _Sj += b.Hj;
                    }
                }
                hj税金 += _Sj;
                pdfCommon.AddToCell(table, _Sj.ToString(), 1, 1, 2, 5, contentFont);

            }
           
            // Each extra cost item adds a row whose value counts only toward the grand total. Its
            // four breakdown cells are blank so that every row still has seven cells.
            foreach (var qd in xm.QtxxList)
            {
                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, qd.DicData["Key"], 1, 1, 0, 5, contentFont);

                decimal _其他费用 = WriteCommon.ConvertToDecimal(qd.DicData["Value"]);
                hjZZJ += _其他费用;
                pdfCommon.AddToCell(table, _其他费用.ToString(), 1, 1, 2, 5, contentFont);

                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
            }
            // In the total row, "合计" spans the number and name columns, and five sums follow,
            // seven columns in all. Extra cost items are in hjZZJ but in none of the breakdown
            // totals.
            if (report.ReportTableSum.IsPrint)
            {
                Font sf = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sf);
                pdfCommon.AddToCell(table, hjZZJ.ToString(), 1, 1, 2, 5, sf);
                pdfCommon.AddToCell(table, hj暂估价.ToString(), 1, 1, 2, 5, sf);
                pdfCommon.AddToCell(table, hj安全文明施工费.ToString(), 1, 1, 2, 5, sf);
                pdfCommon.AddToCell(table, hj规费.ToString(), 1, 1, 2, 5, sf);
                pdfCommon.AddToCell(table, hj税金.ToString(), 1, 1, 2, 5, sf);
            }
            chap.Add(table);
            // The page break is queued inside the chapter, so whatever follows starts on a new
            // page once the chapter is written to the document.
            chap.NewPage();

            pdfCommon.document.Add(chap);
        }

    }
}
