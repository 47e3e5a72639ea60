/*
 * Draws a fixed-layout cover page straight onto the PDF writer's direct content, placing every
 * label and value at absolute x and y coordinates. WriteCover reads the 项目信息 and 标段(包)信息 nodes and
 * stores the project name and 标段(包)名称 in globalCache.strXMMC and strTBDW, which other cover
 * writers read. It then steps yArticle down the page block by block. Long values go through
 * writeMultirow, which cuts a string into fixed-length pieces and stacks them upward from a
 * baseline.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.ZTB.Core.DAL;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace TB
{
    public class tCover_FY_10
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String strSJSJSPJD = String.Empty;
            Chapter chap = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap, true);
            XmlNode node = globalCache.ReadNode("项目信息");
            XmlElement xe = (XmlElement)node;
            globalCache.strXMMC = xe.GetAttribute("项目名称");

            // When 标段(包)信息 is missing, node is null and the local field strings keep their empty
            // defaults.
            node = globalCache.ReadNode("标段(包)信息");
            xe = (XmlElement)node;
            String strJec = "";
            String strBdmc = "";
            String strLxr = "";
            String strPZRQ = "";

            if (node != null)
            {
                xe = (XmlElement)node;
                globalCache.strTBDW = xe.GetAttribute("标段(包)名称");
                strJec = xe.GetAttribute("记帐号");
                strBdmc = xe.GetAttribute("联       系       人");
                strLxr = xe.GetAttribute("收  标  单  位");
                strSJSJSPJD = xe.GetAttribute("报名费（￥）");
                strPZRQ = xe.GetAttribute("限下载投标文件日期");
                // The value is redrawn in the yyyy年M月d日 pattern only when Convert.ToDateTime
                // accepts it; otherwise the catch restores the raw attribute text.
                if (strLxr != "")
                {
                    try
                    {
                        strLxr = Convert.ToDateTime(strLxr).ToString("yyyy年M月d日");
                    }
                    catch
                    {
                        strLxr = xe.GetAttribute("收  标  单  位");
                    }
                }
            }

            

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must sit between BeginText and the EndText near the
            // end of the method, as iText requires for text written on direct content.
            cb.BeginText();
            // Coordinates are PDF points measured from the bottom-left corner, so subtracting
            // moves down the page: the field blocks below land at 690, 580, 540, 500, 380, 260,
            // 140 and 90.
            float yArticle = 800;
            //封面开始
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程招标计划登记表", pdfGenerate.GetPageSize().Width / 2 - 50, yArticle, 0);
            yArticle = yArticle - 110;
            int lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "设计单位：", 50, yArticle, 0);
            string strtemp = strPZRQ;
            int num = 25;
            // A value over 150 characters switches to 10-point text, 40 or 37 characters per line
            // and 15-point spacing; shorter values stay at 16 points with 25 characters per line.
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 40;
                lineheight = 15;
            }
            writeMultirow(cb, strtemp, num, 145, yArticle, lineheight);

            yArticle = yArticle - 110;
            lineheight = 14;
            strtemp = globalCache.strXMMC;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", 20, yArticle, 0);
            num = 25;
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 37;
                lineheight = 15;
            }
            writeMultirow(cb, strtemp, num, 145, yArticle, lineheight);

            yArticle = yArticle - 40;
            lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程规模：", 20, yArticle, 0);
            // The 工程规模 value is drawn on one unwrapped line, 2 points above the label baseline,
            // which matches the offset writeMultirow uses.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strSJSJSPJD, 145, yArticle + 2, 0);

            yArticle = yArticle - 40;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "概算投资：", 20, yArticle,0);
            // An empty or null amount is replaced by "0" before conversion, so the converter never
            // receives an empty string.
            strtemp = PDFCommon.MoneyChange(
                PDFCommon.ToDecimal(string.IsNullOrEmpty(strSJSJSPJD) ? "0" : strSJSJSPJD,0));
            writeMultirow(cb, strtemp,25,145,yArticle,lineheight);

            yArticle = yArticle - 120;
            lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位：", 50, yArticle,0);
            strtemp = globalCache.strTBDW;
            num = 25;
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 37;
                lineheight = 15;
            }
            writeMultirow(cb, strtemp, num, 145, yArticle, lineheight);

            yArticle = yArticle - 120;
            lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联   系   人：", 50, yArticle+20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "收  标  单  位：", 50, yArticle, 0);
            strtemp = strJec;
            num = 25;
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 37;
                lineheight = 15;
            }
            writeMultirow(cb, strtemp, num, 145, yArticle, lineheight);

            yArticle = yArticle - 120;
            lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "记   帐   号：", 50, yArticle, 0);
            strtemp = strBdmc;
            num = 25;
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 37;
                lineheight = 15;
            }
            writeMultirow(cb, strtemp, num, 145, yArticle, lineheight);

            yArticle = yArticle - 50;
            lineheight = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string sjdw ="限下载投标文件日期："+strLxr;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sjdw, 50, yArticle, 0);
            yArticle = yArticle - 20;
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            // The signature lines use the fixed heights 368, 248 and 128, whatever the field
            // blocks above ended at, and are drawn in the 10-point font set just before.
            yArticle = 368.0f;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发包人  或  建设管理单位（公章）", pdfGenerate.GetPageSize().Width / 2 - 20, yArticle, 0);
            yArticle = yArticle - 120;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "市建设工程招标管理办公室（公章）", pdfGenerate.GetPageSize().Width / 2 - 20, yArticle, 0);

            yArticle = yArticle - 120;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "负 责 人：   年   月   日", pdfGenerate.GetPageSize().Width / 2 - 20, yArticle, 0);

            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        #region 分行输出

        /// <summary>
        /// Splits strTemp into ceil(length / num) pieces and draws the first piece highest, with
        /// the last piece at y + 2. Example: 60 characters with num 25 and lineheight 14 give
        /// pieces of 25, 25 and 10 at y + 30, y + 16 and y + 2. An empty string draws nothing, and
        /// num must be above zero because it is used as a divisor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int mnumber = strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1;
            for (int i = 0; i < mnumber; i++)
            {
                string continuetxt = "";
                if (i == mnumber - 1)//最后的数据
                {
                    // When the length divides evenly the remainder is 0, so the last piece takes a
                    // full num characters instead.
                    continuetxt = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    continuetxt = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, continuetxt, x, y + 2 + lineheight * (mnumber - i - 1), 0);
            }
        }
        #endregion
    }
}
