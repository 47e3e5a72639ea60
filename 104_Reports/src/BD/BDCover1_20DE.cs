/*
 * Draws a fixed-layout bid-document cover page straight onto the PDF writer's direct content,
 * using absolute coordinates. WriteCover reads the project name and the bidder attributes from
 * nodes held in globalCache, stores the project name back into globalCache.strXMMC, and turns two
 * dates into a year/month/day form. It then draws the title, the wrapped and underlined project
 * name, the labels and the field values, all inside one BeginText/EndText pair. The number of
 * extra project-name lines becomes a vertical offset that is subtracted from every later y
 * coordinate, so the page body moves down as the name grows. writeMultirow wraps each field value
 * into fixed-size character chunks stacked upward from a baseline, using whatever font size was
 * set just before it.
 */
using Alvorio.PingBiao.QingBiao;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;
using System.Data.SqlClient;
using System.Windows.Forms;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
namespace BD
{
    public class BDCover1_20DE
    {
        #region 流程的启动
        /// <summary>
        /// Expects globalCache to hold TBProject and TBItem nodes that are XML elements. A null
        /// node makes the cast yield null, and the next GetAttribute call then throws
        /// NullReferenceException; a node that is not an element makes the cast throw
        /// InvalidCastException. Missing attributes come back from GetAttribute as empty strings.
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
            node = globalCache.ReadNode("TBProject");
            ctrlAddress = (XmlElement)node;
            // The project name is stored in globalCache.strXMMC and read back below as the text to
            // wrap.
            globalCache.strXMMC = ctrlAddress.GetAttribute("Name");
            //*********************************选择投标单位******************************
            node = globalCache.ReadNode("TBItem");
            ctrlAddress = (XmlElement)node;
            danwei = ctrlAddress.GetAttribute("FirstName");
            string cobytff = ctrlAddress.GetAttribute("TZR");
            string cbrr = ctrlAddress.GetAttribute("TZRQ");
            string cbdw = ctrlAddress.GetAttribute("TZDWDZ");
            string cbdwdz = ctrlAddress.GetAttribute("TZDWMC");
            string cxsj = ctrlAddress.GetAttribute("CXRQ");
            // A non-empty CXRQ is parsed with Convert.ToDateTime under the current culture and
            // reformatted without leading zeros, so 2021-03-05 becomes 2021年3月5日; if parsing
            // throws, the raw attribute text is printed as it is.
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
            // TBRQ follows the same rule and is printed after the second date label at the bottom
            // of the page.
            string tbsj = ctrlAddress.GetAttribute("TBRQ");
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
            string cxdh = ctrlAddress.GetAttribute("CXDH");
            string cxyb = ctrlAddress.GetAttribute("CXYB");
            #endregion
            // Every ShowTextAligned below must fall between this BeginText and the EndText at the
            // end. Coordinates are in points from the bottom-left corner of the page.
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
            // Names over 140 characters switch to 10pt with 55 characters per line, so they take
            // fewer lines; otherwise 35 characters per line are drawn at 15pt.
            if (xmmcTemp1.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lengthflag = 55;
            }
            int height = 0;
            // thislength is the ceiling of Length / lengthflag. An 80-character name gives 80 / 35
            // = 2 remainder 10, so 3 lines of 35, 35 and 10 characters. An empty name gives 0
            // lines, so nothing is drawn and height stays 0.
            int thislength = xmmcTemp1.Length % lengthflag == 0 ? xmmcTemp1.Length / lengthflag : xmmcTemp1.Length / lengthflag + 1;
            // yeah is a run of lengthflag * 2 underscores drawn 2 points under each name line; the
            // copy under the last line is wrapped in parentheses.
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
                    // height grows by 20 for every line except the last, so the 80-character
                    // example yields 40. Each later y subtracts height, which pushes the rest of
                    // the page down by the extra name lines.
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
            cb.ShowTextAligned(Element.ALIGN_LEFT, danwei, pdfGenerate.GetPageSize().Left + 300, 710 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "投标文件公章及编制日期：", pdfGenerate.GetPageSize().Width / 2 + 3, 678 - height, 0);
            // A FirstName that parses as a decimal is written out as an amount; an empty or
            // non-numeric value draws nothing here.
            decimal danweiJe;
            string dxxzsyf = decimal.TryParse(danwei, out danweiJe) ? Alvorio.ZTB.Core.PDFCommon.MoneyChange(danweiJe) : "";
            // Up to 36 characters are wrapped 18 per line at the 15pt already set, with 14.5pt
            // spacing. Longer text drops to 10pt, 26 characters per line and 10pt spacing.
            if (dxxzsyf.Length <= 36)
            {
                writeMultirow(cb, dxxzsyf, 18, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - height, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, dxxzsyf, 26, pdfGenerate.GetPageSize().Width / 2 + 70, 678 - height, 10f);
            }
            // Resets to 15pt because the branch above may have left 10pt in effect; the same reset
            // comes before each labelled block below.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //三、绘制投标单位信息盒子
            //文词
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人:", pdfGenerate.GetPageSize().Left + 25, 530 - height, 0);
            // Each field below keeps one rule: up to 130 characters wrap 13 per line at 15pt with
            // 14.5pt spacing, and longer values switch to 10pt with 19 per line and 10pt spacing.
            // Because writeMultirow stacks lines upward, the last line sits 2 points above the
            // label's baseline and the earlier lines rise above it.
            string temp = cobytff;
            if (temp.Length <= 130)
            {
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 530 - height, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 530 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //盒子二
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人或其授权代表:", pdfGenerate.GetPageSize().Left + 300, 530 - height, 0);
            // TZR fills the bidder box on the left and TZRQ fills the box in the right column,
            // which starts at Left + 300.
            temp = cbrr;
            if (temp.Length <= 130)
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 480, 530 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 530 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //盒子三
            cb.ShowTextAligned(Element.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 25, 393 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（邮政编码）：", pdfGenerate.GetPageSize().Left + 25, 373 - height, 0);
            // TZDWDZ fills the left address box and TZDWMC fills the right one.
            temp = cbdw;
            if (temp.Length <= 130)
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 373 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 373 - height, 10f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 300, 393 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（邮政编码）：", pdfGenerate.GetPageSize().Left + 300, 373 - height, 0);
            temp = cbdwdz;
            if (temp.Length <= 130)
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 478, 373 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 373 - height, 10f);
            }



            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制人：", pdfGenerate.GetPageSize().Left + 25, 216 - height, 0);
            // CXDH and CXYB fill the two boxes on the row at 216 - height.
            temp = cxdh;
            if (temp.Length <= 130)
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 203, 216 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 203, 216 - height, 10f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "质量控制专员：", pdfGenerate.GetPageSize().Left + 300, 216 - height, 0);
            temp = cxyb;
            if (temp.Length <= 130)
                writeMultirow(cb, temp, 13, pdfGenerate.GetPageSize().Left + 480, 216 - height, 14.5f);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, temp, 19, pdfGenerate.GetPageSize().Left + 480, 216 - height, 10f);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The date strings are either the reformatted dates, the raw attribute text, or the
            // blank template.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制日期：" + cxsj, pdfGenerate.GetPageSize().Left + 25, 98 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "校审日期：" + tbsj, pdfGenerate.GetPageSize().Left + 300, 98 - height, 0);
            // The small captions are drawn at 10pt, 11 points below the 530, 373 and 216 rows, so
            // each one sits under its matching 15pt label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮编：", pdfGenerate.GetPageSize().Left + 172, 519 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "电话：", pdfGenerate.GetPageSize().Left + 440, 519 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "传真：", pdfGenerate.GetPageSize().Left + 172, 362 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "传真：", pdfGenerate.GetPageSize().Left + 440, 362 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "模块负责人：", pdfGenerate.GetPageSize().Left + 138, 205 - height, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "校审人：", pdfGenerate.GetPageSize().Left + 410, 205 - height, 0);
            // Closes the text block; nothing is drawn after it.
            cb.EndText();
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// Splits strTemp into chunks of num characters and draws each chunk centred on x, stacking
        /// them upward: chunk i goes at (y + 2) + lineheight * (forecount - i - 1), so the last
        /// chunk is at y + 2. For example, 30 characters with num 13 and lineheight 14.5 give
        /// chunks of 13, 13 and 4 at y + 31, y + 16.5 and y + 2. An empty string draws nothing, and
        /// a num of zero throws DivideByZeroException.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight) //字符串换行写入
        {
            int forecount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < forecount; i++)
            {
                string _outstr = "";
                if (i == forecount - 1)
                {
                    // The last chunk takes the remainder, or a full num when Length divides
                    // evenly, so Substring never reads past the end.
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
