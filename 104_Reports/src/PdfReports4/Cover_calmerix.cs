/*
 * Draws a two-column bid cover page at fixed coordinates on the PDF's direct content. WriteCover
 * reads the project name, tendering unit, two XMJL attributes, the project number, XMSGDW, and two
 * dates from globalCache XML nodes. It draws the wrapped, underlined title, then labelled rows at
 * left offsets 30 and 300. Each value is wrapped by writeMultirow. Every row below the title is
 * positioned from the loop counter left after wrapping the title, plus extra padding for titles
 * longer than two lines. The text block is closed without starting a new page.
 */
using System;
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
    public class Cover_calmerix
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strCol = string.Empty;
 
            Chapter chapter;
            // The chapter is created and added first, while all visible cover text is drawn
            // directly on the page content.
            chapter = pdfGenerate.CreateChapter("封面页");
            pdfGenerate.AddInChapter(chapter, true);
 
            //数据查询
            XmlNode node;
            XmlElement ele;
            // ProjectInfo and BasisInfo are dereferenced without a null check, so both must be
            // present as elements. The project name is saved on globalCache.strXMMC and read back
            // as the title.
            node = globalCache.ReadNode("ProjectInfo");
            ele = node as XmlElement;
            globalCache.strXMMC = ele.GetAttribute("XMMC");//项目名称
            string strZBRMC = "";
            string strXMJL = "";


            // Both zbbm attributes stay empty when the node is missing, as do the two
            // gongchengtbdw attributes below. An empty value draws no rows.
            node = globalCache.ReadNode("zbbm");
            if (null != node)
            {
                ele = node as XmlElement;
                strZBRMC = ele.GetAttribute("ZBDW");//招标单位
                strXMJL = ele.GetAttribute("XMJL");//项目经理
            }
            string strTBRMC = "";
            string strTBRMC_zgzh = "";

            node = globalCache.ReadNode("gongchengtbdw");
            if (null != node)
            {
                ele = node as XmlElement;
                strTBRMC = ele.GetAttribute("DWMC");//投标单位
                // This reads the XMJL attribute of the bidding-unit node; it is later drawn in the
                // right column under 法定代表人.
                strTBRMC_zgzh = ele.GetAttribute("XMJL");
            }


            node = globalCache.ReadNode("BasisInfo");
            ele = node as XmlElement;
            string strZFBZSJ = ele.GetAttribute("BZSJ"); //投标文件的编制日期
            string strXMBH = ele.GetAttribute("XMBH");
            string strSGDW = ele.GetAttribute("XMSGDW");
            string strFZRQ;
            #region  设置日期
            // Each date is reformatted to yyyy年MM月dd日 only when DateTime.TryParse accepts it under
            // the current culture. Unparsed text is printed as is.
            if (strZFBZSJ != "")
            {
                DateTime dt;
                dt = new DateTime();
                if (DateTime.TryParse(strZFBZSJ, out dt))
                {
                    strZFBZSJ = dt.ToString("yyyy年MM月dd日");
                }
            }
            strFZRQ = ele.GetAttribute("FZRQ");
            if (strFZRQ != "")
            {
                DateTime dt;
                dt = new DateTime();
                if (DateTime.TryParse(strFZRQ, out dt))
                {
                    strFZRQ = dt.ToString("yyyy年MM月dd日");
                }
            }
            #endregion
            
            PdfContentByte cb;
             
            cb = pdfGenerate.Pdfwriter.DirectContent;
            // All drawing until EndText must stay inside this text block; ShowTextAligned is only
            // valid between BeginText and EndText.
            cb.BeginText();
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);//设置背景字体大小

             
            string Title = globalCache.strXMMC;
            int single_Text_Num = 35; //单行文字长度
            // Titles over 140 characters switch to a 10-point font and 55 characters per line, so
            // a 150-character title takes 3 lines instead of 5.
            if (Title.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                single_Text_Num = 55;
            }

            // Total is the title line count rounded up; an empty title gives 0.
            int Total = Title.Length % single_Text_Num == 0 ? Title.Length / single_Text_Num : Title.Length / single_Text_Num + 1;
            string temptitle = "".PadLeft(single_Text_Num * 2, '_');
            string strcur = "";
            // i is declared outside the loop because its final value, equal to Total, is reused
            // below to lower every later row by 20 points per title line.
            int i = 0;
            for (i = 0; i < Total; i++)
            {
                strcur = "";
                if (i == Total - 1)
                {
                    strcur = Title.Substring(i * single_Text_Num, Title.Length % single_Text_Num != 0 ? Title.Length % single_Text_Num : single_Text_Num);

                    // Only the last title line gets the underline widened by two underscores on
                    // each side.
                    temptitle = "__" + temptitle + "__";
                }
                else
                {
                    strcur = Title.Substring(i * single_Text_Num, single_Text_Num);
                }

                // Title lines step down 20 points from 762; each underline sits 2 points below its
                // line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strcur, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temptitle, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);

            }
            float paddingval = 0;
            // Titles of three or more lines raise the later rows by 40. With Total 3 the heading
            // sits at 700 + 40 - 60 = 680, the same as with Total 1 (700 - 20). With Total 2 it
            // sits at 660.
            if (Total > 2)
                paddingval = 40;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件", pdfGenerate.GetPageSize().Width / 2 + 18, 700 + paddingval - i * 20, 0);


            #region 设置信息
              
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", pdfGenerate.GetPageSize().Left + 30, 545 + paddingval - i * 20, 0);
            // Values up to 100 characters wrap at 10 per row with 15-point spacing in the 16-point
            // font. Longer values drop to 10 points with 18 per row and 10-point spacing. The same
            // rule applies to each field below.
            if (strZBRMC.Length <= 100)
            {
                writeMultirow(cb, strZBRMC, 10, pdfGenerate.GetPageSize().Left + 110, 545 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strZBRMC, 18, pdfGenerate.GetPageSize().Left + 110, 545 + paddingval - i * 20, 10);

            }

            // The font is reset to 16 before each label, because the long-value branch before it
            // may have left the font at 10.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", pdfGenerate.GetPageSize().Left + 300, 545 + paddingval - i * 20, 0);
            if (strTBRMC.Length <= 100)
            {
                writeMultirow(cb, strTBRMC, 10, pdfGenerate.GetPageSize().Left + 398, 545 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strTBRMC, 18, pdfGenerate.GetPageSize().Left + 398, 545 + paddingval - i * 20, 10);

            }

            #endregion
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            // This row is 145 points below the tendering row. Its left value is strXMJL from zbbm,
            // drawn from baseline 380 upward at x = Left + 120.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：", pdfGenerate.GetPageSize().Left + 30, 400 + paddingval - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "：", pdfGenerate.GetPageSize().Left + 30, 380 + paddingval - i * 20, 0);
            if (strXMJL.Length <= 100)
            {
                writeMultirow(cb, strXMJL, 10, pdfGenerate.GetPageSize().Left + 120, 380 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strXMJL, 18, pdfGenerate.GetPageSize().Left + 120, 380 + paddingval - i * 20, 10);

            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 300, 400 + paddingval - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "：", pdfGenerate.GetPageSize().Left + 300, 380 + paddingval - i * 20, 0);
            if (strTBRMC_zgzh.Length <= 100)
            {
                writeMultirow(cb, strTBRMC_zgzh, 10, pdfGenerate.GetPageSize().Left + 398, 380 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strTBRMC_zgzh, 18, pdfGenerate.GetPageSize().Left + 398, 380 + paddingval - i * 20, 10);

            }

            #region 设置项目信息
            // Project number and XMSGDW share a row 165 points below the previous one, after the
            // same shift for title lines and padding.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程编号：", pdfGenerate.GetPageSize().Left + 30, 215 + paddingval - i * 20, 0);
            if (strXMBH.Length <= 100)
            {
                writeMultirow(cb, strXMBH, 10, pdfGenerate.GetPageSize().Left + 110, 215 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strXMBH, 18, pdfGenerate.GetPageSize().Left + 110, 215 + paddingval - i * 20, 10);

            }

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", pdfGenerate.GetPageSize().Left + 300, 215 + paddingval - i * 20, 0);
            if (strSGDW.Length <= 100)
            {
                writeMultirow(cb, strSGDW, 10, pdfGenerate.GetPageSize().Left + 393, 215 + paddingval - i * 20, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//设置背景字体大小
                writeMultirow(cb, strSGDW, 18, pdfGenerate.GetPageSize().Left + 393, 215 + paddingval - i * 20, 10);

            }
            #endregion
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);//设置背景字体大小
            // The validity row prints 至 followed by the BZSJ date only when one exists; otherwise
            // just the label.
            if (strZFBZSJ.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标有效期：", pdfGenerate.GetPageSize().Left + 30, 90 + paddingval - i * 20, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标有效期：至" + strZFBZSJ, pdfGenerate.GetPageSize().Left + 30, 90 + paddingval - i * 20, 0);
            }
            #region 设置。。信息
            // The compilation date row uses FZRQ and likewise prints the bare label when the
            // attribute is empty.
            if (strFZRQ.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制日期：", pdfGenerate.GetPageSize().Left + 300, 90 + paddingval - i * 20, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制日期：" + strFZRQ, pdfGenerate.GetPageSize().Left + 300, 90 + paddingval - i * 20, 0);
            }
            #endregion



            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);//设置背景字体大小
            // The bracketed notes are drawn in 10-point type just under each value area, 12 points
            // below the labels of their rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（招标人或其委托的招标代理机构盖单位章）", pdfGenerate.GetPageSize().Left + 172, 533 + paddingval - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖单位章）", pdfGenerate.GetPageSize().Left + 440, 533 + paddingval - i * 20, 0);


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字、盖章）", pdfGenerate.GetPageSize().Left + 172, 368 + paddingval - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字、盖章）", pdfGenerate.GetPageSize().Left + 440, 368 + paddingval - i * 20, 0);



            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标人：", pdfGenerate.GetPageSize().Left + 138, 203 + paddingval - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", pdfGenerate.GetPageSize().Left + 410, 203 + paddingval - i * 20, 0);

            // This closes the text block; no new page is started here.
            cb.EndText(); 
        }



        /// <summary>
        /// Splits strTemp into Total rows of num characters, with the last row taking the
        /// remainder. Row i is drawn at y + 2 + lineheight * (Total - i - 1), so rows grow upward
        /// from y. With 25 characters, num 10 and lineheight 15, rows of 10, 10 and 5 characters
        /// land at y + 32, y + 17 and y + 2. num must be positive.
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
