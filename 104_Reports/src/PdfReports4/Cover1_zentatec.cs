/*
 * Draws a bid-document cover page with 采购人 and 供应商 labels, placing everything at fixed coordinates
 * on the PDF's direct content. WriteCover gathers the project name, purchaser, supplier and
 * compilation date from globalCache XML nodes. In one text block it draws the title wrapped at 35
 * characters with an underline, the heading, the two names and the date, then moves to a new page.
 * writeMultirow wraps names into rows, and the title's extra line count pushes every later block
 * down.
 */
using System;
using PdfReports4;
using Alvorio.ZTB.Core.Interface;
using Alvorio.Exception;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog;

using Newtonsoft.Json;
namespace PdfReports4
{
    /// <summary>
    /// 封面页
    /// </summary>
    public class Cover1_zentatec
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strCol = string.Empty;

            string strTemp;
            Chapter chapter;
            chapter = pdfGenerate.CreateChapter("封面页");
            pdfGenerate.AddInChapter(chapter, true);

            //数据查询
            XmlNode node;
            XmlElement ele;
            // ProjectInfo and BasisInfo must exist as elements, since their results are
            // dereferenced directly. The project name is written to globalCache.strXMMC before the
            // title is taken from it.
            node = globalCache.ReadNode("ProjectInfo");
            ele = node as XmlElement;
            globalCache.strXMMC = ele.GetAttribute("XMMC");//项目名称



            string strZBRMC = "";
            // When zbbm or gongchengtbdw is absent, the name stays empty and no rows are drawn for
            // it.
            node = globalCache.ReadNode("zbbm");
            if (null != node)
            {
                ele = node as XmlElement;
                strZBRMC = ele.GetAttribute("ZBDW");//招标单位
            }

            string strTBRMC = "";
            node = globalCache.ReadNode("gongchengtbdw");
            if (null != node)
            {
                ele = node as XmlElement;
                strTBRMC = ele.GetAttribute("DWMC");//投标单位
            }



            node = globalCache.ReadNode("BasisInfo");
            ele = node as XmlElement;
            // A date DateTime.TryParse can read is reformatted to yyyy年MM月dd日. Otherwise the raw
            // attribute text is printed.
            strTemp = ele.GetAttribute("BZSJ"); //投标文件的编制日期
            if (strTemp != "")
            {
                DateTime dt;
                dt = new DateTime();
                if (DateTime.TryParse(strTemp, out dt))
                {
                    strTemp = dt.ToString("yyyy年MM月dd日");
                }
            }

            PdfContentByte cb;
            //字体设置
            cb = pdfGenerate.Pdfwriter.DirectContent;
            // The text block stays open until the last label is drawn; EndText closes it before
            // the page break.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);//设置背景字体大小

            string Title = globalCache.strXMMC;
            int single_Text_Num = 35; //单行文字长度
            int Title_Length = 0;

            // The line count is rounded up: 70 characters give 2 full lines, 71 give 3, the last
            // holding 1 character.
            int Total = Title.Length % single_Text_Num == 0 ? Title.Length / single_Text_Num : Title.Length / single_Text_Num + 1;
            string temptitle = "".PadLeft(single_Text_Num * 2, '_');




            for (int i = 0; i < Total; i++)
            {
                string strcur = "";
                if (i == Total - 1)
                {
                    // The last line takes the remainder, or a full 35 characters when the length
                    // divides evenly. Its underline is widened from 70 to 74 underscores.
                    strcur = Title.Substring(i * single_Text_Num, Title.Length % single_Text_Num != 0 ? Title.Length % single_Text_Num : single_Text_Num);

                    temptitle = "__" + temptitle + "__";
                }
                else
                {
                    strcur = Title.Substring(i * single_Text_Num, single_Text_Num);
                    // After the loop, Title_Length equals 20 for each title line beyond the first.
                    // A 3-line title therefore lowers the heading to 540 and the name and date
                    // blocks by 40.
                    Title_Length += 20;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strcur, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temptitle, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);

            }




            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - Title_Length, 0);


            #region 设置采购人信息
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "采购人：", 50, pdfGenerate.GetPageSize().Height - 470 - Title_Length, 0);
            // Up to 150 characters wrap at 22 per row with 15-point spacing. Anything longer uses
            // a 10-point font, 35 per row and 10-point spacing.
            if (strZBRMC.Length <= 150)
            {
                writeMultirow(cb, strZBRMC, 22, 180, pdfGenerate.GetPageSize().Height - 470 - Title_Length, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strZBRMC, 35, 180, pdfGenerate.GetPageSize().Height - 470 - Title_Length, 10);
            }
            #endregion

            #region 设置供应商信息
            // The font returns to 16 here because the previous branch may have reduced it to 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "供应商：", 50, pdfGenerate.GetPageSize().Height - 590 - Title_Length, 0);
            if (strTBRMC.Length <= 150)
            {
                writeMultirow(cb, strTBRMC, 22, 180, pdfGenerate.GetPageSize().Height - 590 - Title_Length, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strTBRMC, 35, 180, pdfGenerate.GetPageSize().Height - 590 - Title_Length, 10);
            }
            #endregion
            #region 设置日期
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 650 - Title_Length, 0);
            #endregion

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 482 - Title_Length, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 602 - Title_Length, 0);



            cb.EndText();

            PDFGenerate.Instance.NewPage();
        }



        /// <summary>
        /// Draws strTemp as left-aligned rows of num characters at x. The first row is highest, and
        /// the last sits 2 points above y. A 30-character name with num 22 and lineheight 15 gives
        /// a 22-character row at y + 17 and an 8-character row at y + 2. An empty string yields no
        /// rows.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int Total = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < Total; i++)
            {
                string strcuttemp = "";
                if (i == Total - 1)
                {
                    strcuttemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strcuttemp = strTemp.Substring(i * num, num);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strcuttemp, x, y + 2 + lineheight * (Total - i - 1), 0);

            }
        }
    }
}
