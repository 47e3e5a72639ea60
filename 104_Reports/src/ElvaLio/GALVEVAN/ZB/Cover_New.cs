/*
 * Draws the bill of quantities cover page straight onto the PDF's direct content at fixed
 * coordinates, after opening a chapter for it. The project title, followed by a fixed suffix, is
 * broken into lines of 35 characters centred near the top. Every later element is moved down by 20
 * points per title line. writeMultirow breaks other texts into fixed-length lines and must run
 * between the BeginText and EndText calls that bracket the drawing.
 */
using Alvorio.ZTB.Core;
using com.alvorio.db;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Zbb;

namespace ElvaLio.GALVEVAN.ZB
{
    class Cover_New
    {
        #region 1、封面
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strEdition = string.Empty;

            #region "工程量清单封面"

            Chapter chapter = pdfGenerate.CreateChapter("工程量清单封面");
            pdfGenerate.AddInChapter(chapter, true);

            XmlNode nodeJingji = globalCache.ReadNode("/JingJiBiao");
            XmlElement eleJj = (XmlElement)nodeJingji;

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string text = string.Format("{0}{1}", eleJj.GetAttribute("Xmmc"), "公路清单");

            int m_num = 35;
            // Takes the ceiling of the length over 35: a title of 80 characters gives 2 full lines
            // and a remainder of 10, so 3 rows. The appended suffix keeps the text non-empty, so
            // there is at least one row.
            int m_rows = text.Length % m_num == 0 ? text.Length / m_num : text.Length / m_num + 1;

            int i = 0;
            for (i = 0; i < m_rows; i++)
            {
                string m_text = "";
                if (i == m_rows - 1)
                {
                    // The last row takes the remainder, or a full 35 characters when the length
                    // divides evenly.
                    m_text = text.Substring(i * m_num, text.Length % m_num != 0 ? text.Length % m_num : m_num);
                }
                else
                {
                    m_text = text.Substring(i * m_num, m_num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, m_text, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - i * 20, 0);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);


            text = string.Format("{0}", "(" + eleJj.GetAttribute("Xmqzzh") + ")");
            // After the loop i equals the number of title rows, which is what moves this and the
            // following elements down.
            writeMultirow(cb, text, 29, pdfGenerate.GetPageSize().Width / 2 + 18 , 610 - i * 20, "");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第  册   共  册", pdfGenerate.GetPageSize().Width / 2 - 50, 595 - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制: __________________________________________________", 70, 430 - i * 20, 0);
            text = string.Format("{0}", eleJj.GetAttribute("Bzr"));
            // The compiler name is left-aligned on the underline drawn just above it, at the same
            // y.
            writeMultirow(cb, text, 29, 125, 430 - i * 20, "left");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核: __________________________________________________", 70, 260 - i * 20, 0);
            text = string.Format("{0}", eleJj.GetAttribute("Fhr"));
            writeMultirow(cb, text, 29, 125, 260 - i * 20, "left");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(编制人单位)", pdfGenerate.GetPageSize().Width / 2 + 18, 230 - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, eleJj.GetAttribute("Bzrq"), pdfGenerate.GetPageSize().Width / 2 + 22, 200 - i * 20, 0);
            cb.EndText();

            #endregion

        }

        /// <summary>
        /// Splits strTemp into rows of num characters and draws them upwards from y: row k lands at
        /// y + 2 + 18 × (n − k − 1). With 40 characters and num 29, the first 29 go at y + 20 and
        /// the last 11 at y + 2. Empty text draws nothing; position "left" left-aligns, and any
        /// other value centres.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            int n = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < n; i++)
            {
                string text = "";
                if (i == n - 1)
                {
                    text = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    text = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(position == "left" ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER
                        , text, x, y + 2 + (18 * (n - i - 1)), 0);
            }
        }
        #endregion
    }
}
