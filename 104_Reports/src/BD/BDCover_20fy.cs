/*
 * Draws a bid cover page as text placed at fixed coordinates on the PDF writer's direct content.
 * WriteCover reads the total amount and the project title from the total_bdcount node of the
 * global cache, and bidder details from its bidderinfo_consultant node. It stores the title in
 * globalCache.strXMMC before laying it out. The title wraps into rows of 18 characters, and every
 * row below it moves down 50 points per title row, so the whole layout depends on iRowCount. All
 * drawing happens inside one BeginText/EndText pair, with the font size switched between sections.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace BD
{
    /// 封面 写入器
    public class BDCover_20fy
    {
        /// <summary>
        /// Both cache nodes must exist, and totalbdcountValue must parse as a decimal, or the
        /// method throws part-way through the page.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strTotal = string.Empty;

            //章节
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);//章节

            System.Xml.XmlNode xn_total_bdcount = globalCache.ReadNode("/Root/total_bdcount/Atr");
            // If the XPath finds no node, the `as` cast gives null and the GetAttribute call below
            // throws NullReferenceException.
            System.Xml.XmlElement xe_total_bdcount = xn_total_bdcount as System.Xml.XmlElement;

            // XmlElement.GetAttribute returns an empty string for a missing attribute. An empty
            // total then fails Convert.ToDecimal further down with FormatException.
            strTotal = xe_total_bdcount.GetAttribute("totalbdcountValue");

            // This is shared cache state, and it is read back below as the text of the title rows.
            globalCache.strXMMC = xe_total_bdcount.GetAttribute("bd_shjprojname");

            //投标人信息
            System.Xml.XmlNode xnBidderInfo = globalCache.ReadNode("/Root/bidderinfo_consultant/Atr");
            System.Xml.XmlElement xeBidderInfo = xnBidderInfo as System.Xml.XmlElement;

            string strTBDW = xeBidderInfo.GetAttribute("bidderName");
            string strBDMC = xeBidderInfo.GetAttribute("shjprojname");//标段名称
            string strBDHao = xeBidderInfo.GetAttribute("shjprojname");
            string strTBRMC = xeBidderInfo.GetAttribute("consultant1");
            string strTBRJC = xeBidderInfo.GetAttribute("consultant2");
            string strCreateDT = xeBidderInfo.GetAttribute("createDT");//成文时间
            string strProjBanLiRen = xeBidderInfo.GetAttribute("consultant3");//项目办理人
            // An empty date is left empty and later prints as a bare label. Otherwise it is parsed
            // with the current culture and rewritten in the short date pattern "d". Text that does
            // not parse throws FormatException.
            if (!strCreateDT.Equals(""))
            {
                DateTime dt = Convert.ToDateTime(strCreateDT);
                strCreateDT = dt.ToString("d");
            }

            string strTBTime = xeBidderInfo.GetAttribute("tbTime");
            if (!strTBTime.Equals(""))
            {
                DateTime dt = Convert.ToDateTime(strTBTime);
                strTBTime = dt.ToString("d");
            }

            // Direct-content coordinates are in points from the bottom-left corner, so a smaller y
            // is lower on the page.
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end.
            cb.BeginText();//输出PDF文本

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 17);



            #region 项目标题

            string strBDTitle = globalCache.strXMMC;
            int iTitleMaxLen = 18;
            // Ceiling division: a 40-character title gives 40/18 = 2 with remainder 4, so 3 rows.
            // A 36-character title gives exactly 2. An empty title gives 0 rows, the loop is
            // skipped, and no later row is shifted.
            int iRowCount = strBDTitle.Length % iTitleMaxLen == 0 ? strBDTitle.Length / iTitleMaxLen : strBDTitle.Length / iTitleMaxLen + 1;
            // This is 36 underscores, twice the row length, used as the underline drawn under each
            // title row.
            string strStyleCenter = "".PadLeft(iTitleMaxLen * 2, '_');
            for (int i = 0; i < iRowCount; i++)
            {
                string strTitle = "";
                if (i == iRowCount - 1)
                {
                    // The last row takes the remainder, or a full 18 characters when the length
                    // divides evenly. For 40 characters that is Substring(36, 4).
                    strTitle = strBDTitle.Substring(i * iTitleMaxLen, strBDTitle.Length % iTitleMaxLen != 0 ? strBDTitle.Length % iTitleMaxLen : iTitleMaxLen);
                    // This runs only on the last iteration, so earlier rows keep the 36-underscore
                    // line and the final row gets 46.
                    strStyleCenter = "____" + strStyleCenter + "______";
                }
                else
                {
                    strTitle = strBDTitle.Substring(i * iTitleMaxLen, iTitleMaxLen);
                }
                // Each row sits 50 points below the previous one. Its underline is drawn 2 points
                // lower, at 760 against 762.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strTitle, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - (i * 50), 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strStyleCenter, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - (i * 50), 0);
            }

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21);
            // This line lands one row-height below the last title row, because its y subtracts
            // iRowCount * 50.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "电子投标文件", pdfGenerate.GetPageSize().Width / 2 + 18, 730 - (iRowCount * 50), 0);

            #endregion

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 12);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "代理机构名称：", pdfGenerate.GetPageSize().Width / 2 - 7, 670 - (iRowCount * 50), 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strTotal, pdfGenerate.GetPageSize().Width / 2 + 38, 670 - (iRowCount * 50), 0);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "投标文件总价：", pdfGenerate.GetPageSize().Width / 2 + 3, 640 - (iRowCount * 50), 0);
            string strCN = PDFCommon.MoneyChange(Convert.ToDecimal(strTotal));
            if (strCN.Length <= 15)
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCN, pdfGenerate.GetPageSize().Width / 2 + 43, 640 - (iRowCount * 50), 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCN.Substring(0, 15), pdfGenerate.GetPageSize().Width / 2 + 43, 640 - (iRowCount * 50), 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCN.Substring(15), pdfGenerate.GetPageSize().Width / 2 + 43, 612 - (iRowCount * 50), 0);

                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "（大写）", pdfGenerate.GetPageSize().Width / 2 + 43, 584 - (iRowCount * 50), 0);
            }


            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 30, 520 - iRowCount * 50, 0);
            // Up to 10 characters print on one line at y 522. Longer text puts the first 10
            // characters 20 points higher, at 542, and the rest on the base line.
            if (strBDMC.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDMC, pdfGenerate.GetPageSize().Left + 110, 522 - iRowCount * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDMC.Substring(0, 10), pdfGenerate.GetPageSize().Left + 110, 542 - iRowCount * 50, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDMC.Substring(10), pdfGenerate.GetPageSize().Left + 110, 522 - iRowCount * 50, 0);
            }

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "代理机构名称：", pdfGenerate.GetPageSize().Left + 300, 520 - iRowCount * 50, 0);
            // Same 10-character split as the value above, placed in the right-hand column at x
            // 398.
            if (strBDHao.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDHao, pdfGenerate.GetPageSize().Left + 398, 522 - iRowCount * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDHao.Substring(0, 10), pdfGenerate.GetPageSize().Left + 398, 542 - iRowCount * 50, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strBDHao.Substring(10), pdfGenerate.GetPageSize().Left + 398, 522 - iRowCount * 50, 0);
            }


            // Each caption sits at y 440, with a sub-caption 20 points below it. The value is
            // drawn on the sub-caption's line, 2 points higher.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标人名称：", pdfGenerate.GetPageSize().Left + 30, 440 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 30, 420 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strTBDW, pdfGenerate.GetPageSize().Left + 125, 422 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "项目办理人：", pdfGenerate.GetPageSize().Left + 300, 440 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "（签字）", pdfGenerate.GetPageSize().Left + 300, 420 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjBanLiRen, pdfGenerate.GetPageSize().Left + 398, 422 - iRowCount * 50, 0);

            // These rows are 100 points below the previous pair and keep the same left/right
            // column positions, at x 30 and x 300.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "代理机构法定代表人：", pdfGenerate.GetPageSize().Left + 30, 320 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strTBRJC, pdfGenerate.GetPageSize().Left + 125, 322 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "办理人：", pdfGenerate.GetPageSize().Left + 300, 320 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strTBRMC, pdfGenerate.GetPageSize().Left + 393, 322 - iRowCount * 50, 0);

            //成文时间
            if (strCreateDT.Length == 0)
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "时间：", pdfGenerate.GetPageSize().Left + 30, 220 - iRowCount * 50, 0);
            else
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "时间：" + strCreateDT, pdfGenerate.GetPageSize().Left + 30, 220 - iRowCount * 50, 0);

            //投标时间
            if (strTBTime.Length == 0)
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 300, 220 - iRowCount * 50, 0);
            else
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标时间：" + strTBTime, pdfGenerate.GetPageSize().Left + 300, 220 - iRowCount * 50, 0);


            // The 10-point captions sit 10 points below the 16-point rows at 520, 420 and 320 and
            // between the two columns. Their paired strings are empty, so only the captions
            // appear.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "电子现金信息：", pdfGenerate.GetPageSize().Left + 172, 510 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 440, 510 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "银行信息:", pdfGenerate.GetPageSize().Left + 172, 410 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 440, 410 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "单位账号：", pdfGenerate.GetPageSize().Left + 138, 310 - iRowCount * 50, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 410, 310 - iRowCount * 50, 0);

            // Closes the text block opened before the title. Drawing more text after this point
            // would need another BeginText.
            cb.EndText();//输出PDF文本

        }
    }


}
