/*
 * Draws a bid-document cover page straight onto the PDF content stream, using a chapter created
 * through PDFGenerate and values read from GlobalCache XML nodes. WriteCover reads the project and
 * bid-info attributes and stores XMMC and ZBYHMC back into globalCache.strXMMC and strTBDW. It
 * then draws the underlined, wrapped project name, the title, the bidder label and name, a
 * signature hint and the date, each placed by a running y value. writeMultirow prints the bidder
 * name so that extra rows stack upward from the given baseline.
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
    /// 投标文件封面
    /// </summary>
    public class tCover1_DorraVo
    {


        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            #region 封面
            XmlNode node;
            XmlElement ele;
            Chapter lastChapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(lastChapter,true);

            #region 填充项目名称、投标单位
            // The project-info node is cast and read without a null check, so it must exist. The
            // bid-info node below may be missing, which leaves strTBDW unchanged and the date
            // empty.
            node = globalCache.ReadNode("／项目基本信息");
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute("XMMC");
            node = globalCache.ReadNode("／投标基本信息");
            string S_SD_TBWHDATE = string.Empty;
            if (node != null)
            {
                ele = (XmlElement)node;
                globalCache.strTBDW = ele.GetAttribute("ZBYHMC");
                S_SD_TBWHDATE = ele.GetAttribute("S_SD_TBWHDATE");
            }
            DateTime dtTBWH;
            if (S_SD_TBWHDATE != "" && DateTime.TryParse(S_SD_TBWHDATE, out dtTBWH))
            {
                // Only a non-empty date that parses is reformatted; an unparsable value is
                // printed as raw text.
                S_SD_TBWHDATE = dtTBWH.ToString("yyyy年MM月dd日");
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // Running baseline in PDF points from the page bottom; it starts at 760 and moves down
            // as each block is placed.
            float linewdth = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);            
            string strTemp = globalCache.strXMMC;
            int num = 35;
            // Ceiling of length / 35. For example, an 80-character name is 2 remainder 10, so it
            // takes 3 rows. An empty name gives 0 rows and draws neither text nor underline.
            int rownumM = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            // 70 underscores are drawn under every row; the last row gets one more on each side
            // (72).
            string strLineBlank = "".PadLeft(num * 2, '_');
            for (int i = 0; i < rownumM; i++)
            {
                string strRownTemp = "";
                //需要创建空行
                if (i == rownumM - 1)
                {
                    // The last row takes the remainder, or a full 35 when the length divides
                    // evenly (70 characters give rows of 35 and 35).
                    strRownTemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                    strLineBlank = "_" + strLineBlank + "_";
                }
                else
                {
                    strRownTemp = strTemp.Substring(i * num, num);
                }

                //每行显示
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strRownTemp, pdfGenerate.GetPageSize().Width / 2, linewdth + 2 - i * 25, 0);
                // Text sits 2 points above its underline, and rows step down 25 points each.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLineBlank, pdfGenerate.GetPageSize().Width / 2, linewdth - i * 25, 0);
            }
            int iLine = 0;
            // Height used by rows beyond the first; 3 rows give 50, so the title moves down with
            // the name.
            if (rownumM > 1)
                iLine = (rownumM-1) * 25;
            //投标文件
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int offSetY = 0;
            // Gap above the title. Traced: 1 row puts the title at 760-0-100 = 660, 2 rows at 635,
            // and 3 rows at 760-50-50 = 660 again.
            if (rownumM <= 2) offSetY = 100;
            else offSetY = 50;
            linewdth = linewdth - iLine-offSetY;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件封面", pdfGenerate.GetPageSize().Width / 2 + 18, linewdth, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The bidder line sits 360 below the title, e.g. at 300 when the title is at 660.
            linewdth -= 360;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖公章)：", 35, linewdth, 0);
            strTemp = globalCache.strTBDW;
            // 29 characters per row at x = 125; extra rows appear above this baseline, not below
            // it.
            writeMultirow(cb,strTemp, 29, 125, linewdth);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // The hint sits 12 below the bidder baseline, clear of the upward-growing name rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(电子签名)", 280, linewdth-12, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            linewdth -= 120;

             cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, S_SD_TBWHDATE, pdfGenerate.GetPageSize().Width / 2, linewdth, 0);           
            
            cb.EndText();
            // The page is ended through the static PDFGenerate.Instance rather than the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            #endregion
            #endregion
        }

        //根据行数进行多行输出
        public static void writeMultirow(PdfContentByte cb,string strTemp,int num, float x, float y)
        {            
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
                // Row i is lifted by 18*(rows-i-1). For a 60-character name (3 rows of 29, 29, 2)
                // the baselines are y+38, y+20 and y+2, so the last row stays on the label line.
                // An empty string draws nothing.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strRownTemp, x, y + 2 + 18 * (rownumM - i - 1), 0f);               
            }
        }
        
    }
}
