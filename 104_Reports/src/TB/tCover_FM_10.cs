/*
 * Draws a bid-document cover page onto the PDF's direct content and then starts a new page. All
 * XML reads happen first: the project name, the unit name and a date are stored or reformatted
 * before any drawing. Next the project name is laid out in 35-character lines over underlines,
 * followed by a centred title, the unit name, the date and a seal caption. The seal caption's
 * height is recomputed from the fixed start of 800, not from the running fHeight, so it stays tied
 * to the title position.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace TB
{
    /// <summary>
    /// Cover class full named
    /// </summary>
    public class tCover_FM_10
    {
        /// <summary>
        ///  Cover
        /// </summary>
        /// <param name="pdfGenerate">PDF generator object</param>
        /// <param name="globalCache">XML data object</param>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlElement xmlNode;

            Chapter chapter1 = pdfGenerate.CreateChapter("封面");

            pdfGenerate.AddInChapter(chapter1, true);


            xmlNode = (XmlElement)globalCache.ReadNode("项目基本信息");
            globalCache.strXMMC = xmlNode.GetAttribute("项目名称");
            xmlNode = (XmlElement)globalCache.ReadNode("投标单位基本信息");
            // A missing unit node yields empty strings for both the unit name and the date instead
            // of an exception.
            globalCache.strTBDW = xmlNode != null ? xmlNode.GetAttribute("单位名称") : "";
            string sDate = xmlNode != null ? xmlNode.GetAttribute("恒顺邮箱发送时间") : "";
            if (sDate != "")
            {
                DateTime dt = new DateTime();
                // When parsing fails, sDate keeps its raw attribute text and is printed as is.
                if (DateTime.TryParse(sDate, out dt))
                {
                    sDate = dt.ToString("    yyyy        M       d    ");
                }
            }
            string sitemName = globalCache.strXMMC;
            PdfContentByte pdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
            pdfContentByte.BeginText();

            float fHeight = 800;


            //元件名称
            string sDJZYMC;
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            sDJZYMC = sitemName;
            int iyycwys = 35;//一行字数
            int iLenyl;
            if (sDJZYMC.Length % iyycwys == 0)
            {
                // Ceiling division of the name length by 35. For example, 36 characters gives 2
                // lines.
                iLenyl = sDJZYMC.Length / iyycwys;
            }
            else
            {
                iLenyl = sDJZYMC.Length / iyycwys + 1;
            }

            string sUnderLine = "".PadLeft(iyycwys * 2, '_');
            for (int jjj = 0; jjj < iLenyl; jjj++)
            {
                string strLemp = "";
                if (jjj == iLenyl - 1)
                {
                    // sitemName and sDJZYMC hold the same string here, so the line count and the
                    // substrings agree.
                    strLemp = sitemName.Substring(jjj * iyycwys, sitemName.Length % iyycwys != 0 ? sitemName.Length % iyycwys : iyycwys);
                    sUnderLine = "___" + sUnderLine + "___";
                }
                else
                {
                    strLemp = sitemName.Substring(jjj * iyycwys, iyycwys);
                }

                // Each name line sits 2 points above its underline, and later lines step down 25
                // points.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLemp, pdfGenerate.GetPageSize().Width / 2, fHeight + 2 - jjj * 25, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderLine, pdfGenerate.GetPageSize().Width / 2, fHeight - jjj * 25, 0);
            }

            int ioffsetc = 0;
            if (iLenyl > 1)
                ioffsetc = (iLenyl - 1) * 25;


            int iSpace;
            if (iLenyl <= 2)
                iSpace = 100;
            else
                iSpace = 50;


            // For a 1-line name: 800 - 0 - 100 = 700. For 3 lines: 800 - 50 - 50 = 650.
            fHeight = fHeight - ioffsetc - iSpace;
            //投标文件
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, fHeight, 0);

            // Leaves a 250-point gap between the title and the unit line.
            fHeight -= 250;
            //---添加投标单位名称以及填写日期
            int lineheight = 14;
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：", 50, fHeight, 0);
            sDJZYMC = globalCache.strTBDW;
            int iByRow = 25;
            // Unit names over 150 characters switch to a smaller font with 29 characters per row
            // and 15-point spacing. For example, 160 characters then takes 6 rows instead of 7.
            if (sDJZYMC.Length > 150)
            {                
                pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);    
                iByRow = 29;//一行字数
                lineheight = 15;
            }
            // Rows are left-aligned at x = 145 and stack upward from fHeight.
            writeMultirow(pdfContentByte, sDJZYMC, iByRow, 145, fHeight, lineheight);


            //招标日期            
            fHeight -= 100;
            string temp = sDate.ToString();
            // The date is centred 15 points left of the page middle, using the font size still in
            // effect from the unit block.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2 - 15, fHeight, 0);
            fHeight -= 30;

            //文件操作：写高度调整至固定位置
            pdfContentByte.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            // The seal caption is pinned 262 points below the title position. For a 1-line name
            // that is 800 - 0 - 100 - 262 = 438.
            fHeight = 800 - ioffsetc - iSpace - 262;

            //添加公章
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, @"

                    
                              (单位公章)  ", pdfGenerate.GetPageSize().Width / 2 - 15, fHeight, 0);

            pdfContentByte.EndText();

            // Closes the cover so later content starts on a fresh page. This call goes through
            // PDFGenerate.Instance rather than the pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Write by line
        /// </summary>
        /// <param name="cb">PDF stream content</param>
        /// <param name="strTemp">Content srteam</param>
        /// <param name="num">Words by line</param>
        /// <param name="x">PDF coordinate x</param>
        /// <param name="y">PDF coordinate y</param>
        /// <param name="lineheight">Line height</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Number of rows: length over num, rounded up.
            int cycs;
            if (strTemp.Length % num == 0)
            {
                cycs = strTemp.Length / num;
            }
            else
            {
                cycs = strTemp.Length / num + 1;
            }
            //打印多行        
            for (int i = 0; i < cycs; i++)
            {
                string strDrt = "";
                if (i == cycs - 1)
                {
                    strDrt = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strDrt = strTemp.Substring(i * num, num);
                }
                // Rows are left-aligned at x and stacked upward. The final row is at y+2 and each
                // earlier row is lineheight points higher.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDrt, x, y + 2 + lineheight * (cycs - i - 1), 0);
            }
        }


    }
}
