/*
 * Draws the cover page of a bid document straight onto the PDF content stream, with every label
 * and value placed at absolute coordinates. WriteCover opens a new chapter and reads the section
 * name and bidder details from the cached XML. When the unit is flagged for HKD, it adds an RMB
 * total to the bid total. It then moves a running Y value down the page, block by block.
 * writeMultirow cuts a string into fixed-length pieces and stacks them upward from a baseline; it
 * is used for the amount in words and for each bidder field, and all drawing sits inside one
 * BeginText/EndText pair.
 */
using System;

using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace PdfReports
{
    public class BDCover_Sd10
    {
        #region 封面
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTbzj = string.Empty;
            string strZzbzj = string.Empty;
            decimal zj = 0;
            iTextSharp.text.Chapter chap_cover = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chap_cover, true);

            // This node is cast and read without a null check, so the section name element must
            // exist; the 段信息 node below is checked instead.
            XmlElement xmlItem00 = (XmlElement)globalCache.ReadNode("/标段信息/段名称");
            globalCache.strXMMC = xmlItem00.GetAttribute("名称");

            // Only when both flags match is strZzbzj filled; otherwise it stays empty and counts
            // as 0 in the total below.
            if (xmlItem00.GetAttribute("是否香港单位") == "√" && xmlItem00.GetAttribute("选择香港单位投标币种特征码") == "HKD")
            {
                XmlNode node = globalCache.ReadNode("/标段报价/投标报价/投标总价汇总/RMB@投标总价@大写");
                XmlElement ele = (XmlElement)node;
                strZzbzj = ele.GetAttribute("数值");
            }

            XmlNode node99 = globalCache.ReadNode("/标段信息/段信息");
            XmlElement ele99 = (XmlElement)node99;
            string strDw = "";
            string strDzr = "";
            string strFr = "";
            string strFrdl = "";
            string strDwd = "";
            string strYb = "";
            string strDZRQ = "";
            string strFRQ = "";
            // With no 段信息 node, every field stays empty, the total falls back to 0 and both dates
            // print as blank templates.
            if (node99 != null)
            {
                strTbzj = ele99.GetAttribute("投标总价");
                strDw = ele99.GetAttribute("投标人名称");
                strDzr = ele99.GetAttribute("投标人");
                strFr = ele99.GetAttribute("法定代表人");
                strFrdl = ele99.GetAttribute("委托代理人");
                strDwd = ele99.GetAttribute("投标人单位地址");
                strYb = ele99.GetAttribute("邮编");
                strDZRQ = ele99.GetAttribute("投标人日期");
                // Non-empty dates are normalized to yyyy-MM-dd; text that Convert.ToDateTime
                // cannot parse throws FormatException here.
                if (strDZRQ != "")
                    strDZRQ = System.Convert.ToDateTime(strDZRQ).ToString("yyyy-MM-dd");
                strFRQ = ele99.GetAttribute("法定代表人日期");
                if (strFRQ != "")
                    strFRQ = System.Convert.ToDateTime(strFRQ).ToString("yyyy-MM-dd");
            }

            // Empty strings become "0" before ToDecimal, so a missing value adds nothing; for
            // example, 投标总价 "1000.50" plus an HKD-case value "200" gives 1200.50.
            zj = PdfWriterDialog.GlobalCache.ToDecimal(strTbzj == "" ? "0" : strTbzj) +
                PdfWriterDialog.GlobalCache.ToDecimal(strZzbzj == "" ? "0" : strZzbzj);
            #region  //重新对标题进行换行处理
            // From here strTbzj holds the combined sum, so both the figure and the amount in words
            // show that sum.
            strTbzj = zj.ToString();

            //重新对标题进行换行处理
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            // Starting baseline in PDF points measured from the bottom of the page; each later
            // block subtracts from it.
            float addY = 760;    
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string xmmc = globalCache.strXMMC;
            int maxnum = 35;
            // m is the ceiling of length/35; an 80-character name gives m = 3, with lines of 35,
            // 35 and 10 characters.
            int m = xmmc.Length % maxnum == 0 ? xmmc.Length / maxnum : xmmc.Length / maxnum + 1;
            // Seventy underscores are drawn under each title line, and only the last line's copy
            // is wrapped in full-width parentheses.
            string strxz = "".PadLeft(maxnum * 2, '_');
            for (int n = 0; n < m; n++)
            {
                string strwrite = "";
                if (n == m - 1)
                {
                    strwrite = xmmc.Substring(n * maxnum, (xmmc.Length % maxnum != 0 ? xmmc.Length % maxnum : maxnum));
                    strxz = "（" + strxz + "）";
                }
                else
                {
                    strwrite = xmmc.Substring(n * maxnum, maxnum);
                }

                // Each title line drops 25 points, and its text sits 2 points above its underline.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strwrite, pdfGenerate.GetPageSize().Width / 2, addY + 2 - n * 25, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, strxz, pdfGenerate.GetPageSize().Width / 2, addY - n * 25, 0);
            }
            // Every title line beyond the first pushes the rest of the page down by 25 points.
            int addH2 = 0;//偏移量
            if (m > 1)
                addH2 = (m - 1) * 25;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int addH3 = 0;
            // The gap below the title is 100 points for one or two lines and 50 for more; with m =
            // 3, addY becomes 760 − 50 − 50 = 660.
            if (m <= 2)
                addH3 = 100;
            else
                addH3 = 50;
            addY = addY - addH2 - addH3;

            cb.ShowTextAligned(Element.ALIGN_CENTER, "投 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, addY, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            int mtop2 = 14;
            addY -= 20;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总报价：     小写：", pdfGenerate.GetPageSize().Left + 50, addY, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, strTbzj, pdfGenerate.GetPageSize().Left + 190, addY + 2, 0);

            addY -= 30;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（大写：", pdfGenerate.GetPageSize().Left + 50, addY, 0);
            // MoneyChange turns the decimal total into its written form, which is then wrapped at
            // 28 characters per row.
            if(!string.IsNullOrEmpty(strTbzj))
                xmmc = Alvorio.ZTB.Core.PDFCommon.MoneyChange(PdfWriterDialog.GlobalCache.ToDecimal(strTbzj));
            else
                xmmc = "";
            // writeMultirow stacks rows upward from addY, so long text grows toward the title
            // rather than into the block below.
            writeMultirow(cb, xmmc, 28, pdfGenerate.GetPageSize().Left + 190, addY, mtop2);

            addY -= 140;
            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖章）：", pdfGenerate.GetPageSize().Left + 15, addY, 0);
            xmmc = strDw;//投标人全称
            maxnum = 15;
            // Fields longer than 140 characters drop to a 10-point font, 20 characters per row and
            // a 10-point line height; 150 characters then take 8 rows, 80 points tall.
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 82, addY, mtop2);

            // Font and line height are reset because the previous field may have shrunk them.
            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日期：     ", pdfGenerate.GetPageSize().Left + 290, addY + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖章）：", pdfGenerate.GetPageSize().Left + 290, addY, 0);
            xmmc = strDzr;
            maxnum = 15;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 375, addY, mtop2);


            addY -= 142;
            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人： ", pdfGenerate.GetPageSize().Left + 3, addY + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（法定代表人或其委托代理人）：", pdfGenerate.GetPageSize().Left + 3, addY, 0);
            xmmc = strFr;//法定代表人或委托代理
            maxnum = 15;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 80, addY, mtop2);

            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人： ", pdfGenerate.GetPageSize().Left + 290, addY + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（法定代表人或其委托代理人）：", pdfGenerate.GetPageSize().Left + 290, addY, 0);
            xmmc = strFrdl;//法定代表人或委托代理
            maxnum = 15;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 375, addY, mtop2);

            addY -= 142;
            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地址:", pdfGenerate.GetPageSize().Left + 20, addY, 0);
            xmmc = strDwd;//地址
            maxnum = 15;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 87, addY, mtop2);

            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮编:", pdfGenerate.GetPageSize().Left + 305, addY, 0);
            xmmc = strYb;//邮编
            maxnum = 15;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                maxnum = 20;
                mtop2 = 10;
            }
            writeMultirow(cb, xmmc, maxnum, pdfGenerate.GetPageSize().Left + 375, addY, mtop2);

            addY -= 56;
            mtop2 = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // An empty date prints a blank year-month-day template to be filled in by hand.
            if(strDZRQ.Length ==0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "日    期:_______年____月____日", pdfGenerate.GetPageSize().Left + 20, addY, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "日    期:" + strDZRQ, pdfGenerate.GetPageSize().Left + 20, addY, 0);
            }
            if (strFRQ.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "日    期:_______年____月____日", pdfGenerate.GetPageSize().Left + 305, addY, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "日    期:" + strFRQ, pdfGenerate.GetPageSize().Left + 305, addY, 0);
            }

            // The font here comes from PDFGenerate.Instance rather than the pdfGenerate argument.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // addY is rebuilt from 760 with the same title offsets instead of continuing from the
            // bidder block; for a one-line title this gives 760 − 0 − 100 − 202 = 458.
            addY = 760 - addH2 - addH3 - 20 - 30 - 152;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "发包人/招标代理:", pdfGenerate.GetPageSize().Left + 160, addY, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人_盖章:", pdfGenerate.GetPageSize().Left + 440, addY, 0);

            addY -= 142;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地      址:", pdfGenerate.GetPageSize().Left + 160, addY, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地      址:", pdfGenerate.GetPageSize().Left + 450, addY, 0);

            addY -= 142;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮      编:", pdfGenerate.GetPageSize().Left + 130, addY, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮      编:", pdfGenerate.GetPageSize().Left + 425, addY, 0);
            // Closes the text block begun after DirectContent was fetched; every ShowTextAligned
            // call above must come before this.
            cb.EndText();

            #endregion
        }

        /// <summary>
        /// Splits strTemp into num-character pieces and draws piece n at y + 2 + lineheight × (m −
        /// n − 1), so the last piece lands on the baseline and earlier ones sit above it. For
        /// example, "ABCDEFG" with num 3 and lineheight 14 draws "ABC" at y+30, "DEF" at y+16 and
        /// "G" at y+2. An empty string gives m = 0 and draws nothing, and num must be positive or
        /// the modulo throws DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, String strTemp, int num, float x, float y, int lineheight)
        {
            int m = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int n = 0; n < m; n++)
            {
                String strwrite = "";
                if (n == m - 1)
                {
                    strwrite = strTemp.Substring(n * num, (strTemp.Length % num != 0 ? strTemp.Length % num : num));
                }
                else
                {
                    strwrite = strTemp.Substring(n * num, num);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, strwrite, x, y + 2 + lineheight * (m - n - 1), 0);
            }
        }
        #endregion
    }
}
