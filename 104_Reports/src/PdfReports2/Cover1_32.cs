/*
 * Draws a cover page straight onto the writer's direct content at fixed coordinates, after opening
 * a chapter for it. WriteCover stores the FileInfo XMMC value in globalCache.strXMMC and reads the
 * date and two names from BID001. It draws all of them between BeginText and EndText, and
 * writeMultirow wraps the two names. The offset nx grows with each extra project-name row and
 * pushes everything below the name down. The page ends with NewPage on PDFGenerate.Instance.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;
using System.Data.SqlClient;
using System.IO;

namespace PdfReports2
{
    public class Cover1_32
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //封面1.3.2，封面1.4.0 共有属性
            iTextSharp.text.Chapter cp1 = pdfGenerate.CreateChapter("200");
            pdfGenerate.AddInChapter(cp1, true);
            XmlNode xn = globalCache.ReadNode("FileInfo");
            XmlElement xe = (XmlElement)xn;
            globalCache.strXMMC = xe.GetAttribute("XMMC");
            xn = globalCache.ReadNode("BID001");
            // Empty defaults mean a missing BID001 node draws no names and no date, since
            // writeMultirow draws zero rows for an empty string.
            string str_BJRQ = string.Empty;
            string str_ZBRXM = string.Empty;
            string str_TBDW = string.Empty;
            if (xn != null)
            {
                xe = (XmlElement)xn;
                str_BJRQ = xe.GetAttribute("BJRQ");
                str_ZBRXM = xe.GetAttribute("ZBRXM");
                str_TBDW = xe.GetAttribute("TBDW");
            }
            DateTime dtBJRQ;
            if (str_BJRQ != "" && DateTime.TryParse(str_BJRQ, out dtBJRQ))
            {
                // An unparseable value is kept as raw text; the empty string is skipped here.
                str_BJRQ = dtBJRQ.ToString("yyyy年MM月dd日");
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(),15);
            string strTemp = globalCache.strXMMC;
            int num = 35;
            // Ceiling division into 35-character rows: 80 characters gives 2 remainder 10, so 3
            // rows of 35, 35 and 10.
            int icount = (strTemp.Length%num ==0)? strTemp.Length / num : strTemp.Length / num +1;
            // Underline of 70 underscores, drawn 2 points below each row; the last row's underline
            // is widened by a full-width space on each side.
            string strBlank = "".PadLeft(num*2, '_');
            // Each row before the last adds 20 to nx; the 3-row example gives nx = 40, which moves
            // the title from 580 to 540.
            int nx=0;
            for (int i = 0; i < icount; i++)
            {
                string strText = "";
                if (i == icount - 1)
                {
                    // Taking the remainder, or a full 35 when the length divides evenly, keeps
                    // Substring inside the string.
                    strText = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                    strBlank = "　" + strBlank + "　";
                }
                else
                {
                    strText = strTemp.Substring(i * num, num);
                    nx += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strText, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);
            }
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
                                    "非 公 开 招 标 文 件",
                                    pdfGenerate.GetPageSize().Width / 2+18, 580-nx, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", 50, pdfGenerate.GetPageSize().Height - 470-nx, 0);
            // Names over 150 characters switch to 10-point text, 35 characters per row and
            // 10-point spacing, so long names take fewer, tighter rows.
            if (str_TBDW.Length <= 150)
            {
                writeMultirow(cb, str_TBDW, 22, 180, pdfGenerate.GetPageSize().Height - 470-nx,15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str_TBDW, 35, 180, pdfGenerate.GetPageSize().Height - 470-nx, 10);
            }

            // The font is reset to 16 because the long-name branch above may have left it at 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：", 50, pdfGenerate.GetPageSize().Height - 590-nx, 0);
            if (str_ZBRXM.Length <= 150)
            {
                writeMultirow(cb, str_ZBRXM, 22, 180, pdfGenerate.GetPageSize().Height - 590 - nx, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str_ZBRXM, 35, 180, pdfGenerate.GetPageSize().Height - 590-nx, 10);
            }

           
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string sDate = str_BJRQ;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
                                    sDate,
                                        pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 650-nx, 0);


            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // The seal captions sit 12 points below each label and are also shifted down by nx.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位公章）", pdfGenerate.GetPageSize().Width / 2-20, pdfGenerate.GetPageSize().Height - 482 - nx, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位公章）", pdfGenerate.GetPageSize().Width / 2-20, pdfGenerate.GetPageSize().Height - 602-nx, 0);

            cb.EndText();

            PDFGenerate.Instance.NewPage();
        }
        /// <summary>
        /// Cuts strTemp into rows of num characters, left-aligned at x. The last row sits at y + 2
        /// and each earlier row lineheight higher, so the block grows upward from y. Example: 50
        /// characters with num 22 and lineheight 15 gives rows of 22, 22 and 6 at y+32, y+17 and
        /// y+2. An empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            
            int icount = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
           
            for (int i = 0; i < icount; i++)
            {
                string strText = "";
                if (i == icount - 1)
                {
                    strText = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                }
                else
                {
                    strText = strTemp.Substring(i * num, num);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strText, x, y + 2 + lineheight * (icount - i - 1), 0);
              
            }

        }
    }
}
