/*
 * Draws the 扉页 page at absolute positions on the writer's direct content. The project name is
 * wrapped as a title. Six name fields are laid out in two columns (left + 62 for labels, left +
 * 315 for the right column) and filled from TendereeInfo attributes, each wrapped at 15 characters
 * and stacked upward onto its underscore field. The compile and examine dates are printed after
 * their labels. Each extra title line adds 30 to intRow, which moves every element below it down
 * by the same amount. All text is drawn inside one BeginText/EndText block, and the method does
 * not advance the page.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ZB
{
    class Cover_FY_BH
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNode node;
            XmlElement el;

            Chapter chapter = pdfGenerate.CreateChapter("扉页");
            pdfGenerate.AddInChapter(chapter, true);

            // The node must exist and be an element, or the cast or GetAttribute fails.
            node = globalCache.ReadNode("/ConstructionProject");            
            el = (XmlElement)node;
            
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 17);

            //计算名称为几行
            string strTitleName = el.GetAttribute("Name");
            // intRow is the downward shift applied to every element below the title.
            int intRow = 0;

            int iRowHeight = 25;

            // The title is split into 25-character lines, rounded up. For example, 60 characters
            // gives 3 lines of 25, 25 and 10, and intRow ends at 60. An empty name draws nothing.
            int intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            // The title underline is 50 underscores, twice the chunk length.
            string strProjectNameLine2 = "".PadLeft(iRowHeight * 2, '_');
            for (int i = 0; i < intLines; i++)
            {
                string strLedgerName = "";
                if (i == intLines - 1)
                {
                    // The last chunk is the remainder, or a full 25 characters when the length is
                    // an exact multiple.
                    strLedgerName = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);

                    // Only the last line's underline gets the indent and the 工程 suffix.
                    strProjectNameLine2 = "    " + strProjectNameLine2 + "工程";
                }
                else
                {
                    strLedgerName = strTitleName.Substring(i * iRowHeight, iRowHeight);
                    intRow += 30;
                }
                
                // The text at y = 762 and the underscores at y = 760 overlap as an underlined
                // line, 30 points per line, centred 15 points left of the page centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLedgerName, pdfGenerate.GetPageSize().Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strProjectNameLine2, pdfGenerate.GetPageSize().Width / 2 - 15, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
            // Unlike the title lines, which use fixed y values, this heading is measured from page
            // height.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标工程量清单", pdfGenerate.GetPageSize().Width / 2 + 10, pdfGenerate.GetPageSize().Height - 120 - intRow, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
            // The left-column label; the tenderee name is overlaid on its underscores starting at
            // left + 125.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________", pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 320 - intRow, 0);

            //计算名称为几行
            node = globalCache.ReadNode("/ConstructionProject/ConstructionInfo/TendereeInfo");
            // el now holds TendereeInfo, and every later attribute on this page is read from it.
            el = (XmlElement)node;
            strTitleName = el.GetAttribute("TendereeName");
            iRowHeight = 15;
            // Wrapped at 15 characters. For example, 16 characters gives 2 lines of 15 and 1.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }
                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 125, pdfGenerate.GetPageSize().Height - 318 + (intLines - 1) * 20 - i * 20 - intRow, 0);

            }

            // The right-column label at left + 315. The consultant name is overlaid starting at
            // left + 390.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________", pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 320 - intRow, 0);
            //计算名称为几行
            strTitleName = el.GetAttribute("Consultant");
            iRowHeight = 15;
            // The consultant is wrapped at 15 characters, with the same upward stacking as the
            // tenderee.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }

                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 318 + (intLines - 1) * 20 - i * 20 - intRow, 0);
            }
            // The label is split over two lines, 20 points apart. The underscores are on the
            // second line, where the authorizer name is written.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 440 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 460 - intRow, 0);

            //计算名称为几行
            strTitleName = el.GetAttribute("TenderAuthorizer");
            iRowHeight = 15;
            // The tenderee authorizer is wrapped at 15 characters. Its last line sits at H-458,
            // just above the underscore line at H-460.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            // This field's text starts at left + 130, 5 points right of the other left-column
            // values.
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }

                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 130, pdfGenerate.GetPageSize().Height - 458 + (intLines - 1) * 20 - i * 20 - intRow, 0);
            }

            // The same two-line label in the right column. The consultant authorizer is written at
            // left + 390.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 440 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 460 - intRow, 0);
            
            //计算名称为几行
            strTitleName = el.GetAttribute("ConsultantAuthorizer");
            iRowHeight = 15;
            // Wrapped at 15 characters and stacked upward from H-458, like the left authorizer.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }

                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 458 + (intLines - 1) * 20 - i * 20 - intRow, 0);
            }
            // The compiler row is 140 points below the authorizer underscore line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 600 - intRow, 0);

            //计算名称为几行
            strTitleName = el.GetAttribute("TenderCompiler");
            iRowHeight = 15;
            // The compiler is wrapped at 15 characters. Its last line is at H-598, starting at
            // left + 125.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }
                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 125, pdfGenerate.GetPageSize().Height - 598 + (intLines - 1) * 20 - i * 20 - intRow, 0);
            }

            //计算名称为几行
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 600 - intRow, 0);
            // The examiner is read from the same TendereeInfo element and drawn in the right
            // column at left + 390.
            strTitleName = el.GetAttribute("TenderExaminer");
            iRowHeight = 15;
            // The examiner uses the same 15-character wrap, with its last line at H-598.
            intLines = strTitleName.Length % iRowHeight == 0 ? strTitleName.Length / iRowHeight : strTitleName.Length / iRowHeight + 1;
            for (int i = 0; i < intLines; i++)
            {
                string strLine = "";
                if (i == intLines - 1)
                {
                    strLine = strTitleName.Substring(i * iRowHeight, strTitleName.Length % iRowHeight != 0 ? strTitleName.Length % iRowHeight : iRowHeight);
                }
                else
                {
                    strLine = strTitleName.Substring(i * iRowHeight, iRowHeight);
                }

                //多行逆着输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLine, pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 598 + (intLines - 1) * 20 - i * 20 - intRow, 0);
            }

            string str = el.GetAttribute("TenderCompileDate");
            // An empty date prints the label alone.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 650 - intRow, 0);
            }
            else
            {
                DateTime d;
                d = new DateTime();
                // A date that TryParse accepts is reformatted to 年/月/日. Text it cannot parse is
                // printed unchanged after the label instead of throwing.
                if (DateTime.TryParse(str, out d))
                {
                    str = d.ToString("yyyy年MM月dd日");
                }
                string strValue = "编制时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strValue, pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 650 - intRow, 0);
            }

            str = el.GetAttribute("TenderExamineDate");
            // The examine date follows the same rules in the right column.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：", pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 650 - intRow, 0);
            }
            else
            {
                DateTime d;
                d = new DateTime();
                if (DateTime.TryParse(str, out d))
                {
                    str = d.ToString("yyyy年MM月dd日");
                }
                string strValue = "复核时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strValue, pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 650 - intRow, 0);
            }

            // The page mark 扉-1 is 20 points below the date row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "扉-1", pdfGenerate.GetPageSize().Left + 500, pdfGenerate.GetPageSize().Height - 670 - intRow, 0);
            //附注
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // The 10-point notes sit 10 points below each row: H-330 under H-320, H-470 under
            // H-460, and H-610 under H-600. The x values are aligned to each column.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 330 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfGenerate.GetPageSize().Left + 400, pdfGenerate.GetPageSize().Height - 330 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 470 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfGenerate.GetPageSize().Left + 410, pdfGenerate.GetPageSize().Height - 470 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 610 - intRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfGenerate.GetPageSize().Left + 410, pdfGenerate.GetPageSize().Height - 610 - intRow, 0);         

            // This closes the only text block. No page break follows within this method.
            cb.EndText();
        }
    }
}
