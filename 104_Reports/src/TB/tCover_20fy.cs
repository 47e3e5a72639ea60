/*
 * Draws the technical bid cover page as text placed at fixed offsets measured down from the top of
 * the page. WriteCover reads the same total_bdcount and bidderinfo_consultant nodes as the other
 * cover. It stores the project title in globalCache.strXMMC and the bidder name in
 * globalCache.strTBDW, then reads both back for layout. Long section and project names are split
 * over two or three lines, and the extra height is carried in iWrap and iWrap02 so later rows move
 * down. Text is drawn inside one BeginText/EndText block, and NewPage is called on the shared
 * PDFGenerate instance at the end.
 */
using System;
using Alvorio.ZTB.Core;

namespace TB
{
    /// 封面 写入器
    public class tCover_20fy
    {
        /// <summary>
        /// Both cache nodes must exist, and totalbdcountValue must parse as a decimal, or the
        /// method throws before the page is finished.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

            string strTotal = string.Empty;

            //章节
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);//章节

            System.Xml.XmlNode xn_total_bdcount = globalCache.ReadNode("/Root/total_bdcount/Atr");
            // A missing node makes this cast null, so the GetAttribute call below throws
            // NullReferenceException.
            System.Xml.XmlElement xe_total_bdcount = xn_total_bdcount as System.Xml.XmlElement;

            strTotal = xe_total_bdcount.GetAttribute("totalbdcountValue");

            globalCache.strXMMC = xe_total_bdcount.GetAttribute("bd_shjprojname");

            //投标人信息
            System.Xml.XmlNode xnBidderInfo = globalCache.ReadNode("/Root/bidderinfo_consultant/Atr");
            System.Xml.XmlElement xeBidderInfo = xnBidderInfo as System.Xml.XmlElement;

            // The bidder name goes into shared cache state and is read back for the bidder row
            // further down.
            globalCache.strTBDW = xeBidderInfo.GetAttribute("bidderName");
            string strProjSection = xeBidderInfo.GetAttribute("section");
            string strAgencyName = xeBidderInfo.GetAttribute("consultant1");
            string strTBRJC = xeBidderInfo.GetAttribute("consultant2");
            string strCreateDT = xeBidderInfo.GetAttribute("createDT");

            // An empty date stays empty, so the date line prints its label alone. Otherwise the
            // value is parsed with the current culture and reformatted as a short date;
            // unparseable text throws FormatException.
            if (!strCreateDT.Equals(""))
            {
                DateTime dt = Convert.ToDateTime(strCreateDT);
                strCreateDT = dt.ToString("d");
            }

            // The y values below are written as Height minus an offset, so each offset counts
            // points down from the top edge.
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;


            cb.BeginText();//输出PDF文本

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "技术投标文件", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);

            // This stays 0 for a section shorter than 25 characters. It becomes 20 when the
            // section takes two lines. At 50 or more characters neither branch runs, so no section
            // line is drawn and iWrap stays 0.
            int iWrap = 0;//标段编号换行调整位置参数

            //标段编号 会导致换行
            if (strProjSection.Length < 25)
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "代理机构名称：", 85, pdfGenerate.GetPageSize().Height - 130, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjSection, 330, pdfGenerate.GetPageSize().Height - 127, 0);
            }
            else if (strProjSection.Length < 50)//标段编号会换行
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "代理机构名称：", 85, pdfGenerate.GetPageSize().Height - 130, 0);
                // The two-line case splits at half the length: 30 characters print as Substring(0,
                // 15), then Substring(15) 20 points lower.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjSection.Substring(0, strProjSection.Length / 2), 330, pdfGenerate.GetPageSize().Height - 127, 0);

                iWrap = 20;
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", 85, pdfGenerate.GetPageSize().Height - 130 - iWrap, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjSection.Substring(strProjSection.Length / 2), 330, pdfGenerate.GetPageSize().Height - 127 - iWrap, 0);
            }


            //项目名称 会导致换行
            string strProjName = globalCache.strXMMC;
            // This holds the extra height from wrapping the project name: 0, 20 or 40 points.
            int iWrap02 = 0;
            if (strProjName.Length < 25)
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "项目名称：", 85, pdfGenerate.GetPageSize().Height - 160 - iWrap, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName , 324, pdfGenerate.GetPageSize().Height - 158 - iWrap, 0);
            }
            else if (strProjName.Length < 50)//项目名称换行
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "项目名称：", 85, pdfGenerate.GetPageSize().Height - 160 - iWrap, 0);
                // The name is split at its midpoint. The second half is drawn 20 points lower at a
                // slightly different x.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName.Substring(0, strProjName.Length / 2), 280, pdfGenerate.GetPageSize().Height - 158 - iWrap, 0);

                iWrap02 = 20;
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", 115, pdfGenerate.GetPageSize().Height - 160 - iWrap02 - iWrap, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName.Substring(strProjName.Length / 2), 260, pdfGenerate.GetPageSize().Height - 158 - iWrap02 - iWrap, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "项目名称：", 85, pdfGenerate.GetPageSize().Height - 160 - iWrap, 0);
                // Three lines of Length/3 characters each, with the last line taking the
                // remainder. A 62-character name gives parts of 20, 20 and 22 characters.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName.Substring(0, strProjName.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158 - iWrap, 0);

                iWrap02 = 20;
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", 115, pdfGenerate.GetPageSize().Height - 160 - iWrap02 - iWrap, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName.Substring(strProjName.Length / 3, strProjName.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158 - iWrap02 - iWrap, 0);

                iWrap02 += 20;
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", 115, pdfGenerate.GetPageSize().Height - 160 - iWrap02 - iWrap, 0);
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName.Substring(strProjName.Length / 3 * 2), 130, pdfGenerate.GetPageSize().Height - 158 - iWrap02 - iWrap, 0);
            }

            
            // The amount rows move down by both wrap offsets, so they always sit below the last
            // section and name lines.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件总价：", 85, pdfGenerate.GetPageSize().Height - 190 - iWrap02 - iWrap, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strTotal, pdfGenerate.GetPageSize().Width / 2 + 20, pdfGenerate.GetPageSize().Height - 188 - iWrap02 - iWrap, 0);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "人民币(大写)：", 85, pdfGenerate.GetPageSize().Height - 210 - iWrap02 - iWrap, 0);
            // strProjName is reused here to hold the amount in words. It is reused again for the
            // bidder name below.
            strProjName = PDFCommon.MoneyChange(Convert.ToDecimal(strTotal));

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName, pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 208 - iWrap02 - iWrap, 0);

            // From this row down, only iWrap02 is subtracted, so these rows move with the
            // project-name wrap alone.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标人：", 85, pdfGenerate.GetPageSize().Height - 330 - iWrap02, 0);
            strProjName = globalCache.strTBDW;
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strProjName, 320, pdfGenerate.GetPageSize().Height - 328 - iWrap02, 0);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "", 85, pdfGenerate.GetPageSize().Height - 430 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "单位法定代表人(签字)：", 85, pdfGenerate.GetPageSize().Height - 450 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strAgencyName, 290, pdfGenerate.GetPageSize().Height - 448 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "受托人：", 85, pdfGenerate.GetPageSize().Height - 570 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strTBRJC, 320, pdfGenerate.GetPageSize().Height - 568 - iWrap02, 0);
            // When the date is empty this prints "成文时间：" with nothing after it.
            string strCreateLine = "成文时间：" + strCreateDT;
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, strCreateLine, 85, pdfGenerate.GetPageSize().Height - 690 - iWrap02, 0);

            // The 10-point notes sit 15 points below the bidder, legal-representative and trustee
            // rows. They use the same iWrap02 offset, so they stay aligned with those rows.
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "（单位公章）", pdfGenerate.GetPageSize().Width / 2 + 10, pdfGenerate.GetPageSize().Height - 345 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "（签章）", pdfGenerate.GetPageSize().Width / 2 + 10, pdfGenerate.GetPageSize().Height - 465 - iWrap02, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "代理机构名称（选填）：", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 585 - iWrap02, 0);

            cb.EndText();//输出PDF文本

            // Called after EndText, so the cover's text block is closed before it runs.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
    }

}
