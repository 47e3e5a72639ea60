/*
 * Paints a cover page at fixed coordinates from the cache's XML values. The project name is split
 * into centred 35-character lines with an underline under each, and addheight grows by 20 for
 * every line but the last so the section name, section number and date below stay clear of it.
 * Field values are placed by writeMultirow, which fills lines from the bottom up. Text drawing is
 * enclosed by BeginText and EndText before the new page is started.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace App.Covers
{
    /// <summary>
    /// Draws the same cover layout as BDCover1_calmerix, with the same coordinates and steps.
    /// </summary>
    public   class BDCover1_zentatec
    {
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);

            XmlNode xn = globalCache.ReadNode("标段信息/项目名称");
            XmlElement xe = (XmlElement)xn;
            // Stored on the cache itself, so the value outlives this call for any code sharing the
            // cache.
            globalCache.strXMMC = xe.GetAttribute("v1");

            // Empty by default; a missing node leaves it empty and nothing is drawn beside its
            // label.
            string sbdmc = "";
            xn = globalCache.ReadNode("标段信息/标段名称");
            if (xn != null)
            {
                xe = (XmlElement)xn;
                sbdmc = xe.GetAttribute("v1");
            }

            string sbdbh = "";
            xn = globalCache.ReadNode("工程标段编号");
            if (xn != null)
            {
                xe = (XmlElement)xn;
                sbdbh = xe.GetAttribute("v1");
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string strXMMC = globalCache.strXMMC;
            int rows = 35;//每行最大字符数
            int addheight = 0;
            // Rounds up: 36 characters give 36 / 35 + 1 = 2 lines, 35 give 1, 0 give none.
            int line_count = strXMMC.Length % rows == 0 ? strXMMC.Length / rows : strXMMC.Length / rows + 1;
            // Underline of 70 underscores 2 points below the text; on the final iteration it is
            // wrapped in two full-width underscores.
            strTemp = "".PadLeft(rows * 2, '_');

            for (int i = 0; i < line_count; i++)
            {
                string str = "";
                if (i == line_count - 1)
                {
                    // Final chunk is the remainder, or 35 when the length is an exact multiple.
                    str = strXMMC.Substring(i * rows, strXMMC.Length % rows != 0 ? strXMMC.Length % rows : rows);

                    strTemp = "＿" + strTemp + "＿";
                }
                else
                {
                    str = strXMMC.Substring(i * rows, rows);
                    // For a 2-line title addheight ends at 20, so each later element drops 20
                    // points.
                    addheight += 20;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "有限公司审", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - addheight, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "标段名称：", 50, pdfGenerate.GetPageSize().Height - 470 - addheight, 0);

            // More than 150 characters switches to 10-point text, 35 per line and 10-point
            // spacing; shorter text stays at 16 points with 22 per line and 15-point spacing.
            if (sbdmc.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体字号
                writeMultirow(cb, sbdmc, 35, 180, pdfGenerate.GetPageSize().Height - 470 - addheight, 10);
            }
            else
            {
                writeMultirow(cb, sbdmc, 22, 180, pdfGenerate.GetPageSize().Height - 470 - addheight, 15);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "标段编号：", 50, pdfGenerate.GetPageSize().Height - 590 - addheight, 0);
            if (sbdbh.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体字号
                writeMultirow(cb, sbdbh, 35, 180, pdfGenerate.GetPageSize().Height - 590 - addheight, 10);
            }
            else
            {
                writeMultirow(cb, sbdbh, 22, 180, pdfGenerate.GetPageSize().Height - 590 - addheight, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            xn = globalCache.ReadNode("开标时间");
            xe = (XmlElement)xn;
            string strTBRQ = xe.GetAttribute("v1");
            // An empty value is drawn as is; a non-empty one is reformatted only when it parses as
            // a date, otherwise printed unchanged.
            if (strTBRQ != "")
            {
                DateTime dt;
                dt = new DateTime();
                if (DateTime.TryParse(strTBRQ, out dt))
                {
                    strTBRQ = dt.ToString("yyyy年MM月dd日");
                }
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, strTBRQ, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 650 - addheight, 0);

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - addheight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - addheight, 0);
            // Closes the text block so the page break below happens outside it.
            cb.EndText();
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();

        }
        /// <param name="num">每行字符数</param>
        /// <param name="lineheight">行距</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Ceiling division: 44 characters at num 22 give 2 full lines.
            int line_count1 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < line_count1; i++)
            {
                string str = "";

                if (i == line_count1 - 1)
                {
                    str = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }

                // Counts from the bottom: the final chunk sits at y + 2 and line i is raised by
                // lineheight × (line_count1 − i − 1), so with 2 lines at 10 points they fall at y
                // + 12 and y + 2.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, x, y + 2 + lineheight * (line_count1 - i - 1), 0);
            }
        }
    }
}
