/*
 * Draws two cover pages straight onto the PDF writer's direct content at fixed coordinates. The
 * project name and type come from the dwgcxx element, and the contact, phone and date attributes
 * come from a node read through globalCache. Each WriteCover opens a section in the current
 * chapter, hands that chapter to AddInChapter and swaps in a fresh Chapter(1), then draws
 * everything inside one BeginText/EndText pair. A running y coordinate moves down the page, and
 * each class's writeMultirow splits a field into fixed-width character chunks that stack upward
 * from that y.
 */
using System;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;
using System.Security.Cryptography;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using iTextSharp.text.html.simpleparser;



namespace CYNONEX.CoverVariants
{
    /// <summary>
    /// Cover made of the project name, project type, the Contacter_I and TelPhone_I attributes and
    /// a date built from y-m-d parts; unlike BidTotalCoverWriter it does not start a new page when
    /// done.
    /// </summary>
    public class BDYZ_tCover
    {
        /// <summary>
        /// If the node named by the resource string is missing, the three bid strings stay empty:
        /// writeMultirow then draws nothing for them, and the date falls back to the format filled
        /// with empty parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement dwgcxx)
        {
            string GCGL = string.Empty;

            //插入章节
            XmlNode nd, ndtb; XmlElement node, nodetb;
            // The section is created under the current chapter before that chapter goes to
            // AddInChapter; reassigning globalCache.chap any earlier would hand AddInChapter the
            // new empty chapter instead.
            Section sec = pdfGenerate.CreateSection(StringResources.StringTable.tmIZkF6J2S(5060), 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);

            nd = globalCache.ReadNode("工程概况");
            node = (XmlElement)nd;
            ndtb = globalCache.ReadNode(StringResources.StringTable.tmIZkF6J2S(17724));
            string strtbr = string.Empty;
            string strtbfzr = string.Empty;
            string strtbrq = string.Empty;
            if (ndtb != null)
            {
                nodetb = (XmlElement)ndtb;
                strtbr = nodetb.GetAttribute("Contacter_I");
                strtbfzr = nodetb.GetAttribute("TelPhone_I");
                strtbrq = nodetb.GetAttribute("DATE_DA");
            }


            // Every ShowTextAligned here and in writeMultirow must run between BeginText and
            // EndText, and the font set on cb stays in effect until the next SetFontAndSize,
            // because writeMultirow never sets one itself.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            float y = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string content = dwgcxx.GetAttribute("ProjectName_P");
            int num = 35;
            // Ceiling division into 35-character rows: an 80-character name gives 80 % 35 = 10, so
            // 80 / 35 + 1 = 3 rows of 35, 35 and 10 characters; an empty name gives 0 rows, and no
            // title or underline is drawn.
            int arrcounts = content.Length % num == 0 ? content.Length / num : content.Length / num + 1;
            // The underline is 70 underscores. It is wrapped in the two resource strings only on
            // the final pass, so the earlier rows get the plain line.
            string underline = "".PadLeft(num * 2, '_');
            for (int i = 0; i < arrcounts; i++)
            {
                string strshow = "";
                if (i == arrcounts - 1)
                {
                    strshow = content.Substring(i * num, content.Length % num != 0 ? content.Length % num : num);
                    underline = StringResources.StringTable.tmIZkF6J2S(516) + underline + StringResources.StringTable.tmIZkF6J2S(528);
                }
                else
                {
                    strshow = content.Substring(i * num, num);
                }
                // Text sits 2 points above its underline and rows step down 20 points: from y 760,
                // three rows draw text at 762, 742 and 722 and underlines at 760, 740 and 720,
                // centred on the page width.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strshow, pdfGenerate.GetPageSize().Width / 2f, y + 2f - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f, y - i * 20, 0);
            }
            // The heading goes below the last title row plus a gap: 3 rows give offset 40 and gap
            // 50, so y = 760 - 40 - 50 = 670; a single row gives offset 0 and gap 100, so y = 660.
            int offset = 0;
            if (arrcounts > 1) offset = (arrcounts - 1) * 20;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int gap = 0;
            if (arrcounts > 2) gap = 50; else gap = 100;
            y = y - offset - gap;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringTable.tmIZkF6J2S(13492), pdfGenerate.GetPageSize().Width / 2f + 18f, y, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            y -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(1176), 65, y + 2, 0);
            content = dwgcxx.GetAttribute("ProjectType_P");
            // Type text over 100 characters switches to size 10 at 37 per line and 10-point steps.
            // Shorter text keeps the size 16 font but steps lines by 14. The last chunk lands at y
            // + 2 beside the label and earlier chunks rise above it.
            if (content.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 37, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 26, 150, y, 14);
            }

            // Each block below moves down a fixed 108 points, however many lines the previous
            // block used, so a long wrapped value grows upward into that gap.
            y -= 108;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 450, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(13518), 30, y, 0);
            // Contact text above 120 characters drops to size 10 at 30 per line; otherwise it
            // wraps at 20 per line with 14-point steps in the size 15 font just set.
            if (strtbr.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtbr, 30, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, strtbr, 20, 150, y, 14);
            }

            y -= 108;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(1386), 30, y + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(1408), 30, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(1132), 450, y, 0);
            // The phone attribute uses the same thresholds and widths as the contact block.
            if (strtbfzr.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtbfzr, 30, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, strtbfzr, 20, 150, y, 14);
            }

            // This block draws only fixed resource-string labels, with no attribute value beside
            // them.
            y -= 108;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(13630), 30, y + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(13652), 30, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(1150), 450, y, 0);

            y -= 108;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The date is expected as y-m-d. Any non-empty value with fewer than two '-'
            // separators is parsed with Convert.ToDateTime instead, as the sibling writer does.
            string[] dates = strtbrq.Split(new char[] { '-' });
            // An empty value still produces text, because the date format resource is filled with
            // three empty arguments.
            if (strtbrq.Length == 0)
            {
                strtbrq = string.Format(StringResources.StringTable.tmIZkF6J2S(1068), "", "", "");
            }
            else
            {
                // Values that already split into three or more parts are used as they stand: only
                // the first three parts are taken, with no zero-padding. Parsed values get a
                // two-digit month and day, and text that Convert.ToDateTime cannot read throws
                // FormatException.
                if (dates.Length < 3)
                {
                    DateTime dt = Convert.ToDateTime(strtbrq);
                    dates = new string[] { dt.Year.ToString(), dt.Month.ToString("00"), dt.Day.ToString("00") };
                }
                strtbrq = string.Format(StringResources.StringTable.tmIZkF6J2S(1068), dates[0], dates[1], dates[2]);
            }
            content = strtbrq;
            // The whole formatted date wraps at 30 characters with 14-point steps at size 15.
            writeMultirow(cb, content, 30, 150, y, 14);
            cb.EndText();
        }
        /// <summary>
        /// strTemp=待换行的内容,num=每行显示的字数,x=当前行的X坐标,y=当前行的Y坐标,lineheight=行距
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Splits strTemp into ceil(Length / num) chunks of num characters, with the last chunk
            // holding the remainder. Chunk i is drawn at y + 2 + lineheight * (arrcounts - 1 - i),
            // so the text grows upward: 50 characters at num 20 and lineheight 14 give chunks of
            // 20, 20 and 10 at y + 30, y + 16 and y + 2. An empty string draws nothing.
            int arrcounts = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < arrcounts; i++)
            {
                string strshow = "";
                if (i == arrcounts - 1)
                {
                    strshow = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strshow = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strshow, x, y + 2 + lineheight * (arrcounts - 1 - i), 0);
            }
        }
    }
    //封面
    public class BidTotalCoverWriter
    {
        /// <summary>
        /// Also stores the project name in globalCache.strXMMC and draws it from there, prints
        /// TotalMoney_P both as written and through PDFCommon.MoneyChange, and ends by calling
        /// NewPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement dwgcxx)
        {
            string GCGL = string.Empty;

            //插入章节
            XmlNode nd; XmlElement node;
            Section sec = pdfGenerate.CreateSection(StringResources.StringTable.tmIZkF6J2S(17768), 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);

            nd = globalCache.ReadNode("工程概况");
            node = (XmlElement)nd;
            globalCache.strXMMC = dwgcxx.GetAttribute("ProjectName_P");
            string strProjectType = dwgcxx.GetAttribute("ProjectType_P");
            nd = globalCache.ReadNode(StringResources.StringTable.tmIZkF6J2S(17724));
            string strBidOpeningLocation = string.Empty;
            string strtbrq = string.Empty;
            string strtbfzr = string.Empty;
            if (nd != null)
            {
                node = (XmlElement)nd;
                strBidOpeningLocation = node.GetAttribute("Contacter_I"); //投标人   strBidOpeningLocation
                strtbrq = node.GetAttribute("DATE_DA");//开标日期
                strtbfzr = node.GetAttribute("TelPhone_I");
            }


            GCGL = dwgcxx.GetAttribute("TotalMoney_P");
            // The date is parsed before drawing starts and reformatted as a four-digit year plus
            // two-digit month and day with the 年/月/日 markers; an empty value stays empty, and
            // unreadable text throws FormatException from Convert.ToDateTime.
            if (strtbrq != "")
            {
                strtbrq = Convert.ToDateTime(strtbrq).ToString("yyyy年MM月dd日");
            }


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            int y = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string content = globalCache.strXMMC;
            int num = 35;
            // Title rows wrap exactly as in BDYZ_tCover, except that y is an int here, so every
            // position below is a whole point.
            int arrcounts = content.Length % num == 0 ? content.Length / num : content.Length / num + 1;
            string underline = "".PadLeft(num * 2, '_');
            for (int i = 0; i < arrcounts; i++)
            {
                string strshow = "";
                if (i == arrcounts - 1)
                {
                    strshow = content.Substring(i * num, content.Length % num != 0 ? content.Length % num : num);
                    underline = StringResources.StringTable.tmIZkF6J2S(516) + underline + StringResources.StringTable.tmIZkF6J2S(528);
                }
                else
                {
                    strshow = content.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strshow, pdfGenerate.GetPageSize().Width / 2f, y + 2 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f, y - i * 20, 0);
            }
            int offset = 0;
            if (arrcounts > 1) offset = (arrcounts - 1) * 20;
            int gap = 0;
            if (arrcounts > 2) gap = 50; else gap = 100;
            y = y - offset - gap;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // Unlike in BDYZ_tCover, the heading is left-aligned, starting 18 points right of the
            // page centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(17790), pdfGenerate.GetPageSize().Width / 2f + 18f, y, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            y -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(17798), 65, y + 2, 0);

            content = strProjectType;
            if (content.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 37, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 26, 150, y, 14);
            }


            y -= 30;
            content = GCGL;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(17812), 50, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 170, y + 2, 0);
            y -= 38;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // An empty TotalMoney_P is treated as 0 before Convert.ToDecimal; any other text must
            // parse as a decimal, or FormatException is thrown, and the MoneyChange result wraps
            // at 23 characters.
            content = PDFCommon.MoneyChange(Convert.ToDecimal(GCGL == "" ? "0" : GCGL));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(17924), 50, y, 0);
            writeMultirow(cb, content, 23, 170, y, 14);


            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(18040), 50, y, 0);

            content = strBidOpeningLocation;
            // The bidder text switches to size 10 and 31 characters per line only above 200
            // characters; otherwise it wraps at 23 per line with 14-point steps at size 15.
            if (content.Length > 200)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 31, 170, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 23, 170, y, 14);
            }



            // Each of the following three blocks steps down 130 points and draws a resource-string
            // label; only the last one is followed by a value.
            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(18138), 50, y, 0);

            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(18236), 50, y, 0);

            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.tmIZkF6J2S(18330), 50, y, 0);
            // The label and the formatted date are joined and drawn from y + 2, and writeMultirow
            // adds its own 2, so the single-line date sits 4 points above its label's baseline.
            string str = StringResources.StringTable.tmIZkF6J2S(18436) + strtbrq;
            writeMultirow(cb, str, 23, 170, y + 2, 10);

            cb.EndText();
            // The page is closed through the static PDFGenerate.Instance rather than through the
            // pdfGenerate argument passed in.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
        /// <summary>
        /// strTemp=待换行的内容,num=每行显示的字数,x=当前行的X坐标,y=当前行的Y坐标,lineheight=行距
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Uses the same chunking as BDYZ_tCover.writeMultirow: ceil(Length / num) chunks
            // stacked upward from y + 2, with nothing drawn for an empty string.
            int arrcounts = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < arrcounts; i++)
            {
                string strshow = "";
                if (i == arrcounts - 1)
                {
                    strshow = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strshow = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strshow, x, y + 2 + lineheight * (arrcounts - 1 - i), 0);
            }
        }
    }
}
