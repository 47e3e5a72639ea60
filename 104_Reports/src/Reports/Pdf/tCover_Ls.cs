/*
 * Draws the bid document cover page at fixed coordinates straight onto the writer's direct
 * content. WriteCover opens a chapter and reads the lot and cover nodes. It then works down the
 * page from Y 760, moving the running iPosY after each block: a wrapped title over underscore
 * rules, the 26-point heading, the lot number, three signer blocks and the date. writeMultirow
 * does the fixed-width wrapping for most blocks and is only called between BeginText and EndText
 * here.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    public class tCover_Ls
    {
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = String.Empty;
            Chapter chpCover = pdfGenerate.CreateChapter("封   面");
            pdfGenerate.AddInChapter(chpCover, true);

			XmlNode nodeSection = globalCache.ReadNode("标段信息");
			XmlElement elemSection = (XmlElement)nodeSection;

			XmlNode nodeCover = globalCache.ReadNode("投标文件封面");
			XmlElement elemCover = (XmlElement)nodeCover;

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            float iPosY = 760f;
            //封面
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string strDwgc = elemSection.GetAttribute("费用名称");

            int iMaxLen1 = 35;
            // This is ceiling division. 80 characters give 80 / 35 = 2 remainder 10, so 3 lines.
            // An empty value gives 0 lines and the loop draws nothing.
            int iLineCount = strDwgc.Length % iMaxLen1 == 0 ? strDwgc.Length / iMaxLen1 : strDwgc.Length / iMaxLen1 + 1;
            // A 70-underscore rule is drawn 2 units under each title line, and each line sits 20
            // units below the one before.
            string strSpan = "".PadLeft(iMaxLen1 * 2, '_');

            for (int i = 0; i < iLineCount; i++)
            {
                string str2 = "";
                if (i == iLineCount - 1)
                {
                    // The last slice takes the remainder, or a full 35 when the length divides
                    // evenly, so Substring never runs past the end.
                    str2 = strDwgc.Substring(i * iMaxLen1, strDwgc.Length % iMaxLen1 != 0 ? strDwgc.Length % iMaxLen1 : iMaxLen1);
                    // Only the final rule is wrapped in the label text.
                    strSpan = "报名编号（" + strSpan + "）报名编号";
                }
                else
                {
                    str2 = strDwgc.Substring(i * iMaxLen1, iMaxLen1);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str2,
                    (pdfGenerate.GetPageSize().Width) / 2, iPosY + 2 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strSpan,
                    (pdfGenerate.GetPageSize().Width) / 2, iPosY - i * 20, 0);
            }

            int iMovePosY = 0;
            // The heading moves down 25 units per extra title line. With three lines, iPosY
            // becomes 760 - 50 - 50 = 660, because the extra gap drops from 100 to 50.
            if (iLineCount > 1)
                iMovePosY = (iLineCount - 1) * 25;


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int iMoveBm = 0;
            if (iLineCount <= 2)
                iMoveBm = 100;
            else
                iMoveBm = 50;
            iPosY = iPosY - iMovePosY - iMoveBm;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件\n（正本）",
                    (pdfGenerate.GetPageSize().Width) / 2 - 5, iPosY, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            strTemp = elemSection.GetAttribute("段编号");
            int iFirstSize = 14;
            int iNum = 20;

            // Long lot numbers switch to 10-point text with 30 characters a line, which keeps the
            // block shorter.
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                iNum = 30;
                iFirstSize = 10;
            }

            iLineCount = (strTemp.Length % iNum == 0) ? strTemp.Length / iNum : strTemp.Length / iNum + 1;
            if (iLineCount == 0)
                iLineCount = 1;
            
            // writeMultirow stacks lines upward from iPosY, so the position is first lowered by
            // the block height plus 20. For example, 45 characters at 20 a line give 3 lines and
            // drop 3 * 14 + 20 = 62.
            iPosY -= iLineCount * iFirstSize + 20;
            writeMultirow(cb, strTemp, iNum, 280, iPosY, iFirstSize, "left");

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // This label sits level with the last lot-number line, which writeMultirow draws at
            // iPosY + 2.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "《投标人名称》",
                210, iPosY + 2, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            iPosY = iPosY - 100;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发包人是",
                23, iPosY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）",
                450, iPosY, 0);


            strTemp = elemCover.GetAttribute("发包人名称");
            iFirstSize = 14;
            iNum = 22;
            // This uses the same long-text switch as above, with a 132-character threshold and 22
            // characters a line by default.
            if (strTemp.Length > 132)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                iNum = 30;
                iFirstSize = 10;
            }
            // Values start at page centre minus 8, and any extra lines grow upward toward the
            // block above.
            writeMultirow(cb, strTemp, iNum, (pdfGenerate.GetPageSize().Width) / 2 - 8, iPosY, iFirstSize, "left");

            // The font is reset to 14 points, since the long-text branch may have left it at 11.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            iPosY -= 95;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代表人职务姓名：",
                23, iPosY + 20, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代表人签字或盖章：",
                23, iPosY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）",
                450, iPosY, 0);

            strTemp = elemCover.GetAttribute("发包人");
            iFirstSize = 14;
            iNum = 22;
            if (strTemp.Length > 132)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                iNum = 30;
                iFirstSize = 10;
            }
            writeMultirow(cb, strTemp, iNum, (pdfGenerate.GetPageSize().Width) / 2 - 8, iPosY, iFirstSize, "left");


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            iPosY -= 95;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "职务姓名：",
                23, iPosY + 20, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签字或盖章：",
                23, iPosY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）",
                450, iPosY, 0);

            strTemp = elemCover.GetAttribute("投标人名称") + "\n" + elemCover.GetAttribute("负责人姓名"); ;
            iFirstSize = 14;
            iNum = 22;
            if (strTemp.Length > 132)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                iNum = 30;
                iFirstSize = 10;
            }
            writeMultirow(cb, strTemp, iNum, (pdfGenerate.GetPageSize().Width) / 2 - 8, iPosY, iFirstSize, "left");


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            iPosY -= 95;

            string time0 = elemCover.GetAttribute("投标时间");
            // An empty date prints a placeholder. A date that parses under the current culture is
            // reformatted as year, month and day, and a parse failure prints the raw attribute
            // instead.
            if (time0.Length == 0)
            {
                time0 = "《年》《月》《日》";
            }
            else
            {
                try
                {
                    time0 = Convert.ToDateTime(time0).ToString(@"yyyy年M月d日");
                }
                catch
                {
                    time0 = elemCover.GetAttribute("投标时间");
                }
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时间：",
                23, iPosY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, time0,
                (pdfGenerate.GetPageSize().Width) / 2 - 8, iPosY + 2, 0);

            cb.EndText();
        }

        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight, string align)
        {
            // This uses the same ceiling division as WriteCover. It wraps at a fixed character
            // count rather than measured width, and an empty string yields no lines.
            int iLineNum = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < iLineNum; i++)
            {
                string str2 = "";
                if (i == iLineNum - 1)
                {
                    str2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str2 = strTemp.Substring(i * num, num);
                }
                // Line i is drawn at y + 2 + lineheight * (lines - i - 1), so the last line lands
                // at y + 2 and earlier lines sit above it. Any align other than "left" centres the
                // text on x.
                cb.ShowTextAligned(align == "left" ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER, str2,
                    x, y + 2 + lineheight * (iLineNum - i - 1), 0);
            }
        }

    }

}
