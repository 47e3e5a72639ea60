/*
 * Draws the bid cover page onto the PDF content layer and ends it with a new page. WriteCover
 * first collects the values it needs. It reads TBFZIH from TBDWXX when XMXX has a ZZTZH child, and
 * a BZJDXJMZH amount from KXSPDBXX when two XMXX flags are "True". It also reads several TBDWXX
 * attributes and sums two of the amounts into one total. It then walks down the page, drawing each
 * label followed by its value, wrapped by writeMultirow. A value over 140 characters drops to
 * 10-point type with 40 characters per row. Three seal notes go at positions worked out again from
 * the same step sizes.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;

namespace PdfReports2
{
    public class tCover_Sd10
    {
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string hj = string.Empty;
            decimal hjdx = 0.00m;
            //第零页章节
            Chapter chapterCover0 = pdfGenerate.CreateChapter("投标文件");
            pdfGenerate.AddInChapter(chapterCover0);

            string kbrq = "";

            XmlNode node = globalCache.ReadNode("XMXX");
            // Only the presence of a ZZTZH child element is checked. Without it, the value drawn
            // after the beneficiary label is empty.
            if (node.SelectSingleNode("ZZTZH") != null)
            {
                node = globalCache.ReadNode("TBDWXX");
                XmlElement ele = (XmlElement)node;
                kbrq = ele.GetAttribute("TBFZIH");
            }
            else
                kbrq = "";

            //封面
            XmlNode node1 = globalCache.ReadNode("XMXX");
            XmlElement element = (XmlElement)node1;
            globalCache.strXMMC = element.GetAttribute("XM_NAME");
            // This is an exact, case-sensitive match on the text "True" for both attributes.
            // Otherwise hj stays empty and adds 0 to the total.
            if (element.GetAttribute("SLTZ_FLAG") == "True" && element.GetAttribute("KXSPDB_FLAG") == "True")
            {
                node = globalCache.ReadNode("KXSPDBXX");
                XmlElement eleDB = (XmlElement)node;
                if (node != null)
                    hj = eleDB.GetAttribute("BZJDXJMZH");
                else
                    hj = "";
            }


            node = globalCache.ReadNode("TBDWXX");
            element = (XmlElement)node;
            string rq = "";
            string tbr = "";
            string kbrq1 = "";
            string bzrq = "";
            if (node != null)
            {
                rq = element.GetAttribute("TBDLS");
                globalCache.strTBDW = element.GetAttribute("TBDW_MC");
                tbr = element.GetAttribute("TBFZR");
                kbrq1 = element.GetAttribute("TBKBRQ");
                if (kbrq1 != "")
                {
                    kbrq1 = Convert.ToDateTime(kbrq1).ToString("yyyy-MM-dd");
                }
                bzrq = element.GetAttribute("TBBZRQ");
            }

            // Empty strings become "0" before conversion. For example, TBDLS "1200.50" plus hj
            // "300" gives 1500.50.
            hjdx = PdfWriterDialog.GlobalCache.ToDecimal(rq == "" ? "0" : rq) + PdfWriterDialog.GlobalCache.ToDecimal(hj == "" ? "0" : hj);
            // rq now holds the summed total, and the amount in characters at 272 is built from it.
            rq = hjdx.ToString();

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            float yPosition = 760f;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            string strTemp = globalCache.strXMMC;
            int rowOneNum = 35;
            // Ceiling division gives the number of 35-character rows; an empty name draws none.
            int ht = strTemp.Length % rowOneNum == 0 ? strTemp.Length / rowOneNum : strTemp.Length / rowOneNum + 1;
            string pad = "".PadLeft(rowOneNum * 2, '_');
            for (int i = 0; i < ht; i++)
            {
                string sText = "";
                if (i == ht - 1)
                {
                    // The last row takes the remainder, or a full row when the length divides
                    // evenly.
                    sText = strTemp.Substring(i * rowOneNum, strTemp.Length % rowOneNum != 0 ? strTemp.Length % rowOneNum : rowOneNum);
                    // Only the final underscore rule gets the full-width parentheses.
                    pad = "（" + pad + "）";
                }
                else
                {
                    sText = strTemp.Substring(i * rowOneNum, rowOneNum);
                }
                // Each name row sits 2 points above its rule, and rows step down by 25.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfGenerate.GetPageSize().Width / 2, yPosition + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, pad, pdfGenerate.GetPageSize().Width / 2, yPosition - i * 25, 0);
            }

            int moiveLineNum = 0;
            if (ht > 1)
                moiveLineNum = (ht - 1) * 25;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);

            int moveOffset = 0;
            if (ht <= 2)
                moveOffset = 80;
            else
                moveOffset = 30;
            // For a one-row name: 760 - 0 - 80 = 680.
            yPosition = yPosition - moiveLineNum - moveOffset;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标(响应)文件", pdfGenerate.GetPageSize().Width / 2 - 15, yPosition, 0);
            int lineheight = 14;
            yPosition -= 80;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "受益人：", 35, yPosition, 0);
            strTemp = kbrq;
            rowOneNum = 28;
            // A value over 140 characters switches to 10-point type, 40 characters per row and
            // 10-point line spacing. The font and line height are reset to 15 and 14 after each
            // block, so the switch does not carry over to the next one.
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rowOneNum = 40;
                lineheight = 10;
            }

            // Rows grow upward so the last row shares the label's baseline.
            writeMultirow(cb, strTemp, rowOneNum, 125f, yPosition, lineheight);

            // Restoring the size after every block matters, because a long value may have left the
            // font at 10 points.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 80;
            strTemp = globalCache.strTBDW;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 35, yPosition, 0);

            rowOneNum = 28;
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rowOneNum = 40;
                lineheight = 10;
            }

            writeMultirow(cb, strTemp, rowOneNum, 125f, yPosition, lineheight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标(响应)总价 （小写）:", pdfGenerate.GetPageSize().Left + 35, yPosition, 0);
            // The numeric total is printed as the decimal's default string, 2 points above the
            // label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, hjdx.ToString(), pdfGenerate.GetPageSize().Left + 150, yPosition + 2, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（大写）:", pdfGenerate.GetPageSize().Left + 35, yPosition, 0);

            // MoneyChange turns the summed total into the amount in words. It is wrapped at 28
            // characters per row with 14-point spacing, and the extra rows rise above the label
            // line.
            String cn = Alvorio.ZTB.Core.PDFCommon.MoneyChange(PdfWriterDialog.GlobalCache.ToDecimal(string.IsNullOrEmpty(rq) ? "0" : rq));
            writeMultirow(cb, cn, 28, pdfGenerate.GetPageSize().Left + 150, yPosition, lineheight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 90;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目管理负责人：", 35, yPosition, 0);
            // The same TBDW_MC unit name is drawn again here.
            strTemp = globalCache.strTBDW;
            rowOneNum = 28;
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rowOneNum = 40;
                lineheight = 10;
            }
            writeMultirow(cb, strTemp, rowOneNum, 125f, yPosition, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 90;
            // Two labels are stacked, with the first 20 points above the second. The value is
            // written on the lower label's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公司负责人：", 35, yPosition + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标（响应）人单位负责人：", 35, yPosition, 0);
            strTemp = tbr;
            rowOneNum = 28;
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rowOneNum = 40;
                lineheight = 10;
            }

            writeMultirow(cb, strTemp, rowOneNum, 125f, yPosition, lineheight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 90;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标(响应)文件编制日期：", 35, yPosition, 0);

            strTemp = bzrq;
            rowOneNum = 28;
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rowOneNum = 40;
                lineheight = 10;
            }

            writeMultirow(cb, strTemp, rowOneNum, 125f, yPosition, lineheight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            lineheight = 14;
            yPosition -= 30;
            // The text after this label is the TBKBRQ date as formatted above.
            String dateStr = "编制地点：" + kbrq1;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, dateStr, 35, yPosition, 0);
            // This rebuilds the y of the project-management label (760 - offsets - 80 - 80 - 30 -
            // 30 - 90) and drops 12 points below it. A one-row name gives 760 - 80 - 310 - 12 =
            // 358. These constants must follow any change to the decrements above.
            yPosition = 760 - moiveLineNum - moveOffset - 80 - 80 - 30 - 30 - 90 - 12;
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（响应签章）", pdfGenerate.GetPageSize().Width / 2 - 20, yPosition, 0);
            // Each 90-point step puts the next note 12 points below the next label line.
            yPosition -= 90;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（加盖公章）", pdfGenerate.GetPageSize().Width / 2 - 20, yPosition, 0);
            yPosition -= 90;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（加盖公章）", pdfGenerate.GetPageSize().Width / 2 - 20, yPosition, 0);

            cb.EndText();

            // Calls the shared Instance rather than the pdfGenerate parameter.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Cuts the string into rows of num characters and draws them upward by lineheight so the
        /// last row lands at y + 2. For example, 50 characters at 28 per row with lineheight 14
        /// give 28 characters at y + 16 and 22 at y + 2.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int ht = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < ht; i++)
            {
                string sText = "";
                if (i == ht - 1)
                {
                    // The last row holds the remainder, or a full num characters when the length
                    // divides evenly.
                    sText = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    sText = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, x, y + 2 + lineheight * (ht - i - 1), 0);
            }

        }
    }
}
