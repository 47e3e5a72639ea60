/*
 * Draws the 封面 cover page at fixed point positions on the writer's direct content, rather than
 * through the document flow. It reads the project name from /ConstructionProject and the tenderee,
 * consultant and compile date from TendereeInfo. Long names are cut into fixed-length chunks and
 * drawn one per line. Each extra project-name line adds 30 points to iLine, and every later
 * element is moved down by that amount. The text block opened with BeginText must stay open until
 * EndText, before the page is advanced.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace ZB
{
    class Cover_FM_BH
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNode node;
            XmlElement el;

            Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            // Both nodes must exist and be elements; otherwise the cast or GetAttribute fails
            // before anything is drawn.
            node = globalCache.ReadNode("/ConstructionProject");
            el = (XmlElement)node;
            string projectName = el.GetAttribute("Name");

            node = globalCache.ReadNode("/ConstructionProject/ConstructionInfo/TendereeInfo");
            el = (XmlElement)node;
            string tendereeName = el.GetAttribute("TendereeName");
            string consultant = el.GetAttribute("Consultant");
            string date = el.GetAttribute("TenderCompileDate");
            // A non-empty date is reformatted as 年/月/日. Convert.ToDateTime throws on text it
            // cannot parse, and an empty date is drawn as an empty string.
            if (date != "")
            {
                date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
            }

            

            // Coordinates are in PDF points measured from the bottom-left corner. Every
            // ShowTextAligned call must fall between BeginText and EndText.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 17);

            int iRowHeight = 19;
            int iLine = 0;
            // The number of lines is the length divided by 19, rounded up. For example, a
            // 45-character name gives 45 / 19 + 1 = 3 lines of 19, 19 and 7 characters. An empty
            // name gives 0 lines, so neither the name nor its underline is drawn.
            int iLines = projectName.Length % iRowHeight == 0 ? projectName.Length / iRowHeight : projectName.Length / iRowHeight + 1;
            // The underline is 38 underscores, which is twice the chunk length.
            string strProjectNameLine2 = "".PadLeft(iRowHeight * 2, '_');
            for (int i = 0; i < iLines; i++)
            {
                string strLedgerName = "";
                if (i == iLines - 1)
                {
                    // The last chunk takes the remainder, or a full 19 characters when the length
                    // is an exact multiple. For example, 38 characters gives 19 and 19, not 19 and
                    // 0.
                    strLedgerName = projectName.Substring(i * iRowHeight, projectName.Length % iRowHeight != 0 ? projectName.Length % iRowHeight : iRowHeight);
                    // Only the last line's underline gets the indent and the 工程 suffix.
                    strProjectNameLine2 = "    " + strProjectNameLine2 + "工程";
                }
                else
                {
                    strLedgerName = projectName.Substring(i * iRowHeight, iRowHeight);
                    // iLine grows only for lines before the last, so a 3-line name sets iLine to
                    // 60 and moves everything below down 60 points.
                    iLine += 30;
                }

                // The name is drawn at y = 762 and its underline at y = 760, so the underscores
                // sit under the text. Each further line is 30 points lower. x is 18 points right
                // of the page centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLedgerName, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strProjectNameLine2, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The title uses the fixed base 680 while the rows below are measured from page
            // height. Both are shifted by iLine.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标工程量清单", pdfGenerate.GetPageSize().Width / 2 + 18, 680 - iLine, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // The underscore field is drawn first. The tenderee name is then written over it
            // starting at x = 180.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfGenerate.GetPageSize().Height - 340 - iLine, 0);

            //计算名称为几行
            string strTendereeName = tendereeName;
            iRowHeight = 20;
            // The tenderee name is wrapped at 20 characters. Empty text gives no lines.
            iLines = strTendereeName.Length % iRowHeight == 0 ? strTendereeName.Length / iRowHeight : strTendereeName.Length / iRowHeight + 1;
            for (int i = 0; i < iLines; i++)
            {
                string strLine = "";
                if (i == iLines - 1)
                {
                    strLine = strTendereeName.Substring(i * iRowHeight, strTendereeName.Length % iRowHeight != 0 ? strTendereeName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTendereeName.Substring(i * iRowHeight, iRowHeight);
                }
                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, 180, pdfGenerate.GetPageSize().Height - 338 + (iLines - 1) * 20 - i * 20 - iLine, 0);
            }

            // The consultant field sits 140 points below the tenderee field and uses the same
            // wrapping and upward stacking.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfGenerate.GetPageSize().Height - 480 - iLine, 0);

            //计算名称为几行
            string strConsulTant = consultant;
            iRowHeight = 20;
            // The consultant name is also wrapped at 20 characters. Its last line lands at H-478,
            // 2 points above the label baseline.
            iLines = strConsulTant.Length % iRowHeight == 0 ? strConsulTant.Length / iRowHeight : strConsulTant.Length / iRowHeight + 1;
            for (int i = 0; i < iLines; i++)
            {
                string strLine = "";
                if (i == iLines - 1)
                {
                    strLine = strConsulTant.Substring(i * iRowHeight, strConsulTant.Length % iRowHeight != 0 ? strConsulTant.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strConsulTant.Substring(i * iRowHeight, iRowHeight);
                }

                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, 180, pdfGenerate.GetPageSize().Height - 478 + (iLines - 1) * 20 - i * 20 - iLine, 0);
            }

            //日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, date, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 560 - iLine, 0);
            // The date is centred at H-560. The page mark 封-1 follows 20 points lower at x = left
            // + 500.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "封-1", pdfGenerate.GetPageSize().Left + 500, pdfGenerate.GetPageSize().Height - 580 - iLine, 0);
            //附注
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // Each 10-point (单位盖章) note is placed 10 points below its field: H-350 for the field
            // at H-340, and H-490 for the field at H-480.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 350 - iLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - iLine, 0);
            
            // The text block is closed before the page changes.
            cb.EndText();

            // The page is advanced through the static PDFGenerate.Instance rather than the
            // pdfGenerate argument.
            PDFGenerate.Instance.NewPage();
        }
    }
}
