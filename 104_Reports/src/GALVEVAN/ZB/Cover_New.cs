/*
 * Draws the cover page: a 封面 chapter is added, then each label and value is written straight onto
 * the writer's DirectContent at fixed coordinates instead of through paragraphs or tables. Values
 * come from attributes of the element returned by globalCache.ReadNode("项目编号"), and long values
 * are split over two lines by character count. All drawing sits between one BeginText and one
 * EndText, and each font size change applies to the calls that follow it.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using Alvorio.PingBiao.QingBiao.SAL;
using System.Windows.Forms;

namespace GALVEVAN.ZB
{
    public class Cover_New
    {
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = string.Empty;
            XmlNode smallnode;
            XmlElement xmlSmall;

            Chapter chap = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap, true);
            //写项目名称
            smallnode = globalCache.ReadNode("项目编号");
            // If ReadNode returns null, the cast gives null and every GetAttribute below throws.
            xmlSmall = (XmlElement)smallnode;
            // DirectContent coordinates are PDF points measured from the bottom-left corner, so
            // larger y values are higher on the page. The x values below are offsets from the
            // page's left edge or from its horizontal centre.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string str = xmlSmall.GetAttribute("项目名称");
            // Names under 10 characters stay on one line at y 732. Longer ones are cut at Length /
            // 2; for example, 15 characters give 7 on the upper line and 8 on a second line at y
            // 670.
            if (str.Length < 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "项目名称：", pdfGenerate.GetPageSize().Width / 2 + 18, 730, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, 732, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "项目名称：", pdfGenerate.GetPageSize().Width / 2, 730, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str.Substring(0, str.Length / 2), pdfGenerate.GetPageSize().Width / 2, 732, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str.Substring(str.Length / 2), pdfGenerate.GetPageSize().Width / 2, 670, 0);
            }
            //写标段（包）名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,"标段（包）：",pdfGenerate.GetPageSize().Width/2+18,580, 0);
            //写单位工程名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", pdfGenerate.GetPageSize().Left + 50, 460, 0);
            str = xmlSmall.GetAttribute("单位工程名称");
            // Up to 10 characters print on one line at y 462. Longer text puts its first 10
            // characters at y 482 and the rest at y 462; for example, 14 characters give 10 above
            // and 4 below.
            if (str.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Left + 125, 462, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfGenerate.GetPageSize().Left + 125, 462, 0);
            }
            //写工程分类
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程分类：", pdfGenerate.GetPageSize().Left + 317, 480, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投资（万元）：", pdfGenerate.GetPageSize().Left + 320, 460, 0);
            str = xmlSmall.GetAttribute("工程预算");
            // Same 10-character split as the engineering name, at x offset 390.
            if (str.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Left + 390, 462, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfGenerate.GetPageSize().Left + 390, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfGenerate.GetPageSize().Left + 390, 462, 0);
            }
            //写工程地点
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "从         至         ", pdfGenerate.GetPageSize().Left + 29, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "里程桩号", pdfGenerate.GetPageSize().Left + 29, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlSmall.GetAttribute("起始桩号"), pdfGenerate.GetPageSize().Left + 124, 342, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "从         至         ", pdfGenerate.GetPageSize().Left + 300, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "里程桩号", pdfGenerate.GetPageSize().Left + 300, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlSmall.GetAttribute("终止桩号"), pdfGenerate.GetPageSize().Left + 398, 342, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "申请范围：", pdfGenerate.GetPageSize().Left + 50, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlSmall.GetAttribute("注册范围"), pdfGenerate.GetPageSize().Left + 125, 222, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理：", pdfGenerate.GetPageSize().Left + 320, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlSmall.GetAttribute("招标代理"), pdfGenerate.GetPageSize().Left + 393, 222, 0);
            //写开标时间
            str = xmlSmall.GetAttribute("开标时间");
            // An empty attribute prints a blank date template. Otherwise the text is parsed by
            // Convert.ToDateTime under the current culture, which throws FormatException if it
            // cannot be read, and is reprinted in the yyyy年MM月dd日  HH时mm分 form.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "   年    月   日   时   点   分", pdfGenerate.GetPageSize().Left + 42, 130, 0);

            }
            else
            {
                DateTime dt = Convert.ToDateTime(str);
                string strDt = dt.ToString("yyyy年MM月dd日  HH时mm分");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDt, pdfGenerate.GetPageSize().Left + 42, 130, 0);
            }
            //写评标时间
            str = xmlSmall.GetAttribute("评标时间");
            // Same rule as 开标时间, placed in the right-hand column at offset 315.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "   年    月   日   时   点   分", pdfGenerate.GetPageSize().Left + 315, 130, 0);

            }
            else
            {
                DateTime dt = Convert.ToDateTime(str);
                string strDt = dt.ToString("yyyy年MM月dd日  HH时mm分");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDt, pdfGenerate.GetPageSize().Left + 315, 130, 0);
            }
            // Size 10 applies to every remaining label up to EndText.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            //写份数
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "步骤序号", pdfGenerate.GetPageSize().Left + 172, 450, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "附加/main/XMKBF", pdfGenerate.GetPageSize().Left + 440, 450, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "份", pdfGenerate.GetPageSize().Left + 172, 330, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "份", pdfGenerate.GetPageSize().Left + 440, 330, 0);
            
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "●  市公共资源交易中心", pdfGenerate.GetPageSize().Left + 138, 210, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "●  市公共资源交易中心", pdfGenerate.GetPageSize().Left + 410, 210, 0);

            // Closes the text block opened by BeginText before any drawing.
            cb.EndText();
        }
    }
}
