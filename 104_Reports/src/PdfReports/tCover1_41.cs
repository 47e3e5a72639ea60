/*
 * Draws a cover page straight onto the writer's direct content at fixed page coordinates, then
 * starts a new page. It reads attributes from two globalCache nodes and stores strXMMC and strTBDW
 * back into globalCache as a side effect. Long values are broken into fixed-size character chunks.
 * The title is drawn top-down, with an underline under each chunk. The other values go through
 * writeMultirow, which stacks chunks upward from a baseline. Right-hand labels at x=445 are placed
 * by recomputing the same y offsets used by the left-hand rows.
 */
using System;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.DBAccess;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.Database;

namespace PdfReports
{
    public class tCover1_41
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strTBJG = string.Empty;
            Chapter chap_content = pdfGenerate.CreateChapter(StringResources.StringTable.Get(16740));
            pdfGenerate.AddInChapter(chap_content, true);
            XmlNode node_xmmc = globalCache.ReadNode(StringResources.StringTable.Get(10522));
            // The node for the title is not null-checked, unlike node_tbjg below. A missing node
            // makes GetAttribute throw NullReferenceException.
            XmlElement el_xmmc = (XmlElement)node_xmmc;
            globalCache.strXMMC = el_xmmc.GetAttribute(StringResources.StringTable.Get(926));

            string tzjshj = "";
            string strZBRMC = "";
            string strjianhao = "";
            string strshijian = "";

            XmlNode node_tbjg = globalCache.ReadNode(StringResources.StringTable.Get(16376));
            if (node_tbjg != null)
            {
                XmlElement el_tbjg = (XmlElement)node_tbjg;
                strTBJG = el_tbjg.GetAttribute(StringResources.StringTable.Get(16756));
                globalCache.strTBDW = el_tbjg.GetAttribute(StringResources.StringTable.Get(16766));
                tzjshj = el_tbjg.GetAttribute(StringResources.StringTable.Get(10572));
                if (tzjshj != "")
                {
                    // Reformats the date with a format string taken from the table; a value that
                    // cannot be parsed makes Convert.ToDateTime throw FormatException.
                    tzjshj = Convert.ToDateTime(tzjshj).ToString(StringResources.StringTable.Get(884));
                }
                strZBRMC = el_tbjg.GetAttribute(StringResources.StringTable.Get(16776));
                strjianhao = el_tbjg.GetAttribute(StringResources.StringTable.Get(10616));
                strshijian = el_tbjg.GetAttribute(StringResources.StringTable.Get(10638));
            }

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // All ShowTextAligned calls must fall between this BeginText and the EndText near the
            // end.
            cb.BeginText();

            float y = 780f;

            string str1 = globalCache.strXMMC;
            int num = 30;
            int lineheight = 20;
            // A title longer than 168 characters switches to 10pt with 49 characters and 15 points
            // per line; otherwise it uses 15pt with 30 characters and 20 points per line.
            if (str1.Length > 168)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 49;
                lineheight = 15;
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
                num = 30;
                lineheight = 20;
            }
            // Ceiling division. For example, 65 characters at 30 per line gives 65/30 = 2 with
            // remainder 5, so 3 lines, and the last chunk is Substring(60, 5).
            int line = str1.Length % num == 0 ? str1.Length / num : str1.Length / num + 1;
            string xhx = "".PadLeft(num * 2, '_');

            for (int i = 0; i < line; i++)
            {
                string str = "";
                if (i == line - 1)
                {
                    str = str1.Substring(i * num, str1.Length % num != 0 ? str1.Length % num : num);
                    // xhx is wrapped only on the last pass, so earlier lines get the bare
                    // underline of num*2 underscores.
                    xhx = StringResources.StringTable.Get(9200) + xhx + StringResources.StringTable.Get(10678);
                }
                else
                {
                    str = str1.Substring(i * num, num);
                }

                // Each chunk is drawn 2 points above its underline, and each next line sits
                // lineheight points lower.
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, y + 2 - i * lineheight, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, xhx, pdfGenerate.GetPageSize().Width / 2, y - i * lineheight, 0);
            }

            int yy = 0;
            // The drop uses 20 points per extra title line, even when the 15-point line height was
            // chosen.
            if (line > 1) yy = (line - 1) * 20;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 25);

            int ins = 0;
            // For example, a 3-line title gives yy=40 and ins=50, so y = 780-40-50 = 690 for the
            // centred heading.
            if (line <= 2) ins = 100;
            else ins = 50;
            y = y - yy - ins;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 25);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(8362), pdfGenerate.GetPageSize().Width / 2 - 15, y, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            int size = 14;
            y -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(16800), pdfGenerate.GetPageSize().Left + 35, y, 0);

            if (strTBJG != "")
            {
                // A non-numeric strTBJG is converted with a default of zero before formatting by
                // MoneyChange. The raw string is still drawn unchanged on the next row.
                str1 = PDFCommon.MoneyChange(PDFCommon.ToDecimal(strTBJG, decimal.Zero));
            }
            else
            {
                str1 = "";
            }
            writeMultirow(cb, str1, 28, pdfGenerate.GetPageSize().Left + 160, y, size);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            size = 14;
            y -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(16928), pdfGenerate.GetPageSize().Left + 35, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBJG, pdfGenerate.GetPageSize().Left + 160, y + 2, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            size = 14;
            y -= 95;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(10698), 35, y, 0);
            str1 = strjianhao;
            num = 22;
            // A value longer than 132 characters drops to 10pt with 34 characters per line and
            // 10-point spacing; otherwise it uses 22 characters per line with 14-point spacing.
            if (str1.Length > 132)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 34;
                size = 10;
            }
            writeMultirow(cb, str1, num, 110, y, size);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            size = 14;
            y -= 95;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(17064), 35, y, 0);
            str1 = globalCache.strTBDW;
            num = 22;
            if (str1.Length > 132)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 34;
                size = 10;
            }
            writeMultirow(cb, str1, num, 110, y, size);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            size = 14;
            y -= 115;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(11016), 35, y, 0);
            str1 = strZBRMC;
            num = 16;
            // This threshold is 96 characters, i.e. six lines of 16, which mirrors 132 = 6 × 22
            // above.
            if (str1.Length > 96)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 25;
                size = 10;
            }
            writeMultirow(cb, str1, num, 200, y, size);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            size = 14;
            y -= 80;
            string strTime = StringResources.StringTable.Get(11110) + tzjshj;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTime, 35, y, 0);

            // Recomputes the y of the row drawn after the 95-point drop (label 10698). The y -= 95
            // and y -= 115 steps below then match the next two left-hand rows, so the right-hand
            // labels line up with them.
            y = 780 - yy - ins - 95 - 30 - 30;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(11240), 445, y, 0);
            y -= 95;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(11308), 445, y, 0);
            y -= 115;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.Get(11320), 445, y, 0);
            cb.EndText();

            // Called after EndText, so the text block is closed before the page break.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Draws strTemp in chunks of num characters. The last chunk sits at y+2 and earlier chunks
        /// stack above it. For example, 50 characters with num=22 and lineheight=14 gives 3 lines:
        /// i=0 at y+30, i=1 at y+16, i=2 at y+2. An empty string draws nothing; num must be
        /// non-zero, or the division throws.
        /// </summary>
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int line = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < line; i++)
            {
                string str = "";
                if (i == line - 1)
                {
                    str = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                // Drawing upward keeps the bottom line level with the label drawn at y, however
                // many lines the value needs.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, x, y + 2 + lineheight * (line - i - 1), 0);
            }
        }
    }
}
