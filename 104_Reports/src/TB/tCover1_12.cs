/*
 * Draws a tender cover page straight onto the PDF writer's direct content, inside a new chapter
 * with an empty title. The project name from record set 51 is saved to globalCache.strXMMC and
 * printed centred in 35-character lines, each with an underline. The title, bidder and date are
 * then placed at heights that depend on how many lines the name used. writeMultirow wraps the
 * bidder name from record set 4 into 29-character lines. All drawing happens inside one
 * BeginText/EndText pair.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;


namespace TB
{
    public class tCover1_12
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = string.Empty;

            XmlNode xmlNode;
            XmlElement xmlElement;

            Chapter chapter;

            chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);

            xmlNode = globalCache.ReadNode("data/RecordSet[@ID='51']/Record");
            xmlElement = (XmlElement)(xmlNode);
            globalCache.strXMMC = xmlElement.GetAttribute("XMMC");

            //设置封面样式
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            float h = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string tempstr = xmlElement.GetAttribute("XMMC");
            int width = 35;
            // Line count is a ceiling division. An 80-character name gives 3 lines of 35, 35 and
            // 10 characters, and an empty name gives 0 lines and draws nothing.
            int num = tempstr.Length % width == 0 ? tempstr.Length / width : tempstr.Length / width + 1;
            // The underline is 70 underscores, and only the last line's underline gets wrapped in
            // brackets.
            string temp1 = "".PadLeft(width * 2, '_');
            string tempstr1;

            for (int i = 0; i < num; i++)
            {
                tempstr1 = "";
                if (i == num - 1)
                {
                    // The last piece takes the remainder, or a full 35 characters when the length
                    // divides evenly.
                    tempstr1 = tempstr.Substring(i * width, tempstr.Length % width != 0 ? tempstr.Length % width : width);
                    temp1 = "[" + temp1 + "]";
                }
                else
                {
                    tempstr1 = tempstr.Substring(i * width, width);
                }
                // Each name line sits 2 points above its underline, and each line pair moves 25
                // points down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tempstr1, pdfGenerate.GetPageSize().Width / 2, h + 2 - (i * 25), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp1, pdfGenerate.GetPageSize().Width / 2, h - (i * 25), 0);
            }

            int temp = 0;
            // With 3 name lines, temp and temp0 are both 50, so the title lands at 760 - 50 - 50 =
            // 660. One line gives 760 - 0 - 100, also 660.
            if (num > 1) temp = (num - 1) * 25;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int temp0;
            if (num > 2) temp0 = 50;
            else temp0 = 100;

            h = h - temp - temp0;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标报价书", pdfGenerate.GetPageSize().Width / 2 + 18, h, 0);

            xmlNode = globalCache.ReadNode("data/RecordSet[@ID='4']/Record");
            xmlElement = (XmlElement)(xmlNode);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            h = h - 260;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投    标    人:", 35, h, 0);
            tempstr = xmlElement.GetAttribute("ZBR");
            writeMultirow(cb, tempstr, 29, 125, h);
            
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位盖章）", 280, h - 20, 0);

            h = h - 120;
            string DateStr = xmlElement.GetAttribute("TBSJ");
            if (DateStr.Length == 0)
            {
                DateStr = "____年____月____日";
            }
            else
            {
                try
                {
                    // A parseable TBSJ is reformatted; if parsing throws, the raw attribute text
                    // is shown instead.
                    DateStr = Convert.ToDateTime(DateStr).ToString("yyy年MM月dd日");
                }
                catch
                {
                    DateStr = xmlElement.GetAttribute("TBSJ");
                }
            }


            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投    标    日    期:" + DateStr, pdfGenerate.GetPageSize().Width / 2, h, 0);
            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into num-character pieces and draws them left-aligned at x. The last
        /// piece is at y + 2 and each earlier piece 18 points higher, so the text grows upward from
        /// y. With 60 characters and num 29, count is 3, giving pieces of 29, 29 and 2 characters
        /// at y + 38, y + 20 and y + 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
        {
            int count = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < count; i++)
            {
                string tempstr = "";
                if (i == count - 1)
                {
                    tempstr = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    tempstr = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempstr, x, y + 2 + 18 * (count - i - 1), 0);
            }
        }
    }
}
