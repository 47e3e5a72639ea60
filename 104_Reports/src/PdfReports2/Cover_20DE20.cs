/*
 * Renders a cover page by drawing text at absolute positions on the PDF's direct content.
 * WriteCover opens a chapter, takes the project name from forzbgg/base_info into
 * globalCache.strXMMC, and reads three attributes from forzbgg/qbwj. A missing forzbgg/qbwj node
 * leaves those three values empty. The title is wrapped into 35-character underlined rows, and
 * each extra row pushes every later item down 15 points. WriteMultirow stacks a field's chunks
 * upward from a baseline inside the caller's BeginText/EndText block, using the caller's current
 * font.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    /// <summary>
    /// 2015新标封面
    /// </summary>
    public  class Cover_20DE20
    {
        #region 封面
        /// <summary>
        /// 封面写cache
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            
            //写封面
            string strTemp = String.Empty;

            Chapter chapterFengmian = pdfGenerate.CreateChapter("第一章");
            pdfGenerate.AddInChapter(chapterFengmian, true);

           // Only the second node is null-checked; this one must exist as an element, or the
           // GetAttribute call below throws.
           XmlNode xn =  globalCache.ReadNode("forzbgg/base_info");
           XmlElement xe = (XmlElement)xn;
            //工程
           globalCache.strXMMC = xe.GetAttribute("xmmc");

            //项目
            xn = globalCache.ReadNode("forzbgg/qbwj");
            xe = (XmlElement)xn;
            String fbrq = string.Empty;
            String fwh = string.Empty;
            String fzbrq = string.Empty;
            // With no forzbgg/qbwj node all three fields stay empty, so WriteMultirow draws
            // nothing and the date slot prints an empty string.
            if (xe != null)
            {
                fbrq = xe.GetAttribute("fbrq"); //发布日期
                fwh = xe.GetAttribute("fwh"); //文号
                fzbrq = xe.GetAttribute("fzbrq"); //截止日期
            }
            
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            BaseFont baseFong = pdfGenerate.SetBaseFont();


            float fSizeTitle1 =16f;
            float fSizeTitle=15f;

            cb.SetFontAndSize(baseFong, fSizeTitle1);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "第一章", pdfGenerate.GetPageSize().Width/2 + 18, 800, 0);
            //----------【标题】工程名字---------
           
            
            cb.SetFontAndSize(baseFong, fSizeTitle);

            // The title is wrapped from this local copy of the cached name; an empty name yields
            // zero rows and lines stays 0.
            String strbuff = globalCache.strXMMC;

              //*************每行文字比较多的话换行输出文字*********************
            int perLine = 35;
            int lines = 0;
            int zlength;

            // Ceiling division: 70 characters give exactly 2 rows of 35, while 71 give 3 rows, the
            // last holding 1 character.
            zlength = (strbuff.Length % perLine == 0 ? strbuff.Length / perLine : (strbuff.Length / perLine) + 1); //文字段还有多少行
            string strBottomline20 = "".PadLeft(perLine * 2, '_');

            for (int yj = 0; yj < zlength; yj++)
            {
                string temp2 = "";
                if (yj == zlength - 1)
                {
                    temp2 = strbuff.Substring(yj * perLine, (strbuff.Length % perLine != 0 ? (strbuff.Length % perLine) : perLine));
                    strBottomline20 = "" + strBottomline20 + "";
                }
                else
                {                    
                    temp2 = strbuff.Substring(yj * perLine, perLine);
                    // Only rows before the last add 15, so a 3-row title gives lines = 30 even
                    // though rows step down 20 points each.
                    lines += 15;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp2, pdfGenerate.GetPageSize().Width / 2, 762 - yj * 20, 0); //-----建设项目名字居中输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBottomline20, pdfGenerate.GetPageSize().Width / 2, 760 - yj * 20, 0);//--------标题下划线
            }


            //**************输出文字，预控价 标底价 定标价
            cb.SetFontAndSize(baseFong, 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "", pdfGenerate.GetPageSize().Width/2 + 18, 630 - lines, 0);
           
            cb.SetFontAndSize(baseFong, fSizeTitle);

            //编

            strTemp = fbrq;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编     号：", 50, pdfGenerate.GetPageSize().Height - 400 - lines, 0);
            // The value wraps at 26 characters per row, 15 points apart, with its bottom row 4
            // points above the label baseline once WriteMultirow adds its 2.
            WriteMultirow(cb, strTemp, 26, 140, pdfGenerate.GetPageSize().Height - 398 - lines, 15);
            
            //招标人
            
            strTemp = fwh;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人：", 50, pdfGenerate.GetPageSize().Height - 600 - lines, 0);
            WriteMultirow(cb, strTemp, 26, 140, pdfGenerate.GetPageSize().Height - 598 - lines, 15);

            //日期 拼接fdate时间格式
            if (fzbrq != "")
            {
                // A non-empty value is parsed with Convert.ToDateTime under the current culture
                // and rewritten as year年month月day日.
                try
                {
                    fzbrq = Convert.ToDateTime(fzbrq).ToString("yyyy年M月d日");
                }
                catch
                {
                    // Reached only when fzbrq was non-empty, which means xe was non-null, so
                    // re-reading the attribute prints the raw text.
                    fzbrq = xe.GetAttribute("fzbrq");
                }

            }
            else
            {
                fzbrq = "";
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, fzbrq, 50, pdfGenerate.GetPageSize().Height - 710 - lines, 0);

            cb.SetFontAndSize(baseFong, 10f);
            // 10-point captions centred 20 points below each field label, at the same x as the
            // heading.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标代理机构：", pdfGenerate.GetPageSize().Width/2 + 18, pdfGenerate.GetPageSize().Height - 420 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标代理机构：", pdfGenerate.GetPageSize().Width/2 + 18, pdfGenerate.GetPageSize().Height - 620 - lines, 0);

            cb.EndText();
        }


        /// <summary>
        /// 写多行文字 默认单元格位置自左下到右上
        /// </summary>
        /// <param name="cb">PdfContentByte</param>
        /// <param name="strTemp">需要写的文本</param>
        /// <param name="x">自定义起始位置X</param>
        /// <param name="y">自定义起始位置Y</param>
        /// <param name="num">每行写入字符数</param>
        /// <param name="lineheight">行高</param>
        public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            //文字 下标分多行输出
            int lines = (strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1); //文字段还有多少行
            // 52 characters with num 26 give exactly 2 full rows; 53 give 3, the last holding 1;
            // num 0 throws DivideByZeroException.
            for (int yj = 0; yj < lines; yj++)
            {
                string temp2 = "";
                //分行输出
                if (yj == lines - 1)
                {
                    // The last row takes the remainder, or a full num when the length divides
                    // evenly, keeping Substring within bounds.
                    temp2 = strTemp.Substring(yj * num, (strTemp.Length % num != 0 ? (strTemp.Length % num) : num));
                }
                else
                {
                    temp2 = strTemp.Substring(yj * num, num);
                }

                // Rows go bottom-up: row yj sits at y + 2 + lineheight × (lines − yj − 1), so the
                // first chunk is highest and the last sits 2 above y.
                cb.ShowTextAligned(Element.ALIGN_LEFT, temp2, x, y + 2 + lineheight * (lines - yj - 1), 0); //--文字
            }
        }
        #endregion
    }
}
