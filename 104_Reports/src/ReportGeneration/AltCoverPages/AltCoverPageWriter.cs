/*
 * Draws one cover page straight onto the PDF's direct content at fixed coordinates.
 * WriteAltCoverPage opens a chapter and reads two nodes from the cache s, storing the project name
 * and one attribute back on s. It then writes label and value pairs from the top of the page
 * downward, each value through ShowWrappedParagraphs, and ends with a signature block and a new
 * page. All drawing sits inside one BeginText/EndText pair, and the font is reset before each
 * field because a long value switches it to 10 pt.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using System.Xml;

namespace ReportGeneration.AltCoverPages {
    using ResourceStrings;

    class AltCoverPageWriter {

        // 封面
        public static void WriteAltCoverPage(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            // Stays empty when the second node is missing, and then both amount lines draw
            // nothing.
            string strZBJG = string.Empty;
            Chapter chap = o.CreateChapter(StringResources.KbVRRKVRGU(3222));
            o.AddInChapter(chap, true);

            XmlNode nodeXMXX = s.ReadNode(StringResources.KbVRRKVRGU(7986));
            XmlElement entityXMXX = (XmlElement)nodeXMXX;
            // GetAttribute returns an empty string for a missing attribute, so s.strXMMC is never
            // null right after this line.
            s.strXMMC = entityXMXX.GetAttribute(StringResources.KbVRRKVRGU(598));

            string PROJ_JSDW = ""; //建设单位
            string PROJ_JLDW = ""; //监理单位
            string PROJ_JLSJ = "";
            string PROJ_JLS_FZR = ""; //监理总监

            // This node is optional; without it every local below keeps its empty default and
            // s.strTBDW keeps whatever it already held.
            nodeXMXX = s.ReadNode(StringResources.KbVRRKVRGU(17966));
            if (nodeXMXX != null)
            {
                XmlElement entityXMXXSS = (XmlElement)nodeXMXX;
                strZBJG = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(18020));
                s.strTBDW = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(18034));
                PROJ_JSDW = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(8186));
                PROJ_JLSJ = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12986));
                if (PROJ_JLSJ != "")
                {
                    // Reparses the date and rewrites it with the resource format; text that
                    // Convert.ToDateTime cannot parse throws FormatException and stops the page.
                    PROJ_JLSJ = Convert.ToDateTime(PROJ_JLSJ).ToString(StringResources.KbVRRKVRGU(2556));
                }
                PROJ_JLDW = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(8078));
                PROJ_JLS_FZR = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(8102));
            }

            // 设置Content
            PdfContentByte cb = o.Pdfwriter.DirectContent;

            cb.BeginText();

            // PDF y runs up from the page bottom, so each field subtracts from this; label
            // baselines land at 655, 550, 520, 490, 385, 280 and 200.
            float pos0 = 760;

            // 标题
            cb.SetFontAndSize(o.SetBaseFont(), 26);
            // Left-aligned text that starts 15 points left of the horizontal centre, raised 20
            // points to y = 780.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(18046), o.GetPageSize().Width / 2 - 15, pos0 + 20, 0);

            int width = 14;

            // The 105-point gap leaves room for a wrapped value, whose extra lines stack upward
            // from this baseline.
            pos0 = pos0 - 105;

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13036), 35, pos0, 0);
            // 内容
            string str = PROJ_JSDW;
            int num = 28;
            // Past 150 characters the value drops to 10 pt, 40 characters per line and 10-point
            // spacing; 200 characters then take 5 lines, top at pos0 + 42, instead of 8 lines
            // topping at pos0 + 100.
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            AltCoverPageWriter.ShowWrappedParagraphs(cb, str, num, 125, pos0, width);

            // Restores 15 pt because the branch above may have left 10 pt set.
            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 105;

            str = s.strXMMC;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13170), 35, pos0, 0);

            // Reset because the previous field may have changed num and width.
            num = 28;
            width = 14;
            // A null name becomes empty, which the wrapper draws as zero lines.
            if (str == null)
                str = "";
            else if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            AltCoverPageWriter.ShowWrappedParagraphs(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(18062), o.GetPageSize().Left + 35, pos0, 0);
            // The raw value sits at Left + 180, two points above the label baseline, matching
            // where the wrapper puts a one-line value.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strZBJG, o.GetPageSize().Left + 180, pos0 + 2, 0);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 30;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13430), o.GetPageSize().Left + 35, pos0, 0);

            // Convert.ToDecimal throws on non-numeric text; only an empty strZBJG skips it.
            if (strZBJG != "")
                str = PDFCommon.MoneyChange(Convert.ToDecimal(strZBJG));
            else
                str = "";

            // Fixed 28 characters per line, but width is whatever the project-name step left, 14
            // or 10.
            AltCoverPageWriter.ShowWrappedParagraphs(cb, str, 28, o.GetPageSize().Left + 180, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            pos0 = pos0 - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(18192), 35, pos0, 0);

            str = s.strTBDW;
            num = 28;
            width = 14;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            ShowWrappedParagraphs(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            pos0 = pos0 - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(18320), 35, pos0, 0);

            str = PROJ_JLDW;
            num = 28;
            width = 14;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            ShowWrappedParagraphs(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 80;
            // Label and date form one string, so an empty PROJ_JLSJ leaves just the label.
            string strTemp = StringResources.KbVRRKVRGU(14778) + PROJ_JLSJ;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 35, pos0, 0);


            // 专用章
            pos0 = 372;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // 签章人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(2400), o.GetPageSize().Width / 2 - 20, pos0, 0);

            pos0 = pos0 - 105;
            // 签章日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(3204), o.GetPageSize().Width / 2 - 20, pos0, 0);

            // Closes the text object opened by BeginText; PDF content requires the two to pair.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Cuts str into num-character chunks with no regard for word breaks and draws them at x,
        /// the last chunk at y + 2 and each earlier one width points higher. With 60 characters,
        /// num 28 and width 14: TextNum = 3, with chunks of 28, 28 and 4 at y + 30, y + 16 and y +
        /// 2. An empty string draws nothing. The caller must set the font first.
        /// </summary>
        public static void ShowWrappedParagraphs(PdfContentByte cb, string str, int num, float x, float y, int width)
        {
            #region 增加回车换行的功能
            int TextNum = str.Length % num == 0 ? str.Length / num : str.Length / num + 1;
            for (int i = 0; i < TextNum; i++)
            {
                string str1 = "";
                if (i == TextNum - 1)
                {
                    // The last chunk takes the remainder, or a full num when the length divides
                    // evenly: 56 by 28 gives two chunks of 28.
                    str1 = str.Substring(i * num, str.Length % num != 0 ? str.Length % num : num);
                }
                else
                {
                    str1 = str.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, x, y + 2 + width * (TextNum - i - 1), 0);
            }
            #endregion
        }

    }

}
