/*
 * Draws a fixed-layout cover page for a priced bill straight onto the PDF writer's direct content,
 * inside one BeginText/EndText block. Project attributes are read from the cache node TB/XM and
 * bid-section attributes from TB/BD. Each row puts a label at x=50 and its value centred 45 points
 * right of mid-page, with a y cursor stepping down from 790. Long values are shrunk and then split
 * by writeMultirow, which stacks their chunks upward from the row. The method ends with a
 * signature block at fixed coordinates and starts a new page.
 */
using PdfWriterDialog;
using System;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
namespace Reports.Pdf
{
    public class CoverPageWriter
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("总价清单");
            pdfGenerate.AddInChapter(chapter, true);
            // TB/XM must exist, because a null result casts to a null element and the GetAttribute
            // calls below would throw.
            XmlNode node = globalCache.ReadNode("TB/XM");
            XmlElement tbd = (XmlElement)node;
            // Rows land at y = 690, 620, 550, 480, 380, 280 and 180 as the cursor is reduced by
            // 100, 70, 70, 70, 100, 100 and 100.
            int cury = 790;
            var cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);  //标题
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "总价清单", pdfGenerate.GetPageSize().Width / 2 - 50, cury, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            int nTem = 100;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称", 50, cury, 0);
            string strTem = tbd.GetAttribute("GCMC");
            int tempnum = 18;
            int linenum = 23;
            // Integer division sets the limit: 100/18 = 5 and 5*23 = 115 characters. A
            // 120-character name therefore switches to 11-point text, 31 characters per row and a
            // 10-point row step.
            if (strTem.Length > (nTem / tempnum) * linenum)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                linenum = 31;
                tempnum = 10;
            }
            writeMultirow(cb, strTem, linenum, pdfGenerate.GetPageSize().Width / 2 + 45, cury, tempnum);
            // The font is reset here because the size-11 switch above stays in force on the
            // content byte.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            nTem = 70;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号", 50, cury, 0);
            strTem = tbd.GetAttribute("XMBH");
            // The project-number attribute is also stored in the shared cache field strXMMC.
            globalCache.strXMMC = tbd.GetAttribute("XMBH");
            tempnum = 18;
            linenum = 23;
            // With nTem at 70 the limit is 70/18 = 3 and 3*23 = 69 characters.
            if (strTem.Length > (nTem / tempnum) * linenum)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                linenum = 31;
                tempnum = 10;
            }
            writeMultirow(cb, strTem, linenum, pdfGenerate.GetPageSize().Width / 2 + 45, cury, tempnum);

            string strZJ = "";
            string strdxZJ = "";
            string Bdgl = "";
            string QiandingTime = "";
            node = globalCache.ReadNode("TB/BD");
            // When TB/BD is absent, the four values stay empty and their rows show only labels.
            if (node != null)
            {
                tbd = (XmlElement)node;
                strZJ = tbd.GetAttribute("总价清单"); //总价
                strdxZJ = tbd.GetAttribute("GCBM");
                Bdgl = tbd.GetAttribute("BDBH");
                QiandingTime = tbd.GetAttribute("BDXX");
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            nTem = 70;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人报价", 50, cury, 0);
            strTem = strZJ;
            // The price is printed as stored, on one line with no wrapping, 2 points above the
            // label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTem, (pdfGenerate.GetPageSize().Width) / 2 + 45, cury + 2, 0);
            nTem = 70;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报价金额（中文大写）", 50, cury, 0);
            if (strZJ != "")
            {
                // A non-empty price that is not a valid decimal makes Convert.ToDecimal throw, and
                // nothing here catches it.
                strTem = PDFCommon.MoneyChange(Convert.ToDecimal(strZJ));
                tempnum = 18;
                linenum = 23;
                if (strTem.Length > (nTem / tempnum) * linenum)
                {
                    cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                    linenum = 31;
                    tempnum = 10;
                }
                writeMultirow(cb, strTem, linenum, pdfGenerate.GetPageSize().Width / 2 + 45, cury, tempnum);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            nTem = 100;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "包含内容", 50, cury, 0);
            strTem = strdxZJ;
            tempnum = 18;
            linenum = 23;
            if (strTem.Length > (nTem / tempnum) * linenum)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                linenum = 31;
                tempnum = 10;
            }
            writeMultirow(cb, strTem, linenum, pdfGenerate.GetPageSize().Width / 2 + 45, cury, tempnum);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            nTem = 100;
            cury -= nTem;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段(下包)号", 50, cury + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（如有）", 50, cury, 0);
            strTem = Bdgl;
            tempnum = 18;
            linenum = 23;
            if (strTem.Length > (nTem / tempnum) * linenum)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 11);
                linenum = 31;
                tempnum = 10;
            }
            writeMultirow(cb, strTem, linenum, pdfGenerate.GetPageSize().Width / 2 + 45, cury, tempnum);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            nTem = 100;
            cury -= nTem;
            string bddate = QiandingTime;
            if (bddate != "")
            {
                try
                {
                    // A parsable date is reformatted with year, month and day markers. If parsing
                    // fails, the catch block puts the raw text back.
                    bddate = Convert.ToDateTime(bddate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    bddate = QiandingTime;
                }
            }
            else
            {
                // An empty date prints the literal format pattern as a placeholder to fill in.
                bddate = "yyyy年MM月dd日";
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签订合同时间", 50, cury, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bddate, pdfGenerate.GetPageSize().Width / 2 + 45, cury + 2, 0);
            //投标日期
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 14);
            // The cursor is reset for the signature block, which sits at x=515 independent of the
            // rows above.
            cury = 380;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 515, cury, 0);
            cury -= 100;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：       年     月    日", 515, cury, 0);
            // EndText must close the text block opened by BeginText before the page is changed.
            cb.EndText();
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Row count is the ceiling of length/num, so 50 characters at 23 per row gives 3 rows.
            // An empty string draws nothing, and num must be above zero or the modulo throws.
            int temp = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < temp; i++)
            {
                string Temp = "";
                if (i == temp - 1)
                {
                    // The final chunk takes the remainder, for example 4 characters after two rows
                    // of 23, or a full num when the length divides evenly.
                    Temp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    Temp = strTemp.Substring(i * num, num);
                }
                // Rows are drawn bottom-up: with 3 rows the first chunk sits at y+2+2*lineheight
                // and the last at y+2, level with the label.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Temp, x, y + 2 + lineheight * (temp - i - 1), 0);
            }
        }
    }
}
