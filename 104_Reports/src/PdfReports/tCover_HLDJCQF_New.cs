/*
 * Draws the registration commitment letter page for a bid bond directly onto the PDF content
 * layer. WriteCover_HLDJCQF opens a chapter and reads the project name and bond attributes from
 * cached XML nodes. It writes the project name and the bid section number into the shared cache
 * fields strXMMC and strTBDW. Every label and value is then placed at fixed coordinates within one
 * text block. The project name may take one to three rows, and the extra height is kept in Inc,
 * which pushes every later row down. The method finishes by starting a new page.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    public class tCover_HLDJCQF_New
    {

        public static void WriteCover_HLDJCQF(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTBDW = string.Empty;
            XmlNode xmlNode;
            XmlElement xmlElem;

            Chapter chapter = pdfGenerate.CreateChapter("恒量登记承诺函");
            pdfGenerate.AddInChapter(chapter, true);


            // The project name comes from the node of the same name. GetAttribute yields an empty
            // string when the attribute is absent, and the length checks below then treat it as a
            // single short row.
            xmlNode = globalCache.ReadNode("项目名称");
            xmlElem = (XmlElement)xmlNode;
            globalCache.strXMMC = xmlElem.GetAttribute("项目名称");

            xmlNode = globalCache.ReadNode("投标保证金");
            xmlElem = (XmlElement)xmlNode;
            strTBDW = xmlElem.GetAttribute("投标金额|RMB");
            // globalCache.strTBDW receives the bid section number, while the local strTBDW keeps
            // the amount.
            globalCache.strTBDW = xmlElem.GetAttribute("标段(包)编号");
            string strTBR = xmlElem.GetAttribute("被通知人");
            string strbzjsj = xmlElem.GetAttribute("保证金递交时间");
            // Only a non-empty date is reformatted. An empty one stays empty and leaves the
            // registration date blank. A value that fails to parse is kept as it is.
            DateTime dtBzjsj;
            if (strbzjsj != "" && DateTime.TryParse(strbzjsj, out dtBzjsj))
            {
                strbzjsj =dtBzjsj.ToString("yyyy年MM月dd日");
            }
            string strDWMC = xmlElem.GetAttribute("单位名称");
            string strDWZH = xmlElem.GetAttribute("单位账号");

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            //输出内容
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标金额|RMB", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "致", 50, pdfGenerate.GetPageSize().Height - 130, 0);


            // The recipient name is drawn as one unwrapped line starting at x 180.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBR, 180, pdfGenerate.GetPageSize().Height - 127, 0);

            string str = globalCache.strXMMC;
            // Inc is the extra vertical space taken by wrapped project-name rows: 0, 20 or 40
            // points, subtracted from every y below.
            int Inc = 0;
            //项目编号字符串长度小于25
            if (str.Length < 25)
            {
                //项目编号值
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                // Values sit 2 points above their label's baseline (label at -160, value at -158),
                // and every later row keeps the same offset.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 130, pdfGenerate.GetPageSize().Height - 158, 0);

            }
            else if (str.Length < 50)
            {
                //项目名称值
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                // Names of 25 to 49 characters are split at half the length. For example, 31
                // characters give 15 and then 16, with the second row 20 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 2), 130, pdfGenerate.GetPageSize().Height - 158, 0);
                Inc = 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　  ", 50, pdfGenerate.GetPageSize().Height - 160 - Inc, 0);//有参数值先写中文空格
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 2), 130, pdfGenerate.GetPageSize().Height - 158 - Inc, 0);

            }
            else
            {
                //项目编号值
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                // At 50 characters or more the name is split into thirds by integer division. For
                // 61 characters the rows hold 20, 20 and 21, because the last Substring takes
                // everything from index 40 on.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158, 0);

                Inc = 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　  ", 50, pdfGenerate.GetPageSize().Height - 160 - Inc, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 3, str.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158 - Inc, 0);

                Inc += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　  ", 50, pdfGenerate.GetPageSize().Height - 160 - Inc, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 3 * 2), 130, pdfGenerate.GetPageSize().Height - 158 - Inc, 0);

            }






            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金金额：", 50, pdfGenerate.GetPageSize().Height - 190 - Inc, 0);
            // The numeric amount is printed exactly as stored in the attribute, without
            // formatting.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBDW, 180, pdfGenerate.GetPageSize().Height - 188 - Inc, 0);//投标保证金数值


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金大写金额：", 50, pdfGenerate.GetPageSize().Height - 210 - Inc, 0);

                // An empty or non-numeric amount leaves the amount-in-words line blank.
                decimal total;
                str = decimal.TryParse(strTBDW, out total) ? PDFCommon.MoneyChange(total) : string.Empty;
            

            // str is reused here for the amount in words and no longer holds the project name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfGenerate.GetPageSize().Height - 208 - Inc, 0);//投标保证金数值


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金递交／缴纳时间：", 50, pdfGenerate.GetPageSize().Height - 330 - Inc, 0);

            str = strbzjsj;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfGenerate.GetPageSize().Height - 328 - Inc, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开户银行：", 50, pdfGenerate.GetPageSize().Height - 450 - Inc, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金账户全称：", 50, pdfGenerate.GetPageSize().Height - 470 - Inc, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDWMC, 180, pdfGenerate.GetPageSize().Height - 468 - Inc, 0);



            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金账号：", 50, pdfGenerate.GetPageSize().Height - 590 - Inc, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDWZH, 180, pdfGenerate.GetPageSize().Height - 588 - Inc, 0);//投标保证金账号数值

            // The registration time line appends the formatted date. When the date attribute is
            // empty, the line ends with the label alone.
            string danwei = "恒量 登记时间：" + strbzjsj;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, danwei, 50, pdfGenerate.GetPageSize().Height - 710 - Inc, 0);




            // The centre column repeats the unit name and date in 10-point text at half the page
            // width minus 20, shifted by Inc like the labelled rows.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            //招标方
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标方", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 350 - Inc, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDWMC, pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - Inc, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strbzjsj, pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - Inc, 0);




           
            // The text block is closed before moving to a fresh page, so all text drawn above
            // belongs to this page.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }
    }
}
