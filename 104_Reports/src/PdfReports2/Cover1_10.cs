/*
 * Draws the report cover page directly on the PDF content stream. It reads the project name, and
 * the start time, end time and responsible person, from cached XML rows. It then writes the title
 * wrapped at 35 characters per line, the heading, the two time lines and the name at fixed
 * coordinates. Every position below the title is lowered by y_space, which is 20 points for each
 * title line beyond the first, so a long title pushes the rest of the page down.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html;
using ElvaLio;

namespace PdfReports2
{
    public  class Cover1_10
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("不显示标题");
           
            pdfGenerate.AddInChapter(chapter,true);

            // The first lookup is cast and read without a null check, so a missing row ends in a
            // NullReferenceException. The second lookup below is guarded and leaves the three
            // fields empty.
            XmlNode node = globalCache.ReadNode("row");
            XmlElement eleB1100 = (XmlElement)node;


            //标题
            globalCache.strXMMC = eleB1100.GetAttribute("CODENAME");

            node = globalCache.ReadNode("row");
            string starttime = "";
            string endtime = "";
            string fzr = string.Empty;
            if (node != null)
            {
                XmlElement eleB1103 = (XmlElement)node;


                starttime = eleB1103.GetAttribute("BCJZFZKSSJ");
                endtime = eleB1103.GetAttribute("BCJZFZJSSJ");
                fzr = eleB1103.GetAttribute("JZFZRNAME");
            }
            // Only a non-empty value that parses as a date is reformatted; other text is kept as
            // stored.
            DateTime dtStart;
            if (starttime != "" && DateTime.TryParse(starttime, out dtStart))
            {
                starttime = dtStart.ToString("yyyy年MM月dd日");
            }

            // All text calls between BeginText and EndText use PDF coordinates measured from the
            // bottom-left corner of the page, so larger y values sit higher up.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            //标题
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string tmptitle = globalCache.strXMMC;
            int y_space = 0;
            // titlerow is the title length divided by 35, rounded up. An 80-character title gives
            // 3 rows of 35, 35 and 10 characters at baselines 762, 742 and 722, with y_space 40.
            // An empty title draws nothing.
            int titlerow = (tmptitle.Length % 35 == 0 ? tmptitle.Length / 35 : tmptitle.Length / 35 + 1);
            string titlestr = "".PadLeft(35 * 2, '_');
            for (int k = 0; k < titlerow; k++)
            {
                string tmpshow = "";
                if (k == titlerow - 1)
                {
                    tmpshow = tmptitle.Substring(k * 35, (tmptitle.Length % 35 != 0 ? tmptitle.Length % 35 : 35));
                    // The 70-underscore line under the last row is wrapped in braces. This branch
                    // runs only once, so the braces are added only once.
                    titlestr = "{" + titlestr + "}";
                }
                else
                {
                    tmpshow = tmptitle.Substring(k * 35, 35);
                    y_space += 20;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpshow, pdfGenerate.GetPageSize().Width / 2, 762 - (k * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, titlestr, pdfGenerate.GetPageSize().Width / 2, 760 - (k * 20), 0);
            }



            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "评标报告", pdfGenerate.GetPageSize().Width / 2+18, 580-y_space, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开评标开始时间：", 50, pdfGenerate.GetPageSize().Height - 470-y_space, 0);
            if (starttime.Length <= 150)
                writeMultirow(cb, starttime, 22, 180, pdfGenerate.GetPageSize().Height - 470-y_space, 15);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, starttime, 35, 180, pdfGenerate.GetPageSize().Height - 470-y_space, 10);
            }

          

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开评标结束时间：", 50, pdfGenerate.GetPageSize().Height - 590-y_space, 0);
            if (endtime.Length <= 150)
                writeMultirow(cb, endtime, 22, 180, pdfGenerate.GetPageSize().Height - 590-y_space, 15);
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, endtime, 35, 180, pdfGenerate.GetPageSize().Height - 590-y_space, 10);
            }



            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,fzr, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 650-y_space, 0);




            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 482-y_space, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 602-y_space, 0);


            cb.EndText();
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
        /// <summary>
        /// Splits strTemp into lines of num characters and stacks them upward, so the last line
        /// sits 2 points above y. For example, 50 characters with num 22 gives lines of 22, 22 and
        /// 6 at y+32, y+17 and y+2. An empty string draws nothing, and num must not be zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {

            int myrow = (strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1);
            for (int k = 0; k < myrow; k++)
            {
                string tmpshow = "";
                if (k == myrow - 1)
                {
                    tmpshow = strTemp.Substring(k * num, (strTemp.Length % num != 0 ? strTemp.Length % num : num));
                }
                else
                {
                    tmpshow = strTemp.Substring(k * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpshow, x, y + 2 + lineheight * (myrow - k - 1), 0);
            }
        }
    }
}
