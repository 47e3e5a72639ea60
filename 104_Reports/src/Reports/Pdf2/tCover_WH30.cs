/*
 * Draws a cover page by placing text at fixed coordinates on the writer's direct content, outside
 * the flowing section layout. It first reads two cached XML nodes and stores the project name and
 * the bidder unit into GlobalCache fields. It then writes label/value pairs down the page,
 * lowering top by a fixed step each time. Values go through writeMultirow, which wraps by
 * character count and stacks the extra lines upward above the label's baseline. The page ends with
 * NewPage on the static PDFGenerate.Instance.
 */
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using PdfWriterDialog;

namespace Reports.Pdf2
{
    public class tCover_WH30
    {
        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strTBBZJ = string.Empty;
            string strTBBH = "";
            string strLXR = "";
            string TBDate = "";

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(N_ConstString.ActiveSheet);
            pdfGenerate.AddInChapter(chapter, true);

            XmlNode xn = globalCache.ReadNode(N_ConstString.F3_A);
            XmlElement xe = (XmlElement)xn;
            globalCache.strXMMC = xe.GetAttribute(N_ConstString.F3_A_3_ATTR);

            // When F3_B_H is absent, these locals stay empty strings and their value lines print
            // nothing, while strTBDW keeps whatever GlobalCache already held.
            xn = globalCache.ReadNode(N_ConstString.F3_B_H);
            if (xn != null)
            {
                xe = (XmlElement)xn;
                strTBBZJ = xe.GetAttribute(N_ConstString.F3_B_H_ATTR);
                globalCache.strTBDW = xe.GetAttribute(N_ConstString.F3_B_G_ATTR);
                strTBBH = xe.GetAttribute(N_ConstString.F3_B_A_ATTR);
                TBDate = xe.GetAttribute(N_ConstString.F3_B_I_ATTR);
                if (TBDate != "")
                {
                    // Convert.ToDateTime parses with the current culture, and the result is
                    // reformatted with the yyyyMMdd_chinese pattern.
                    TBDate = Convert.ToDateTime(TBDate).ToString(N_ConstString.yyyyMMdd_chinese);
                }
                strLXR = xe.GetAttribute(N_ConstString.F3_B_C_ATTR);
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call must sit between BeginText and EndText, and a font must
            // be set by SetFontAndSize before the first one.
            cb.BeginText();

            // Coordinates are in points from the bottom-left. With the steps below, the labels
            // fall at y 655, 550, 520, 490, 385, 280 and 200.
            float top = 760;
            //招标项目名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The title starts 15 points left of the page's horizontal centre, at y 780.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.zbGgxx, pdfGenerate.GetPageSize().Width / 2 - 5 - 10, top + 20, 0);

            int textRow = 14;

            //文件编号
            top -= 85 + 20;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.fileBH, 35, top, 0);
            string strTemp = strTBBH;
            int num = 28;
            // A value over 150 characters switches to size 10, 40 characters a line and 10-point
            // line spacing, instead of size 15, 28 characters and 14.
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                textRow = 10;
            }
            writeMultirow(cb, strTemp, num, 125, top, textRow);

            //项目名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 85 + 20;
            strTemp = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.projectName, 35, top, 0);

            num = 28;
            textRow = 14;
            if (strTemp == null) strTemp = "";
            else if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                textRow = 10;
            }
            writeMultirow(cb, strTemp, num, 125, top, textRow);

            //标段名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.sectionName, pdfGenerate.GetPageSize().Left + 35, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBBZJ, pdfGenerate.GetPageSize().Left + 180, top + 2, 0);

            //投标报价
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.TenderOffer, pdfGenerate.GetPageSize().Left + 35, top, 0);
            strTemp = "";
            decimal tenderOffer;
            // The same strTBBZJ text shown on the section line is parsed here. If it is not a
            // valid decimal, the offer line stays empty.
            if (decimal.TryParse(strTBBZJ, out tenderOffer))
                strTemp = PDFCommon.MoneyChange(tenderOffer);
            // textRow here is whatever the project-name step left, either 14 or 10.
            writeMultirow(cb, strTemp, 28, pdfGenerate.GetPageSize().Left + 180, top, textRow);

            //投标人名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 85 + 20;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.tenderName, 35, top, 0);
            strTemp = globalCache.strTBDW;
            num = 28;
            textRow = 14;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                textRow = 10;
            }
            writeMultirow(cb, strTemp, num, 125, top, textRow);

            //投标代表人
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 85 + 20;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.daibiaoren, 35, top, 0);
            strTemp = strLXR;
            num = 28;
            textRow = 14;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                textRow = 10;
            }
            writeMultirow(cb, strTemp, num, 125, top, textRow);

            //投标日期
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            top -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.tenderDate, 35, top, 0);
            string strTbrq = TBDate;
            // num and textRow carry over from the representative step, while the font is back at
            // size 15.
            writeMultirow(cb, strTbrq, num, 125, top, textRow);

            // top jumps back to 385, so these two lines sit at x left+520, level with the
            // bidder-name line (385) and the representative line (280).
            top = 385;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.soldanor, pdfGenerate.GetPageSize().Left + 520, top, 0);
            top -= 85 + 20;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, N_ConstString.shuben, pdfGenerate.GetPageSize().Left + 520, top, 0);

            cb.EndText();

            PDFGenerate.Instance.NewPage();
        }
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {

            // row is the ceiling of length over num: 60 characters at 28 a line give 3 rows. An
            // empty string gives 0 rows and draws nothing, and num must be positive.
            int row = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < row; ++i)
            {
                string tempStr = "";

                if (i == row - 1)
                {
                    // The last chunk takes the remainder, or a full num when the length divides
                    // evenly; for 60 by 28 that is characters 56 to 59.
                    tempStr = strTemp.Substring(i * num, strTemp.Length % num == 0 ? num : strTemp.Length % num);
                }
                else
                {
                    tempStr = strTemp.Substring(i * num, num);
                }

                // Earlier chunks sit higher: with 3 rows and a lineheight of 14, the lines go at
                // y+30, y+16 and y+2. The final line is 2 points above the label's baseline, and
                // the text grows upward.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempStr, x, y + 2 + lineheight * (row - i - 1), 0);
            }
        }
    }
}
