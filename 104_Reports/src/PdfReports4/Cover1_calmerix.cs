/*
 * Draws a bid-document cover page straight onto the PDF's direct content at fixed coordinates.
 * WriteCover reads the project name, tendering unit, bidding unit and compilation date from XML
 * nodes in globalCache. It then draws the wrapped, underlined title, the 投标文件 heading, the two
 * labelled names and the date inside one text block, and starts a new page. writeMultirow wraps
 * the names into rows that stack upward from a baseline. Every block below the title shifts down
 * by the title's extra lines.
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
    public class Cover1_calmerix
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strCol = string.Empty;

            string strTemp;
            Chapter chapter;
            // The chapter is created and added before any drawing, but the cover text itself goes
            // to the direct content layer, not into the chapter.
            chapter = pdfGenerate.CreateChapter("封面页");
            pdfGenerate.AddInChapter(chapter, true);

            //数据查询
            XmlNode node;
            XmlElement ele;
            // ProjectInfo and BasisInfo are used without a null check, so both must exist as
            // elements. The project name is stored on globalCache.strXMMC, and the title below
            // reads it back from there.
            node = globalCache.ReadNode("ProjectInfo");
            ele = node as XmlElement;
            globalCache.strXMMC = ele.GetAttribute("XMMC");//项目名称



            string strZBRMC = "";
            // A missing node leaves the name empty, and writeMultirow then draws nothing beside
            // its label.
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
            // Only a value DateTime.TryParse accepts under the current culture is reformatted to
            // yyyy年MM月dd日. Any other value is printed as stored.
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
            // Every ShowTextAligned call below must fall between BeginText and EndText.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);//设置背景字体大小

            string Title = globalCache.strXMMC;
            int single_Text_Num = 35; //单行文字长度
            int Title_Length = 0;

            // Total is the line count rounded up. An 80-character title gives 3 lines of 35, 35
            // and 10 characters; an empty title gives 0 lines and no underline.
            int Total = Title.Length % single_Text_Num == 0 ? Title.Length / single_Text_Num : Title.Length / single_Text_Num + 1;
            // The underline is 70 underscores. The last title line gets two more on each side, 74
            // in all.
            string temptitle = "".PadLeft(single_Text_Num * 2, '_');




            for (int i = 0; i < Total; i++)
            {
                string strcur = "";
                if (i == Total - 1)
                {
                    strcur = Title.Substring(i * single_Text_Num, Title.Length % single_Text_Num != 0 ? Title.Length % single_Text_Num : single_Text_Num);

                    temptitle = "__" + temptitle + "__";
                }
                else
                {
                    strcur = Title.Substring(i * single_Text_Num, single_Text_Num);
                    // Title_Length grows only for lines before the last, ending at (Total - 1) *
                    // 20, which is 40 in the 80-character example.
                    Title_Length += 20;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strcur, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                // The underline is drawn 2 points below its title line; each line pair steps down
                // 20 points.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temptitle, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);

            }




            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - Title_Length, 0);


            #region 设置招标人信息
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", 50, pdfGenerate.GetPageSize().Height - 470 - Title_Length, 0);
            // Names up to 150 characters wrap at 22 per row, 15 points apart. Longer names drop to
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

            #region 设置投标人信息
            // The font is reset to 16 because the long-name branch above may have left it at 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 50, pdfGenerate.GetPageSize().Height - 590 - Title_Length, 0);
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
        /// Cuts strTemp into rows of num characters, the last row taking the remainder, and draws
        /// row i at y + 2 + lineheight * (Total - i - 1). For 50 characters with num 22 and
        /// lineheight 15, rows of 22, 22 and 6 land at y + 32, y + 17 and y + 2. num must be
        /// positive.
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
