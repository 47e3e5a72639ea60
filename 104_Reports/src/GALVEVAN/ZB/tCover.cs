/*
 * Draws the report's cover page by writing text at fixed coordinates on the PDF's direct content,
 * after opening a chapter named 封面. Values come from attributes of the /JingJiBiao root: the
 * project name heads the page and the Xmqzzh value follows in parentheses. Below them come
 * labelled lines for 编制, 复核, 编制单位 and 编制日期, with values drawn on the label baselines. The layout
 * steps downward from y = 760, and writeMultirow and writeMultirowCenter split long values into
 * fixed-length lines stacked upward from a given baseline. The root's Tbr and Xmmc values are also
 * stored on globalCache.
 */
using System.Data.SQLite;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace GALVEVAN.ZB
{
    public class tCover
    {
        /// <summary>
        /// Every drawing call sits between one BeginText and EndText pair on the writer's direct
        /// content, as PDF text-showing operators require.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string sTemp = string.Empty;

            Chapter chap = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap, true);

            //获取封面的东西
            XmlNode root = globalCache.ReadNode("/JingJiBiao");
            // The cast needs /JingJiBiao to resolve to an element.
            XmlElement ele = (XmlElement)root;
            globalCache.strTBDW = ele.GetAttribute("Tbr");
            globalCache.strXMMC = ele.GetAttribute("Xmmc");

            //求封面中几个打印高度
            PdfContentByte cb;
            cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            //在直接内容中开始书写文本
            float topHeight = 760;
            // topHeight is a y coordinate measured up from the bottom of the page, so each step
            // down the cover subtracts from it.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            sTemp = ele.GetAttribute("Xmmc") + "公路清单";
            int perlength = 35;

            // 设置每个符号打印内容
            int totallength = (sTemp.Length % perlength == 0) ? (sTemp.Length / perlength) : (sTemp.Length / perlength + 1);//换行
            string sAnli = "".PadLeft(perlength * 2, '_');
            string str = "";
            for (int i = 0; i < totallength; i++)
            {
                str = "";
                if (i == totallength - 1)//末行
                {
                    str = sTemp.Substring(i * perlength, sTemp.Length % perlength != 0 ? sTemp.Length % perlength : perlength);
                }
                else
                {
                    str = sTemp.Substring(i * perlength, perlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, topHeight + 2 - i * 20, 0);
            }

            // The gap below the title shrinks as it grows longer: two lines give 760 - 20 - 100 =
            // 640 and three give 760 - 40 - 50 = 670, before the further 60 below.
            int pianYiZong = 0;
            if (totallength > 1)
                pianYiZong = (totallength - 1) * 20;

            int temphi = 0;
            if (totallength <= 2)
            {
                temphi = 100;
            }
            else
            {
                temphi = 50;
            }

            topHeight = topHeight - pianYiZong - temphi;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            sTemp = "(" + ele.GetAttribute("Xmqzzh") + ")";
            topHeight -= 60;

            if (sTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

                writeMultirowCenter(cb, sTemp, 40, pdfGenerate.GetPageSize().Width / 2, topHeight, 14);
            }
            else
            {
                writeMultirowCenter(cb, sTemp, 35, pdfGenerate.GetPageSize().Width / 2, topHeight, 16);
            }

            topHeight -= 30;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "第  册   共  册", pdfGenerate.GetPageSize().Width / 2, topHeight, 0);
            topHeight -= 140;

            //编制:
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Labels start at x 70. The 编制 and 复核 values start at 130 and the 编制单位 and 编制日期 values
            // at 150, on the label baseline, with 80 units between blocks.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制: ______________________________________________________________", 70, topHeight, 0);
            sTemp = ele.GetAttribute("Bzr");
            if (sTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, sTemp, 40, 130, topHeight, 10);
            }
            else
            {
                writeMultirow(cb, sTemp, 29, 130, topHeight, 14);
            }
            topHeight -= 80;
            //复核
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核: ______________________________________________________________", 70, topHeight, 0);

            sTemp = ele.GetAttribute("Fhr");
            if (sTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, sTemp, 40, 130, topHeight, 10);
            }
            else
            {
                writeMultirow(cb, sTemp, 29, 130, topHeight, 14);
            }

            topHeight -= 80;

            //编制单位:
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位: __________________________________________________________", 70, topHeight, 0);

            // With an empty string writeMultirow draws no line, so 编制单位 shows only its
            // underscores.
            sTemp = "";
            if (sTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, sTemp, 40, 150, topHeight, 10);
            }
            else
            {
                writeMultirow(cb, sTemp, 29, 150, topHeight, 14);
            }

            topHeight -= 80;
            //编制日期
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制日期: __________________________________________________________", 70, topHeight, 0);
            sTemp = ele.GetAttribute("Bzrq");
            if (sTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, sTemp, 40, 150, topHeight, 10);
            }
            else
            {
                writeMultirow(cb, sTemp, 29, 150, topHeight, 14);
            }

            //在直接内容中结束文本书写
            cb.EndText();
        }

        /// <summary>
        /// 书写多行
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Splits strTemp into num-character lines, the last holding the remainder, and draws
            // them left-aligned from x. Line i goes at y + 2 + lineheight × (count − i − 1), so
            // the last line sits on the baseline and earlier lines rise above it. With lineheight
            // 14, 70 characters at num 29 give lines at y + 30, y + 16 and y + 2. An empty string
            // draws nothing, and num must not be 0.
            int totallength = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);//换行
            string str = "";
            for (int i = 0; i < totallength; i++)
            {
                str = "";
                if (i == totallength - 1)//末行
                {
                    str = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                //lineheight   这个是行间距
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, x, y + 2 + lineheight * (totallength - i - 1), 0);
            }
        }

        /// <summary>
        /// Same line split and upward stacking as writeMultirow, but each line is centred on x.
        /// </summary>
        public static void writeMultirowCenter(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int totallength = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);//换行
            string str = "";
            for (int i = 0; i < totallength; i++)
            {
                str = "";
                if (i == totallength - 1)//末行
                {
                    str = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                //lineheight   这个是行间距
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, x, y + 2 + lineheight * (totallength - i - 1), 0);
            }
        }

    }

   
}
