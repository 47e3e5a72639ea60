/*
 * Draws the bid-base cover page directly on the PDF canvas at fixed coordinates. The project name
 * is centred near the top, followed by the bzwz text, the tenderer label, and labelled values for
 * duration, scale, nature and opening date taken from the BDcover node. WriteCover also stores the
 * chkFile and XMMC attributes of projectinfo into globalCache. writeMultirow wraps a value into
 * fixed-length lines, and every position below the title shifts down 20 points for each extra
 * title line.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;

namespace GALVEVAN.BD
{
    public class BDCover_WH10
    {
        /***********************写入标底封面*****************************/
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strTemp = string.Empty;

            /************************封面……开始*************************/
            {
                Chapter chapterCover = pdfGenerate.CreateChapter("标底封面");
                pdfGenerate.AddInChapter(chapterCover, true);

                // 读取项目名称
                var nodeProjectInfo = globalCache.ReadNode("projectinfo");
                var eProjcetInfo = nodeProjectInfo as XmlElement;

                globalCache.strTBDW = eProjcetInfo.GetAttribute("chkFile");
                globalCache.strXMMC = eProjcetInfo.GetAttribute("XMMC");
                // All ShowTextAligned calls on this canvas must stay between BeginText and
                // EndText.
                PdfContentByte cb_cover = pdfGenerate.Pdfwriter.DirectContent;
                cb_cover.BeginText();
                cb_cover.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
                strTemp = eProjcetInfo.GetAttribute("XMMC") + "工程";
                int vNum33 = 35;
                // The title line count is the ceiling of length/35. An 80-character title gives 3
                // lines of 35, 35 and 10 characters, drawn centred at y 762, 742 and 722. The
                // appended suffix guarantees at least one line.
                int vNum44 = strTemp.Length % vNum33 == 0 ? strTemp.Length / vNum33 : (strTemp.Length / vNum33) + 1;
                for (int vLenI = 0; vLenI < vNum44; vLenI++)
                {
                    string vNumStr77 = "";
                    if (vLenI == vNum44 - 1)
                    {
                        vNumStr77 = strTemp.Substring(vLenI * vNum33, strTemp.Length % vNum33 != 0 ? strTemp.Length % vNum33 : vNum33);
                    }
                    else
                    {
                        vNumStr77 = strTemp.Substring(vLenI * vNum33, vNum33);
                    }
                    cb_cover.ShowTextAligned(0x0001, vNumStr77, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - (vLenI * 20), 0);
                }

                var nodeInfo = globalCache.ReadNode("BDcover");
                var eInfo = nodeInfo as XmlElement;

                cb_cover.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
                strTemp = "(" + eInfo.GetAttribute("bzwz") + ")";

                // Every y below subtracts vNum44*20, so the whole block moves down as the title
                // grows.
                writeMultirow(cb_cover, strTemp, 29, pdfGenerate.GetPageSize().Width / 2 + 18, 670 - (vNum44 * 20), "");

                cb_cover.ShowTextAligned(0x0000, "招 标 人 :", pdfGenerate.GetPageSize().Width / 2 + 18 - 68, (670 - (vNum44 * 20) - 15), 0);

                cb_cover.ShowTextAligned(0x0000, "工 期:", 70, 490 - (vNum44 * 20), 0);
                strTemp = eInfo.GetAttribute("gq");
                writeMultirow(cb_cover, strTemp, 29, 125, 490 - (vNum44 * 20), "left");

                cb_cover.ShowTextAligned(0x0000, "建设规模:", 70, 320 - (vNum44 * 20), 0);
                strTemp = eInfo.GetAttribute("xmgm");
                writeMultirow(cb_cover, strTemp, 29, 125, 320 - (vNum44 * 20), "left");

                cb_cover.ShowTextAligned(0x0000, "建设性质:", 70, 280 - (vNum44 * 20), 0);
                strTemp = "";
                // An empty string yields zero lines, so only the label is drawn.
                writeMultirow(cb_cover, strTemp, 29, 150, 280 - (vNum44 * 20), "left");

                cb_cover.ShowTextAligned(0x0000, "开标日期:", 70, 260 - (vNum44 * 20), 0);
                string kbDate = eInfo.GetAttribute("kbsj");
                if (kbDate != "")
                {
                    // Formats with the current culture's short date pattern. An empty value skips
                    // the conversion and draws nothing.
                    kbDate = Convert.ToDateTime(kbDate).ToString("d");
                }
                strTemp = kbDate;
                writeMultirow(cb_cover, strTemp, 29, 150, 260 - (vNum44 * 20), "left");

                cb_cover.EndText();
            }
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and stacks them upward 18 points apart,
        /// with the last chunk at y+2, so the text grows up from y rather than down. Example: 60
        /// characters with num 29 give chunks of 29, 29 and 2 at y+38, y+20 and y+2. A position of
        /// "left" left-aligns at x, and anything else centres on x.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            int vNum24 = strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1;
            for (int vLenI = 0; vLenI < vNum24; vLenI++)
            {
                string vNumStr34 = "";
                if (vLenI == vNum24 - 1)
                {
                    vNumStr34 = strTemp.Substring(vLenI * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    vNumStr34 = strTemp.Substring(vLenI * num, num);
                }
                cb.ShowTextAligned(position == "left" ? 0 : 0x0001, vNumStr34, x, y + 2 + (18 * (vNum24 - vLenI - 1)), 0);
            }
        }
    }
}
