/*
 * Draws a variant of the bid-document cover, with the project name in 23-point rows of 18
 * characters. WriteCover reads the project and bid-info nodes from GlobalCache and writes XMMC and
 * ZBYHMC back to strXMMC and strTBDW. It then places the wrapped project name, title, bidder line,
 * date and signature hint inside one BeginText/EndText pair. The offset line grows by 20 for each
 * wrapped project row and for a split bidder name, pushing the lower blocks down.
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
    public class tCover1_Stream
    {


        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            #region 封面
            XmlNode node;
            XmlElement ele;
            Chapter lastChapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(lastChapter,true);

            #region 填充项目名称、投标单位
            node = globalCache.ReadNode("／项目基本信息");
            // Neither node is null-checked here, so both must exist.
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute("XMMC");
            node = globalCache.ReadNode("／投标基本信息");
            ele = (XmlElement)node;
            globalCache.strTBDW = ele.GetAttribute("ZBYHMC");
            string S_SD_TBWHDATE = ele.GetAttribute("S_SD_TBWHDATE");
            DateTime dtTbwh;
            if (S_SD_TBWHDATE != "" && DateTime.TryParse(S_SD_TBWHDATE, out dtTbwh))
            {
                S_SD_TBWHDATE = dtTbwh.ToString("yyyy年MM月dd日");
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string strTemp = globalCache.strXMMC;
            int num = 18; //行长度
            int line=0;//偏移行号
            // Ceiling of length / 18; 40 characters give 3 rows of 18, 18 and 4.
            int multirowNum = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            string strLineBlank = "".PadLeft(num*2, '_');
            for (int i = 0; i < multirowNum; i++)
            {
                string strRownTemp = "";
                //需要创建空行
                if (i == multirowNum - 1)
                {
                    strRownTemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                    strLineBlank = "_" + strLineBlank + "_";
                }
                else
                {
                    strRownTemp = strTemp.Substring(i * num, num);
                    // Each non-final row adds 20 to the offset, so 3 rows give line = 40.
                    line += 20;
                }
                //每行显示
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strRownTemp, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - i * 40, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLineBlank, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 40, 0);

                
            }                       
            //投标文件
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // Title at 580 - line, e.g. 540 for a three-row project name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件封面", pdfGenerate.GetPageSize().Width / 2 + 18, 580-line, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            strTemp = globalCache.strTBDW;
            // Names under 25 characters fit on one line. Longer ones split at Length/2 (31
            // characters become 15 and 16), with the second half 20 points lower.
            if (strTemp.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖公章):", 50, pdfGenerate.GetPageSize().Height - 570-line, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 180, pdfGenerate.GetPageSize().Height - 568-line, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖公章):", 50, pdfGenerate.GetPageSize().Height - 570-line, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring(0,strTemp.Length/2), 180, pdfGenerate.GetPageSize().Height -568-line, 0);
                line +=20;
                // Blank label text keeps the label column empty on the continuation row.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "   　         　", 50, pdfGenerate.GetPageSize().Height - 570-line, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp.Substring(strTemp.Length/2), 180, pdfGenerate.GetPageSize().Height -568-line, 0);
            }
            // The date and the signature hint are measured from the page height and include the
            // extra 20 from a split name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, S_SD_TBWHDATE, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 690-line, 0);

            //foot
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(电子签名)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610-line, 0);

            cb.EndText();
            // The page is ended through the static PDFGenerate.Instance rather than the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            #endregion
            #endregion
        }
    }
}
