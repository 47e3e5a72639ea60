/*
 * Draws a bid-document cover page onto the PDF writer's direct content at absolute coordinates,
 * filling it from attributes of the ProjectName and TBItem nodes in globalCache. WriteCover copies
 * the project name into globalCache.strXMMC, reads nine bidder attributes into locals that default
 * to empty, and turns two dates into a year/month/day form. It then draws all text between a
 * single BeginText/EndText pair. The number of extra wrapped project-name lines is kept in height
 * and subtracted from every later y, so the body of the page moves down together. WriteMultirow
 * breaks each field value into fixed-width character chunks stacked upward from a baseline, using
 * the font size set just before it.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;
using System.Data.SqlClient;
using System.Windows.Forms;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
namespace BD
{
    public class BDCover1_20DE20
    {
        #region 流程的启动
        /// <summary>
        /// The ProjectName node must be an XML element, or else the cast throws, or GetAttribute
        /// throws on a null reference. The TBItem node may be missing, because a null cast result
        /// is guarded below.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String danwei = String.Empty;
            #region 读取数据
            XmlNode node;
            XmlElement ctrlAddress;
            Chapter chap = pdfGenerate.CreateChapter("投标文件封面");
            pdfGenerate.AddInChapter(chap, true);
            //**********************************选择项目*****************************
            node = globalCache.ReadNode("ProjectName");
            ctrlAddress = (XmlElement)node;
            globalCache.strXMMC = ctrlAddress.GetAttribute("Name");
            //*********************************选择投标单位******************************
            node = globalCache.ReadNode("TBItem");
            ctrlAddress = (XmlElement)node;
            string tbj = string.Empty, cbrr=string.Empty, zrr= string.Empty, dwdz = string.Empty, cbdw= string.Empty, tbsj= string.Empty, cxsj = string.Empty, cxdh= string.Empty, cxyb= string.Empty;
            // When the TBItem cast yields null, this guard leaves all nine fields empty. Both
            // dates then fall back to the blank template, and every value box draws nothing.
            if (ctrlAddress != null)
            {
                tbj = ctrlAddress.GetAttribute("FirstName");
                cbrr = ctrlAddress.GetAttribute("TZR");
                zrr= ctrlAddress.GetAttribute("TZRQ");
                dwdz = ctrlAddress.GetAttribute("TZDWDZ");
                cbdw = ctrlAddress.GetAttribute("TZDWMC");
                tbsj = ctrlAddress.GetAttribute("TBRQ");
                cxsj = ctrlAddress.GetAttribute("CXRQ");
                cxdh = ctrlAddress.GetAttribute("CXDH");
                cxyb = ctrlAddress.GetAttribute("CXYB");
            }
            
            // A non-empty CXRQ is parsed under the current culture and printed without leading
            // zeros, so 2021-03-05 becomes 2021年3月5日. The catch can only run when cxsj came from a
            // non-null ctrlAddress, so its GetAttribute call has an element to read, and it
            // restores the raw text.
            if (cxsj != "")
            {
                try
                {
                    cxsj = Convert.ToDateTime(cxsj).ToString("yyyy年M月d日");
                }
                catch
                {
                    cxsj = ctrlAddress.GetAttribute("CXRQ");
                }
            }
            else
            {
                // Plain spaces, since ShowTextAligned draws text literally, not as entities.
                cxsj = "    年    月    日";
            }
            // TBRQ gets the same treatment and appears after the second date label at the bottom.
            if (tbsj != "")
            {
                try
                {
                    tbsj = Convert.ToDateTime(tbsj).ToString("yyyy年M月d日");
                }
                catch
                {
                    tbsj = ctrlAddress.GetAttribute("TBRQ");
                }
            }
            else
            {
                tbsj = "    年    月    日";
            }
            
            #endregion
            // Every ShowTextAligned call must sit between this BeginText and the closing EndText.
            // Positions are in points measured from the page's bottom-left corner.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            //一、标题
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投标文件封面", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);
            
            //二、制锥体、公章
            //文本
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);
            //判断项目名称长度(要根据文件格式分开处理)
            string xmmcTemp1 = globalCache.strXMMC;
            int lengthflag = 35;
            // Project names longer than 140 characters drop to 10pt with 55 characters per line;
            // shorter names use 15pt with 35 per line.
            if (xmmcTemp1.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lengthflag = 55;
            }
            int height = 0;
            // thislength is the ceiling of Length / lengthflag. A 150-character name at 55 per
            // line gives 150 / 55 = 2 remainder 40, so 3 lines of 55, 55 and 40 characters. An
            // empty name yields 0 lines and draws nothing.
            int thislength = xmmcTemp1.Length % lengthflag == 0 ? xmmcTemp1.Length / lengthflag : xmmcTemp1.Length / lengthflag + 1;
            // The underline is lengthflag * 2 underscores placed 2 points below each name line; on
            // the last line it is enclosed in parentheses.
            string yeah = "".PadLeft(lengthflag * 2, '_');
            for (int i = 0; i < thislength; i++)
            {
                string haha = "";
                if (i == thislength - 1)
                {
                    haha = xmmcTemp1.Substring(i * lengthflag, xmmcTemp1.Length % lengthflag != 0 ? xmmcTemp1.Length % lengthflag : lengthflag);
                    yeah = "(" + yeah + ")";
                }
                else
                {
                    haha = xmmcTemp1.Substring(i * lengthflag, lengthflag);
                    // Adds 20 for each line except the last; three lines give height 40, and every
                    // later y subtracts it.
                    height += 20;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, haha, pdfGenerate.GetPageSize().Width / 2, 762 - (i * 20), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, yeah, pdfGenerate.GetPageSize().Width / 2, 760 - (i * 20), 0);
            }
            //文本
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投  标  文  件", pdfGenerate.GetPageSize().Width / 2 + 18, 730 - height, 0);
            //文本
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投标单位（盖章）：", pdfGenerate.GetPageSize().Width / 2 + 3, 710 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, tbj, pdfGenerate.GetPageSize().Left + 300, 710 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投标文件公章及编制日期：", pdfGenerate.GetPageSize().Width / 2 + 3, 678 - height, 0);
            // A FirstName that parses as a decimal is written out as an amount; an empty or
            // non-numeric value draws nothing here.
            decimal tbjJe;
            string dxxzsyf = decimal.TryParse(tbj, out tbjJe) ? Alvorio.ZTB.Core.PDFCommon.MoneyChange(tbjJe) : "";
            // A text of 36 characters or fewer wraps 18 per line at 15pt with 14.5pt spacing.
            // Anything longer drops to 10pt with 26 per line and 10pt spacing.
            if (dxxzsyf.Length <= 36)
            {
                WriteMultirow(cb, dxxzsyf, 18, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - height, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, dxxzsyf, 26, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - height, 10f);
            }
            // Restores 15pt in case the branch above switched to 10pt; each block below repeats
            // this reset before drawing its label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //三、绘制投标单位信息盒子
            //文词
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人:", pdfGenerate.GetPageSize().Left + 25, 530 - height, 0);
            string temp = cbrr;
            if (temp.Length <= 130)
            {
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 530 - height, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 530 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //盒子二
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人或其授权代表:", pdfGenerate.GetPageSize().Left + 300, 530 - height, 0);
            // The right column starts at Left + 300; TZRQ fills its upper box, while TZR fills the
            // left box.
            temp = zrr;
            if (temp.Length <= 130)
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 480, 530 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 530 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //盒子三
            cb.ShowTextAligned(Element.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 25, 393 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（邮政编码）：", pdfGenerate.GetPageSize().Left + 25, 373 - height, 0);
            // TZDWDZ fills the left address box, and TZDWMC fills the right one.
            temp = dwdz;
            if (temp.Length <= 130)
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 373 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 373 - height, 10f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 300, 393 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（邮政编码）：", pdfGenerate.GetPageSize().Left + 300, 373 - height, 0);
            temp = cbdw;
            if (temp.Length <= 130)
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 478, 373 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 373 - height, 10f);
            }



            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制人：", pdfGenerate.GetPageSize().Left + 25, 216 - height, 0);
            // CXDH and CXYB fill the two boxes on the row at 216 - height.
            temp = cxdh;
            if (temp.Length <= 130)
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 216 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 216 - height, 10f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "质量控制专员：", pdfGenerate.GetPageSize().Left + 300, 216 - height, 0);
            temp = cxyb;
            if (temp.Length <= 130)
                WriteMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 480, 216 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 216 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // Each date is the reformatted value, the raw attribute text, or the blank template.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制日期：" + cxsj, pdfGenerate.GetPageSize().Left + 25, 98 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "校审日期：" + tbsj, pdfGenerate.GetPageSize().Left + 300, 98 - height, 0);
            // The 10pt captions are placed 11 points under the 530, 373 and 216 rows, beneath
            // their 15pt labels.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮编：", pdfGenerate.GetPageSize().Left + 172, 519 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "电话：", pdfGenerate.GetPageSize().Left + 440, 519 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "传真：", pdfGenerate.GetPageSize().Left + 172, 362 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "传真：", pdfGenerate.GetPageSize().Left + 440, 362 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "模块负责人：", pdfGenerate.GetPageSize().Left + 138, 205 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "校审人：", pdfGenerate.GetPageSize().Left + 410, 205 - height, 0);
            // Ends the text block opened before the title.
            cb.EndText();
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// Draws strTemp in chunks of num characters, each centred on x, with chunk i at (y + 2) +
        /// lineheight * (forecount - i - 1), so the text grows upward and its last chunk is at y +
        /// 2. For example, 40 characters with num 19 and lineheight 10 give chunks of 19, 19 and 2
        /// at y + 22, y + 12 and y + 2. An empty string draws nothing, and a num of zero throws
        /// DivideByZeroException.
        /// </summary>
        public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight) //字符串换行写入
        {
            int forecount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < forecount; i++)
            {
                string _outstr = "";
                if (i == forecount - 1)
                {
                    // The last chunk is the remainder, or a full num when the length divides
                    // evenly, which keeps Substring inside the string.
                    _outstr = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    _outstr = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, _outstr, x, (y + 2) + lineheight * (forecount - i - 1), 0);
            }
        }
        #endregion
    }
}
