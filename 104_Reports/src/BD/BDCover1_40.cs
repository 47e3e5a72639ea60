/*
 * Draws a cover page onto the writer's direct content at computed positions, without starting a
 * new page afterwards. WriteCover adds a chapter, stores the project name in globalCache.strXMMC,
 * and wraps the name into centered 35-character rows 25 points apart. A float cursor, line, then
 * moves down from 760 for the heading, a second node's label and value, and a date line.
 * writeMultirow centers the second node's value in 25-character rows that stack upward from the
 * cursor. That value is also stored in globalCache.strTBDW.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Windows.Forms;
namespace BD
{
    public class BDCover1_40
    {
        /// <summary>
        /// Both nodes read here must exist, since each is cast and read without a null check; the
        /// method writes strXMMC and strTBDW into the shared cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strKBSJ = string.Empty;
            PDFGenerate pdf = pdfGenerate;
            iTextSharp.text.Chapter chapterIndex = pdf.CreateChapter(StringResources.StringTable.GetString(179536));
            pdf.AddInChapter(chapterIndex, true);
            XmlNode node;
            XmlElement ele;
            node = globalCache.ReadNode(StringResources.StringTable.GetString(430));
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute(StringResources.StringTable.GetString(124));
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            // Cursor for vertical placement, starting at y = 760 and only ever decreasing.
            float line = 760;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            #region 项目名称

            string strXMMCk = ele.GetAttribute(StringResources.StringTable.GetString(124));
            int nums = 35;

            // Rounds up: 40 characters give 2 rows of 35 and 5, and an empty name gives 0 rows and
            // draws nothing.
            int maxnum = (strXMMCk.Length % nums) == 0 ? strXMMCk.Length / nums : strXMMCk.Length / nums + 1;
            string my = "".PadLeft(nums * 2, '_');
            for (int i = 0; i < maxnum; i++)
            {
                string temp = "";
                if (i == maxnum - 1)
                {
                    temp = strXMMCk.Substring(i * nums, (strXMMCk.Length % nums) != 0 ? (strXMMCk.Length % nums) : nums);
                    my = StringResources.StringTable.GetString(516) + my + StringResources.StringTable.GetString(528);

                }
                else
                {
                    temp = strXMMCk.Substring(i * nums, nums);

                }
                // Each row is 25 points below the previous one, with the text 2 points above its
                // underline; only the last underline is wrapped in the two table strings.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, line + 2 - i * 25, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, my, pdfGenerate.GetPageSize().Width / 2, line - i * 25, 0);
            }

            #endregion


            int line2 = 0;
            // line2 is the extra height of the title beyond its first row, 25 points for each
            // additional row.
            if (maxnum > 1) line2 = (maxnum - 1) * 25;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            int line3 = 0;
            // One or two rows get a 100-point gap, more rows 50: the heading lands at 660 for 1
            // row, 635 for 2, 660 for 3 and 635 for 4.
            if (maxnum <= 2)
                line3 = 100;
            else
                line3 = 50;
            line = line - line2 - line3;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(294734), pdfGenerate.GetPageSize().Width / 2 + 18, line, 0);

            node = globalCache.ReadNode(StringResources.StringTable.GetString(294750));
            ele = (XmlElement)node;
            globalCache.strTBDW = ele.GetAttribute(StringResources.StringTable.GetString(778));

            // The label goes 360 points under the heading, so 300 for a one-row title.
            line = line - 180 - 180;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(5920), 35, line, 0);

            // A long value grows upward from the label baseline, so it can rise toward the heading
            // instead of pushing the date down.
            writeMultirow(cb, globalCache.strTBDW, 25, 130, line, pdfGenerate);
            line = line - 90;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // strID is taken from the same element as strTBDW.
            string strID = ele.GetAttribute(StringResources.StringTable.GetString(5462));
            if (strID.Length == 0)
            {
                strID = StringResources.StringTable.GetString(5478);
            }
            else
            {
                // Convert.ToDateTime throws on text it cannot parse; the catch restores the raw
                // attribute so it is printed unchanged.
                try
                {
                    strID = Convert.ToDateTime(strID).ToString(StringResources.StringTable.GetString(5500));

                }
                catch
                {

                    strID = ele.GetAttribute(StringResources.StringTable.GetString(5462));
                }
            }
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, strID, pdfGenerate.GetPageSize().Width / 2, line, 0);
            // No NewPage call follows, so the page stays current when the method returns.
            cb.EndText();
         
        }

        /// <summary>
        /// Centers each num-character chunk at half the page width, stacking upward with a fixed
        /// 18-point step. For a 60-character value at num 25, the 3 rows land at y + 38, y + 20 and
        /// y + 2. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, PDFGenerate pdfGenerate)
        {
            int maxrow = (strTemp.Length % num) == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < maxrow; i++)
            {
                string temp = "";
                if (i == maxrow - 1)
                {
                    temp = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, y + 2 + 18 * (maxrow - i - 1), 0);
            }
        }
    }
}
