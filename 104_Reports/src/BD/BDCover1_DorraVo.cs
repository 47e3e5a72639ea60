/*
 * Lays out a cover page on the writer's direct content with a cursor that steps down from y = 760.
 * WriteCover adds a chapter, saves the project name into globalCache.strXMMC, and reads three
 * optional attributes from a second node. The name is wrapped into centered 35-character rows 25
 * points apart, and the heading gap depends on the row count. Two labels then follow 180 points
 * apart, each paired with a value that writeMultirow stacks upward in 29-character rows. The date
 * line comes last, and the page is ended through PDFGenerate.Instance.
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
    public class BDCover1_DorraVo
    {
        /// <summary>
        /// The first node must exist because it is read without a check. A missing second node
        /// leaves all three strings empty, and they are still drawn as blank text.
        /// globalCache.strXMMC is overwritten for later users of the cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strKBSJ = string.Empty;
            PDFGenerate pdf = pdfGenerate;
            iTextSharp.text.Chapter chapterIndex = pdf.CreateChapter(StringResources.StringTable.GetString(422));
            pdf.AddInChapter(chapterIndex, true);
            XmlNode node;
            XmlElement ele;
            node = globalCache.ReadNode(StringResources.StringTable.GetString(430));
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute(StringResources.StringTable.GetString(124));
            node = globalCache.ReadNode(StringResources.StringTable.GetString(294668));
            string strZBDLXR = string.Empty;
            string strID = string.Empty;
            string strDZYJ = string.Empty;
            if (node != null)
            {
                ele = (XmlElement)node;
                strZBDLXR = ele.GetAttribute(StringResources.StringTable.GetString(778));
                strID = ele.GetAttribute(StringResources.StringTable.GetString(5526));
                strDZYJ = ele.GetAttribute(StringResources.StringTable.GetString(5244));
            }

            DateTime dtID;
            if (strID != "" && DateTime.TryParse(strID, out dtID))
            {
                // An unparseable value is kept as its raw text; only a parseable date is
                // reformatted here.
                strID = dtID.ToString(StringResources.StringTable.GetString(5500));
            }

            // Text is placed at explicit coordinates on the direct content, and line is the float
            // cursor every later element is positioned from.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            float line = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            
            string strXMMCk;
            int nums;
            int maxnum;
            string my;
            strXMMCk = globalCache.strXMMC;
            nums = 35;
            // Ceiling division: 36 characters give 2 rows of 35 and 1, and an empty name gives no
            // rows.
            maxnum = (strXMMCk.Length % nums) == 0 ? strXMMCk.Length / nums : strXMMCk.Length / nums + 1;
            my = "".PadLeft(nums * 2, '_');
            for (int i = 0; i < maxnum; i++)
            {
                string temp = "";
                // Only the last row uses the remainder length and has its underline wrapped in the
                // two table strings.
                if (i == maxnum - 1)
                {
                    temp = strXMMCk.Substring(i * nums, (strXMMCk.Length % nums) != 0 ? (strXMMCk.Length % nums) : nums);
                    my = StringResources.StringTable.GetString(516) + my + StringResources.StringTable.GetString(528);
                }
                else
                {
                    temp = strXMMCk.Substring(i * nums, nums);
                }
                // Rows fall 25 points each from 760, with text drawn 2 points above its underline.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, line + 2 - i * 25, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, my, pdfGenerate.GetPageSize().Width / 2, line - i * 25, 0);
            }

            int line2 = 0;
            // The title's extra height is 25 points for every row after the first, so 2 rows give
            // 25.
            if (maxnum > 1) line2 = (maxnum - 1) * 25;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            int line3 = 0;
            // Short titles of up to 2 rows get a 100-point gap and longer ones 50. A 2-row title
            // puts the heading at 760 − 25 − 100 = 635, the labels at 455 and 275, and the date at
            // 185.
            if (maxnum <= 2)
                line3 = 100;
            else
                line3 = 50;
            line = line - line2 - line3;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(294720), pdfGenerate.GetPageSize().Width / 2 + 18, line, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            line = line - 180;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(294790), 35, line, 0);
            // Values wrap at 29 characters, left-aligned at x 125, with rows stacked upward from
            // the label baseline.
            writeMultirow(cb, strZBDLXR, 29, 125, line);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // The small string goes 12 points under the label baseline at x 280 in
            // PDFGenerate.Instance's base font, so the size is restored to 15 before the next
            // label.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(1116), 280, line - 12, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            line = line - 180;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(6186), 35, line, 0);
            writeMultirow(cb, strDZYJ, 29, 125, line);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(1116), 280, line - 12, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The date line sits 90 points below the second label and is centered on the page.
            line = line - 90;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, strID, pdfGenerate.GetPageSize().Width / 2, line, 0);

            cb.EndText();
            // The page is ended on the shared PDFGenerate.Instance, not on the pdfGenerate
            // argument.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Breaks strTemp into num-character chunks drawn left-aligned at x with a fixed 18-point
        /// step. The last chunk sits at y + 2 and earlier chunks sit higher. A 60-character value
        /// at num 29 gives 3 rows at y + 38, y + 20 and y + 2. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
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
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + 18 * (maxrow - i - 1), 0);
            }
        }
    }
}
