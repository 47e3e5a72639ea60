/*
 * Draws a cover page at fixed coordinates on the PDF writer's direct content, inside one
 * BeginText/EndText block: a wrapped and underlined project name, a centered title, and a
 * two-column grid of bidder fields. The project name comes from the GSZT node of globalCache and
 * the bidder fields from its TBRInfo node. The vertical position y starts at 760 and moves down in
 * fixed steps, plus a shift that depends on how many lines the project name wraps to.
 * writeMultirow wraps each field value, stacking its lines upward from the row's baseline, and
 * must be called while a text block is open.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports2
{
    public class Cover_DorraVo
    {
        // 封面
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 封面

            Chapter chap_FMS = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap_FMS, true);

            XmlNode nodeGS = globalCache.ReadNode("/TableTree/GSZT");
            XmlElement elemGS = (XmlElement)nodeGS;

            // Everything below is placed at absolute coordinates rather than flowing through the
            // document, so nothing reflows, and every ShowTextAligned call must stay between
            // BeginText and the EndText at the end.
            PdfContentByte dcb = pdfGenerate.Pdfwriter.DirectContent;
            dcb.BeginText();




            float y = 760;
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            string XiangMuMingCheng = elemGS.GetAttribute("ProjectMC");

            int k = 35;
            // Ceiling division of the name length by 35 characters per line; an empty name gives 0
            // rows and nothing is drawn. Example: 80 characters gives 80/35 = 2, plus 1 for the
            // remainder 10, so 3 rows of 35, 35 and 10.
            int row = XiangMuMingCheng.Length % k == 0 ? XiangMuMingCheng.Length / k : XiangMuMingCheng.Length / k + 1;
            // The underline is 70 underscores, twice the characters per line, centered on the same
            // point as each name line.
            string strRule = "".PadLeft(k * 2, '_');

            // Each name line sits 2 points above its underline, and successive lines step down by
            // 25 points.
            for (int i = 0; i < row; i++)
            {

                string strTemp = "";
                if (i == row - 1)
                {
                    // The last row takes the remainder, or a full 35 when the length divides
                    // evenly, so Substring never runs past the end.
                    strTemp = XiangMuMingCheng.Substring(i * k, XiangMuMingCheng.Length % k != 0 ? XiangMuMingCheng.Length % k : k);
                    // Only the last underline gets the full-width parentheses, because this branch
                    // runs only on the final iteration.
                    strRule = "（" + strRule + "）";
                }
                else
                {
                    strTemp = XiangMuMingCheng.Substring(i * k, k);
                }
                //项目名称
                dcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, y + 2 - i * 25, 0);
                //项目名称下划线
                dcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strRule, pdfGenerate.GetPageSize().Width / 2, y - i * 25, 0);
            }

            // k1 is the extra drop caused by name lines after the first, and k2 is a gap that
            // shrinks from 100 to 50 once the name needs three or more lines. With the 3-row
            // example, k1 = 50 and k2 = 50, so the title lands at 760 - 100 = 660.
            int k1 = 0;
            if (row > 1)
                k1 = (row - 1) * 25;

            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int k2 = 0;
            if (row <= 2)
                k2 = 100;
            else
                k2 = 50;

            y = y - k1 - k2;
            dcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "开 标 一 览 表", pdfGenerate.GetPageSize().Width / 2 + 18, y, 0);
            y = y - 150;
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // tmpSize is the line height passed to writeMultirow. It is never set back to 14, so
            // once one field switches to 10, later fields keep a 10-point line height even after
            // the font returns to 14.
            int tmpSize = 14;
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人（签章）：", pdfGenerate.GetPageSize().Left + 20, y, 0);
            nodeGS = globalCache.ReadNode("/TableTree/TBRInfo");
            string strChuangJian = String.Empty;
            string strChuangJianXY = String.Empty;
            string strChuangJianZS = String.Empty;
            string strShiGong = String.Empty;
            string strShiGongXY = String.Empty;
            string strShiGongZS = String.Empty;
            string strBuXiao = String.Empty;
            string strBuXiaoZS = String.Empty;

            // Without a TBRInfo node every field stays empty, and writeMultirow then draws nothing
            // for it; GetAttribute likewise yields an empty string for a missing attribute.
            if (nodeGS != null)
            {
                XmlElement elemTbr = (XmlElement)nodeGS;
                strChuangJian = elemTbr.GetAttribute("RWZMC1");
                strChuangJianXY = elemTbr.GetAttribute("XYBH");
                strChuangJianZS = elemTbr.GetAttribute("RWZMC2");
                strShiGong = elemTbr.GetAttribute("RWZMC3");
                strShiGongXY = elemTbr.GetAttribute("XYBH1");
                strShiGongZS = elemTbr.GetAttribute("RWZMC4");
                strBuXiao = elemTbr.GetAttribute("RWZMC5");
                strBuXiaoZS = elemTbr.GetAttribute("RWZMC");
            }

            // Fields longer than 150 characters switch to a 10-point font with 20 characters per
            // line; shorter ones use 15 characters per line at 14 points.
            k = 15;
            if (strChuangJian.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }
            writeMultirow(dcb, strChuangJian, k, pdfGenerate.GetPageSize().Left + 87, y, tmpSize);

            // The font is restored to 14 points after each value because the previous field may
            // have left it at 10.
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "企业名称：", pdfGenerate.GetPageSize().Left + 290, y, 0);
            k = 15;
            if (strChuangJianXY.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }
            writeMultirow(dcb, strChuangJianXY, k, pdfGenerate.GetPageSize().Left + 375, y, tmpSize);
            // Field rows are 152 points apart, with labels near Left+10/20 and Left+290/305 and
            // values at Left+87 and Left+375; a multi-line value grows upward from its row.
            y = y - 152;
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 10, y + 20, 0);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人:", pdfGenerate.GetPageSize().Left + 10, y, 0);
            k = 15;
            if (strChuangJianZS.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }
            writeMultirow(dcb, strChuangJianZS, k, pdfGenerate.GetPageSize().Left + 87, y, tmpSize);
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 290, y + 20, 0);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人:", pdfGenerate.GetPageSize().Left + 290, y, 0);
            k = 15;
            if (strShiGong.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }
            writeMultirow(dcb, strShiGong, k, pdfGenerate.GetPageSize().Left + 375, y, tmpSize);
            y = y - 152;
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工单位名称：", pdfGenerate.GetPageSize().Left + 20, y, 0);
            k = 15;
            if (strShiGongXY.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }

            writeMultirow(dcb, strShiGongXY, k, pdfGenerate.GetPageSize().Left + 87, y, tmpSize);
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工单位资质：", pdfGenerate.GetPageSize().Left + 305, y, 0);
            k = 15;
            if (strShiGongZS.Length > 150)
            {
                dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                k = 20;
                tmpSize = 10;
            }
            writeMultirow(dcb, strShiGongZS, k, pdfGenerate.GetPageSize().Left + 375, y, tmpSize);
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            //判断是否为空
            y = y - 70;
            // A non-empty value must parse with Convert.ToDateTime under the current culture, or
            // the exception ends the cover; the date is printed as spaced year, month and day.
            if (strBuXiao.Length == 0)
            {
                dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（承包单位印章）", pdfGenerate.GetPageSize().Left + 20, y, 0);
            }
            else
            {
                DateTime dttemp = Convert.ToDateTime(strBuXiao);
                String strShow = "（单位签章）:" + dttemp.ToString("  yyyy  年   MM   月  dd  日  ");
                dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strShow, pdfGenerate.GetPageSize().Left + 20, y, 0);
            }


            //判断是否为空
            if (strBuXiaoZS.Length == 0)
            {
                dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（承包单位印章）", pdfGenerate.GetPageSize().Left + 305, y, 0);
            }
            else
            {
                DateTime dttemp = Convert.ToDateTime(strBuXiaoZS);
                String strShow = "（企业公章）:" + dttemp.ToString("  yyyy  年   MM   月  dd  日  ");
                dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strShow, pdfGenerate.GetPageSize().Left + 305, y, 0);
            }
            dcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // y jumps back to 12 points below the first field row (760 - k1 - k2 - 150). With the
            // same 152-point steps, each 10-point note line then sits 12 points under one of the
            // three field rows.
            y = 760 - k1 - k2 - 162;
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "本表为投标人开标过程中唱标时填写的主要内容", pdfGenerate.GetPageSize().Left + 160, y, 0);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "若有不一致，以正本为准", pdfGenerate.GetPageSize().Left + 440, y, 0);
            y = y - 152;
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "特此确认：                                                                                                     ", pdfGenerate.GetPageSize().Left + 130, y, 0);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "特此确认：                                                                                                     ", pdfGenerate.GetPageSize().Left + 450, y, 0);
            y = y - 152;
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "特此记录：                                                                                                     ", pdfGenerate.GetPageSize().Left + 130, y, 0);
            dcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：                                                                                      ", pdfGenerate.GetPageSize().Left + 425, y, 0);
            dcb.EndText();
            #endregion
        }

        /// <summary>
        /// Splits strTemp into lines of num characters with the same ceiling-division and remainder
        /// rule as the project name, and draws them left-aligned at x. num must be positive, and cb
        /// must be inside an open text block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int row = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < row; i++)
            {

                string strTemp2 = "";
                if (i == row - 1)
                {
                    strTemp2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring(i * num, num);
                }
                // The last line sits at y + 2 and earlier lines stack upward by lineheight, so the
                // block's bottom stays on its row. Example: 40 characters with num 15 and
                // lineheight 14 gives lines of 15, 15 and 10 at y + 30, y + 16 and y + 2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp2, x, y + 2 + lineheight * (row - i - 1), 0);
            }
        }
    }
}
