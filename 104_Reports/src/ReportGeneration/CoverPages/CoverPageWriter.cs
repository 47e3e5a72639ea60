/*
 * Produces a fixed-layout cover page by drawing text directly on the PDF content at hard-coded
 * coordinates. WriteCoverPage reads a project node and an optional detail node from the cache s
 * and keeps two of the values on s. It then draws label and value pairs top-down, and
 * ShowWrappedLines breaks each value into fixed-length chunks. One BeginText/EndText pair encloses
 * all text, and the method finishes by starting a new page through PDFGenerate.Instance.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using System.Xml;

namespace ReportGeneration.CoverPages {
    using ResourceStrings;

    class CoverPageWriter {

        // 封面
        public static void WriteCoverPage(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            // Empty unless the detail node supplies it; empty also suppresses the decimal
            // conversion further down.
            string strZBJG = string.Empty;
            Chapter chap = o.CreateChapter(StringResources.KbVRRKVRGU(3222));
            o.AddInChapter(chap, true);

            XmlNode nodeXMXX = s.ReadNode(StringResources.KbVRRKVRGU(7986));
            XmlElement entityXMXX = (XmlElement)nodeXMXX;

            // Kept on s rather than a local, so it outlives this call; GetAttribute yields an
            // empty string, not null, for a missing attribute.
            s.strXMMC = entityXMXX.GetAttribute(StringResources.KbVRRKVRGU(598));

            string PROJ_LX = ""; //工程类别
            string PROJ_QLZRR = ""; //权利责任人（法定代表人）
            string PROJ_JSDZ = ""; //建设地址
            string PROJ_SJRQ = ""; //实际竣工日期

            // Optional node; when absent the locals stay empty and s.strTBDW keeps its earlier
            // value.
            nodeXMXX = s.ReadNode(StringResources.KbVRRKVRGU(12912));
            if (nodeXMXX != null)
            {
                XmlElement entityXMXXSS = (XmlElement)nodeXMXX;
                strZBJG = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12964));
                s.strTBDW = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12976));
                PROJ_LX = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(322));
                PROJ_SJRQ = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12986));
                if (PROJ_SJRQ != "")
                {
                    // Normalises the date with the resource format; unparseable text throws
                    // FormatException.
                    PROJ_SJRQ = Convert.ToDateTime(PROJ_SJRQ).ToString(StringResources.KbVRRKVRGU(2556));
                }
                PROJ_QLZRR = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12998));
                PROJ_JSDZ = entityXMXXSS.GetAttribute(StringResources.KbVRRKVRGU(12940));
            }

            // 设置Content
            PdfContentByte cb = o.Pdfwriter.DirectContent;

            cb.BeginText();

            // Baselines step down from here to 655, 550, 520, 490, 385, 280 and 200.
            float pos0 = 760;

            // 标题
            cb.SetFontAndSize(o.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13022), o.GetPageSize().Width / 2 - 15, pos0 + 20, 0);

            int width = 14;

            // The 105-point gaps give wrapped values room to grow upward from each baseline.
            pos0 = pos0 - 105;

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13036), 35, pos0, 0);
            // 内容
            string str = PROJ_LX; //PROJ_LX
            int num = 28;
            // A 151-character value at 10 pt and 40 per line needs 4 lines topping at pos0 + 32;
            // at 28 per line it would need 6 lines topping at pos0 + 72.
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            CoverPageWriter.ShowWrappedLines(cb, str, num, 125, pos0, width);

            // Back to 15 pt for the next label after a possible 10 pt value.
            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 105;

            str = s.strXMMC;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13170), 35, pos0, 0);

            // Reset so an earlier long value does not shrink this one.
            num = 28;
            width = 14;
            // A null name is drawn as nothing instead of failing on Length.
            if (str == null)
                str = "";
            else if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            CoverPageWriter.ShowWrappedLines(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 30;
            // 合同价
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13302), o.GetPageSize().Left + 35, pos0, 0);
            // Raw attribute text, drawn two points above the label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strZBJG, o.GetPageSize().Left + 180, pos0 + 2, 0);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 30;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13430), o.GetPageSize().Left + 35, pos0, 0);

            // Only non-empty text is converted, and non-numeric text throws here.
            if (strZBJG != "")
                str = PDFCommon.MoneyChange(Convert.ToDecimal(strZBJG));
            else
                str = "";

            // Width carries over from the project-name step, so it is 10 when that name exceeded
            // 150 characters.
            CoverPageWriter.ShowWrappedLines(cb, str, 28, o.GetPageSize().Left + 180, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            pos0 = pos0 - 105;
            // 承包人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13566), 35, pos0, 0);

            str = s.strTBDW;
            num = 28;
            width = 14;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            ShowWrappedLines(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);
            pos0 = pos0 - 105;
            // 法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13692), 35, pos0, 0);

            str = PROJ_QLZRR;
            num = 28;
            width = 14;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                num = 40;
                width = 10;
            }
            ShowWrappedLines(cb, str, num, 125, pos0, width);

            cb.SetFontAndSize(o.SetBaseFont(), 15);

            pos0 = pos0 - 80;
            // 竣工日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(13814), 35, pos0, 0);
            // The date gets no length check; num and width are whatever the PROJ_QLZRR step chose,
            // 28/14 or 40/10, while the font is 15 pt.
            str = PROJ_SJRQ;
            // 内容
            ShowWrappedLines(cb, str, num, 125, pos0, width);


            // 专用章
            pos0 = 385;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // 签章人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(2400), o.GetPageSize().Left + 520, pos0, 0);

            pos0 = pos0 - 105;
            // 签章日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.KbVRRKVRGU(3204), o.GetPageSize().Left + 520, pos0, 0);

            // Ends the text object; BeginText and EndText must pair in PDF content.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits str into consecutive num-character pieces and draws them bottom-anchored at y +
        /// 2, each earlier piece width points higher. For a 30-character string with num 28 and
        /// width 14, TextNum is 2: 28 characters at y + 16 and 2 at y + 2. An empty string produces
        /// no output, and the font must already be set.
        /// </summary>
        public static void ShowWrappedLines(PdfContentByte cb, string str, int num, float x, float y, int width)
        {
            #region 增加回车换行的功能
            int TextNum = str.Length % num == 0 ? str.Length / num : str.Length / num + 1;
            for (int i = 0; i < TextNum; i++)
            {
                string str1 = "";
                if (i == TextNum - 1)
                {
                    // The remainder, or a full num when the length is an exact multiple.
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
