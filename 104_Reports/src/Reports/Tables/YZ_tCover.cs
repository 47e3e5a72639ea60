/*
 * Draws a cover page straight onto the PDF writer's content stream at fixed coordinates, after
 * passing the current chapter to AddInChapter and replacing globalCache.chap with a new
 * Chapter(1). WriteCover takes a title and a tenderer name from the passed element and three more
 * values from an optional XML node. It places each block a fixed distance below the previous one
 * by lowering a running y coordinate, and it relies on writeMultirow to break long strings into
 * fixed-length lines. All drawing happens inside one BeginText/EndText pair, and the font size is
 * set before each group of ShowTextAligned calls.
 */
using System;
using ElvaLio;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.xml.xmp;
using iTextSharp.text.pdf;



namespace Reports.Tables
{
    public   class YZ_tCover
    {
        #region 封面
        public static void WriteCover(PDFGenerate pdfGenerate,GlobalCache globalCache,XmlElement dwgcxx)
        {
            //封面 开始
            string headerText=  string.Empty;

            //建立章节(目录)
            Section sec = pdfGenerate.CreateSection("目录", 1, globalCache.chap);

            // The section is created on the old chapter before that chapter goes to AddInChapter;
            // anything reading globalCache.chap afterwards gets the fresh Chapter(1).
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);
           
           
            //获取标段节点
            XmlNode node = globalCache.ReadNode("/QDSBDOC");
            XmlElement elementBd = (XmlElement)node;

            //获取开标一览表
            XmlNode node2 = globalCache.ReadNode("/QDSBDOC/QDSBCLASS_T[@Code='kbylb']");

            

            string chapterQRR = string.Empty;
            string agentName = string.Empty;
            string tenderDate = string.Empty;
            // When the node is missing, all three values stay empty, so those blocks draw nothing
            // and the date prints with blank year, month and day.
            if (node2 != null)
            {
                XmlElement elementKbylb = (XmlElement)node2;
                chapterQRR = elementKbylb.GetAttribute("F_IaRUF7Sw51VGz7M6");
                agentName = elementKbylb.GetAttribute("F_TtMbbPMk0PEmbtLf");
                tenderDate = elementKbylb.GetAttribute("F_G5pIN6HqUczBNCK3");
            }

            // Coordinates are PDF points measured from the bottom-left corner, so lowering height
            // moves text down the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            cb.BeginText();
            float height = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string txt = dwgcxx.GetAttribute("F_ZQUzfDuwURTwgHSS");

            int len = 35;

            //行数
            int hn = (txt.Length % len == 0) ? (txt.Length / len) : (txt.Length / len) + 1;
            // The underline is twice as many characters as a text line and is drawn 2 points below
            // each line of text; only the last one is wrapped in parentheses.
            string Line = "".PadLeft(len * 2, '_');

            for (int i = 0; i < hn; i++)
            {
                string text = "";
                if (i == hn - 1)
                {
                    text = txt.Substring(i * len, (txt.Length % len != 0) ? (txt.Length % len) : len);
                    Line = "(" + Line + ")";
                }
                else
                {
                    text = txt.Substring(i * len, len);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text, pdfGenerate.GetPageSize().Width / 2, height + 2 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Line, pdfGenerate.GetPageSize().Width / 2, height - i * 20, 0);

            }

            // Each extra title line pushes the next block 20 points lower.
            int linewidth = 0;

            if (hn > 1)
                linewidth = (hn - 1) * 20;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            int smallLine = 0;

            if (!(hn > 2))
                smallLine = 100;
            else
                smallLine = 50;

            // For hn = 3: 760 − 40 − 50 = 670; for hn = 1 or 0: 760 − 0 − 100 = 660, so a title of
            // three or more lines gets a smaller gap.
            height = height - linewidth - smallLine;

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标文件", pdfGenerate.GetPageSize().Width / 2 + 18, height, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            height -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人：", 65, height + 2, 0);
            txt = dwgcxx.GetAttribute("F_D7DGo7ENqUx1CDdN");
            int len1 = 26;
            // Long names switch to size 10 with 37 characters per line so more text fits in the
            // same space; the last argument to writeMultirow is the line spacing, not the font
            // size.
            if (txt.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

                len1 = 37;

                writeMultirow(cb, txt, len1, 150, height, 10);
            }
            else
            {

                writeMultirow(cb, txt, len1, 150, height, 14);
            }
            // Each signature block sits 108 points below the previous one.
            height -= 108;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", 450, height, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", 30, height, 0);
            // Texts up to 120 characters use 20 characters per line at the size-15 font set just
            // above; longer ones drop to size 10 with 30 per line.
            if (chapterQRR.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                len1 = 30;
                writeMultirow(cb, chapterQRR, len1, 150, height, 10);
            }
            else
            {
                len1 = 20;
                writeMultirow(cb, chapterQRR, len1, 150, height, 14);
            }

            height -= 108;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位章）", 30, height + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或（签名或盖章）", 30, height, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", 450, height, 0);
            if (agentName.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                len1 = 30;

                writeMultirow(cb, agentName, len1, 150, height, 10);
            }
            else
            {
                len1 = 20;

                writeMultirow(cb, agentName, len1, 150, height, 14);
            }

            height -= 108;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位章）", 30, height + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或（盖章）", 30, height, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", 450, height, 0);

            height -= 108;
            //日期

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            // The date is expected as year-month-day joined by '-'. A non-empty value with fewer
            // than three parts is parsed with Convert.ToDateTime instead.
            string[] sArray = tenderDate.Split(new char[] { '-' });

            // Splitting an empty string still yields a one-element array, so the empty case has to
            // be handled before the part-count test.
            if (tenderDate.Length == 0)
            {
                tenderDate = string.Format("{0}年{1}月{2}日", "", "", "");
            }
            else
            {
                if (sArray.Length < 3)
                {
                    // Convert.ToDateTime parses with the current culture and throws
                    // FormatException on text it cannot read.
                    DateTime dt = Convert.ToDateTime(tenderDate);
                    sArray = new string[] { dt.Year.ToString(), dt.Month.ToString("00"), dt.Day.ToString("00") };
                }
                // Parts from a dash-separated value are used as written, without zero padding, and
                // parts after the third are ignored; only the parsed path pads month and day to
                // two digits.
                tenderDate = string.Format("{0}年{1}月{2}日", sArray[0], sArray[1], sArray[2]);
            }


            txt = tenderDate;
            int len2 = 30;

            writeMultirow(cb, txt, len2, 150, height, 14);

            cb.EndText();


              //封面结束

        }



        /// <summary>
        /// Splits strTemp into num-character lines and draws them left-aligned at x; it must run
        /// inside BeginText/EndText with a font already set, a num of zero throws
        /// DivideByZeroException, and an empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            //行数
            int hn = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num) + 1;


            for (int i = 0; i < hn; i++)
            {
                string text = "";
                if (i == hn - 1)
                {
                    text = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);

                }
                else
                {
                    text = strTemp.Substring(i * num, num);
                }
                // Lines stack upward from the baseline: 50 characters with num 26 and lineheight
                // 14 draw the first line at y + 16 and the second at y + 2, so longer text grows
                // up into the gap above.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, x, y + 2 + lineheight * (hn - i - 1), 0);
            }

        }

        #endregion
    }
}
