/*
 * Draws the 投标函及投标函附录 cover onto the PDF direct content. It first registers a section in the
 * current chapter and swaps in a new Chapter(1), then reads the project name, type and total money
 * from dwgcxx and the bidder, phone and date attributes from the 投标信息 node. Fields are placed at a
 * falling y inside one BeginText/EndText pair, long values are wrapped by writeMultirow into
 * chunks that stack upward, and a new page is started through PDFGenerate.Instance at the end.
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

namespace Reports.Tables
{
    /// <summary>
    ///宗家报表
    /// </summary>
    public class TotalCoverWriter
    {
        /// <summary>
        /// Only the gap under the project name depends on how many wrapped lines the name takes;
        /// the type block and everything after it are spaced by fixed steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement dwgcxx)
        {
            string GCGL = string.Empty;

            //插入章节
            XmlNode nd; XmlElement node;
            // globalCache.chap must be passed to AddInChapter before it is replaced, or the new
            // empty chapter would be added instead.
            Section sec = pdfGenerate.CreateSection("投标函及投标函附录", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);

            nd = globalCache.ReadNode("工程概况");
            node = (XmlElement)nd;
            globalCache.strXMMC = dwgcxx.GetAttribute("ProjectName_P");
            string strProjectType = dwgcxx.GetAttribute("ProjectType_P");
            nd = globalCache.ReadNode("投标信息");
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
            // The date is reformatted to year, month and day with the 年/月/日 markers; an empty
            // value stays empty, so 编制日期： is printed alone, and unreadable text throws
            // FormatException.
            if (strtbrq != "")
            {
                strtbrq = Convert.ToDateTime(strtbrq).ToString("yyyy年MM月dd日");
            }


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            int y = 790;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标函及投标函附录", pdfGenerate.GetPageSize().Width / 2 - 50, y, 0);
            y -= 112;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    工程名称：", 50, y, 0);
            string content = globalCache.strXMMC;
            // Names over 200 characters switch to size 10 at 35 per line and 10-point steps;
            // otherwise they wrap at 25 per line with 14-point steps in the size 15 font.
            if (content.Length > 200)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 35, 130, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 25, 130, y, 14);
            }

            // This repeats the wrap choice above to learn how tall the name block is; its
            // thresholds and widths must stay matched to that writeMultirow call, or the type
            // label lands at the wrong height.
            int num = 25;
            int lineheight = 14;
            if (content.Length > 200)
            {
                num = 35;
                lineheight = 10;
            }

            // Example: a 60-character name gives 60 % 25 = 10, so 3 lines and linnum = 3 * 14 + 12
            // = 54. An empty name counts as one line, giving 26, so the type label still moves
            // down.
            int arrcounts = content.Length % num == 0 ? content.Length / num : content.Length / num + 1;
            if (arrcounts == 0) arrcounts = 1;
            int linnum = arrcounts * lineheight + 12;

            y -= linnum;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    工程性质：", 50, y, 0);
            content = strProjectType;

            if (content.Length > 200)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 35, 130, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 25, 130, y, 14);
            }


            // After the type block the layout uses fixed steps, and wrapped type text grows upward
            // from its baseline.
            y -= 30;
            content = GCGL;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标控制价：", 50, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 170, y + 2, 0);
            y -= 38;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // An empty amount becomes 0 before Convert.ToDecimal, and any other text must parse as
            // a decimal or FormatException is thrown.
            content = PDFCommon.MoneyChange(Convert.ToDecimal(GCGL == "" ? "0" : GCGL));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(大写): ", 50, y, 0);
            writeMultirow(cb, content, 23, 170, y, 14);
            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // Labels sit at fixed x positions, and the bidder value wraps from x 170 on the same
            // baseline as the 单位盖章 line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 510, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "     (单位盖章)", 50, y, 0);

            content = strBidOpeningLocation;
            if (content.Length > 200)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 31, 170, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 23, 170, y, 14);
            }



            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", 508, y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人：     （签字）", 50, y + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人：     (签字)", 50, y, 0);

            // The phone attribute is drawn beside the 法定代表人 labels with the same 200-character
            // threshold and widths as the bidder.
            content = strtbfzr;
            if (content.Length > 200)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, content, 31, 170, y, 10);
            }
            else
            {
                writeMultirow(cb, content, 23, 170, y, 14);
            }


            y -= 130;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string str = "编制日期：" + strtbrq;
            // The date and its label wrap at 23 characters with 10-point steps.
            writeMultirow(cb, str, 23, 170, y, 10);

            cb.EndText();
            // The page is closed through the static PDFGenerate.Instance rather than through the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
        /// <summary>
        /// strTemp=待换行的内容,num=每行显示的字数,x=当前行的X坐标,y=当前行的Y坐标,lineheight=行距
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Cuts ceil(Length / num) chunks and draws chunk i at y + 2 + lineheight * (arrcounts
            // - 1 - i), so the last chunk sits at y + 2 and earlier chunks rise above it; an empty
            // string draws nothing.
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
