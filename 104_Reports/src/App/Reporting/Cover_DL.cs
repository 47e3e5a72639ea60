/*
 * Draws the cover page as absolutely positioned text on the writer's DirectContent layer, under a
 * chapter created for the cover. The project name comes from one cached node, and four further
 * values and a date come from another. The name and the four values are cut into fixed-width
 * chunks, each on its own line. yz collects the extra height of a wrapped project name and is
 * subtracted from every later y-coordinate, so everything below moves down together. All drawing
 * sits between one BeginText and one EndText call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Reporting
{
    /// <summary>
    /// 封面
    /// </summary>
    public class Cover_DL
    {
        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chapter1 = pdfGenerate.CreateChapter(StringResources.StringResources.GetString(4576));
            pdfGenerate.AddInChapter(chapter1, true);
            XmlNode node1_0 = globalCache.ReadNode(StringResources.StringResources.GetString(8));
            XmlElement element1_0 = (XmlElement)node1_0;
            PdfContentByte cb0 = pdfGenerate.Pdfwriter.DirectContent;
            // Every font change and ShowTextAligned call below must stay inside this text block,
            // which the EndText at the end of the method closes.
            cb0.BeginText();
            cb0.SetFontAndSize(pdfGenerate.SetBaseFont(), 17);
            string projectname = element1_0.GetAttribute(StringResources.StringResources.GetString(2860));
            XmlNode nodeTop = globalCache.ReadNode(StringResources.StringResources.GetString(7610));
            XmlElement eleTop = (XmlElement)nodeTop;
            // yz grows by 30 for each non-last name chunk in both loops, so afterwards it is 60 ×
            // (chunks − 1). For example, 2 chunks give 60 and 1 chunk gives 0.
            int yz = 0;
            int len = 22;
            // This is the ceiling of length / 22. A 50-character name gives 50 / 22 + 1 = 3 chunks
            // and a 44-character name gives exactly 2. An empty or missing attribute gives 0, and
            // then neither loop draws anything.
            int yz1 = (projectname.Length % len == 0 ? projectname.Length / len : projectname.Length / len + 1);
            // These 44 underscores are drawn 2 points under each chunk as a rule. On the last
            // chunk the rule is wrapped in prefix and suffix strings, which is why it is reset
            // before the second loop.
            string str_ = "".PadLeft(len * 2, '_');
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                {
                    // The last chunk takes the remainder, or a full 22 characters when the length
                    // divides evenly, so Substring never runs past the end.
                    str1 = projectname.Substring(i * len, projectname.Length % len != 0 ? projectname.Length % len : len);
                    str_ = StringResources.StringResources.GetString(262) + str_ + StringResources.StringResources.GetString(274);
                }
                else
                {
                    str1 = projectname.Substring(i * len, len);
                    yz += 30;
                }
                cb0.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, pdfGenerate.GetPageSize().Width / 2 - 20, 762 - i * 50, 0);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_, pdfGenerate.GetPageSize().Width / 2 - 20, 760 - i * 50, 0);
            }
            str_ = "".PadLeft(len * 2, '_');
            // The name is drawn again with a different suffix on its last rule. This block starts
            // 40 points below the first and is lowered by yz, which already includes this loop's
            // own increments. With 2 chunks the first block sits at 762 and 712, and this one at
            // 722 − 60 = 662 and 672 − 60 = 612.
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                {
                    str1 = projectname.Substring(i * len, projectname.Length % len != 0 ? projectname.Length % len : len);
                    str_ = StringResources.StringResources.GetString(262) + str_ + StringResources.StringResources.GetString(4640);
                }
                else
                {
                    str1 = projectname.Substring(i * len, len);
                    yz += 30;
                }
                cb0.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, pdfGenerate.GetPageSize().Width / 2 - 20, 722 - i * 50 - yz, 0);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_, pdfGenerate.GetPageSize().Width / 2 - 20, 720 - i * 50 - yz, 0);
            }
            cb0.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
            cb0.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringResources.GetString(4648), pdfGenerate.GetPageSize().Width / 2 + 18, 620 - yz, 0);
            cb0.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
            // Labels sit at Left + 35 and values at Left + 200, on rows at 560, 460, 360, 280 and
            // 200, each minus yz.
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(4662), pdfGenerate.GetPageSize().Left + 35, 560 - yz, 0);
            string projectno = eleTop.GetAttribute(StringResources.StringResources.GetString(122));
            len = 20;
            // Values wrap at 20 characters and stack upward, with the last chunk landing at 562 −
            // yz, 2 points above its label. For example, 45 characters give 3 chunks at 602, 582
            // and 562, each minus yz. These values do not change yz.
            yz1 = (projectno.Length % len == 0 ? projectno.Length / len : projectno.Length / len + 1);
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                    str1 = projectno.Substring(i * len, projectno.Length % len != 0 ? projectno.Length % len : len);
                else
                    str1 = projectno.Substring(i * len, len);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, pdfGenerate.GetPageSize().Left + 200, 562 - yz + (yz1 - 1) * 20 - i * 20, 0);
            }
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(4776), pdfGenerate.GetPageSize().Left + 35, 460 - yz, 0);
            projectno = eleTop.GetAttribute(StringResources.StringResources.GetString(142));
            // This value wraps at 12 characters rather than 20, so the same text takes more lines.
            len = 12;
            yz1 = (projectno.Length % len == 0 ? projectno.Length / len : projectno.Length / len + 1);
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                    str1 = projectno.Substring(i * len, projectno.Length % len != 0 ? projectno.Length % len : len);
                else
                    str1 = projectno.Substring(i * len, len);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, pdfGenerate.GetPageSize().Left + 200, 462 - yz + (yz1 - 1) * 20 - i * 20, 0);
            }
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(7658), pdfGenerate.GetPageSize().Left + 35, 360 - yz, 0);
            projectno = eleTop.GetAttribute(StringResources.StringResources.GetString(7766));
            len = 20;
            yz1 = (projectno.Length % len == 0 ? projectno.Length / len : projectno.Length / len + 1);
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                    str1 = projectno.Substring(i * len, projectno.Length % len != 0 ? projectno.Length % len : len);
                else
                    str1 = projectno.Substring(i * len, len);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, pdfGenerate.GetPageSize().Left + 200, 362 - yz + (yz1 - 1) * 20 - i * 20, 0);
            }
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(4880), pdfGenerate.GetPageSize().Left + 35, 280 - yz, 0);
            projectno = eleTop.GetAttribute(StringResources.StringResources.GetString(242));
            len = 20;
            yz1 = (projectno.Length % len == 0 ? projectno.Length / len : projectno.Length / len + 1);
            for (int i = 0; i < yz1; i++)
            {
                string str1 = "";
                if (i == yz1 - 1)
                    str1 = projectno.Substring(i * len, projectno.Length % len != 0 ? projectno.Length % len : len);
                else
                    str1 = projectno.Substring(i * len, len);
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, pdfGenerate.GetPageSize().Left + 200, 282 - yz + (yz1 - 1) * 20 - i * 20, 0);
            }
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(4988), pdfGenerate.GetPageSize().Left + 35, 200 - yz, 0);
            // The value is split into '-'-separated parts. Parts that are missing are printed
            // blank.
            string[] sendTime = eleTop.GetAttribute(StringResources.StringResources.GetString(5096)).Split('-');
            // GetAttribute returns an empty string for a missing attribute. In that case this
            // branch fills all three date placeholders with blanks.
            if (eleTop.GetAttribute(StringResources.StringResources.GetString(5096)).Length == 0)
            {
                projectno = string.Format(StringResources.StringResources.GetString(5108), "", "", "");
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectno, pdfGenerate.GetPageSize().Left + 200, 202 - yz, 0);
            }
            else
            {
                // For a value a-b the placeholders get a, b and an empty string.
                projectno = string.Format(StringResources.StringResources.GetString(5108), sendTime[0], sendTime.Length > 1 ? sendTime[1] : "", sendTime.Length > 2 ? sendTime[2] : "");
                cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectno, pdfGenerate.GetPageSize().Left + 200, 202 - yz, 0);
            }
            // Smaller text is drawn at Left + 380 on the first four label rows. One string goes on
            // the first row and a second string on the next three, with the last one shifted to
            // Left + 370.
            cb0.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(990), pdfGenerate.GetPageSize().Left + 380, 560 - yz, 0);
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(5142), pdfGenerate.GetPageSize().Left + 380, 460 - yz, 0);
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(5142), pdfGenerate.GetPageSize().Left + 380, 360 - yz, 0);
            cb0.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringResources.GetString(5142), pdfGenerate.GetPageSize().Left + 370, 280 - yz, 0);
            cb0.EndText();
        }
    }
}
