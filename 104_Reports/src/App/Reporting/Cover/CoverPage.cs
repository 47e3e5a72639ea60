/*
 * Draws a fixed cover page by placing text on the PDF writer's direct content at absolute
 * coordinates, outside the document's normal flow. A chapter is created and added first. A single
 * BeginText/EndText block then holds every draw call, with SetFontAndSize switching between 23,
 * 26, 16 and 10 points for the title, heading, labelled fields and small captions. Coordinates are
 * PDF points measured from the bottom-left, so larger y values sit higher on the page. Only the
 * title text is read from the database; every other value drawn is a resource string or an empty
 * string.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

namespace App.Reporting.Cover
{
    class CoverPage
    {
        public static void DrawCoverPage(PDFGenerate o, ElvaLio.GlobalCache glc)
        {
            {
                string shigongdanwei = string.Empty;
                string projectname;
                Chapter gmjl = o.CreateChapter(StringResources.qt(472686));
                o.AddInChapter(gmjl, true);
                // Direct content ignores margins and text flow, and every ShowTextAligned call
                // below must sit between BeginText and EndText, after a font has been set.
                PdfContentByte cb = o.Pdfwriter.DirectContent;
                cb.BeginText();
                cb.SetFontAndSize(o.SetBaseFont(), 23);
                string text1 = DataAccess.GetValue(glc, StringResources.qt(472694));
                if (text1.Length < 10)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.qt(472740), o.GetPageSize().Width / 2 + 18, 730, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text1, o.GetPageSize().Width / 2, 732, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.qt(472788), o.GetPageSize().Width / 2, 730, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text1.Substring(0, text1.Length / 2), o.GetPageSize().Width / 2, 732, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.qt(472832), o.GetPageSize().Width / 2 + 18, 670, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text1.Substring(text1.Length / 2), o.GetPageSize().Width / 2, 670, 0);
                }

                cb.SetFontAndSize(o.SetBaseFont(), 26);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.qt(472880), o.GetPageSize().Width / 2 + 18, 580, 0);
                cb.SetFontAndSize(o.SetBaseFont(), 16);
                // Each value is drawn 2 points above its label's baseline (462 against 460), the
                // same offset used for every label and value pair on this page, the title
                // included.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(472918), o.GetPageSize().Left + 50, 460, 0);
                text1 = "";
                if (text1.Length <= 10)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1, o.GetPageSize().Left + 125, 462, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1.Substring(0, 10), o.GetPageSize().Left + 125, 482, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1.Substring(10), o.GetPageSize().Left + 125, 462, 0);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(472976), o.GetPageSize().Left + 317, 480, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(472988), o.GetPageSize().Left + 320, 460, 0);

                text1 = "";
                if (text1.Length <= 10)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1, o.GetPageSize().Left + 390, 462, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1.Substring(0, 10), o.GetPageSize().Left + 390, 482, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1.Substring(10), o.GetPageSize().Left + 390, 462, 0);
                }

                // Labels come in pairs stacked 20 points apart (360 and 340), with the value
                // placed beside the lower one.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473046), o.GetPageSize().Left + 29, 360, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473060), o.GetPageSize().Left + 29, 340, 0);
                shigongdanwei = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, shigongdanwei, o.GetPageSize().Left + 124, 342, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473118), o.GetPageSize().Left + 300, 360, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473132), o.GetPageSize().Left + 300, 340, 0);
                projectname = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectname, o.GetPageSize().Left + 398, 342, 0);

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473190), o.GetPageSize().Left + 50, 220, 0);
                projectname = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectname, o.GetPageSize().Left + 125, 222, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473248), o.GetPageSize().Left + 320, 220, 0);
                projectname = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectname, o.GetPageSize().Left + 393, 222, 0);
                projectname = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectname, o.GetPageSize().Left + 42, 130, 0);
                projectname = "";
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, projectname, o.GetPageSize().Left + 315, 130, 0);

                // The 10-point captions sit 10 points below each field row (450 under 460, 330
                // under 340, 210 under 220), at left offsets 172 and 440, or 138 and 410 on the
                // last row.
                cb.SetFontAndSize(o.SetBaseFont(), 10);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473306), o.GetPageSize().Left + 172, 450, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473322), o.GetPageSize().Left + 440, 450, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473338), o.GetPageSize().Left + 172, 330, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473354), o.GetPageSize().Left + 440, 330, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473370), o.GetPageSize().Left + 138, 210, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.qt(473398), o.GetPageSize().Left + 410, 210, 0);
                // EndText must pair with the BeginText above; all text for this page is written
                // between the two.
                cb.EndText();
            }
        }
    }
}
