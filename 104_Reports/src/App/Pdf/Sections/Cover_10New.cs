/*
 * Draws the bid-document cover page as text placed at fixed coordinates on the writer's direct
 * content, moving down the page from a y of 760 points. The title attribute of the commitment node
 * is wrapped into 35-character lines, each with a row of underscores beneath it. The number of
 * title lines decides how far down the heading starts. Each later block steps 92 points lower and
 * draws its labels, then a value through writeMultirow, which splits text into fixed-width rows
 * stacked upward from the block's baseline. The company name and the formatted bid date are
 * written back onto globalCache.
 */
using System;
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Pdf.Sections
{
    public class Cover_10New
    {
        /// <summary>
        /// 封面
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The chapter is handed to pdfGenerate before any drawing; the cover text below does
            // not go into the chapter but is placed with absolute page coordinates.
            Chapter secondChapter = pdfGenerate.CreateChapter("工程项目投标文件");//工程项目投标文件
            pdfGenerate.AddInChapter(secondChapter, true);

            //投标单位标题
            XmlNode tbdwNode = globalCache.ReadNode("/投标文件/投标人承诺书");//投标人承诺书
            XmlElement tbdwelement = (XmlElement)tbdwNode;

            // Every ShowTextAligned call that follows must sit between this BeginText and the
            // EndText at the end of the method.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // Running baseline y in points, measured from the bottom of the page, so subtracting
            // from it moves text down.
            float X = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            String strTemp = tbdwelement.GetAttribute("名称");//标题
            int charNum = 35;
            // Ceiling division: an 80-character title gives 80/35 = 2 with remainder 10, so 3
            // lines; an empty title gives 0 lines and nothing is drawn.
            int lineNum = (strTemp.Length % charNum == 0 ? strTemp.Length / charNum : strTemp.Length / charNum + 1);
            // 70 underscores, twice the characters per line, drawn under each title line.
            string barline = "".PadLeft(charNum * 2, '_');//插入默认_
            for (int i = 0; i < lineNum; i++)
            {
                string res = "";
                if (i == lineNum - 1)//最后一行补全下划线
                {
                    // The last piece takes the remainder, or a full 35 when the length divides
                    // exactly; for 80 characters it starts at 70 and takes 10.
                    res = strTemp.Substring(i * charNum, strTemp.Length % charNum == 0 ? charNum : strTemp.Length % charNum);
                    // Only the last line's underline is wrapped in brackets, because barline is
                    // changed just on the final pass.
                    barline = "（" + barline + "）";//给最后一行增加括号 因为最后一行小 见右边公安盖章样式 (__________)
                }
                else
                {
                    res = strTemp.Substring(i * charNum, charNum);
                }
                // Each title line is 20 points below the one before, and its text sits 2 points
                // above its underline.
                cb.ShowTextAligned(Element.ALIGN_CENTER, res, pdfGenerate.GetPageSize().Width / 2, X + 2 - (i * 20), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, barline, pdfGenerate.GetPageSize().Width / 2, X - (i * 20), 0);
            }
            int less = 0;
            if (lineNum > 1)
            {
                // Extra height taken by title lines after the first, e.g. 3 lines give 40.
                less = (lineNum - 1) * 20;
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            int size = 0;
            // The gap under the title is 100 points for one or two lines and 50 for more, so a
            // long title does not push the heading as far down.
            if (lineNum <= 2)
            {
                size = 100;
            }
            else
            {
                size = 50;
            }
            // For a 3-line title: 760 - 40 - 50 = 670.
            X = X - less - size;
            // The heading and the line under it are centred 18 points right of the page middle.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "工程项目投标文件", pdfGenerate.GetPageSize().Width / 2 + 18, X, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            X -= 73;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "（电子版）", pdfGenerate.GetPageSize().Width / 2 + 18, X + 2, 0);
            strTemp = "";
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 37, 150f, X, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 26, 150f, X, 14);
            }

            XmlNode apnode = globalCache.ReadNode("/投标文件/投标企业基本情况");
            System.Xml.XmlElement fbztbdwxxelement = (System.Xml.XmlElement)apnode;

            // Every following block starts 92 points below the previous one.
            X -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人法定代表人名称：", 30, X, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖单位章）", 450, X, 0);
            string strTBDW = "";
            // A missing enterprise node leaves the name empty, so writeMultirow draws no rows.
            if (apnode != null)
            {
                strTBDW = fbztbdwxxelement.GetAttribute("TBDWMC");
            }
            else
            {
                strTBDW = "";
            }

            // The name is stored on the shared cache even when empty.
            globalCache.strTBDW = strTBDW;

            // Names over 100 characters drop to 10 pt with 30 characters and 10 points per row;
            // shorter ones keep the 15 pt font with 20 characters and 14 points per row.
            if (strTBDW.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTBDW, 30, 150f, X, 10);
            }
            else
            {
                writeMultirow(cb, strTBDW, 20, 150f, X, 14);
            }

            X -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The three label lines are stacked 20 points apart, with the last one on the block's
            // baseline.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人授权代表：", 30, X + 40, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "代理人名称：", 30, X + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖投标人单位公章并签字盖章）：", 30, X, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖单位章）", 450, X, 0);
            if (apnode != null)
            {
                strTemp = fbztbdwxxelement.GetAttribute("DLWTR");
            }
            else
            {
                strTemp = "";
            }
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150f, X, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150f, X, 14);
            }

            X -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人法定代表授权", 30, X + 40, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "代理人名称：", 30, X + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖投标人单位公章并签字盖章）：", 30, X, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖单位章）", 450, X, 0);
            strTemp = "";
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150f, X, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150f, X, 14);
            }

            X -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", 30, X + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", 30, X, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", 450, X, 0);
            strTemp = "";
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150f, X, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150f, X, 14);
            }

            X -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "时间：", 30, X, 0);//时间
            string str1 = "";
            if (apnode != null)
            {
                str1 = fbztbdwxxelement.GetAttribute("TBRQ");
            }
            else
            {
                str1 = "";
            }
            // An empty date becomes a placeholder with blank space for the year, month and day to
            // be filled in by hand.
            if (str1.Length == 0)
            {
                str1 = "       年  月  日";//时间
            }
            else
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture; a successful parse is
                    // shown as the year, month and day without leading zeros.
                    str1 = Convert.ToDateTime(str1).ToString("yyyy年 M月 d日");
                }
                catch
                {
                    //日期转换失败
                    if (apnode != null)
                    {
                        str1 = fbztbdwxxelement.GetAttribute("TBRQ");
                    }
                    else
                    {
                        str1 = "";
                    }
                }
            }
            strTemp = str1;
            // The displayed date text, placeholder or formatted, is kept on the cache.
            globalCache.TbrDFSS = str1;
            writeMultirow(cb, strTemp, 20, 150F, X, 14);
            // Closes the text block opened after the chapter was added.
            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into rows of num characters and draws them left-aligned at x. The first
        /// piece goes on the top row and the last piece sits at y + 2, level with the label beside
        /// it. An empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int linehight)
        {
            // Same ceiling division as the cover title: rows needed for num characters each.
            int lineNum = (strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1);
            for (int i = 0; i < lineNum; i++)
            {
                string res = "";
                if (i == lineNum - 1)
                {
                    res = strTemp.Substring(i * num, strTemp.Length % num == 0 ? num : strTemp.Length % num);
                }
                else
                {
                    res = strTemp.Substring(i * num, num);
                }
                //alignment：0居左；1居中；2居右。
                //text：显示的文字 x和y是坐标，rotation是文字的方向。
                cb.ShowTextAligned(Element.ALIGN_LEFT, res, x, y + 2 + linehight * (lineNum - i - 1), 0); //居左
            }
        }
    }
}
