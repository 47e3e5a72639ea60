using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace CoverPages
{
    class CoverPageWriter
    {
        /// <summary>
        /// Draws the notice straight onto the page's content layer at absolute coordinates, counted
        /// down from the page top. A new page is started at the end so later content does not
        /// overlap it.
        /// </summary>
        public static void WriteCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            string budgetAmount = string.Empty;
            XmlNode node;
            iTextSharp.text.Chapter chapter = pdf.CreateChapter("");
            pdf.AddInChapter(chapter, true);
            node = cache.ReadNode("/data/b/1/b/@工程名称");
            XmlElement element = (XmlElement)node;
            cache.strXMMC = element.GetAttribute("");
            node = cache.ReadNode("/data/b/1/b/@预算金额");
            element = (XmlElement)node;
            budgetAmount = element.GetAttribute("");
            cache.strTBDW = element.GetAttribute("");
            string recipient = element.GetAttribute("");
            string dateText = element.GetAttribute("");
            // An empty date stays empty, because Convert.ToDateTime would throw on it. Any
            // non-empty text must parse as a date.
            if (dateText != "")
            {
                DateTime date = Convert.ToDateTime(dateText);
                dateText = date.ToString("yyyy年MM月d日");
            }
            string projectInfo = element.GetAttribute("");
            string remarkInfo = element.GetAttribute("");
            iTextSharp.text.pdf.PdfContentByte content;
            content = pdf.Pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdf.SetBaseFont(), 26);
            // The x position is the page centre minus 50, so the 26pt title sits roughly centred.
            content.ShowTextAligned(0, "中标价格通知书", pdf.GetPageSize().Width / 2-50, pdf.GetPageSize().Height - 50, 0);
            content.SetFontAndSize(pdf.SetBaseFont(), 16);
            content.ShowTextAligned(0, "致：", 50, pdf.GetPageSize().Height - 130, 0);
            content.ShowTextAligned(0, recipient, 180, pdf.GetPageSize().Height - 127, 0);
            string text = cache.strXMMC;
            int offset = 0;
            // The project name is split by length: under 25 characters it takes one line, 25 to 49
            // it is halved, and 50 or more it is cut in thirds. Each extra line adds 20 to offset,
            // which pushes the amount lines down. For example, 60 characters gives pieces of 20,
            // 20 and 20 with offset 40.
            if( text.Length < 25 )//25个字内
            {
                content.ShowTextAligned(0, "你单位于 ", 50, pdf.GetPageSize().Height - 160, 0);
                content.ShowTextAligned(0, text, 130, pdf.GetPageSize().Height - 158, 0);
            }
            else if (text.Length < 50 )//25~50个字内
            {
                content.ShowTextAligned(0, "你单位于", 50, pdf.GetPageSize().Height - 160, 0);
                content.ShowTextAligned(0, text.Substring(0,text.Length/2), 130, pdf.GetPageSize().Height - 158, 0);
                offset = 20;
                content.ShowTextAligned(0, "     ", 50, pdf.GetPageSize().Height - 160-offset, 0);
                content.ShowTextAligned(0, text.Substring(text.Length / 2), 130, pdf.GetPageSize().Height - 158-offset, 0);
            }
            else //50个字以上
            {
                content.ShowTextAligned(0, "你单位于", 50, pdf.GetPageSize().Height - 160, 0);
                content.ShowTextAligned(0, text.Substring(0, text.Length / 3), 130, pdf.GetPageSize().Height - 158, 0);
                offset = 20;
                content.ShowTextAligned(0, "     ", 50, pdf.GetPageSize().Height - 160-offset, 0);
                content.ShowTextAligned(0, text.Substring(text.Length / 3, text.Length / 3), 130, pdf.GetPageSize().Height - 158-offset, 0);
                offset = 40;
                content.ShowTextAligned(0, "     ", 50, pdf.GetPageSize().Height - 160-offset, 0);
                // The last piece runs from Length/3*2 to the end, so characters left over by
                // integer division land here. For example, 61 characters gives pieces of 20, 20
                // and 21.
                content.ShowTextAligned(0, text.Substring(text.Length/3*2), 130, pdf.GetPageSize().Height - 158-offset, 0);
            }
            content.ShowTextAligned(0, "中标的预算金额为：", 50, pdf.GetPageSize().Height - 190-offset, 0);
            // Values are drawn 2pt above their label's baseline (188 against 190), as on the other
            // rows.
            content.ShowTextAligned(0, budgetAmount, 180, pdf.GetPageSize().Height - 188-offset, 0);
            content.ShowTextAligned(0, "   即人民币 ", 50, pdf.GetPageSize().Height - 210-offset, 0);
            // budgetAmount must parse as a decimal, or Convert throws before the amount in words
            // is drawn.
            text = PDFCommon.MoneyChange(Convert.ToDecimal(budgetAmount));
            content.ShowTextAligned(0, text , 180, pdf.GetPageSize().Height - 208-offset, 0);
            // From here on, positions are fixed and ignore offset. A long project name moves only
            // the two amount lines.
            content.ShowTextAligned(0, "投标单位名称：", 50, pdf.GetPageSize().Height - 330, 0);
            text = cache.strTBDW;
            content.ShowTextAligned(0, text, 180, pdf.GetPageSize().Height - 328, 0);
            content.ShowTextAligned(0, "在此，我单位谨代表", 50, pdf.GetPageSize().Height - 450, 0);
            content.ShowTextAligned(0, "         项目部对贵单位的信任和支持表示衷心感谢。", 50, pdf.GetPageSize().Height - 470, 0);
            content.ShowTextAligned(0, projectInfo, 180, pdf.GetPageSize().Height - 468, 0);
            content.ShowTextAligned(0, "我们将一如既往地保质保量认真完成施工， 按时高效率优质地完成贵单位生产建设任务。", 50, pdf.GetPageSize().Height - 590, 0);
            content.ShowTextAligned(0, remarkInfo, 180, pdf.GetPageSize().Height - 588, 0);
            string dateLine = "                                                             " + dateText;
            content.ShowTextAligned(0, dateLine, 50, pdf.GetPageSize().Height - 710, 0);
            // The signature labels switch to 10pt and start just left of the page centre.
            content.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            content.ShowTextAligned(0, "投 标 人：", pdf.GetPageSize().Width / 2 - 20, pdf.GetPageSize().Height - 350, 0);
            content.ShowTextAligned(0, "项目负责人：", pdf.GetPageSize().Width / 2 - 20, pdf.GetPageSize().Height - 490, 0);
            content.ShowTextAligned(0, "日    期：", pdf.GetPageSize().Width / 2 - 20, pdf.GetPageSize().Height - 610, 0);
            // EndText closes the BeginText block and must come before the page is turned.
            content.EndText();


            PDFGenerate.Instance.NewPage();
            
        }
    }
}
