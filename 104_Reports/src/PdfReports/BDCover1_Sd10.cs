/*
 * Draws a bid-quotation cover page as absolutely positioned text on the PDF's direct content, then
 * starts a new page. WriteCover reads the project name from /ROOT/Set/xm and stores it in
 * globalCache.strXMMC as a side effect. It reads the package number, bidder name and date from
 * /ROOT/Set/尾页, using empty strings when that node is absent. A y cursor moves down from 760
 * between blocks, and writeMultirow wraps the package number and bidder name at 29 characters
 * beside their labels.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.api;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Xml;
using GlobalCache = PdfWriterDialog.GlobalCache;

namespace PdfReports
{
    public class BDCover1_Sd10
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter m_chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(m_chapter, true);

            XmlNode group_xm = globalCache.ReadNode("/ROOT/Set/xm");
            XmlElement row_xm = (XmlElement)group_xm;
            globalCache.strXMMC = row_xm.GetAttribute("项目名称");

            XmlNode group_tbr = globalCache.ReadNode("/ROOT/Set/尾页");
            XmlElement row_tbr = (XmlElement)group_tbr;
            String strXY = "";
            String strDate = "";
            if (group_tbr != null)
            {
                strXY = row_tbr.GetAttribute("TempField8");
                strDate = row_tbr.GetAttribute("TempField3");
                // TempField3 must parse as a date; it is reformatted as four-digit year, two-digit
                // month and day with 年, 月 and 日 suffixes.
                if (strDate != "")
                    strDate = Convert.ToDateTime(strDate).ToString("yyyy年MM月dd日");
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            Single sngTopY = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //工程名称


            string strGCMC = globalCache.strXMMC;
            int xnNum = 35;
            // Ceiling of length / 35: an 80-character name gives 3 rows of 35, 35 and 10
            // characters, while an empty name gives 0 rows, so nothing is drawn and the title
            // takes the short-name gap.
            int rowSum = (strGCMC.Length % xnNum == 0) ? strGCMC.Length / xnNum : strGCMC.Length / xnNum + 1;
            // Seventy underscores are drawn under every name row as an underline.
            String strLower = "".PadLeft(xnNum * 2, '_');

            for (int j1 = 0; j1 < rowSum; j1++)
            {
                String txt = "";
                if (j1 == rowSum - 1)
                {
                    txt = strGCMC.Substring(j1 * xnNum, (strGCMC.Length % xnNum != 0) ? strGCMC.Length % xnNum : xnNum);
                    // Only the last row's underline gets full-width parentheses; this branch runs
                    // once because it is the final iteration.
                    strLower = "（" + strLower + "）";
                }
                else
                {
                    txt = strGCMC.Substring(j1 * xnNum, xnNum);
                }
                // Each row sits 25 points below the previous one, with the text 2 points above its
                // underline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfGenerate.GetPageSize().Width / 2, sngTopY + 2 - j1 * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLower, pdfGenerate.GetPageSize().Width / 2, sngTopY - j1 * 25, 0);
            }
            int k = 0;
            if (rowSum > 1) k = (rowSum - 1) * 25;

            //投标函
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int i2 = 0;
            // Pushes the title down by the extra name rows plus a gap: for 3 rows, k = 50 and i2 =
            // 50, so the title lands at 760 - 50 - 50 = 660, while one or two rows get a 100-point
            // gap.
            if (rowSum <= 2) i2 = 100; else i2 = 50;
            sngTopY = sngTopY - k - i2;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "报价函", pdfGenerate.GetPageSize().Width / 2 + 18, sngTopY, 0);

            //编号
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // Later blocks use fixed offsets from the title: the package number is 180 below it,
            // the bidder 360 below and the date 450 below.
            sngTopY -= 180;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报价标包号：", 35, sngTopY, 0);
            writeMultirow(cb, strXY, 29, 125, sngTopY);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(自动产生)", 280, sngTopY - 12, 0);

            //投标人
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            sngTopY -= 180;
            String strCustomerMC = (group_tbr != null) ? row_tbr.GetAttribute("TempField2") : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报 价 人：", 35, sngTopY, 0);
            writeMultirow(cb, strCustomerMC, 29, 125, sngTopY);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(自动产生)", 280, sngTopY - 12, 0);


            //日期
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            sngTopY -= 90;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strDate, pdfGenerate.GetPageSize().Width / 2, sngTopY, 0);


            // Text mode is closed before NewPage moves on to the next page.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and draws them left-aligned at x, stacking
        /// upward so the last chunk sits at y + 2 beside the label and each earlier chunk 18 points
        /// higher. For example, 40 characters with num 29 put 29 characters at y + 20 and 11 at y +
        /// 2; an empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, String strTemp, int num, Single x, Single y)
        {
            int rowsum = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;//总行数
            for (int j = 0; j < rowsum; j++)
            {
                String txt = "";
                if (j == rowsum - 1)
                {
                    txt = strTemp.Substring(j * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                }
                else
                {
                    txt = strTemp.Substring(j * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, x, y + 2 + 18 * (rowsum - j - 1), 0);
            }
        }

    }
}
