/*
 * Draws a cover page onto the writer's direct content after opening a chapter: the wrapped,
 * underlined project name from FileInfo XMMC, a fixed title, two names with seal captions, and a
 * date. These values are read once up front, and BID001 is treated as optional. The layout runs
 * off one baseline, floatVHeight, which is lowered from 760 as each block is placed, so the
 * title's gap depends on how many name rows were drawn. writeMultirow wraps both names, and
 * NewPage on PDFGenerate.Instance closes the cover.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;


namespace PdfReports2
{
    public class Cover1_DorraVo
    {
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //封面1.3.2，封面1.4.0 共有属性
            iTextSharp.text.Chapter cp1 = pdfGenerate.CreateChapter("200");
            pdfGenerate.AddInChapter(cp1, true);
            XmlNode xn = globalCache.ReadNode("FileInfo");
            XmlElement xe = (XmlElement)xn;
            globalCache.strXMMC = xe.GetAttribute("XMMC");
            xn = globalCache.ReadNode("BID001");
            // Empty defaults mean a missing BID001 node leaves both names and the date undrawn.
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
                // A BJRQ that cannot be parsed as a date is kept as its raw text.
                str_BJRQ = dtBJRQ.ToString("yyyy年MM月dd日");
            }
           


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            cb.BeginText();

            float floatVHeight = 760;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string strTemp = globalCache.strXMMC;
            int num = 35;
            // Ceiling division into 35-character rows; 36 characters gives 2 rows, of 35 and 1.
            int icount = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            string strBlank = "".PadLeft(num * 2, '_');
            for (int i = 0; i < icount; i++)
            {
                string strText = "";
                if (i == icount - 1)
                {
                    strText = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                    // The last row's underline gets a full-width space on each side.
                    strBlank = "　" + strBlank + "　";
                }
                else
                {
                    strText = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strText, pdfGenerate.GetPageSize().Width / 2, floatVHeight + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfGenerate.GetPageSize().Width / 2, floatVHeight - i * 25, 0);
            }

            int tempHeight = 0;
            if (icount > 1) tempHeight = (icount - 1) * 25;

            //非公开招标文件
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int tempHeight1 = 0;
            // 1 row puts the title at 760 - 0 - 100 = 660, 2 rows at 635, and 3 rows at 660 again.
            if (icount > 2) tempHeight1 = 50; else tempHeight1 = 100;
            floatVHeight = floatVHeight - tempHeight - tempHeight1;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "非 公 开 招 标 文 件",
                                    pdfGenerate.GetPageSize().Width / 2+18, floatVHeight, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            // Labels sit 180 below the title and 180 apart: from 660 they land at 480 and 300, and
            // the date lands at 210.
            floatVHeight -= 180;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招　标　人：", 35, floatVHeight, 0);

            writeMultirow(cb, str_TBDW, 29, 125, floatVHeight);

            // The seal caption is drawn in 10-point text 12 points under the label; the font goes
            // back to 15 before the next label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位公章）", 280, floatVHeight - 12, 0);



            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            floatVHeight -= 180;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理：", 35, floatVHeight, 0);

            writeMultirow(cb, str_ZBRXM, 29, 125, floatVHeight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位公章）", 280, floatVHeight - 12, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            floatVHeight -= 90;
            string sDate = str_BJRQ;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
                                    sDate,
                                        pdfGenerate.GetPageSize().Width / 2, floatVHeight, 0);


            cb.EndText();
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }


        /// <summary>
        /// Cuts strTemp into rows of num characters, left-aligned at x. The last row sits at y + 2
        /// and each earlier row 18 points higher, so with 29 per row a 60-character name gives rows
        /// at y+38, y+20 and y+2. An empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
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
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strText, x, y + 2 + 18 * (icount - i - 1), 0);
            }

        }

    }

}
