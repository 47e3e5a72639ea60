/*
 * Draws a one-page winning-bid results cover straight onto the PDF's text layer, placing every
 * item at absolute coordinates. WriteCover reads the project name into globalCache.strXMMC. It
 * then reads the control price, total winning price and publication date from a second XML node.
 * The project name is cut into 35-character rows, and every row after the first pushes the lower
 * blocks down through intTitleHeight. writeMultirow splits a value into fixed-length chunks and
 * stacks them upward from a baseline. All drawing sits between one BeginText and EndText pair.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;

namespace BD
{
    public class BDCover_20DE
    {
        /// <summary>
        /// Expects both XML nodes to exist as elements, because each ReadNode result is cast to
        /// XmlElement and read straight away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strZJ = string.Empty;
            XmlNode tempNode;
            XmlElement tempEle;


            Chapter tempChapter = pdfGenerate.CreateChapter("中 标 结 果 一 览 表");
            pdfGenerate.AddInChapter( tempChapter, true);
            #region 获取项目名称
            tempNode = globalCache.ReadNode("/DATAROOT/BC13270F9E4F434c9CBA257D9AE34B87");
            tempEle = (XmlElement)tempNode;

            // The name goes onto globalCache.strXMMC rather than a local, so the cache still holds
            // it after this call returns.
            globalCache.strXMMC = tempEle.GetAttribute("PROJECTNAME");//项目名称
            #endregion

            // Text goes onto the writer's direct content at absolute positions measured up from
            // the bottom of the page, so nothing flows or wraps by itself, and every
            // ShowTextAligned below must come before EndText.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "中 标 结 果 一 览 表", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string strPageTitle = globalCache.strXMMC;
            int intPart = 35;
            int intTitleHeight = 0;
            // Ceiling division: an 80-character name gives 80 / 35 = 2 remainder 10, so three rows
            // of 35, 35 and 10 characters; an empty name gives zero rows and leaves intTitleHeight
            // at 0.
            int intPartCount = strPageTitle.Length % intPart == 0 ? strPageTitle.Length / intPart : (strPageTitle.Length / intPart + 1);
            // A line of 70 underscores is drawn 2 units below each title row as its underline.
            string strInputTxt = "".PadLeft(intPart * 2, '_');
            for (int n = 0; n < intPartCount; n++)
            {
                string strRowTxt = "";
                // The last row takes the remainder, or a full 35 characters when the length
                // divides evenly, and its underline is wrapped in full-width parentheses.
                if (n == intPartCount - 1)//最后一行
                {
                    strRowTxt = strPageTitle.Substring(n * intPart, strPageTitle.Length % intPart != 0 ? strPageTitle.Length % intPart : intPart);
                    strInputTxt = "（" + strInputTxt + "）";
                }
                else
                {
                    strRowTxt = strPageTitle.Substring(n * intPart, intPart);
                    // Only rows before the last add 15, so a one-row name shifts nothing, and the
                    // 80-character example moves the lower blocks down by 30 while the title rows
                    // themselves step down 20 each.
                    intTitleHeight += 15;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strRowTxt, pdfGenerate.GetPageSize().Width / 2, 762 - n * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strInputTxt, pdfGenerate.GetPageSize().Width / 2, 760 - n * 20, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招 标 人（盖章）", pdfGenerate.GetPageSize().Width / 2 + 18, 630 - intTitleHeight, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            tempNode = globalCache.ReadNode("/DATAROOT/C0DB79F7BA1C4a33A07758300464301C");
            tempEle = (XmlElement)tempNode;
            strPageTitle = tempEle.GetAttribute("CONTROLLIMIT");//招标估算价
            // Each value is passed to writeMultirow 2 units above its label's baseline
            // (writeMultirow adds 2 more), at 26 characters per row; a 30-character value gives
            // two rows, the first 15 units above the second.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标控制价（元）：", 50, pdfGenerate.GetPageSize().Height - 400 - intTitleHeight, 0);
            writeMultirow(cb, strPageTitle, 26, 140, pdfGenerate.GetPageSize().Height - 398 - intTitleHeight, 15);

            strPageTitle = tempEle.GetAttribute("ALLPRICE");//中标总价（元）
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "中标总价（元）：", 50, pdfGenerate.GetPageSize().Height - 600 - intTitleHeight, 0);
            writeMultirow(cb, strPageTitle, 26, 140, pdfGenerate.GetPageSize().Height - 598 - intTitleHeight, 15);

            string strDATE = tempEle.GetAttribute("CREATETIME");//公示日期
            // A CREATETIME that Convert.ToDateTime accepts is reprinted as year, month and day
            // with Chinese unit characters, a rejected one is printed as stored, and an empty one
            // becomes six spaces.
            if (strDATE != "")
            {
                try
                {
                    strDATE = Convert.ToDateTime(strDATE).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strDATE = tempEle.GetAttribute("CREATETIME");
                }
            }
            else
            {
                strDATE = "      ";
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDATE , 50, pdfGenerate.GetPageSize().Height - 710 - intTitleHeight, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // These 10-point date captions sit 20 units below the control-price and total-price
            // labels and are shifted by intTitleHeight like them.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "年  月  日  时", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 420 - intTitleHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "年  月  日  时", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 620 - intTitleHeight, 0);
            cb.EndText();

        }
        /// <summary>
        /// Cuts strTemp into chunks of num characters with the same ceiling division as the title
        /// and left-aligns each chunk at x. Chunk i goes to y + 2 + lineheight × (nCount − i − 1),
        /// so the last chunk lands at y + 2 and the earlier ones stack above it. An empty string
        /// draws nothing, and num must be positive or the modulo throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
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
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempstr, x, y + 2 + lineheight * (nCount - i - 1), 0);//lineheight行距
            }
        }
    }
}
