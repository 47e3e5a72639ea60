/*
 * Writes a cover page onto the PDF writer's direct content using hand-placed coordinates.
 * WriteCover registers a chapter, saves the project name from the first node into
 * globalCache.strXMMC, and takes three attributes from a second, optional node. The name is broken
 * into centered 35-character rows, and the running offset line pushes the heading, labels and
 * values down by 20 points per extra row. writeMultirow lays two of the values out in fixed-width
 * chunks that grow upward from their label baseline. A new page is started on PDFGenerate.Instance
 * at the end.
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
    public class BDCover1_32
    {
        /// <summary>
        /// Must be called while the document is open, since it adds a chapter and draws on
        /// DirectContent, and it replaces globalCache.strXMMC. The node read first has to exist,
        /// because it is cast and read unchecked. If the second node is missing, strZBDLXR, strID
        /// and strDZYJ remain empty strings.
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
                // An unparseable value is kept as raw text; the empty string is skipped here.
                strID = dtID.ToString(StringResources.StringTable.GetString(5500));
            }

            // Everything between BeginText and EndText is positioned explicitly on the direct
            // content rather than flowed by the document.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            string strXMMCk;
            int nums;
            int line;
            int maxnum;
            string my;
            strXMMCk = globalCache.strXMMC;
            // nums is the row width in characters, not points; line accumulates the shift that
            // every element below the title receives.
            nums = 35;
            line = 0;

            // Rounds up, so 70 characters give exactly 2 rows of 35, 71 give 3 with a last row of
            // 1, and an empty title gives none, leaving line at 0.
            maxnum = (strXMMCk.Length % nums) == 0 ? strXMMCk.Length / nums : strXMMCk.Length / nums + 1;
            // 70 underscores, double the character width of a row.
            my = "".PadLeft(nums * 2, '_');
            for (int i = 0; i < maxnum; i++)
            {
                string temp = "";
                // The last row uses the remainder length (or a full 35 when it divides evenly) and
                // draws its underline wrapped in two table strings; earlier rows add 20 to line,
                // so line ends at 20 × (rows − 1).
                if (i == maxnum - 1)
                {
                    temp = strXMMCk.Substring(i * nums, (strXMMCk.Length % nums) != 0 ? (strXMMCk.Length % nums) : nums);
                    my = StringResources.StringTable.GetString(516) + my + StringResources.StringTable.GetString(528);
                }
                else
                {
                    temp = strXMMCk.Substring(i * nums, nums);
                    line += 20;
                }
                // Rows step down 20 points from an absolute y of 762 with the underline 2 points
                // below; later items are placed relative to the page height.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, my, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // Drawn at 580 − line, so a two-row title puts the heading at 560; the +18 moves it
            // off center to the right.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(294720), pdfGenerate.GetPageSize().Width / 2 + 18, 580 - line, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(5658), 50, pdfGenerate.GetPageSize().Height - 470 - line, 0);
            // Text of 150 characters or fewer uses 22-character rows 15 points apart at size 16.
            // Anything longer switches to size 10 with 35-character rows 10 points apart, keeping
            // the block shorter: 300 characters gives 9 rows instead of 14.
            if (strZBDLXR.Length <= 150)
            {
                writeMultirow(cb, strZBDLXR, 22, 180, pdfGenerate.GetPageSize().Height - 470 - line, 15);

            }
            else
            {

                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strZBDLXR, 35, 180, pdfGenerate.GetPageSize().Height - 470 - line, 10);

            }

            // Size returns to 16 because the branch above may have changed it to 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(5780), 50, pdfGenerate.GetPageSize().Height - 590 - line, 0);
            if (strDZYJ.Length <= 150)
            {
                writeMultirow(cb, strDZYJ, 22, 180, pdfGenerate.GetPageSize().Height - 590 - line, 15);
            }
            else
            {

                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strDZYJ, 35, 180, pdfGenerate.GetPageSize().Height - 590 - line, 10);

            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // The date or raw ID value is centered 60 points below the second label.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, strID, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 650 - line, 0);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // These two strings sit 20 points below the two label baselines, starting 20 points
            // left of the page center, in PDFGenerate.Instance's base font.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(1116), pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - line, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(1116), pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - line, 0);

            cb.EndText();
            // Breaks the page on the shared PDFGenerate.Instance rather than on pdfGenerate.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Cuts strTemp into num-character pieces drawn left-aligned at x with whatever font the
        /// caller set. They are stacked so the last piece is at y + 2 and each earlier piece
        /// lineheight higher. Two pieces at lineheight 10 go to y + 12 and y + 2. Zero length draws
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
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
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + lineheight * (maxrow - i - 1), 0);
            }
        }
    }
}
