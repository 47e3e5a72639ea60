/*
 * Draws the sealed-envelope cover page with positions measured down from the page height and
 * shifted by an accumulated offset, Xlength. WriteCover reads the project and bid-info nodes from
 * GlobalCache and writes XMMC and ZBYHMC back to strXMMC and strTBDW. It prints the bidder name,
 * wrapped project name, S_TB_JE and its MoneyChange form, bidder line, BDBH, TBFWHDType, date and
 * three signature hints. Xlength grows by 20 for each split name and each project-name row, so
 * everything after a long value moves down together.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    /// <summary>
    /// 投标文件信封密封封面
    /// </summary>
    public class tCover_Stream
    {


        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            #region 封面
            XmlNode node;
            XmlElement ele;
            Chapter lastChapter = pdfGenerate.CreateChapter("【信封密封处】");
            pdfGenerate.AddInChapter(lastChapter,true);

            #region 填充项目名称、投标单位
            node = globalCache.ReadNode("／项目基本信息");
            ele = (XmlElement)node;            
            globalCache.strXMMC = ele.GetAttribute("XMMC");
            node = globalCache.ReadNode("／投标基本信息");
            // Neither node is null-checked, so both the project-info and bid-info nodes must
            // exist.
            ele = (XmlElement)node;
            string tbje = ele.GetAttribute("S_TB_JE");
            globalCache.strTBDW = ele.GetAttribute("ZBYHMC");
            string ZBYHMC = ele.GetAttribute("ZBYHMC");
            string BDBH = ele.GetAttribute("S_SD_BDBH");
            string TBFWHDType = ele.GetAttribute("S_SD_TBWHTYPE");
            string S_SD_TBWHDATE = ele.GetAttribute("S_SD_TBWHDATE");
            DateTime dtTbwh;
            if (S_SD_TBWHDATE != "" && DateTime.TryParse(S_SD_TBWHDATE, out dtTbwh))
            {
                S_SD_TBWHDATE = dtTbwh.ToString("yyyy年MM月dd日");
            }
            
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标文件信封密封物", pdfGenerate.GetPageSize().Width / 2  - 50, pdfGenerate.GetPageSize().Height - 50, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // Total downward shift in points applied to every later block; it starts at 0.
            int Xlength = 0;
            string strTemp = ZBYHMC;
            // Names under 25 characters print on one line. Otherwise the name splits at Length/2
            // (31 characters become 15 and 16), the second half goes 20 lower, and Xlength becomes
            // 20.
            if (strTemp.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人全称：", 50, pdfGenerate.GetPageSize().Height - 130 , 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 130, pdfGenerate.GetPageSize().Height - 127 , 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人全称：", 50, pdfGenerate.GetPageSize().Height - 130 , 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring(0, strTemp.Length / 2), 130, pdfGenerate.GetPageSize().Height - 128 , 0);
                Xlength = 20;
                // Blank label text keeps the label column empty on the continuation row.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　 ", 50, pdfGenerate.GetPageSize().Height - 130 - Xlength, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring(strTemp.Length / 2), 130, pdfGenerate.GetPageSize().Height - 128 - Xlength, 0);
            }
            strTemp = globalCache.strXMMC;
            int num = 25;//每行多少字符
            // 25 characters per row by ceiling division; 60 characters give rows of 25, 25 and 10.
            // An empty project name draws no rows and no label.
            int rownumM = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < rownumM; i++)
            {
                string strRownTemp = "";
                if (i == rownumM - 1)
                {
                    strRownTemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                    // Both branches add 20, so even the first row is shifted. With a one-line
                    // bidder name and 2 project rows, Xlength goes 20 then 40, putting the label
                    // at H-180 and the rows at H-178 and H-198.
                    Xlength += 20;
                }
                else
                {
                    strRownTemp = strTemp.Substring(i * num, num);
                    Xlength += 20;
                }

                // The label is printed only with the first row; later rows get blank label text.
                if (i == 0)
                {
                    //每行显示
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号(包)：", 50, pdfGenerate.GetPageSize().Height - 160 - Xlength, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　 ", 50, pdfGenerate.GetPageSize().Height - 160 - Xlength, 0);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strRownTemp, 130, pdfGenerate.GetPageSize().Height - 158 - Xlength, 0);
 
            }
            // From here every y includes the final Xlength, so the rest of the page slides down by
            // the name and project rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "正本份数：", 50, pdfGenerate.GetPageSize().Height - 190 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbje, 180, pdfGenerate.GetPageSize().Height - 188 - Xlength, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "副本份数：", 50, pdfGenerate.GetPageSize().Height - 210 - Xlength, 0);
            // Convert.ToDecimal throws on a non-numeric amount; an empty amount prints as an
            // empty field.
            strTemp = tbje == "" ? "" : Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(tbje));
            // Like every value on this page, it sits 2 points above its label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 180, pdfGenerate.GetPageSize().Height - 208 - Xlength, 0);
            strTemp = globalCache.strTBDW;
            //投标单位
            if (strTemp.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖公章):", 50, pdfGenerate.GetPageSize().Height - 330 - Xlength, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 180, pdfGenerate.GetPageSize().Height - 328 - Xlength, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖公章):", 50, pdfGenerate.GetPageSize().Height - 330 - Xlength, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring(0, strTemp.Length / 2), 180, pdfGenerate.GetPageSize().Height - 328 - Xlength, 0);
                // A split bidder name adds another 20 before the second half, which moves the
                // remaining fields and the hints down too.
                Xlength += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "   　         　", 50, pdfGenerate.GetPageSize().Height - 330 - Xlength, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring( strTemp.Length / 2), 180, pdfGenerate.GetPageSize().Height - 328 - Xlength, 0);
            }
            // The postcode and location labels are 20 apart; the gaps between blocks are fixed
            // offsets from the page height.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（邮编：", 50, pdfGenerate.GetPageSize().Height - 450 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开标地点：", 50, pdfGenerate.GetPageSize().Height - 470 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, BDBH, 180, pdfGenerate.GetPageSize().Height - 468 - Xlength, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "递送　人：", 50, pdfGenerate.GetPageSize().Height - 590 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TBFWHDType, 180, pdfGenerate.GetPageSize().Height - 588 - Xlength, 0);


            string tbwhdate = "递送时间：" + S_SD_TBWHDATE;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbwhdate, 50, pdfGenerate.GetPageSize().Height - 710 - Xlength, 0);

            //foot
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            // The hints subtract the same Xlength, so they stay level with the fields they sit
            // beside.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(电子签名)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 350 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人:(电子签名指投标人的电子签名专用章)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - Xlength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人法定代表人:(电子签名)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - Xlength, 0);

            cb.EndText();
            // The page is ended through the static PDFGenerate.Instance rather than the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            #endregion
            #endregion
        }
    }
}
