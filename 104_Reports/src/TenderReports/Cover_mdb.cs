/*
 * Draws the fixed cover page onto the PDF writer's direct content layer instead of through flowing
 * layout, so every element sits at hard-coded coordinates. WriteCover opens a cover chapter, reads
 * the project name from gcxx, wraps it into centred 18-character lines with underlines, then
 * writes the title heading, the signature labels and the stamp notes. Every ShowTextAligned call
 * falls between one BeginText and EndText pair. Each font-size change applies to all text drawn
 * after it until the next change.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace TenderReports
{
    class Cover_mdb
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string zbdw = string.Empty;

            Chapter chapter1 = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter1, true);

            // DirectContent writes over the page no matter what has flowed onto it. Positions are
            // PDF points measured from the bottom-left corner, so larger y values sit higher on
            // the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string projectName = ElvaLio.Common.GetDataValue(globalCache, "select GCMc from gcxx");
            int len = 18;		//每行显示的字数
            // The line count is the ceiling of length / 18. A 40-character name gives 2 full lines
            // plus a remainder of 4, so count is 3. A 36-character name gives exactly 2. An empty
            // name gives 0, and no name line is drawn.
            int count = projectName.Length % len == 0 ? projectName.Length / len : projectName.Length / len + 1;
            string underline = "".PadLeft(len * 2, '_');
            string tmpProjectName = "";
            for (int i = 0; i < count; i++)
            {
                tmpProjectName = "";
                if (i == count - 1)
                {
                    // The last line takes the remainder, or a full 18 characters when the length
                    // divides evenly; for 40 characters it is Substring(36, 4).
                    tmpProjectName = projectName.Substring(i * len, ((projectName.Length % len) != 0) ? projectName.Length % len : len);
                    // Only the final underline gets the four leading spaces and the trailing 工程
                    // label. This branch runs just once, on the last pass, so the padding never
                    // accumulates.
                    underline = "    " + underline + "工程";
                }
                else
                {
                    tmpProjectName = projectName.Substring(i * len, len);
                }

                // Each line drops 50 points below the previous one, starting at y = 762. The
                // underline is drawn 2 points lower, so its underscores sit just under the glyphs.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpProjectName, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工   程   量   清   单", pdfGenerate.GetPageSize().Width / 2 + 18, 580, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            // Signature blocks form two columns, the left near Left + 29 to 50 and the right near
            // Left + 300 to 320. They sit in three rows at y = 460, 340 and 220, measured from the
            // page's left edge and not its centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfGenerate.GetPageSize().Left + 50, 460, 0);
            tmpProjectName = "";
            if (tmpProjectName.Length > 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName.Substring(10), pdfGenerate.GetPageSize().Left + 125, 462, 0);
            }
            else
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName, pdfGenerate.GetPageSize().Left + 125, 462, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价", pdfGenerate.GetPageSize().Left + 317, 480, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "咨 询 人: ____________________", pdfGenerate.GetPageSize().Left + 320, 460, 0);
            tmpProjectName = "";
            if (tmpProjectName.Length > 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 390, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName.Substring(10), pdfGenerate.GetPageSize().Left + 390, 462, 0);
            }
            else
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectName, pdfGenerate.GetPageSize().Left + 390, 462, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 29, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfGenerate.GetPageSize().Left + 29, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 124, 342, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 300, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfGenerate.GetPageSize().Left + 300, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 398, 342, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfGenerate.GetPageSize().Left + 50, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 125, 222, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfGenerate.GetPageSize().Left + 320, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 393, 222, 0);

            tmpProjectName = "";
            string tmpProjectNameN = "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectNameN, pdfGenerate.GetPageSize().Left + 42, 130, 0);

            tmpProjectName = "";
            tmpProjectNameN = "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpProjectNameN, pdfGenerate.GetPageSize().Left + 315, 130, 0);

            // The 10-point stamp notes sit 10 points below each row's label line (450, 330, 210),
            // near the right end of its blank underscores.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Left + 172, 450, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Left + 440, 450, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Left + 172, 330, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Left + 440, 330, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfGenerate.GetPageSize().Left + 138, 210, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfGenerate.GetPageSize().Left + 410, 210, 0);
            cb.EndText();
        }
    }
}
