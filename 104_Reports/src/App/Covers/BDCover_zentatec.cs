/*
 * Draws a fixed-layout bid cover page onto the PDF writer's direct content, using bidder,
 * representative, agent and project attributes read as XML nodes from the global cache. WriteCover
 * opens a chapter and collects the attribute values. It wraps the bidder name into centred lines,
 * and the number of those lines pushes every later row down the page; labels and values are then
 * placed at absolute coordinates. writeMultirow cuts long values into fixed-length chunks stacked
 * upward from an anchor point, and MoneyChange renders the bid amount in Chinese financial
 * numerals. Font settings persist in the content stream, so each block sets its font again before
 * drawing.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System;
using PdfWriterDialog;

namespace App.Covers
{
    /// <summary>
    /// Stateless holder of static drawing helpers; the only state it touches is the GlobalCache
    /// passed in.
    /// </summary>
    public class BDCover_zentatec
    {
        /// <summary>
        /// The 投标人 and 项目 nodes are cast and read without a null check, so if ReadNode returns null
        /// for either, GetAttribute throws; the two representative nodes are optional.
        /// </summary>
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String strJE = String.Empty;

            Chapter oCapter;
            XmlNode oNode;
            XmlElement oXmlEle;
            oCapter = pdfGenerate.CreateChapter("BD_I-2-A_投标函");
            pdfGenerate.AddInChapter(oCapter, true);

            oNode = globalCache.ReadNode("/投标报价/投标人");
            oXmlEle = (XmlElement)oNode;
            // Stores the bidder's gsmc in the shared globalCache.strXMMC, which is then read back
            // below as the heading text.
            globalCache.strXMMC = oXmlEle.GetAttribute("gsmc");

            string legalname = "";
            string legaldep = "";
            // A missing node leaves these values empty, and writeMultirow draws nothing for an
            // empty string.
            oNode = globalCache.ReadNode("/投标报价/法定代表人");
            if (oNode != null)
            {
                oXmlEle = (XmlElement)oNode;
                legalname = oXmlEle.GetAttribute("xingming");
                legaldep = oXmlEle.GetAttribute("nianling");

            }

            string agentname = "";
            string agentdep = "";
            oNode = globalCache.ReadNode("/投标报价/投标人授权代表");
            if (oNode != null)
            {
                oXmlEle = (XmlElement)oNode;
                agentname = oXmlEle.GetAttribute("xingming");
                agentdep = oXmlEle.GetAttribute("nianling");
            }

            oNode = globalCache.ReadNode("/投标报价/项目");
            oXmlEle = (XmlElement)oNode;
            strJE = oXmlEle.GetAttribute("bdj");
           
            string strXMDZ = oXmlEle.GetAttribute("bdr");
            string strXMDZ2 = oXmlEle.GetAttribute("bdr2");
            // A non-empty date that DateTime.TryParse accepts is reformatted as yyyy年MM月dd日; text
            // it rejects is printed unchanged.
            string startdate = oXmlEle.GetAttribute("kssj");
            if (startdate != "")
            {
                DateTime d1;
                if (DateTime.TryParse(startdate, out d1))
                {
                    startdate = d1.ToString("yyyy年MM月dd日");
                }
            }
            string enddate = oXmlEle.GetAttribute("jssj");
            if(enddate!="")
            { 
                DateTime d2;
                if (DateTime.TryParse(enddate, out d2))
                {
                    enddate = d2.ToString("yyyy年MM月dd日");
                }
            }

            // Coordinates below are absolute PDF points from the bottom-left corner, so a larger y
            // is higher on the page; every ShowTextAligned call sits inside this BeginText/EndText
            // pair.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 15);
            String DpxmName = globalCache.strXMMC;
            int iSpaceCount = 35;
            int lineheight = 20;
            // Names longer than 140 characters (35 × 4) switch to a 10-pt font, 55 characters per
            // line and 13-pt spacing so the heading stays compact.
            if (DpxmName.Length > iSpaceCount * 4)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                iSpaceCount = 55;
                lineheight = 13;
            }
            // Ceiling division: an 80-character name at 35 per line gives 80/35 = 2 remainder 10,
            // so 3 lines of 35, 35 and 10. An empty name gives 0 lines, and iIndex then stays 0.
            int iLine = (DpxmName.Length % iSpaceCount == 0) ? DpxmName.Length / iSpaceCount : DpxmName.Length / iSpaceCount + 1;
            // The underline is twice the chunk length in underscores and is drawn under every
            // heading line.
            String sNoName = "".PadLeft(iSpaceCount * 2, '_');
            int iIndex = 0;

            for (iIndex = 0; iIndex < iLine; iIndex++)
            {
                string strTmpContent = "";
                if (iIndex == iLine - 1)
                {/* 如果为最后一行 */
                    // The last chunk takes the remainder, or a full chunk when the length is an
                    // exact multiple; only that line's underline gets the 【】 brackets.
                    strTmpContent = DpxmName.Substring(iIndex * iSpaceCount, (DpxmName.Length % iSpaceCount) != 0 ? DpxmName.Length % iSpaceCount : iSpaceCount);
                    sNoName = "【" + sNoName + "】";
                }
                else
                {
                    strTmpContent = DpxmName.Substring(iIndex * iSpaceCount, iSpaceCount);
                }
                // Text sits 2 points above its underline, and each further line steps down by
                // lineheight.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTmpContent, pdfGenerate.GetPageSize().Width / 2, 762 - iIndex * lineheight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sNoName, pdfGenerate.GetPageSize().Width / 2, 760 - iIndex * lineheight, 0);
            }

            // After the loop iIndex equals iLine, and every later y subtracts iIndex × lineheight;
            // 3 lines at 20 points shift the rest of the page down 60 points. Names over 105
            // characters raise it back by 10 points.
            float same = 0;
            if (DpxmName.Length > 105) same = 10;
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 21);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标人：样例企业", pdfGenerate.GetPageSize().Width / 2+ 18, 740+same - iIndex * lineheight, 0);
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报价：￥", pdfGenerate.GetPageSize().Left + 30, 720 + same - iIndex * lineheight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strJE, pdfGenerate.GetPageSize().Left + 180, 722 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（大写）：", pdfGenerate.GetPageSize().Left + 30, 700 + same - iIndex * lineheight, 0);
            // DpxmName is reused for the amount in words. Convert.ToDecimal throws a
            // FormatException on an empty or non-numeric bdj, and GetAttribute returns an empty
            // string for a missing attribute.
            DpxmName = MoneyChange(Convert.ToDecimal(strJE));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, DpxmName, pdfGenerate.GetPageSize().Left + 180, 702 + same - iIndex * lineheight, 0);

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目工期（含节日）： ", pdfGenerate.GetPageSize().Left + 30, 545 + same - iIndex * lineheight, 0);
            // Values of up to 100 characters use the current 16-pt font at 10 per line with 15-pt
            // spacing; longer ones use 10-pt at 18 per line with 10-pt spacing. Because
            // writeMultirow stacks upward, extra lines rise above the row instead of running into
            // the block below.
            if (legalname.Length <= 100)
            {
                writeMultirow(cb, legalname, 10, pdfGenerate.GetPageSize().Left + 110, 545 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, legalname, 18, pdfGenerate.GetPageSize().Left + 110, 545 + same - iIndex * lineheight, 10);
            }

            // Resets to 16 pt because the long-value branch above leaves the font at 10.
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工质量等级：合格", pdfGenerate.GetPageSize().Left + 300, 545 + same - iIndex * lineheight, 0);
            if (agentname.Length <= 100)
            {
                writeMultirow(cb, agentname, 10, pdfGenerate.GetPageSize().Left + 398, 545 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, agentname, 18, pdfGenerate.GetPageSize().Left + 398, 545 + same - iIndex * lineheight, 10);
            }

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法人：", pdfGenerate.GetPageSize().Left + 30, 400 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "及职务：", pdfGenerate.GetPageSize().Left + 30, 380 + same - iIndex * lineheight, 0);
            if (legaldep.Length <= 100)
            {
                writeMultirow(cb, legaldep, 10, pdfGenerate.GetPageSize().Left + 120, 380 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, legaldep, 18, pdfGenerate.GetPageSize().Left + 120, 380 + same - iIndex * lineheight, 10);
            }

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法人：", pdfGenerate.GetPageSize().Left + 300, 400 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "及职务：", pdfGenerate.GetPageSize().Left + 300, 380 + same - iIndex * lineheight, 0);
            if (agentdep.Length <= 100)
            {
                writeMultirow(cb, agentdep, 10, pdfGenerate.GetPageSize().Left + 398, 380 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, agentdep, 18, pdfGenerate.GetPageSize().Left + 398, 380 + same - iIndex * lineheight, 10);
            }


            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "经营地址：", pdfGenerate.GetPageSize().Left + 30, 215 + same - iIndex * lineheight, 0);

            if (strXMDZ.Length <= 100)
            {
                writeMultirow(cb, strXMDZ, 10, pdfGenerate.GetPageSize().Left + 110, 215 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strXMDZ, 18, pdfGenerate.GetPageSize().Left + 110, 215 + same - iIndex * lineheight, 10);
            }

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "经营地址：", pdfGenerate.GetPageSize().Left + 300, 215 + same - iIndex * lineheight, 0);

            if (strXMDZ2.Length <= 100)
            {
                writeMultirow(cb, strXMDZ2, 10, pdfGenerate.GetPageSize().Left + 393, 215 + same - iIndex * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strXMDZ2, 18, pdfGenerate.GetPageSize().Left + 393, 215 + same - iIndex * lineheight, 10);
            }

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 16);
            // An empty date prints only the label.
            if (startdate.Length==0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：", pdfGenerate.GetPageSize().Left + 30, 90 + same - iIndex * lineheight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期："+startdate, pdfGenerate.GetPageSize().Left + 30, 90 + same - iIndex * lineheight, 0);
            }

            if (enddate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：", pdfGenerate.GetPageSize().Left + 300, 90 + same - iIndex * lineheight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：" + enddate, pdfGenerate.GetPageSize().Left + 300, 90 + same - iIndex * lineheight, 0);
            }

            // These 10-pt notes sit 12 points below each block's row (545 → 533, 380 → 368, 215 →
            // 203), using the same offsets as the rows.
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "可组织拆解、抽查、闭口", pdfGenerate.GetPageSize().Left + 172, 533 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人公章（签章）：", pdfGenerate.GetPageSize().Left + 440, 533 + same - iIndex * lineheight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "可组织拆解、抽查、闭口", pdfGenerate.GetPageSize().Left + 172, 368 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "可组织拆解、抽查、闭口", pdfGenerate.GetPageSize().Left + 440, 368 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公章不能盖到落款位置：", pdfGenerate.GetPageSize().Left + 138, 203 + same - iIndex * lineheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人公章（签章）：", pdfGenerate.GetPageSize().Left + 410, 203 + same - iIndex * lineheight, 0);
            // Closes the text object opened before the heading; drawing after this point would
            // need a new BeginText.
            cb.EndText();

        }

        /// <summary>
        /// 多行显示
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Ceiling division of the length by num; an empty string gives 0 lines. num must be
            // nonzero, and every caller here passes 10 or 18.
            int iLine = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int iIndex = 0; iIndex < iLine; iIndex++)
            {
                string strTmpContent = "";
                if (iIndex == iLine - 1)
                {/* 如果为最后一行 */
                    // Same last-chunk rule as the heading: the remainder, or a full chunk on an
                    // exact multiple.
                    strTmpContent = strTemp.Substring(iIndex * num, (strTemp.Length % num) != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTmpContent = strTemp.Substring(iIndex * num, num);
                }
                // The first chunk is highest and the last sits at y + 2. For 25 characters, num 10
                // and lineheight 15, the chunks land at y+32, y+17 and y+2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTmpContent, x, (y + 2) + lineheight * (iLine - iIndex - 1), 0);
            }
        }

        #region 写大写字母信息

        /// <summary>
        /// 转换大写字母
        /// </summary>
        /// <param name="smallnum"></param>
        /// <returns></returns>
        public static string MoneyChange(decimal smallnum)
        {
            string bigstr = "";
            string morestr = "";
            int i = 0;
            // Index equals digit value, so the final loop can map each ASCII digit by position.
            string bignumber = "零壹贰叁肆伍陆柒捌玖";
            // The loop reads indexes 0–15 only: 0 is 元 for units and 15 is 仟 for the highest of
            // the 16 integer places.
            string endnumber = "元拾佰仟万拾佰仟亿拾佰仟万拾佰仟角分元整";

            string intsmallnumber = smallnum.ToString();
            if (intsmallnumber.IndexOf(".") > 0)
            {
                intsmallnumber = intsmallnumber.Substring(0, intsmallnumber.IndexOf(".") - 1);
            }
            // Integer text longer than 16 characters cannot fit the 16 integer places of the
            // format below, so a fixed message replaces the words.
            if (intsmallnumber.Length > 16)
            {
                return "对不起暂时只能写16位以内的小写金额!";
            }
            // Pads to 16 integer digits, a point and two fraction digits (19 characters for a
            // non-negative value), rounding to two decimals, so each digit has a fixed position.
            bigstr = string.Format("{0:0000000000000000.00}", smallnum);// 0000000000000100.00
            // Pairs digit i with endnumber[15 - i]. For 100 the last three integer digits 1, 0 and
            // 0 become "1佰", "0拾" and "0元".
            for (i = 0; i < bigstr.Length - 3; i++)
            {
                morestr += bigstr.Substring(i, 1) + endnumber.Substring(bigstr.Length - 4 - i, 1);
            }
            if (bigstr.Substring(bigstr.Length - 3) == "000")
            {
                morestr = morestr + "元整";
            }
            else
            {
                morestr = morestr + bigstr.Substring(bigstr.Length - 2).Substring(0, 1) + "角" + bigstr.Substring(bigstr.Length - 1) + "分";
            }
            // A zero before 仟, 佰 or 拾 collapses with its unit into a single 零.
            morestr = morestr.Replace(0 + "仟", "零");
            morestr = morestr.Replace(0 + "佰", "零");
            morestr = morestr.Replace(0 + "拾", "零");
            // One Replace pass turns "零零零" into "零零" because matches don't overlap, so it repeats
            // until the string stops changing.
            while (morestr != morestr.Replace("零零", "零"))
            {
                morestr = morestr.Replace("零零", "零");
            }
            // Drops a 零 that directly precedes 亿 or 万, turns 零元 into 零, then collapses again in
            // case new 零 pairs formed.
            morestr = morestr.Replace("零亿", "亿");
            morestr = morestr.Replace("零万", "万");
            morestr = morestr.Replace("零元", "零");
            while (morestr != morestr.Replace("零零", "零"))
            {
                morestr = morestr.Replace("零零", "零");
            }
            if (bigstr.Length == 5 && morestr.Substring(0, 1) == "一")
            {
                morestr = morestr.Substring(1);
            }
            if (bigstr.Length == 4)
            {
                morestr = morestr.Replace("拾", "");
            }
            else
            {
                morestr = morestr.Replace("拾", ".");
            }
            // Runs last so the earlier replacements can still match ASCII "0"; each digit becomes
            // the bignumber character at its index, so 1 → 壹 and 5 → 伍.
            for (i = 0; i < 10; i++)
            {
                morestr = morestr.Replace(i.ToString(), bignumber.Substring(i, 1));
            }
            return morestr;
        }
        #endregion
    }
}
