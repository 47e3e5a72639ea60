/*
 * Draws the cover page of the bid document at fixed coordinates straight onto the PDF page,
 * outside the flowing document text. WriteCover opens a chapter and reads attributes from the
 * Root/Cover and Root/NginfoTable nodes of globalCache. It writes every value inside one text
 * block between BeginText and EndText. The project number is wrapped first and sets a vertical
 * offset, tmpY, that every later y position subtracts, so a longer number pushes the rest of the
 * cover down. The other field values are cut into 13-character pieces that stack upward from their
 * label's baseline.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class Cover_SYTAVIO
    {
        #region 封面
        /// <summary>
        /// Both Root/Cover and Root/NginfoTable must be present, because their elements are used
        /// directly. A missing attribute comes back from GetAttribute as an empty string and draws
        /// nothing.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String tmpStr = string.Empty;

            Chapter chap = pdfGenerate.CreateChapter("投标文件");
            pdfGenerate.AddInChapter(chap, true);

            XmlNode resCover;
            XmlElement resCoverElement;
            //封面
            resCover = globalCache.ReadNode("Root/Cover");
            resCoverElement = (XmlElement)resCover;

            // DirectContent writes at absolute positions in PDF user space, where y grows upward
            // from the bottom edge of the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between BeginText and the EndText at the
            // end of the method. The font size is switched inside this block as needed.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 18);

            //项目编号

            string txt1 = resCoverElement.GetAttribute("xmbh");

            // tmpY gains 30 points for each project-number line after the first and is subtracted
            // from every later y coordinate.
            int tmpY = 0;
            int step = 24;
            // This is the length divided by 24, rounded up. A 50-character number gives 50/24 = 2
            // remainder 2, so 3 lines. An empty number gives 0 lines, so the loop does not run and
            // tmpY stays 0.
            int lines = (txt1.Length % step == 0) ? txt1.Length / step : txt1.Length / step + 1; 

            // The 48 underscores are drawn 2 points under each line of the number as a rule.
            string deawrtStr = "".PadLeft(step * 2, '_'); //下划线内容

            for (int i = 0; i < lines; i++)
            {
                string tmps="";
                // The last line takes only the remainder, or a full 24 characters when the length
                // divides evenly, and only its rule carries the 项目编号 label. Only the other lines
                // add to tmpY, so the 50-character example gives tmpY = 60 and moves the title
                // from 690 to 630.
                if (i == (lines - 1))
                {
                    tmps = txt1.Substring(i * step, 
                        (txt1.Length % step == 0) ? step : txt1.Length % step);
                    deawrtStr = "         (项目编号:" + deawrtStr + ")";
                }
                    
                else
                {
                    tmps= txt1.Substring(i * step, step);
                    tmpY += 30;
                }
                
                // Line i sits 30 points below line i-1, starting at 762 and 20 points left of the
                // page centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmps, pdfGenerate.GetPageSize().Width / 2 - 20, 762 - i * 30 , 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, deawrtStr, pdfGenerate.GetPageSize().Width / 2 - 20, 760 - i * 30, 0);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, 690-tmpY, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);

            //招标单位
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标单位：", 
                    pdfGenerate.GetPageSize().Left+50,
                    490-tmpY, 0);

            // From here on, resCoverElement is the NginfoTable element, and every remaining field
            // is one of its attributes.
            resCover = globalCache.ReadNode("Root/NginfoTable");
            resCoverElement = (XmlElement)resCover;

            var strtmp = resCoverElement.GetAttribute("value");
            var charCount = 13;//项目名称多少字符换行

            // This is the number of 13-character pieces, rounded up. An empty value gives 0, so
            // nothing is drawn.
            int count = strtmp.Length%charCount==0? strtmp.Length / charCount: strtmp.Length / charCount+1;

            deawrtStr = "".PadLeft(charCount*2, '_'); //下划线内容

            for (int i = 0; i <count; i++)
            {
                // Both branches draw at the same spot and differ only in piece length, since the
                // last piece takes the remainder, or 13 when the length divides evenly. The y
                // formula puts the last piece at 492 - tmpY, 2 points above the label's baseline,
                // and each earlier piece 20 points higher. With tmpY at 0, a 30-character value
                // gives 3 pieces at 532, 512 and 492.
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 128,
                        492 - tmpY + (count-1) * 20- i*20, 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 128,
                        492 - tmpY + (count-1) * 20 - i * 20, 0);
                }

            }


            //招标项目名称
            strtmp = resCoverElement.GetAttribute("value");
            // This column reads the same value attribute as the column just drawn, so both show
            // the same text.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标项目名称：", 
                pdfGenerate.GetPageSize().Left + 300, 
                490 - tmpY, 0);

            count = strtmp.Length % charCount == 0 ? strtmp.Length / charCount : strtmp.Length / charCount + 1;

             deawrtStr = "".PadLeft(charCount * 2, '_'); //下划线内容

            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 390, 
                        492 - tmpY + (count-1) * 20 - i * 20, 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 390,
                        492 - tmpY + (count-1) * 20 - i * 20, 0);
                }

            }

            //投标单位
            strtmp = resCoverElement.GetAttribute("Value_yourZBFileName");
            // The bidder labels are two lines, at 390 and 370. The last piece of the wrapped value
            // lands at 372, beside the second line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：",
                pdfGenerate.GetPageSize().Left + 50,
                390-tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(全称并加盖公章)：",
                pdfGenerate.GetPageSize().Left + 50,
                370-tmpY, 0);
            charCount = 13;
            count = strtmp.Length % charCount == 0 ? strtmp.Length / charCount : strtmp.Length / charCount + 1; 

            deawrtStr = "".PadLeft(charCount * 2, '_'); 

            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 124, 
                        372  - tmpY + (count-1) * 20 - i * 20 , 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 124, 
                        372 - tmpY + (count-1) * 20 - i * 20, 0);
                }

            }

            // The right-hand bidder block takes its value from Value_yourLegalRep, drawn at Left +
            // 390 on the same 372 baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：",
                pdfGenerate.GetPageSize().Left + 300,
                390 - tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(全称并加盖公章)：",
                pdfGenerate.GetPageSize().Left + 300,
                370 - tmpY, 0);

            strtmp = resCoverElement.GetAttribute("Value_yourLegalRep");
            charCount = 13;
            count = strtmp.Length % charCount == 0 ? strtmp.Length / charCount : strtmp.Length / charCount + 1;

            deawrtStr = "".PadLeft(charCount * 2, '_');

            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 390,
                        372 - tmpY + (count - 1) * 20 - i * 20, 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 390,
                        372 - tmpY + (count - 1) * 20 - i * 20, 0);
                }

            }


            //投标担保函编号
            strtmp = resCoverElement.GetAttribute("Value_yourName");
            // The guarantee-number row is at 250, and its Value_yourName pieces wrap upward from
            // 252 at Left + 125.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标担保函编号：",
                pdfGenerate.GetPageSize().Left + 50,
                250-tmpY, 0);

            charCount = 13;
            count = strtmp.Length % charCount == 0 ? strtmp.Length / charCount : strtmp.Length / charCount + 1;

            deawrtStr = "".PadLeft(charCount * 2, '_');

            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 125, 
                        252 - tmpY + (count-1) * 20 - i * 20, 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 125, 
                        252 - tmpY + (count-1) * 20 - i * 20, 0);
                }

            }

            strtmp = resCoverElement.GetAttribute("Value_yourAddr");
            // The right-hand number row has its label at Left + 320, with the Value_yourAddr
            // pieces starting at Left + 395.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工组织设计编号：",
                pdfGenerate.GetPageSize().Left + 320,
                250-tmpY, 0);
            charCount = 13;
            count = strtmp.Length % charCount == 0 ? strtmp.Length / charCount : strtmp.Length / charCount + 1;

            deawrtStr = "".PadLeft(charCount * 2, '_');

            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount,
                        (strtmp.Length % charCount == 0) ? charCount : strtmp.Length % charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 395, 
                        252 - tmpY + (count-1) * 20 - i * 20, 0);
                }
                else
                {
                    var nextdrawStr1 = strtmp.Substring(i * charCount, charCount);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nextdrawStr1, pdfGenerate.GetPageSize().Left + 395, 
                        252 - tmpY + (count-1) * 20 - i * 20, 0);
                }

            }

            //日期：
            strtmp = resCoverElement.GetAttribute("TimeBookOpen");
            DateTime dtOpen;
            // An empty TimeBookOpen prints the 日期 template with no numbers in it.
            if (strtmp.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：年  月   日", 
                    pdfGenerate.GetPageSize().Left + 50, 
                    200-tmpY, 0);
            }
            else
            {
                // Convert.ToDateTime parses with the current culture. It throws FormatException on
                // text it cannot read, and that exception leaves WriteCover before EndText is
                // reached.
                dtOpen = Convert.ToDateTime(strtmp);
                // The format gives a four-digit year, then a zero-padded month and day, followed
                // by 年, 月 and 日 in turn.
                var time1 = "日期：" + dtOpen.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time1,
                    pdfGenerate.GetPageSize().Left+50,
                    200-tmpY, 0);
            }

            // The right column reads the same TimeBookOpen attribute again, so both date lines
            // always match.
            strtmp = resCoverElement.GetAttribute("TimeBookOpen");
            if (strtmp.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：年  月   日",
                    pdfGenerate.GetPageSize().Left + 300,
                    200-tmpY, 0);
            }
            else
            {
                dtOpen = Convert.ToDateTime(strtmp);
                
                var time1 = "日期：" + dtOpen.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time1, pdfGenerate.GetPageSize().Left + 300, 200-tmpY, 0);
            }

            // These 10-point captions sit between the 12-point rows and shift with tmpY: at 480
            // under the first row, 360 under the bidder rows and 240 under the number rows.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位", 
                pdfGenerate.GetPageSize().Left + 172,
                480-tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(全称并加盖公章)", 
                pdfGenerate.GetPageSize().Left + 440,
                480-tmpY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人(单位负责人)",
                pdfGenerate.GetPageSize().Left + 172,
                360-tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委托代理人", 
                pdfGenerate.GetPageSize().Left + 440,
                360-tmpY, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：",
                pdfGenerate.GetPageSize().Left + 138,
                240-tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "$$", 
                pdfGenerate.GetPageSize().Left + 410,
                240-tmpY, 0);

            // This closes the text object opened before the first string was drawn.
            cb.EndText();
        }
        #endregion
    }
}
