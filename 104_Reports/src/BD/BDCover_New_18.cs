/*
 * Draws the tender-document cover page directly onto the PDF's text layer. WriteCover reads three
 * XML nodes: the project name, which is also stored in globalCache.strXMMC, the control price, and
 * a bid-section node. The bid-section node's attributes supply the section name, stored in
 * globalCache.strTBDW, along with codes, contacts, phone, agent and two dates. The project name is
 * wrapped into rows, and intTitleHeight grows with each extra row. Every later y coordinate
 * subtracts intTitleHeight, so the rest of the page shifts down together. Each value is then drawn
 * through writeMultirow, with a row length and font size chosen from the value's length.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

namespace BD
{
    /// <summary>
    /// 新建封面页(18)
    /// </summary>
    public class BDCover_New_18
    {
        /// <summary>
        /// Expects all three nodes to exist as elements, because each ReadNode result is cast to
        /// XmlElement and read straight away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strZJ = string.Empty;
            XmlNode tempNode;
            XmlElement tempEle;

            Chapter tempChapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter( tempChapter, true);
            #region 读取项目名称
            tempNode = globalCache.ReadNode("/DATAROOT/B0B15171D41C4b65B0DF71EAE9F09316");
            tempEle = (XmlElement)tempNode;

            globalCache.strXMMC = tempEle.GetAttribute("PROJECTNAME");//项目名称
            #endregion
            #region 读取招标估算价
            tempNode = globalCache.ReadNode("/DATAROOT/C0DB79F7BA1C4a33A07758300464301C");
            tempEle = (XmlElement)tempNode;

            strZJ = tempEle.GetAttribute("CONTROLLIMIT");//招标估算价
            #endregion
            #region 读取标段
            tempNode = globalCache.ReadNode("/DATAROOT/C5A6ED60A28446e9A6F4439FD515F0E4/BC13270F9E4F434c9CBA257D9AE34B87");
            tempEle = (XmlElement)tempNode;

            // The cache's strTBDW is filled from TBPARTNAME on the bid-section node.
            globalCache.strTBDW = tempEle.GetAttribute("TBPARTNAME");

            string strXMDM = tempEle.GetAttribute("PROJECTCODE");//项目代码
            string strTBDH = tempEle.GetAttribute("PACKAGECODE");//标段代码
            string strZBR = tempEle.GetAttribute("CONTACTPERSON");//招标人
            string strLXR = tempEle.GetAttribute("LINKMAN");//联系人
            string strCLSJ = tempEle.GetAttribute("SALEDATE");//出售时间
            // SALEDATE and TENDAYS follow the same rule. A parseable value becomes year, month and
            // day with Chinese unit characters, and an unparseable one is printed as stored. An
            // empty one becomes six spaces, which leave a gap after the label it is joined to
            // further down.
            if (strCLSJ != "")
            {
                try
                {
                    strCLSJ = Convert.ToDateTime(strCLSJ).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strCLSJ = tempEle.GetAttribute("SALEDATE");//出售时间
                }
            }
            else
            {
                strCLSJ = "      ";
            }
            string strZBSJ = tempEle.GetAttribute("TENDAYS");//投标时间
            if (strZBSJ != "")
            {
                try
                {
                    strZBSJ = Convert.ToDateTime(strZBSJ).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strZBSJ = tempEle.GetAttribute("TENDAYS");//投标时间
                }
            }
            else
            {
                strZBSJ = "      ";
            }
            string strDH = tempEle.GetAttribute("TELEPHONE");//电话
            string strDLR = tempEle.GetAttribute("MEDIA");//代理人
            #endregion

            // Everything from here to EndText is placed at absolute coordinates measured up from
            // the bottom of the page, and SetFontAndSize must run before any text is shown.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);

            string strPageTitle = globalCache.strXMMC;
            int intPart = 35;
            // Names longer than 140 characters switch to 10 point with 55 characters per row, and
            // shorter ones keep 15 point with 35; for example, a 150-character name gives rows of
            // 55, 55 and 40.
            if (strPageTitle.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                intPart = 55;
            }

            // Ceiling division of the name length by the row length; an empty name gives zero rows
            // and leaves intTitleHeight at 0.
            int intPartCount = strPageTitle.Length % intPart == 0 ? strPageTitle.Length / intPart : (strPageTitle.Length / intPart + 1);
            string strInputTxt = "".PadLeft(intPart * 2, '_');

            int intTitleHeight = 0;
            for (int n = 0; n < intPartCount; n++)
            {
                string strRowTxt = "";
                // The last row takes the remainder, or a full row when the length divides evenly,
                // and its underline is wrapped in full-width parentheses.
                if (n == intPartCount - 1)//最后一行
                {
                    strRowTxt = strPageTitle.Substring(n * intPart, strPageTitle.Length % intPart != 0 ? strPageTitle.Length % intPart : intPart);
                    strInputTxt = "（" + strInputTxt + "）";
                }
                else
                {
                    strRowTxt = strPageTitle.Substring(n * intPart, intPart);
                    // Each row before the last adds 20, matching the 20-unit row step, so the
                    // 150-character example moves everything below the title down by 40.
                    intTitleHeight += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strRowTxt, pdfGenerate.GetPageSize().Width / 2, 762 - n * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strInputTxt, pdfGenerate.GetPageSize().Width / 2, 760 - n * 20, 0);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 26);
            // The heading and control-price line use fixed offsets minus intTitleHeight, and the
            // raw price is left-aligned at Left + 300 on the price label's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, 730 - intTitleHeight, 0);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招 标 控 制 价：__", pdfGenerate.GetPageSize().Width / 2 + 3, 710 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strZJ , pdfGenerate.GetPageSize().Left + 300, 710 - intTitleHeight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "大  写：__", pdfGenerate.GetPageSize().Width / 2 + 3, 678 - intTitleHeight, 0);
            // CONTROLLIMIT is converted to decimal here; an empty or non-numeric value leaves the
            // amount in words blank.
            decimal decZJ;
            strPageTitle = decimal.TryParse(strZJ, out decZJ) ? PDFCommon.MoneyChange(decZJ) : "";
            // Up to 36 characters fit in two rows of 18 at 15 point. Longer text drops to 10 point
            // with 26 per row and 10-unit spacing. Because writeMultirow stacks rows upward from
            // its baseline, extra rows rise above the amount-in-words line rather than below it.
            if (strPageTitle.Length <= 36)
            {
                writeMultirow(cb, strPageTitle, 18, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 26, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - intTitleHeight, 10f);
            }

            // The font is reset to 15 before each label because the long-value branch just before
            // it may have left it at 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号：", pdfGenerate.GetPageSize().Left + 25, 530 - intTitleHeight, 0);
            strPageTitle = strXMDM;
            // Values of up to 130 characters print 13 per row, 14.5 apart, and longer ones print
            // at 10 point, 19 per row, 10 apart; a 30-character code gives rows of 13, 13 and 4,
            // the first drawn 29 units above the last.
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 203, 530 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 203, 530 - intTitleHeight, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The left column puts labels at Left + 25 and values at Left + 203, and the right
            // column uses Left + 300 and about Left + 480, so each pair on one baseline forms a
            // two-column row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（包号）：", pdfGenerate.GetPageSize().Left + 300, 530 - intTitleHeight, 0);
            strPageTitle = strTBDH;
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 480, 530 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 480, 530 - intTitleHeight, 10f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The label takes two lines at 393 and 373, and the value is drawn on the lower 373
            // baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人：", pdfGenerate.GetPageSize().Left + 25, 393 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（招标代理机构）：", pdfGenerate.GetPageSize().Left + 25, 373 - intTitleHeight, 0);
            strPageTitle = strZBR;
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 203, 373 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 203, 373 - intTitleHeight, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人：", pdfGenerate.GetPageSize().Left + 300, 393 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（招标代理机构）：", pdfGenerate.GetPageSize().Left + 300, 373 - intTitleHeight, 0);
            strPageTitle = strLXR;
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 478, 373 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 480, 373 - intTitleHeight, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电      话：", pdfGenerate.GetPageSize().Left + 25, 216 - intTitleHeight, 0);
            strPageTitle = strDH;
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 203, 216 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 203, 216 - intTitleHeight, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代   理   人：", pdfGenerate.GetPageSize().Left + 300, 216 - intTitleHeight, 0);
            strPageTitle = strDLR;
            if (strPageTitle.Length <= 130)
            {
                writeMultirow(cb, strPageTitle, 13, pdfGenerate.GetPageSize().Left + 480, 216 - intTitleHeight, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strPageTitle, 19, pdfGenerate.GetPageSize().Left + 480, 216 - intTitleHeight, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The dates are joined to their labels instead of going through writeMultirow, so an
            // unparsed date string prints as one unwrapped line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "出 售 期： " + strCLSJ, pdfGenerate.GetPageSize().Left + 25, 98 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标截至时间： " + strZBSJ, pdfGenerate.GetPageSize().Left + 300, 98 - intTitleHeight, 0);

            // These 10-point captions sit just below the value areas and subtract intTitleHeight,
            // so they move together with the fields they belong to.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年  月  日  时", pdfGenerate.GetPageSize().Left + 172, 519 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日  时", pdfGenerate.GetPageSize().Left + 440, 519 - intTitleHeight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 172, 362 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 440, 362 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年  月", pdfGenerate.GetPageSize().Left + 138, 205 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年  月", pdfGenerate.GetPageSize().Left + 410, 205 - intTitleHeight, 0);

            // Closes the text block opened by BeginText above; the two calls must stay paired.
            cb.EndText();


        }
        /// <summary>
        /// 每行显示num个字符并换行（x,y为起始坐标）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
        {
            // x is the horizontal centre of each row, because the chunks are drawn with
            // ALIGN_CENTER. Chunks of num characters are cut with ceiling division, and chunk i
            // goes to y + 2 + lineheight × (nCount − i − 1), so the last chunk lands at y + 2 and
            // the earlier ones stack above it. The float lineheight allows 14.5-unit spacing. An
            // empty string draws nothing, and num must be positive.
            int nCount = strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num + 1);
            for (int i = 0; i < nCount; i++)
            {
                string tempstr = "";
                if (i == nCount - 1)
                {
                    tempstr = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                }
                else
                {
                    tempstr = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tempstr, x, y + 2 + lineheight * (nCount - i - 1), 0);//lineheight行距
            }
        }
    }
}
