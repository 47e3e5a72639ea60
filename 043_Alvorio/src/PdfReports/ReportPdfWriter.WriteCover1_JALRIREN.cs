/*
 * Draws two variants of a report cover page straight onto the PDF content stream with iTextSharp,
 * placing every label and value at fixed coordinates instead of using layout elements. Each method
 * prepares the page through pdfCommon, adds the cover chapter, opens one text block on the
 * writer's direct content and closes it only after its last string. Values come from xm.Xmxx.Mc
 * and keys of xm.Ztbxx.DicData; long values are cut into fixed-width character chunks and drawn
 * one chunk per line. Running offsets (rowMark, extraRowMark, nameRowMark) carry the extra height
 * of wrapped fields down to every block drawn after them, so each block reads the offsets as they
 * stand at the moment it is drawn and the block order decides the layout.
 */
using System;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;

namespace PdfReports
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 封面1
        /// 黑龙江模版
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover1_JALRIREN(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            // Page setup comes first; the chapter built from report.ReportChapter is then added to
            // the document before any text is written to the direct content.
            pdfCommon.SetPageType(1);
            //封面
            Chapter coverPage = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.Document.Add(coverPage);
            //直接内容对象 
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            // All drawing below happens inside this single text block, and every ShowTextAligned
            // call up to the closing EndText depends on it being open; a font change only affects
            // strings drawn after it.
            cb.BeginText();
            //写封面第一部分
            //封面标题
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 18);

            // The name is split into chunks of oneRowWord characters, and needRow is the ceiling
            // of Length / oneRowWord: a 60-character name gives 60 % 25 = 10, so 60 / 25 + 1 = 3
            // rows, while a 50-character name gives exactly 2. An empty name gives 0 rows, so
            // nothing is drawn and rowMark stays 0; a null value would throw at Length.
            string str = xm.Xmxx.Mc;
            int oneRowWord = 25;
            // rowMark collects the extra height of the wrapped title and is subtracted from most
            // later y coordinates, which pushes the rest of the cover down.
            int rowMark = 0;
            int needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            // Fifty underscores, twice the chunk width, drawn two points below each chunk of text.
            string underline = "".PadLeft(oneRowWord * 2, '_');
            //第一行
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    // The last chunk takes the remainder, or a full oneRowWord when the length
                    // divides evenly; with 60 characters, row 2 starts at index 50 and takes 10.
                    // Only the last row gets the bracketed underline, and because it is the final
                    // iteration, the earlier rows keep the plain one.
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                    underline = "—【" + underline + "】—";
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                    // Only rows before the last add to rowMark, 20 each, so a single-row title
                    // leaves every later position unshifted.
                    rowMark = rowMark + 20;
                }
                // PDF y grows upward from the page bottom, so each row sits 30 points below the
                // one before; ALIGN_CENTER makes x the midpoint of the text, here 18 points right
                // of the page centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpStr, pdfCommon.Document.PageSize.Width / 2 + 18, 802 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfCommon.Document.PageSize.Width / 2 + 18, 800 - i * 30, 0);
            }

            //封面标题（大）
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 21);

            // The title's size comes from report.ReportTitle, because only the last SetFontAndSize
            // before a string decides how it is drawn.
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);

            // Left-aligned 50 points left of the centre and 125 points below the top edge, lowered
            // further by rowMark.
            cb.ShowTextAligned(Element.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.Document.PageSize.Width / 2 - 50, pdfCommon.Document.PageSize.Height - rowMark - 125, 0);
            //编号
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 12);
            // The first label sits at x = 85, the left edge shared by every label in this method's
            // body.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编号：", 85, pdfCommon.Document.PageSize.Height - rowMark - 140, 0);

            // The qlr value is chunked the same way at 26 characters per row. extraRowMark grows
            // by 20 for each row but the last and is carried into every block below.
            str = xm.Ztbxx.DicData["qlr"];
            oneRowWord = 26;
            int extraRowMark = 0;
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //权利人
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                    extraRowMark = extraRowMark + 20;
                }
                // Rows step down 20 points; the value is drawn at x = 180, to the right of the
                // labels, with its underline two points lower.
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 138 - i * 20, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, underline, 180, pdfCommon.Document.PageSize.Height - rowMark - 140 - i * 20, 0);
            }
            // The project name is wrapped again here at 26 characters, independently of the
            // 25-character title wrap above.
            str = xm.Xmxx.Mc;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "项目名称：", 85, pdfCommon.Document.PageSize.Height - rowMark - extraRowMark - 165, 0);
            oneRowWord = 26;
            //有多少行，就占用具体多高的具体
            int nameRowMark = 0;
            // A 30-character name gives 30 % 26 = 4, so 2 rows: 26 characters, then 4.
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //项目名称
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 168 - extraRowMark - i * 20, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, underline, 180, pdfCommon.Document.PageSize.Height - rowMark - 170 - extraRowMark - i * 20, 0);
                // Unlike rowMark and extraRowMark, nameRowMark adds 20 for every row including the
                // last, so even a one-row name shifts the later blocks down by 20.
                nameRowMark = nameRowMark + 20;
            }
            str = xm.Ztbxx.DicData["cjg"];
            // These two labels and the raw cjg value use extraRowMark as it stands before the next
            // loop increases it.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编号：", 85, pdfCommon.Document.PageSize.Height - rowMark - 180 - extraRowMark - nameRowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, str, 180, pdfCommon.Document.PageSize.Height - rowMark - 178 - extraRowMark - nameRowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "委托方：", 85, pdfCommon.Document.PageSize.Height - rowMark - 200 - extraRowMark - nameRowMark, 0);
            // Convert.ToDecimal parses the cjg text with the current culture; text that is not a
            // number throws FormatException here, and no later part of the cover is drawn. The
            // MoneyChange result is then wrapped at 26 characters.
            str = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str));
            oneRowWord = 26;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            // Every row of this field, not only the last, gets the underline followed by the
            // closing marks.
            underline = "".PadLeft(oneRowWord * 2, '_') + "】》";
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);

                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                // The y expression has no i term; rows step down because extraRowMark grows by 20
                // at the end of each iteration. With two rows and extraRowMark at E, row 0 is
                // drawn at offset E and row 1 at E + 20, and the blocks below are pushed down by
                // the full 40.
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 198 - extraRowMark - nameRowMark, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, underline, 180, pdfCommon.Document.PageSize.Height - rowMark - 200 - extraRowMark - nameRowMark, 0);
                extraRowMark = extraRowMark + 20;
            }



            // From here on, every y includes rowMark, extraRowMark and nameRowMark, so all three
            // wrapped fields above shift these rows down together.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "受托方：", 85, pdfCommon.Document.PageSize.Height - rowMark - 300 - extraRowMark - nameRowMark, 0);
            str = xm.Ztbxx.DicData["sjwtf"];
            oneRowWord = 25;
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //受托方名称
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                // Rows of this value grow upward instead of down: the first row is raised by
                // (needRow - 1) * 20, so the last row always lands on the base line. With needRow
                // = 3, the rows sit 40, 20 and 0 points above that line.
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 298 + (needRow - 1) * 20 - i * 20 - extraRowMark - nameRowMark, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "资产评估机构名称：", 85, pdfCommon.Document.PageSize.Height - rowMark - 370 - extraRowMark - nameRowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地评估机构名称：", 85, pdfCommon.Document.PageSize.Height - rowMark - 390 - extraRowMark - nameRowMark, 0);
            // The ptgsmc value uses the same upward-growing layout, based 90 points lower than the
            // field above.
            str = xm.Ztbxx.DicData["ptgsmc"];
            oneRowWord = 25;
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //评估公司名称
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 388 + (needRow - 1) * 20 - i * 20 - extraRowMark - nameRowMark, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "评估报告文号：" , 85, pdfCommon.Document.PageSize.Height - rowMark - 480 - extraRowMark - nameRowMark, 0);
            // The wh value also grows upward, so its last row lines up with its label.
            str = xm.Ztbxx.DicData["wh"];
            oneRowWord = 25;
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, 180, pdfCommon.Document.PageSize.Height - rowMark - 478 + (needRow - 1) * 20 - i * 20 - extraRowMark - nameRowMark, 0);
            }
            // An empty jzcxsjq skips parsing, and the label is printed with nothing after it.
            str = xm.Ztbxx.DicData["jzcxsjq"];
            if (str != "")
            {
                // TryParse keeps the raw text when it is not a date, so an odd value is printed as
                // entered.
                DateTime dt;
                if (DateTime.TryParse(str, out dt))
                {
                    // A parsed date is printed as a four-digit year with zero-padded two-digit
                    // month and day, each followed by its Chinese unit character.
                    str = dt.ToString("yyyy年MM月dd日");
                }
            }
            string tmp = "评估基准日：" + str;
            cb.ShowTextAligned(Element.ALIGN_LEFT, tmp, 85, pdfCommon.Document.PageSize.Height - rowMark - 510 - extraRowMark - nameRowMark, 0);
            // The remaining labels use size 10 and sit at x = width / 2 - 20, forming a second
            // column beside the field values.
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地估价师名称：", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - rowMark - 315 - extraRowMark - nameRowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地估价师注册证书号：", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - rowMark - 405 - extraRowMark - nameRowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "评估机构法定代表人：", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - rowMark - 490 - extraRowMark - nameRowMark, 0);
            // Closes the text block opened after the chapter was added; it must come after the
            // last ShowTextAligned.
            cb.EndText();
        }

        /// <summary>
        /// 封面1
        /// 黑龙江模版
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBDCover1_JALRIREN(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            // Same opening steps as the method above, but with a larger title font and a
            // two-column body: labels at Left + 62 and Left + 315, values at about Left + 125 and
            // Left + 390.
            pdfCommon.SetPageType(1);
            //封面
            Chapter coverPage = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.Document.Add(coverPage);
            //直接内容对象 
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            //写封面第一部分
            //封面标题
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 23);

            string str = xm.Xmxx.Mc;
            // The title wraps at 18 characters, and each row but the last adds 30 to rowMark,
            // matching the 30-point row spacing; a 40-character title gives 40 % 18 = 4, so 3 rows
            // and a rowMark of 60.
            int oneRowWord = 18;
            int rowMark = 0;
            int needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            string underline = "".PadLeft(oneRowWord * 2, '_');
            //第一行
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    // As in the first method, only the last title row gets the bracketed
                    // underline.
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                    underline = "—【" + underline + "】—";
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                    rowMark = rowMark + 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpStr, pdfCommon.Document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfCommon.Document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }

            //封面标题（大）
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);
            // The title starts 100 points left of the centre at its own font size, 125 points
            // below the top edge less rowMark.
            cb.ShowTextAligned(Element.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.Document.PageSize.Width / 2 - 100, pdfCommon.Document.PageSize.Height - rowMark - 125, 0);
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 16);

            //估价总价
            str = xm.Ztbxx.DicData["cjg"];
            // The amount rows use fixed y values measured from the page bottom (600 and 570) minus
            // rowMark, not from the page height like the rows further down.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "金额（评估值）：", pdfCommon.Document.PageSize.Width / 2-7, 600 - rowMark, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.Document.PageSize.Width / 2+18, 600 - rowMark, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "（大写）", pdfCommon.Document.PageSize.Width / 2-7, 570 - rowMark, 0);
            // Non-numeric cjg text makes Convert.ToDecimal throw FormatException after the raw
            // value has already been drawn.
            str = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str));
            // The MoneyChange text stays on one line up to 15 characters; a 20-character result
            // prints its first 15 at 570 and the remaining 5 at 542, followed by a closing bracket
            // two points lower at the same centre.
            if (str.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.Document.PageSize.Width / 2 + 43, 570 - rowMark, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str.Substring(0, 15), pdfCommon.Document.PageSize.Width / 2 + 43, 570 - rowMark, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str.Substring(15), pdfCommon.Document.PageSize.Width / 2 + 43, 542 - rowMark, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,"】",pdfCommon.Document.PageSize.Width / 2 + 43, 540 - rowMark, 0);
            }
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 12);
            // Positions in this body are offsets from PageSize.Left and from the top edge, each
            // lowered by rowMark only.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "委托方：", pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 320 - rowMark, 0);
            str = xm.Ztbxx.DicData["qlr"];
            // The qlr and dwmc values share the row at Height - 320, side by side. Each is wrapped
            // at 15 characters and raised by (needRow - 1) * 20, so their last rows line up on the
            // label's line.
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //委托方名称
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 125, pdfCommon.Document.PageSize.Height - 318 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "受托方：", pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 320 - rowMark,0);
            str = xm.Ztbxx.DicData["dwmc"];
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //受托方名称
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 390, pdfCommon.Document.PageSize.Height - 318 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }
            // The next row pairs zl on the left with ghyt on the right, using the same
            // 15-character upward-growing rows.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "资产评估机构名称：", pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 440 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "项目名称：", pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 460 - rowMark, 0);
            str = xm.Ztbxx.DicData["zl"];
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //坐落
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 130, pdfCommon.Document.PageSize.Height - 458 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "资产评估机构名称：", pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 440 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "实际用途：", pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 460 - rowMark, 0);
            str = xm.Ztbxx.DicData["ghyt"];
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //规划
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 390, pdfCommon.Document.PageSize.Height - 458 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }
            // The wh and jzsd values fill the row at Height - 600 the same way.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "估价目的：", pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 600 - rowMark, 0);
            str = xm.Ztbxx.DicData["wh"];
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //目的
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 125, pdfCommon.Document.PageSize.Height - 598 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "价值时点：", pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 600 - rowMark, 0);
            str = xm.Ztbxx.DicData["jzsd"];
            oneRowWord = 15;
            //有多少行，就占用具体多高的具体
            needRow = str.Length % oneRowWord == 0 ? str.Length / oneRowWord : (str.Length / oneRowWord) + 1;
            underline = "".PadLeft(oneRowWord * 2, '_');
            //价值时点
            for (int i = 0; i < needRow; i++)
            {
                string tmpStr = "";
                if (i == needRow - 1)
                {
                    tmpStr = str.Substring(i * oneRowWord, (str.Length % oneRowWord) != 0 ? (str.Length % oneRowWord) : oneRowWord);
                }
                else
                {
                    tmpStr = str.Substring(i * oneRowWord, oneRowWord);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 390, pdfCommon.Document.PageSize.Height - 598 + (needRow - 1) * 20 - i * 20 - rowMark, 0);
            }

            //价值查询时间
            str = xm.Ztbxx.DicData["jzcxsjq"];
            // An empty value prints the label alone. Otherwise a parsed date is reformatted as in
            // the first method, and text that does not parse is printed as stored.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "评估基准日：", pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 650 - rowMark, 0);
            }
            else
            {
                // TryParse overwrites dt whether or not it succeeds, and only the success branch
                // reads it.
                DateTime dt = new DateTime(); 
                if (DateTime.TryParse(str,out dt))
                {
                    str = dt.ToString("yyyy年MM月dd日");
                }
                string tmpStr = "评估基准日：" + str;
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 62, pdfCommon.Document.PageSize.Height - 650 - rowMark, 0);
            }
            //估价报告日
            str = xm.Ztbxx.DicData["pgbgwcr"];
            // The pgbgwcr value follows the same rule in the right column.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "估价报告日：", pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 650 - rowMark, 0);
            }
            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(str, out dt))
                {
                    str = dt.ToString("yyyy年MM月dd日");
                }
                string tmpStr = "估价报告日：" + str;
                cb.ShowTextAligned(Element.ALIGN_LEFT, tmpStr, pdfCommon.Document.PageSize.Left + 315, pdfCommon.Document.PageSize.Height - 650 - rowMark, 0);
            }


            // Size 10 is used for the small labels placed 10 points under the left and right field
            // rows, at 330, 470 and 610 points from the top.
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地估价师名称：", pdfCommon.Document.PageSize.Left + 160, pdfCommon.Document.PageSize.Height - 330 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "房地产估价师名称：", pdfCommon.Document.PageSize.Left + 400, pdfCommon.Document.PageSize.Height - 330 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地估价师注册证书号：", pdfCommon.Document.PageSize.Left + 160, pdfCommon.Document.PageSize.Height - 470 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "土地估价师注册证书号：", pdfCommon.Document.PageSize.Left + 410, pdfCommon.Document.PageSize.Height - 470 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "评估机构法定代表人：", pdfCommon.Document.PageSize.Left + 160, pdfCommon.Document.PageSize.Height - 610 - rowMark, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "估价机构法定代表人：", pdfCommon.Document.PageSize.Left + 410, pdfCommon.Document.PageSize.Height - 610 - rowMark, 0);
            // Ends the text block begun after the chapter was added.
            cb.EndText();
        }
    }
}
