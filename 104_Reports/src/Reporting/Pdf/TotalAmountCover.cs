/*
 * Draws the cover page for the 人工清单报价表 output. It opens a chapter, reads the project name and
 * report attributes from globalCache, then places text at fixed coordinates on the writer's direct
 * content. The project name is stored back into globalCache.strXMMC, where other code using the
 * cache can read it. Long names and long amounts wrap onto a second line, and a running level
 * offset pushes every later line down to match.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reporting.Pdf
{
    public class TotalAmountCover
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string totalPrice = string.Empty;
            Chapter chapter = pdfGenerate.CreateChapter("人工清单报价表");
            pdfGenerate.AddInChapter(chapter, true);

            #region 读取基础数据属性
            // If build-info is missing, the cast yields null and GetAttribute throws.
            XmlNode node = globalCache.ReadNode("/Document/DataItems/build-info");
            XmlElement buildinfo = (XmlElement)node;
            globalCache.strXMMC = buildinfo.GetAttribute("ProjectName");
            string buildSection = buildinfo.GetAttribute("buildsection");

            node = globalCache.ReadNode("/Document/Reports/TotalPrice-Report");
            // Prefers TotalPrice-Report and falls back to a plain Report node; if neither exists,
            // report is null and reading its attributes throws.
            if (ReferenceEquals(node, null))
                node = globalCache.ReadNode("/Document/Reports/Report");
            XmlElement report = (XmlElement)node;
            totalPrice = report.GetAttribute("TotalPrice");
            string legalPeo = report.GetAttribute("LegalPeo");
            string time = report.GetAttribute("ExportTime");
            if (time != "")
            {
                time = Convert.ToDateTime(time).ToString("yyyy-MM-dd HH:mm");
            }
            string companyName = report.GetAttribute("CompanyName");
            #endregion

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned below must sit between BeginText and EndText, because PDF text
            // operators are only valid inside a text block.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // PDF coordinates start at the bottom-left, so Height - 120 puts the heading 120
            // points below the top edge. It is left-aligned at 50 points left of centre.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "清单报价", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 120, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string textXmmc = globalCache.strXMMC;
            #region 写项目名称
            int level = 0;
            // A name shorter than 20 characters is drawn centred on one line. Longer names split
            // at Length / 2; for example, 25 characters give a first line of 12 and a second of
            // 13, drawn 20 points lower.
            if (textXmmc.Length < 20)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, textXmmc, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 300, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, textXmmc.Substring(0, (textXmmc.Length / 2)), pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 300, 0);
                // level records how far the name's second line moved the layout down, and every
                // line drawn after this subtracts it.
                level = 20;
                cb.ShowTextAligned(Element.ALIGN_CENTER, textXmmc.Substring(textXmmc.Length / 2), pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 300 - level, 0);
            }
            #endregion

            #region 写中标金额
            // An empty TotalPrice makes Convert.ToDecimal throw, so a cover cannot be drawn
            // without a numeric total.
            textXmmc = PDFCommon.MoneyChange(Convert.ToDecimal(totalPrice));
            cb.ShowTextAligned(Element.ALIGN_LEFT, "项目报价：", 50, pdfGenerate.GetPageSize().Height - 420 - level, 0);
            if (textXmmc.Length <= 19)
            {
                // The value sits 2 points higher than its label at Height - 420, and the same
                // pairing is used for the 投标人 line.
                cb.ShowTextAligned(Element.ALIGN_LEFT, textXmmc, 250, pdfGenerate.GetPageSize().Height - 418 - level, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, textXmmc.Substring(0, 19), 250, pdfGenerate.GetPageSize().Height - 418 - level, 0);
                level += 23;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "", 50, pdfGenerate.GetPageSize().Height - 420 - level, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, textXmmc.Substring(19), 250, pdfGenerate.GetPageSize().Height - 418 - level, 0);
            }

            #endregion

            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人：", 50, pdfGenerate.GetPageSize().Height - 452 - level, 0);
            // The CompanyName attribute is what gets printed on this line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, companyName, 250, pdfGenerate.GetPageSize().Height - 450 - level, 0);

            cb.EndText();
            // The page break goes through the shared PDFGenerate.Instance rather than the
            // pdfGenerate argument, and comes after EndText has closed the text block.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
    }
}
