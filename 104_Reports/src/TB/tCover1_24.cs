/*
 * Draws a cover page straight onto the PDF's direct content. It opens a chapter, reads the project
 * name and the bidding unit name from cached XML nodes, and stores both on globalCache. It then
 * writes the project name in 35-character chunks over underlines, a centred title, the unit name
 * through writeMultirow, and a date. All drawing happens inside one BeginText/EndText pair, and
 * each block's height is derived from fHeight as it moves down the page.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using QingBiao;
using Alvorio.ZTB.Core;

namespace TB
{
    /// <summary>
    /// Cover class full named
    /// </summary>
    public class tCover1_24
    {
        /// <summary>
        /// Cover
        /// </summary>
        /// <param name="pdfGenerate">PDF generator object</param>
        /// <param name="globalCache">XML data object</param>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlElement xmlNode;
            Chapter chapter1 = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter1, true);
            // The project node must exist here, because the cast result is dereferenced on the
            // next line without a null check.
            xmlNode = (XmlElement)globalCache.ReadNode("项目基本信息");
            globalCache.strXMMC = xmlNode.GetAttribute("项目名称");

            PdfContentByte pdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
            pdfContentByte.BeginText();

            float fHeight = 760;

            //元件名称
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            string sDJZYMC;
            sDJZYMC = xmlNode.GetAttribute("项目名称");
            // Line count is the ceiling of length over 35. For example, 80 characters gives 80/35
            // = 2 remainder 10, so 3 lines, while 70 characters gives exactly 2.
            int iyycwys = 35;//一行字数
            int iLenyl;
            if (sDJZYMC.Length % iyycwys == 0)
            {
                iLenyl = sDJZYMC.Length / iyycwys;
            }
            else
            {
                iLenyl = sDJZYMC.Length / iyycwys + 1;
            }

            // The underline is 70 underscores, twice the per-line character count. The last line
            // adds three on each side, making 76.
            string sUnderLine = "".PadLeft(iyycwys * 2, '_');
            for (int jjj = 0; jjj < iLenyl; jjj++)
            {
                string strLemp = "";
                if (jjj == iLenyl - 1)
                {
                    // The last chunk takes the remainder, or a full 35 when the length divides
                    // evenly. For 80 characters it is characters 70 to 79. An empty name gives
                    // zero lines, so the loop never runs.
                    strLemp = sDJZYMC.Substring(jjj * iyycwys, sDJZYMC.Length % iyycwys != 0 ? sDJZYMC.Length % iyycwys : iyycwys);
                    sUnderLine = "___" + sUnderLine + "___";
                }
                else
                {
                    strLemp = sDJZYMC.Substring(jjj * iyycwys, iyycwys);
                }

                // Text sits 2 points above its underline, and each further line is drawn 25 points
                // lower.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLemp, pdfGenerate.GetPageSize().Width / 2, fHeight + 2 - jjj * 25, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderLine, pdfGenerate.GetPageSize().Width / 2, fHeight - jjj * 25, 0);
            }

            // Extra lines beyond the first push later blocks down 25 points each. For example, 3
            // lines give 50.
            int ioffsetc = 0;
            if (iLenyl > 1)
                ioffsetc = (iLenyl - 1) * 25;

            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // A longer name gets a smaller gap before the title. With 3 lines the title lands at
            // 760 - 50 - 50 = 660.
            int iSpace;
            if (iLenyl <= 2)
                iSpace = 100;
            else
                iSpace = 50;
            fHeight = fHeight - ioffsetc - iSpace;

            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "竞 争 性 磋 商 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, fHeight, 0);

            xmlNode = (XmlElement)globalCache.ReadNode("投标单位基本信息");
            globalCache.strTBDW = xmlNode.GetAttribute("单位名称");

            //投标单位
            fHeight = fHeight - 180;
            // With the preceding subtraction, the unit line sits 360 points below the title.
            fHeight = fHeight - 180;

            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：", 35, fHeight, 0);
            sDJZYMC = globalCache.strTBDW;
            // Wraps the unit name at 25 characters per line, stacking the extra lines above
            // fHeight.
            writeMultirow(pdfContentByte, sDJZYMC, 25, 130, fHeight, pdfGenerate);

            //招标日期
            fHeight = fHeight - 90;

            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // xmlNode now holds the bidding unit node, so the date attribute is read from it.
            string sDate = xmlNode.GetAttribute("恒顺邮箱发送时间");
            if (sDate.Length == 0)
            {
                // An empty date prints a blank placeholder, leaving space to fill in year, month
                // and day by hand.
                sDate = "     年    月    日     ";
            }
            else
            {
                try
                {
                    // The spaced format puts the digits into the same gaps the placeholder leaves.
                    // Convert.ToDateTime throws on text it cannot parse, and the catch then prints
                    // the raw attribute instead.
                    sDate = Convert.ToDateTime(sDate).ToString("     yyyy        M       d    ");
                }
                catch
                {
                    sDate = xmlNode.GetAttribute("恒顺邮箱发送时间");
                }
            }
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sDate, pdfGenerate.GetPageSize().Width / 2 + 0, fHeight, 0);


            pdfContentByte.EndText();
        }


        /// <summary>
        /// Write string by line
        /// </summary>
        /// <param name="cb">PDF stream content</param>
        /// <param name="strTemp">Text string</param>
        /// <param name="num">Words by line</param>
        /// <param name="x">PDF coordinate x</param>
        /// <param name="y">PDF coordinate y</param>
        /// <param name="pdfGenerate">PDF generator object</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, PDFGenerate pdfGenerate)
        {
            // Same ceiling division as the project name: the number of rows needed at num
            // characters each.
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

                // Rows are stacked upward and centred on the page. With 60 characters and num 25
                // there are 3 rows: row 0 at y+38, row 1 at y+20, and the final row at y+2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strDrt, pdfGenerate.GetPageSize().Width / 2, y + 2 + 18 * (cycs - i - 1), 0);
            }
        }

    }
}
