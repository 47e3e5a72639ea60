/*
 * Draws a one-page cover into the PDF from attributes in the XML that GlobalCache holds, then
 * starts a new page. WriteCover picks the XPath root, stores the package name and builder on
 * globalCache, and formats the price and date. It then places each labelled field at absolute
 * coordinates through iTextSharp's direct content, moving a running Y coordinate down the page.
 * Long text values are wrapped by writeMultirow, which cuts them into fixed-length chunks stacked
 * upward from a baseline. All drawing happens between BeginText and EndText.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog2;

namespace PdfReports2
{
    public class tCover_EZhtb
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string sz分标文件价格 = string.Empty;
            XmlNode node;
            XmlElement element;
            Chapter ch = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(ch, true);
            XPathDocument doc = new XPathDocument(globalCache.strXml);
            XPathNavigator nav = doc.CreateNavigator();
            string sgz = "";
            XPathNodeIterator tmpitert = nav.Select("/TBFile/Transaction/Bid");
            // Uses the /TBFile/Transaction/Bid root when such a node exists; otherwise it falls
            // back to the alternative root, and every later ReadNode path is built on the chosen
            // root.
            if (tmpitert.Count > 0) sgz = "/TBFile/Transaction/Bid"; else sgz = "/标书/Publicity/AlterationSeek";

            node = globalCache.ReadNode(sgz);
            element = (XmlElement)node;
            // The package name is written onto the shared globalCache and is drawn further down as
            // the project name.
            globalCache.strXMMC = element.GetAttribute("PackageName");

            node = globalCache.ReadNode(sgz + "/File");
            element = (XmlElement)node;
            // An empty Price becomes "0", and the decimal is scaled by 10000 before trimming, so
            // "1.5" becomes 15000. A non-numeric Price makes Convert.ToDecimal throw a
            // FormatException.
            sz分标文件价格 = PDFGenerate.TrimDouble(Convert.ToDecimal((element.GetAttribute("Price") == "" ? "0" : element.GetAttribute("Price"))) * 10000 + "");
            globalCache.strTBDW = element.GetAttribute("Builder");
            string wen = element.GetAttribute("Note");
            string xmdd = element.GetAttribute("AddressDetail");
            // AddressDetail is parsed as a date and later drawn as the opening date. An
            // unparseable value makes Convert.ToDateTime throw.
            if (xmdd != "")//时间格式化
            {
                xmdd = Convert.ToDateTime(xmdd).ToString("yyyy年MM月dd日");
            }
            string jszl = element.GetAttribute("DesignPackageName");

            ///////////////////   第 4 部分  ////////////////////////////////////////////////////////////
            ///            标     书                                      
            /////////////////////开始画可控内容//////////////////////////////////
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent; ;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "安徽省",
                pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
            // Baseline in PDF points measured from the page bottom. Each section subtracts its gap
            // before it draws, so fields run top to bottom.
            float tmpY = 760;
            int tmpnum = 14;
            //设计文件名
            tmpY -= 95;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "数字施工图设计文件名:", 35, tmpY, 0);
            string tmpContent = element.GetAttribute("Note");
            int tmpcnum = 28;
            // Text longer than 150 characters switches to a 10-point font with 40 characters and
            // 10 points per line. Otherwise lines hold 28 characters with 14-point spacing.
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            // Wrapped lines stack upward from tmpY. A 60-character note at 28 per line gives three
            // lines at tmpY+30, tmpY+16 and tmpY+2.
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);

            //工程名称
            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 105;
            tmpContent = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称:", 35, tmpY, 0);
            tmpcnum = 28;
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);


            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "图纸价格:", pdfGenerate.GetPageSize().Left + 35, tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sz分标文件价格, pdfGenerate.GetPageSize().Left + 160, tmpY + 2, 0);

            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "图纸价格(大写):", pdfGenerate.GetPageSize().Left + 35, tmpY, 0);
            // The amount in words is re-parsed from the trimmed price string. When it exceeds 20
            // characters it is split at its midpoint, and the second half goes 20 points lower
            // beside a tax-included label.
            tmpContent = PDFCommon.MoneyChange(Convert.ToDecimal(sz分标文件价格));
            if (tmpContent.Length <= 20)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpContent, pdfGenerate.GetPageSize().Left + 160, tmpY + 2, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpContent.Substring(0, tmpContent.Length / 2), pdfGenerate.GetPageSize().Left + 160, tmpY + 2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(含税)：", 50, tmpY - 20 + 2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpContent.Substring(tmpContent.Length / 2), pdfGenerate.GetPageSize().Left + 160, tmpY - 20 + 2, 0);
            }
            ///////////////////////////////////////////////////////////////////////////////////
            ////设计单位
            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "设计单位:", 35, tmpY, 0);
            tmpContent = globalCache.strTBDW;
            tmpcnum = 28;
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);

            ////建设地址
            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设地址:", 35, tmpY, 0);
            tmpContent = jszl;
            tmpcnum = 28;
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);
            ////////////////////////////////////////////////////////////

            //联系人
            node = globalCache.ReadNode(sgz + "/File");
            element = (XmlElement)node;
            tmpnum = 14;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系人:", 35, tmpY, 0);
            // The contact value is empty, so writeMultirow computes zero lines and only the label
            // and seal note appear.
            tmpContent = "";
            tmpcnum = 28;
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            tmpnum = 14;
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // The seal note sits 10 points below the contact line, near the horizontal centre of
            // the page.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(招标人盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, tmpY - 10, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 80;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系人:", 35, tmpY, 0);
            tmpContent = "";
            tmpcnum = 28;
            if (tmpContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                tmpcnum = 40;
                tmpnum = 10;
            }
            writeMultirow(cb, tmpContent, tmpcnum, 125, tmpY, tmpnum);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(招标人盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, tmpY - 10, 0);


            //时间
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            tmpY -= 80;
            // The leading spaces push the date to the right. The bracketed label that follows
            // starts at the same x, 2 points lower.
            string tmpStr = "                " + xmdd;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpStr, 35, tmpY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（开标日期）", 35, tmpY - 2, 0);

            cb.EndText();
            // This calls the static PDFGenerate.Instance rather than the pdfGenerate passed in,
            // after the text block has been closed.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();


        }
        /// <summary>
        /// The line count j is the ceiling of length/num. Chunk i is drawn at y + 2 +
        /// lineheight*(j-i-1), so the first chunk is highest and the last sits at y+2. For 30
        /// characters with num 28: j=2, characters 0-27 go at y+2+lineheight and the last 2 at y+2.
        /// An empty string draws nothing, and a num of zero throws DivideByZeroException.
        /// </summary>
        static public void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int j = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < j; i++)
            {
                string str = "";
                if (i == j - 1)
                {
                    // The final chunk takes the remainder, or a full num characters when the
                    // length divides evenly, so Substring never runs past the end.
                    str = strTemp.Substring(i * num, ((strTemp.Length % num) != 0) ? (strTemp.Length % num) : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, x, y + 2 + lineheight * (j - i - 1), 0);
            }
        }

    }
}
