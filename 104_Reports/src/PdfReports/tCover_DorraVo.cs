/*
 * Draws the sealed-envelope cover page: a title, label/value pairs stacked down the page, then
 * three signature hints at fixed heights. WriteCover reads the project and bid-info nodes from
 * GlobalCache and stores XMMC and ZBYHMC back into strXMMC and strTBDW. A missing bid-info node
 * leaves its fields empty. A running y value, linewdth, steps down between blocks, and each value
 * is printed through writeMultirow, which wraps it into fixed-length rows stacked upward from the
 * label baseline. Values over 150 characters switch to a smaller font and longer rows.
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
    public class tCover_DorraVo
    {


        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            #region 封面
            XmlNode node;
            XmlElement ele;
            Chapter lastChapter = pdfGenerate.CreateChapter("【信封密封处】");
            pdfGenerate.AddInChapter(lastChapter,true);

            #region 填充项目名称、投标单位
            // Only the bid-info node is null-checked; the project-info node must exist.
            node = globalCache.ReadNode("／项目基本信息");
            ele = (XmlElement)node;            
            globalCache.strXMMC = ele.GetAttribute("XMMC");
            node = globalCache.ReadNode("／投标基本信息");
            // These defaults stay empty when the bid-info node is missing, so each of those fields
            // then prints nothing.
            string tbje="";

            string ZBYHMC = "";
            string BDBH = "";
            string TBFWHDType = "";
            string S_SD_TBWHDATE = "";

            if (node != null)
            {
                ele = (XmlElement)node;
                tbje = ele.GetAttribute("S_TB_JE");
                globalCache.strTBDW = ele.GetAttribute("ZBYHMC");
                ZBYHMC = ele.GetAttribute("ZBYHMC");
                BDBH = ele.GetAttribute("S_SD_BDBH");
                TBFWHDType = ele.GetAttribute("S_SD_TBWHTYPE");
                S_SD_TBWHDATE = ele.GetAttribute("S_SD_TBWHDATE");
            }
            DateTime dtTbwh;
            if (S_SD_TBWHDATE != "" && DateTime.TryParse(S_SD_TBWHDATE, out dtTbwh))
            {
                S_SD_TBWHDATE = dtTbwh.ToString("yyyy年MM月dd日");
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // Traced baselines: title 760, ZBYHMC 655, strXMMC 550, S_TB_JE 520, its MoneyChange
            // form 490, strTBDW 385, BDBH 280 (postcode label 20 above), TBFWHDType 175, date 95.
            float linewdth = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标文件信封密封物", pdfGenerate.GetPageSize().Width / 2-15,
                linewdth , 0);
            // Shared by all fields and never reset. Once a value over 150 characters switches it
            // to 10, every later field also uses 10-point row spacing.
            int lineheight = 14;
            linewdth -= 105;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人全称：", 35,
            linewdth , 0);
            string strTemp = ZBYHMC;
            int num = 28;
            // Over 150 characters means a 10-point font and 40 per row. For example, 160
            // characters give 4 rows at y+32, y+22, y+12 and y+2.
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 10;

            }
            writeMultirow(cb, strTemp, num, 125, linewdth, lineheight);
            // The font returns to 15 for the next label whether or not the small font was used.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 105;
            strTemp = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号(包)：", 35,
            linewdth, 0);
            // num is reset to 28 for each field, unlike lineheight.
            num = 28;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 10;

            }
            writeMultirow(cb, strTemp, num, 125, linewdth, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 30;
            // These two rows are only 30 apart, so a value wrapping to several rows climbs toward
            // the block above it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "正本份数：", pdfGenerate.GetPageSize().Left + 35,
            linewdth, 0);
            // tbje is printed as stored, 2 points above the label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbje, pdfGenerate.GetPageSize().Left + 225,
            linewdth + 2, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "副本份数：", pdfGenerate.GetPageSize().Left + 35,
            linewdth, 0);
            // Convert.ToDecimal throws when the amount is not numeric; an empty amount, as when
            // the info node was missing, prints as an empty field.
            strTemp = tbje == "" ? "" : Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(tbje));
            // This field always uses 28 per row with no length check, but it still takes the
            // shared lineheight.
            writeMultirow(cb,strTemp , 28, pdfGenerate.GetPageSize().Left + 225, linewdth, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开标时间：", 35,
            linewdth, 0);
            strTemp = globalCache.strTBDW;
            num = 28;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 10;

            }
            writeMultirow(cb, strTemp, num, 125, linewdth,lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 105;
            // The postcode label sits 20 above the location label in the same block.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（邮编：", 35,
            linewdth + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开标地点：", 35,
            linewdth, 0);
            strTemp = BDBH;
            num = 28;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 10;

            }
            writeMultirow(cb, strTemp, num, 125, linewdth, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 105;            
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "递送　人：", 35,
           linewdth, 0);

            strTemp = TBFWHDType;
            num = 28;
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 10;

            }
            writeMultirow(cb, strTemp, num, 125, linewdth, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 80;    
            // The date here is the reformatted value, the raw text when parsing failed, or empty.
            string tbwhdate = "递送时间：" + S_SD_TBWHDATE;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbwhdate, 35, 
            linewdth, 0);
            // The hints use absolute baselines 372, 267 and 162, so they do not move however far
            // the fields above wrap.
            linewdth = 372;
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(电子签名)", pdfGenerate.GetPageSize().Width / 2 - 20, linewdth, 0);
            linewdth -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人:(电子签名指投标人的电子签名专用章)", pdfGenerate.GetPageSize().Width / 2 - 20, linewdth, 0);
            linewdth -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人法定代表人:(电子签名)", pdfGenerate.GetPageSize().Width / 2 - 35, linewdth, 0);
            cb.EndText();
            // The page is ended through the static PDFGenerate.Instance rather than the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            #endregion
            #endregion
        }

        //根据行数进行多行输出
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y,int lineheight)
        {            
            // Ceiling of length / num; an empty value gives zero rows and draws nothing.
            int rownumM = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;            
            for (int i = 0; i < rownumM; i++)
            {
                string strRownTemp = "";
                if (i == rownumM - 1)
                {
                    strRownTemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strRownTemp = strTemp.Substring(i * num, num);
                }
                // Row i sits lineheight*(rows-i-1) above y+2, so the last row stays on the label
                // line. With lineheight 14, 3 rows land at y+30, y+16 and y+2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strRownTemp, x, y + 2 + lineheight * (rownumM - i - 1), 0f);               
            }
        }



        
    }
}
