/*
 * Draws a one-page bid-bond registration review form straight onto the PDF content layer.
 * WriteCover opens a chapter and reads the project name and the bond attributes from two cached
 * XML nodes. It then places every label and value at fixed coordinates inside one
 * BeginText/EndText block and starts a new page. Long values go through writeMultirow, which cuts
 * them into fixed-width character chunks and stacks the chunks upward from a given baseline. The
 * project name is also stored in the shared cache field strXMMC.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace PdfReports
{
    public class tCover_20DE
    {
        /// <summary>
        /// Font size is a property of the content byte, and writeMultirow draws with whatever size
        /// is current, so each SetFontAndSize call must stay ahead of the rows it governs.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTBDW = string.Empty;

            Chapter chapter = pdfGenerate.CreateChapter("恒量平台");
            pdfGenerate.AddInChapter(chapter, true);

            XmlNode xmlNode;
            XmlElement xmlElem;

            // The cast assumes the node is an element, and GetAttribute returns an empty string
            // for a missing attribute, so the strings read below are never null.
            xmlNode = globalCache.ReadNode("扣款人");
            xmlElem = (XmlElement)xmlNode;
            globalCache.strXMMC = xmlElem.GetAttribute("项目名称");

            xmlNode = globalCache.ReadNode("投标保证金");
            xmlElem = (XmlElement)xmlNode;
            strTBDW = xmlElem.GetAttribute("投标金额|RMB");
            string strBDBH = xmlElem.GetAttribute("标段(包)编号");
            string strTBR = xmlElem.GetAttribute("收款人");
            string strbzjsj = xmlElem.GetAttribute("保证金递交时间");
            // A parsable date becomes year, month and day joined by Chinese unit characters. An
            // unparsable one is read again in its raw form. A missing one becomes a slash, which
            // then also fills the review date and the centre column.
            if (strbzjsj != "")
            {
                try {
                    strbzjsj = Convert.ToDateTime(strbzjsj).ToString("yyyy年MM月dd日");
                }
                catch {
                    strbzjsj = xmlElem.GetAttribute("保证金递交时间");
                }
            }
            else {
                strbzjsj = "/";
            }
            string strDWMC = xmlElem.GetAttribute("单位名称");
            string strDWZH = xmlElem.GetAttribute("单位账号");

            // DirectContent draws at absolute coordinates in points measured from the bottom-left
            // corner, so a larger subtraction from Height puts a row lower on the page.
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            //输出内容
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            // Unlike the other rows, this heading uses an absolute y of 810, so its distance from
            // the top edge depends on the page height.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "恒量平台", pdfGenerate.GetPageSize().Width / 2 - 70, 810, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金登记情况审查表", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 57, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "致", 50, pdfGenerate.GetPageSize().Height - 150, 0);

            String strtemp = strTBR;
            // Over 150 characters the payee name switches to 10-point text in 35-character rows.
            // For example, 200 characters give six rows (five of 35 and one of 25) stacked 10
            // points apart, with the last one on the baseline. Shorter names use 15-point rows of
            // 25.
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb,strtemp, 35, 130, pdfGenerate.GetPageSize().Height - 150, 10);
            }
            else
            {
                writeMultirow(cb, strtemp, 25, 130, pdfGenerate.GetPageSize().Height - 150, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            // The project name that was stored in the cache above is printed beside the project
            // number label.
            strtemp = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 250, 0);
            if (strtemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtemp, 35, 130, pdfGenerate.GetPageSize().Height - 250, 10);
            }
            else
            {
                writeMultirow(cb, strtemp ,25, 130, pdfGenerate.GetPageSize().Height - 250, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);



            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金金额：", 50, pdfGenerate.GetPageSize().Height - 280, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBDW, 173, pdfGenerate.GetPageSize().Height - 280, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金大写金额：", 50, pdfGenerate.GetPageSize().Height - 322, 0);
            //人民币
            if (!string.IsNullOrEmpty(strTBDW))
                strtemp = PDFCommon.MoneyChange(Convert.ToDecimal(strTBDW));
            else
                strtemp = string.Empty;
            // strtemp now holds the amount converted by PDFCommon.MoneyChange, or an empty string
            // when there is no amount, and writeMultirow draws nothing for an empty string. This
            // field wraps at only 44 characters, into 30-character 10-point rows.
            if (strtemp.Length > 44)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtemp, 30, 173, pdfGenerate.GetPageSize().Height - 320, 10);

            }
            else
            {
                writeMultirow(cb, strtemp, 22, 173, pdfGenerate.GetPageSize().Height - 320, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            strtemp = strbzjsj;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金递交／缴纳时间：", 50, pdfGenerate.GetPageSize().Height - 440, 0);
            if (strtemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtemp, 30, 173, pdfGenerate.GetPageSize().Height - 440, 10);

            }
            else
            {
                writeMultirow(cb, strtemp, 22, 173, pdfGenerate.GetPageSize().Height - 440, 15);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开户银行：", 50, pdfGenerate.GetPageSize().Height - 540, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金账户全称：", 50, pdfGenerate.GetPageSize().Height - 560, 0);
            // strDWMC fills the account-name row and is repeated in the centre column further
            // down.
            strtemp = strDWMC;
            if (strtemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtemp, 30, 173, pdfGenerate.GetPageSize().Height - 560, 10);

            }
            else
            {
                writeMultirow(cb, strtemp, 22, 173, pdfGenerate.GetPageSize().Height - 560, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金缴纳人名称：", 50, pdfGenerate.GetPageSize().Height - 680, 0);

            strtemp = strDWZH;
            if (strtemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strtemp, 30, 173, pdfGenerate.GetPageSize().Height - 680, 10);

            }
            else
            {
                writeMultirow(cb, strtemp, 22, 173, pdfGenerate.GetPageSize().Height - 680, 15);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            // The review date reuses the formatted bond submission date, including the slash
            // placeholder.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审查日期：" + strbzjsj, 50, pdfGenerate.GetPageSize().Height - 800, 0);

           

            
            // The centre column is drawn in 10-point text at half the page width minus 20,
            // repeating the unit name and date beside the labelled rows.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            //招标方
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标方", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 452, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDWMC, pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 572, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strbzjsj, pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 692, 0);

            // The text block must close after the last ShowTextAligned, including those inside
            // writeMultirow, and before NewPage ends the cover page.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and draws chunk k at y + 2 +
        /// lineheight*(q-k-1), so the first chunk is highest and the last sits at y + 2. It must
        /// run inside an open text block with the font already set. An empty string gives q = 0 and
        /// draws nothing.
        /// </summary>
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb,string strTemp,int num, float x,float y,int lineheight) {
            int intz = strTemp.Length;
            // q is the ceiling of length divided by num: 60 characters with num 25 give q = 3.
            int q = intz % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int k = 0; k < q; k++) { 
                string out_tmpstr = "";
                if (k < q - 1){
                    out_tmpstr = strTemp.Substring(k * num, num);
                }
                else{//结尾部分
                    // The last chunk takes the remainder, or a full num when the length divides
                    // evenly. For 60 and 25 it holds 10 characters at y + 2, while the first two
                    // chunks sit at y + 32 and y + 17 with lineheight 15.
                    out_tmpstr = strTemp.Substring(k * num, intz % num != 0 ? intz % num : num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, out_tmpstr, x, y + 2 + lineheight*(q-k-1), 0);
            }
        }
    }
}
