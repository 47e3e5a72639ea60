/*
 * Draws a tender-document cover page straight onto the PDF writer's direct content at fixed
 * coordinates. The text comes from attributes of the "bid" and "SelectedSegment" nodes in the
 * global cache. WriteCover and WriteCover_Qi each open a chapter and bracket all drawing in one
 * BeginText/EndText pair. Between them they place a wrapped, underlined title, the "（投标文件）"
 * subtitle, labelled field values, two date lines and sign-off labels. Both push everything below
 * the title down by the extra title rows it takes. WriteCover wraps long values through
 * writeMultirow, which stacks rows upward from a baseline; WriteCover_Qi breaks values after ten
 * characters into at most two lines.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Data.Common;
using ElvaLio;
using Alvorio.PingBiao.QingBiao;
using System.Security.Cryptography;
using System.Security.Policy;
 
namespace App.Reports.Cover
{
    /// <summary>
    /// Holds only static drawing methods and keeps no state between calls.
    /// </summary>
    public class Cover_BDH
    {
        /// <summary>
        /// Both cached nodes must exist as XML elements: a null node makes the first GetAttribute
        /// call throw, and a node of another kind fails the cast.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("标书编写-封面");
            // The chapter is created and added before any drawing, so the cover text is written
            // while that chapter's page is current.
            pdfGenerate.AddInChapter(chapter, true);
            XmlNode node_bid = globalCache.ReadNode("bid");
            XmlElement element = (XmlElement)node_bid;
            // Direct content takes absolute coordinates in points from the bottom-left corner, so
            // every y value below is counted down from the top of the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // SetFontAndSize and ShowTextAligned only work between this call and the EndText at
            // the end of the method.
            cb.BeginText();
            int top = 760;
            //主标题处理
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string title = element.GetAttribute("rowguid");//标题
            // Number of characters per title row.
            Int32 num = 35;//一行显示字数
            // Ceiling division of the title length by 35. An 80-character title gives 80 % 35 =
            // 10, so 80 / 35 + 1 = 3 rows of 35, 35 and 10. An empty title gives 0 rows, so
            // nothing is drawn and addtop stays 0.
            Int32 rowCount = title.Length % num == 0 ? title.Length / num : title.Length / num + 1;//计算出所需总行数
            // A run of 70 underscores is drawn under each title row. On the last row it is widened
            // with ideographic spaces, which happens only once because only the last row takes
            // that branch.
            string strTemp = "".PadLeft(num * 2, '_');//添加下划线
            for (Int32 i = 0; i < rowCount; i++)
            {
                string strTempTitle = "";
                if (i == rowCount - 1)//显示最后一行数据
                {
                    // The last row takes the remainder, or a full 35 when the length is an exact
                    // multiple. For 70 characters the remainder is 0, so it reads 35 characters
                    // from index 35.
                    strTempTitle = title.Substring(i * num, title.Length % num != 0 ? title.Length % num : num);//一行要显示的数据
                    strTemp = "　　　" + strTemp + "　　　　";
                }
                else
                {
                    strTempTitle = title.Substring(i * num, num);
                }
                // Each title row sits 2 points above its underline, and rows are spaced 25 points
                // apart going down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
                                strTempTitle,
                                pdfGenerate.GetPageSize().Width / 2,
                                top + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
                strTemp,
                pdfGenerate.GetPageSize().Width / 2,
                top - i * 25, 0);
            }
            int addtop = 0;
            // Adds 25 points for each title row after the first: a 3-row title gives 50.
            if (rowCount > 1) addtop = (rowCount - 1) * 25;

            //副标题处理
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int addtop2 = 0;
            // The gap above the subtitle shrinks from 100 to 50 once the title needs three or more
            // rows. A 1-row title puts the subtitle at 760 - 0 - 100 = 660, and a 3-row title at
            // 760 - 50 - 50 = 660.
            if (rowCount <= 2) addtop2 = 100;
            else addtop2 = 50;
            top = top - addtop - addtop2;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "（投标文件）", pdfGenerate.GetPageSize().Width / 2 + 18, top, 0);
            // Baseline of the first field row, 150 points below the subtitle (510 for a 1-row
            // title).
            top -= 150;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Passed to writeMultirow as its row spacing. After a long value sets it to 10, it
            // stays 10 for the rest of the method, because the later lines only set the font back
            // to 14.
            int fontsize = 14;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", pdfGenerate.GetPageSize().Left + 20, top, 0);
            // From here on, every attribute is read from the selected segment node instead of the
            // bid node.
            node_bid = globalCache.ReadNode("SelectedSegment");
            element = (XmlElement)node_bid;
            title = element.GetAttribute("projectnumber");//项目编号

            num = 15;
            // Values longer than 150 characters switch to 10-point text with 20 characters per
            // row. A 160-character value then takes 8 rows instead of 11.
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }
            // The value starts 87 points right of the label. Its last row lines up with the
            // label's baseline, and any earlier rows are stacked above it.
            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 87, top, fontsize);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 290, top, 0);
            title = element.GetAttribute("projectname");//项目名称
            num = 15;
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }
            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 375, top, fontsize);
            // Each field row is 152 points below the previous one.
            top -= 152;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // The two-part label is split over two lines, 20 points apart, with "或包件：" on the
            // value's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段：", pdfGenerate.GetPageSize().Left + 10, top + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或包件：", pdfGenerate.GetPageSize().Left + 10, top, 0);
            title = element.GetAttribute("sectionname");//标段或包件
            num = 15;
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }

            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 87, top, fontsize);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // The right-hand column draws the same sectionname attribute again at x + 375.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段：", pdfGenerate.GetPageSize().Left + 290, top + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或包件：", pdfGenerate.GetPageSize().Left + 290, top, 0);
            title = element.GetAttribute("sectionname");//标段或包件
            num = 15;
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }
            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 375, top, fontsize);
            top -= 152;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖章):", pdfGenerate.GetPageSize().Left + 20, top, 0);
            title = element.GetAttribute("ownerName");//投标人
            num = 15;
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }
            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 87, top, fontsize);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人:", pdfGenerate.GetPageSize().Left + 305, top, 0);
            title = element.GetAttribute("Lawpersonname");//法人代表
            num = 15;
            if (title.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontsize = 10;
            }
            writeMultirow(cb, title, num, pdfGenerate.GetPageSize().Left + 375, top, fontsize);
            // The date line is only 70 points below the bidder row.
            top -= 70;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            title = element.GetAttribute("starttimeyear");//开标时间
            // GetAttribute returns an empty string for a missing attribute, so in that case only
            // the bare label is drawn.
            if (title.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开标时间:", pdfGenerate.GetPageSize().Left + 20, top, 0);
            }
            else
            {
                // Parsed with the current culture. Text that is not a date throws FormatException
                // and stops the drawing before EndText. The result shows a four-digit year and
                // two-digit month and day with the 年/月/日 characters.
                DateTime dt = System.Convert.ToDateTime(title);
                String stitle = "开标时间：" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stitle, pdfGenerate.GetPageSize().Left + 20, top, 0);
            }
            title = element.GetAttribute("endtimeyear");//截标时间
            if (title.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截标时间:", pdfGenerate.GetPageSize().Left + 305, top, 0);
            }
            else
            {
                DateTime dt = System.Convert.ToDateTime(title);
                String stitle = "截标时间：" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stitle, pdfGenerate.GetPageSize().Left + 305, top, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // The sign-off labels are placed from the title offsets alone, not from the field rows
            // above. For a 1-row title they land at 498, 346 and 194, each 12 points below the
            // field rows at 510, 358 and 206.
            top = 760 - addtop - addtop2 - 162;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编    制：", pdfGenerate.GetPageSize().Left + 160, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", pdfGenerate.GetPageSize().Left + 440, top, 0);
            top -= 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审    核：", pdfGenerate.GetPageSize().Left + 130, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", pdfGenerate.GetPageSize().Left + 450, top, 0);
            top -= 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "批    准：", pdfGenerate.GetPageSize().Left + 130, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期:", pdfGenerate.GetPageSize().Left + 425, top, 0);
            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into rows of num characters and draws them left-aligned at x, with the
        /// last row at y + 2 and each earlier row lineheight points higher. For 40 characters, num
        /// 15 and lineheight 14, rows of 15, 15 and 10 land at y + 30, y + 16 and y + 2. It needs
        /// an open text block with a font set, and num above 0; an empty string draws nothing.
        /// </summary>
        public static  void writeMultirow(PdfContentByte cb, string strTemp, Int32 num, float x, float y,int lineheight)
        {
            Int32 rowCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (Int32 i = 0; i < rowCount; i++)//从第0行开始  每行累加一行高度
            {
                String strTempTitle = "";
                if (i == rowCount - 1)
                {
                    strTempTitle = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTempTitle = strTemp.Substring(i * num, num);

                }
                // Row i is raised by the number of rows after it, so the text grows upward from y
                // instead of running down into the field below.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                strTempTitle,
                 x,
                 y + 2 + lineheight * (rowCount - i -1), 0);
            }
        }

        /// <summary>
        /// Same cover content as WriteCover, in a layout with a 23-point title of 18 characters per
        /// row and fixed baselines. Everything below the title is moved down by qj. Each value of
        /// more than ten characters is broken into two lines: the first ten characters above the
        /// label baseline, and the rest, of any length, on it.
        /// </summary>
        public static void WriteCover_Qi(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("标书编写-封面_骑");
            pdfGenerate.AddInChapter(chapter, true);
            XmlNode node_bid = globalCache.ReadNode("bid");
            XmlElement element = (XmlElement)node_bid;
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            //主标题处理
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string title = element.GetAttribute("rowguid");//标题
            Int32 num = 18;//一行显示字数
            Int32 rowCount = title.Length % num == 0 ? title.Length / num : title.Length / num + 1;//计算出所需总行数
            // Grows by 30 for every title row except the last; a 40-character title has 3 rows, so
            // qj = 60 and the subtitle lands at 520.
            int qj = 0;
            string strTemp = "".PadLeft(num * 2, '_');//添加下划线
            for (Int32 i = 0; i < rowCount; i++)
            {
                String strTempTitle = "";
                if (i == rowCount - 1)//显示最后一行数据
                {
                    strTempTitle = title.Substring(i * num, title.Length % num != 0 ? title.Length % num : num);//一行要显示的数据
                    strTemp = "　　　" + strTemp + "　　　　";
                }
                else
                {
                    strTempTitle = title.Substring(i * num, num);
                    qj += 30;
                }
                // Title rows are 50 points apart. The text sits 2 points above its underline, both
                // centred 18 points right of the page middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTempTitle, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 50, 0);
            }


            //副标题处理
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "（投标文件）", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - qj, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", pdfGenerate.GetPageSize().Left + 50, 460 - qj, 0);
            node_bid = globalCache.ReadNode("SelectedSegment");
            element = (XmlElement)node_bid;
            title = element.GetAttribute("projectnumber");//项目编号
            // Values of up to ten characters stay on one line, 2 points above the label baseline.
            // Longer values put their first ten characters 20 points higher still, so a
            // 25-character value shows 10 characters above and 15 below.
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 125, 462 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 482 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 125, 462 - qj, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 300, 460 - qj, 0);
            title = element.GetAttribute("projectname");//项目名称
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 390, 462 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 390, 482 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 390, 462 - qj, 0);
            }
            // The section labels sit 20 points apart, and the value's lower line shares the
            // baseline of "或包件：".
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段：", pdfGenerate.GetPageSize().Left + 29, 360 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或包件：", pdfGenerate.GetPageSize().Left + 29, 340 - qj, 0);
            title = element.GetAttribute("sectionname");//标段或包件
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 124, 342 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 124, 362 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 124, 342 - qj, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段:", pdfGenerate.GetPageSize().Left + 300, 360 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或包件:", pdfGenerate.GetPageSize().Left + 300, 340 - qj, 0);
            title = element.GetAttribute("sectionname");//标段或包件
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 398, 342 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 398, 362 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 398, 342 - qj, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖章):", pdfGenerate.GetPageSize().Left + 50, 220 - qj, 0);
            title = element.GetAttribute("ownerName");//投标人
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 125, 222 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 242 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 125, 222 - qj, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人:", pdfGenerate.GetPageSize().Left + 320, 220 - qj, 0);
            title = element.GetAttribute("Lawpersonname");//法人代表
            if (title.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title, pdfGenerate.GetPageSize().Left + 393, 222 - qj, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(0, 10), pdfGenerate.GetPageSize().Left + 393, 242 - qj, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, title.Substring(10), pdfGenerate.GetPageSize().Left + 393, 222 - qj, 0);
            }
            // An empty attribute leaves only the label. Any other value must parse as a date, or
            // Convert.ToDateTime throws before EndText is reached.
            title = element.GetAttribute("starttimeyear");//开标时间
            if (title.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开标时间：", pdfGenerate.GetPageSize().Left + 42, 130 - qj, 0);
            }
            else
            {
                DateTime dt = System.Convert.ToDateTime(title);
                String stitle = "开标时间：" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stitle, pdfGenerate.GetPageSize().Left + 42, 130 - qj, 0);
            }
            title = element.GetAttribute("endtimeyear");//截标时间
            if (title.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截标时间：", pdfGenerate.GetPageSize().Left + 315, 130 - qj, 0);
            }
            else
            {
                DateTime dt = System.Convert.ToDateTime(title);
                String stitle = "截标时间：" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stitle, pdfGenerate.GetPageSize().Left + 315, 130 - qj, 0);
            }

            // The sign-off labels at 450, 330 and 210 minus qj fall 10 points below the field rows
            // at 460, 340 and 220 minus qj.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编    制：", pdfGenerate.GetPageSize().Left + 172, 450 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", pdfGenerate.GetPageSize().Left + 440, 450 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审    核：", pdfGenerate.GetPageSize().Left + 172, 330 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", pdfGenerate.GetPageSize().Left + 440, 330 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "批    准：", pdfGenerate.GetPageSize().Left + 138, 210 - qj, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期:", pdfGenerate.GetPageSize().Left + 410, 210 - qj, 0);
            // Closes the text block opened at the start; every drawing call above must run before
            // this line.
            cb.EndText();
        }
    }
}
