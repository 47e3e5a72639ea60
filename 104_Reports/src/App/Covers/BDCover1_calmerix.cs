/*
 * Builds one cover page from values the cache reads from XML nodes: project name, section name,
 * section number and bid-opening time. The project name is wrapped at 35 characters and centred
 * near the top, and each wrapped line after the first moves every later element down 20 points
 * through addheight. The two labelled fields go to writeMultirow, which stacks chunks upward from
 * a baseline. All drawing sits between BeginText and EndText, and the page break follows EndText.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace App.Covers
{
    /// <summary>
    /// Draws one cover page straight onto the writer's direct content, then starts a new page. The
    /// same layout is drawn by BDCover1_zentatec.
    /// </summary>
    public   class BDCover1_calmerix
    {
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);

            XmlNode xn = globalCache.ReadNode("标段信息/项目名称");
            XmlElement xe = (XmlElement)xn;
            // Written back onto the shared cache, so other holders of this GlobalCache see the
            // name read here.
            globalCache.strXMMC = xe.GetAttribute("v1");

            // Stays empty when the node is absent; writeMultirow then draws no lines.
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
            // Ceiling division: 80 characters give 80 % 35 = 10, so 3 lines; 70 give exactly 2; an
            // empty name gives 0 and no title is drawn.
            int line_count = strXMMC.Length % rows == 0 ? strXMMC.Length / rows : strXMMC.Length / rows + 1;
            // 70 underscores drawn 2 points under each title line; the last line gets a full-width
            // underscore added at each end, once.
            strTemp = "".PadLeft(rows * 2, '_');

            for (int i = 0; i < line_count; i++)
            {
                string str = "";
                if (i == line_count - 1)
                {
                    // Remainder, or a full 35 characters when the length divides evenly.
                    str = strXMMC.Substring(i * rows, strXMMC.Length % rows != 0 ? strXMMC.Length % rows : rows);

                    strTemp = "＿" + strTemp + "＿";
                }
                else
                {
                    str = strXMMC.Substring(i * rows, rows);
                    // Only non-final lines add height, so addheight is 20 × (line_count − 1): a
                    // 3-line title shifts the rest down 40 points.
                    addheight += 20;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "有限公司审", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - addheight, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "标段名称：", 50, pdfGenerate.GetPageSize().Height - 470 - addheight, 0);

            // Over 150 characters: 10-point type, 35 per line, 10-point spacing; otherwise the
            // 16-point font above, 22 per line, 15-point spacing.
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
            // A value DateTime.TryParse rejects under the current culture is printed as read; a
            // parsed one is reformatted to year, month and day.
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
            cb.EndText();
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();

        }
        /// <param name="num">每行字符数</param>
        /// <param name="lineheight">行距</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // 50 characters at num 22 give 3 lines of 22, 22 and 6.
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

                // The last chunk lands at y + 2, level with the label, and earlier ones stack
                // above it: 3 lines at lineheight 15 sit at y + 32, y + 17 and y + 2.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, x, y + 2 + lineheight * (line_count1 - i - 1), 0);
            }
        }
    }
}
