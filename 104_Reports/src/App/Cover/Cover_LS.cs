/*
 * Draws a cover page by writing text straight onto the PDF writer's content layer at fixed
 * coordinates, using attributes of the cache's "PROJECT_INFOR" and "project" XML nodes. WriteCover
 * opens a chapter, then stacks the project name, a heading, the signature label blocks and a date
 * down the page, lowering a running vertical position after each block. writeMultirow cuts long
 * strings into fixed-length chunks and stacks them upward from a base line. All drawing sits
 * between one BeginText and EndText pair, and the font size is set again before each group because
 * the text state keeps the last size set.
 */
using System;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace App.Cover
{
    /// <summary>
    /// 封面页生成类
    /// </summary>
    public class Cover_LS
    {
        #region 封面生成
        /// <summary>
        /// 封面生成流水施工组织设计
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string title = string.Empty;
            Chapter coverchapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(coverchapter, true);//向生成PDF章中添加封面传入参数为页，True为生成新的章false为不生成新的章只在当前章后继续添加   
            XmlNode node = globalCache.ReadNode("PROJECT_INFOR");
            // If ReadNode returns null the cast yields null and the GetAttribute call below throws
            // a NullReferenceException.
            XmlElement element = (XmlElement)node;
            // Stores the name on the shared cache object as well as using it for drawing here.
            globalCache.strXMMC = element.GetAttribute("PROJECT_NAME");        //工程名称
            XmlNode nodeaa = globalCache.ReadNode("project");
            XmlElement elementaa = (XmlElement)nodeaa;

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();//文字输出开始
            // PDF y coordinates grow upward from the bottom edge, so 760 is near the top of the
            // page.
            float fheight = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string stringbook = element.GetAttribute("PROJECT_NAME");
            int stringbig = 35;
            // Rounds up the row count, e.g. an 80-character name at 35 per row gives 80/35 = 2
            // with remainder 10, so 3 rows. An empty name gives 0 rows, so nothing is drawn.
            int stringsmall = stringbook.Length % stringbig == 0 ? stringbook.Length / stringbig : stringbook.Length / stringbig + 1;
            // A 70-underscore line drawn 2 points under each text row serves as its underline.
            string strxx = "".PadLeft(stringbig * 2, '_');
            for (int i = 0; i < stringsmall; i++)
            {
                string strss = "";
                if (i == stringsmall - 1)
                {
                    // The final chunk takes the remainder, or a full 35 when the length divides
                    // evenly; for 80 characters it starts at 70 and is 10 long.
                    strss = stringbook.Substring(i * stringbig, (stringbook.Length % stringbig) != 0 ? stringbook.Length % stringbig : stringbig);
                    // Only the last underline is wrapped in 《 》 and followed by 工.
                    strxx = "《" + strxx + "》工";
                }
                else
                {
                    strss = stringbook.Substring(i * stringbig, stringbig);
                }
                // Each row sits 20 points below the previous one, with its text 2 points above its
                // underline.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strss, (pdfGenerate.GetPageSize().Width / 2), fheight + 2 - (i * 20), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, strxx, (pdfGenerate.GetPageSize().Width / 2), fheight - (i * 20), 0);
            }
            int fheightall = 0;
            if (stringsmall > 1)
                fheightall = (stringsmall - 1) * 25;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int fspace = 0;
            // Example: three rows give 760 - 50 - 20 = 690, while one row gives 760 - 0 - 100 =
            // 660.
            if (stringsmall > 2)
                fspace = 20;
            else
                fspace = 100;

            fheight = fheight - fheightall - fspace;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "封面", (pdfGenerate.GetPageSize().Width / 2)-5, fheight, 0);


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            stringbook = element.GetAttribute("PROJECT_NAME");
            int ifont = 14;
            stringbig = 20;
            // Names over 80 characters drop to size 10 with 30 characters per row, so fewer and
            // shorter rows are needed.
            if (stringbook.Length > 80)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                stringbig = 30;
                ifont = 10;
            }
            stringsmall = stringbook.Length % stringbig == 0 ? stringbook.Length / stringbig : stringbook.Length / stringbig + 1;
            // This only affects the height step. An empty name still draws nothing.
            if (stringsmall == 0)
                stringsmall = 1;
            // Moves below the block, e.g. 45 characters at 20 per row give 3 rows, so the position
            // drops 3 * 14 + 20 = 62.
            fheight -= stringsmall * ifont + 20;
            // writeMultirow puts the last chunk at fheight + 2 and earlier chunks above it, so the
            // label drawn next lines up with the bottom row.
            writeMultirow(cb, stringbook, stringbig, 280, fheight, ifont, "left");
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "施   工   单   位：", 210, fheight + 2, 0);

            #region 封面底部数据
            node = globalCache.ReadNode("project");
            element = (XmlElement)node;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            fheight -= 100;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编       制       人：", 42, fheight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 458, fheight, 0);
            stringbook =  element.GetAttribute("PLANNER");
            ifont = 14;
            stringbig = 21;
            // Text over 126 characters is drawn at size 11 with 29 per row and 10-point row
            // spacing.
            if (stringbook.Length > 126)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                stringbig = 29;
                ifont = 10;
            }
            // Centred 5 points right of the page middle. Extra rows rise above the label line.
            writeMultirow(cb, stringbook, stringbig, (pdfGenerate.GetPageSize().Width / 2) + 5, fheight, ifont, "center");
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Each signature block is 95 points lower, with its labels at offsets 40, 20 and 0
            // above the new position.
            fheight = fheight - 95;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "技  术  经  理：", 42, fheight + 40, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "会签荐用章：", 42, fheight + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 42, fheight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 458, fheight, 0);
            stringbook =  element.GetAttribute("MANAGER");
            ifont = 14;
            stringbig = 21;
            if (stringbook.Length > 126)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                stringbig = 29;
                ifont = 10;
            }
            writeMultirow(cb, stringbook, stringbig, (pdfGenerate.GetPageSize().Width / 2) + 5, fheight, ifont, "center");
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            fheight = fheight - 95;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "技  术  负  责  人：", 42, fheight + 40, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "会签荐用章：", 42, fheight + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 42, fheight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 458, fheight, 0);
            // With an empty string writeMultirow computes zero rows, so this block shows its
            // labels only.
            stringbook = "";
            ifont = 14;
            stringbig = 21;
            if (stringbook.Length > 126)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                stringbig = 29;
                ifont = 10;
            }
            writeMultirow(cb, stringbook, stringbig, (pdfGenerate.GetPageSize().Width / 2) + 5, fheight, ifont, "center");
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            fheight = fheight - 95;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "监理单位总监理工程师：", 42, fheight + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 42, fheight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 458, fheight, 0);
            stringbook = "";
            ifont = 14;
            stringbig = 21;
            if (stringbook.Length > 126)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                stringbig = 29;
                ifont = 10;
            }
            writeMultirow(cb, stringbook, stringbig, (pdfGenerate.GetPageSize().Width / 2) + 5, fheight, ifont, "center");
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            fheight = fheight - 95;
            // An empty attribute shows placeholder text instead of a date.
            stringbook = element.GetAttribute("MANAGRE_1316");
            if (stringbook.Length == 0)
            {
                stringbook = "文件提交日期";
            }
            else
            {
                try
                {
                    // Parsed under the current culture and rewritten in year, month and day form.
                    stringbook = Convert.ToDateTime(stringbook).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    // Unparseable text is shown as it stands.
                    stringbook = element.GetAttribute("MANAGRE_1316");
                }
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日          期：", 42, fheight, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, stringbook, pdfGenerate.GetPageSize().Width / 2 + 5, fheight + 2, 0);
            #endregion
            // Closes the text block opened before the first drawing call. Text drawing calls must
            // stay between the two.
            cb.EndText();//文字输出结束
        }
        /// <summary>
        /// 按指定字数输出文字
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lineheight"></param>
        /// <param name="align"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight, string align)
        {
            // Rounds up the chunk count. An empty string yields zero rows, and num must be
            // non-zero or the modulo throws DivideByZeroException.
            int allrow = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < allrow; i++)
            {
                string strss = "";
                if (i == allrow - 1)
                {
                    strss = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strss = strTemp.Substring(i * num, num);
                }
                // Row i is placed at y + 2 + lineheight * (allrow - i - 1), e.g. three rows at
                // spacing 14 from y = 600 land at 630, 616 and 602. Only "left" aligns left, and
                // any other value centres.
                cb.ShowTextAligned(align == "left" ? Element.ALIGN_LEFT : Element.ALIGN_CENTER , strss, x, y + 2 + lineheight * (allrow - i - 1), 0);
            }
        }
        #endregion
    }
}
