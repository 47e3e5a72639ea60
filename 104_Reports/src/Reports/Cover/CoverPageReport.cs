/*
 * Draws the cover page straight onto the PDF page at fixed coordinates, using the writer's direct
 * content rather than flowing layout. It opens a chapter and reads two XML nodes through
 * cache.ReadNode. It then writes a title and several labelled fields. The title is split into
 * 35-character lines centred near the top, and the number of title lines shifts every later block
 * down by 20 points per line. ShowWrappedText does the same fixed-width splitting for the other
 * fields, stacking the pieces upward from a baseline. Two attribute values are also stored on the
 * cache in strXMMC and strTBDW.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Forms;


namespace Reports.Cover
{
    class CoverPageReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerateCoverPage(PDFGenerate pdfOper, ElvaLio.GlobalCache cache)
        {
            Chapter chap = pdfOper.CreateChapter(ResourceStrings.StringResources.KbVRRKVRGU(3222));
            // The chapter is added to the document before anything is drawn, so the text below
            // lands on the page that chapter starts.
            pdfOper.AddInChapter(chap, true);

            XmlNode xn1 = cache.ReadNode(ResourceStrings.StringResources.KbVRRKVRGU(126958));
            XmlElement xe = (XmlElement)xn1;
            // The cast on the line above gives null when no node is found, and this line does not
            // check for it, so the first node must exist.
            cache.strXMMC = xe.GetAttribute(ResourceStrings.StringResources.KbVRRKVRGU(598));

            PdfContentByte cb = pdfOper.Pdfwriter.DirectContent;
            // Every ShowTextAligned call in this method sits between this BeginText and the
            // EndText at the end; drawing text outside that pair is not valid in a PDF content
            // stream.
            cb.BeginText();

            cb.SetFontAndSize(pdfOper.SetBaseFont(), 16);
            string v = cache.strXMMC + ResourceStrings.StringResources.KbVRRKVRGU(56);
            int iCount1Row = 35;
            // Ceiling division: a 80-character title gives 80 / 35 = 2 with remainder 10, so
            // iTotalLine is 3.
            int iTotalLine = v.Length % iCount1Row == 0 ? v.Length / iCount1Row : v.Length / iCount1Row + 1;
            int i = 0;
            for (i = 0; i < iTotalLine; i++)
            {
                string subv = "";
                if (i == iTotalLine - 1)
                {
                    // The last line takes only the remainder, or a full 35 characters when the
                    // length divides evenly; in the 80-character case the pieces are 35, 35 and 10
                    // characters.
                    subv = v.Substring(i * iCount1Row, v.Length % iCount1Row != 0 ? v.Length % iCount1Row : iCount1Row);

                }
                else
                {
                    subv = v.Substring(i * iCount1Row, iCount1Row);
                }
                // Title lines go down 20 points each from y = 762 (762, 742, 722 for three lines).
                // After the loop i equals iTotalLine, and every later y value subtracts i * 20 so
                // the rest of the page moves down with a longer title.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, subv, pdfOper.GetPageSize().Width / 2 + 14, 762 - i * 20, 0);
            }

            xn1 = cache.ReadNode(ResourceStrings.StringResources.KbVRRKVRGU(126986));
            xe = (XmlElement)xn1;
            // A null node also makes xe null, so each read from xe below is guarded by xn1 !=
            // null; when the node is missing, v keeps whatever it held before.
            if (xn1 != null) cache.strTBDW = xe.GetAttribute(ResourceStrings.StringResources.KbVRRKVRGU(12976));

            cb.SetFontAndSize(pdfOper.SetBaseFont(), 14);
            if (xn1 != null) v = ResourceStrings.StringResources.KbVRRKVRGU(84) + xe.GetAttribute("") + ResourceStrings.StringResources.KbVRRKVRGU(90);
            ShowWrappedText(cb, v, 29, pdfOper.GetPageSize().Width / 2 + 18, 670 - i * 20, "");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ResourceStrings.StringResources.KbVRRKVRGU(96), pdfOper.GetPageSize().Width / 2 - 50, 655 - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ResourceStrings.StringResources.KbVRRKVRGU(127026), 70, 490 - i * 20, 0);
            if (xn1 != null) v = xe.GetAttribute(ResourceStrings.StringResources.KbVRRKVRGU(8102));
            ShowWrappedText(cb, v, 29, 125, 490 - i * 20, ResourceStrings.StringResources.KbVRRKVRGU(127160));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ResourceStrings.StringResources.KbVRRKVRGU(127172), 70, 320 - i * 20, 0);
            if (xn1 != null) v = xe.GetAttribute(ResourceStrings.StringResources.KbVRRKVRGU(127306));
            ShowWrappedText(cb, v, 29, 125, 320 - i * 20, ResourceStrings.StringResources.KbVRRKVRGU(127160));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ResourceStrings.StringResources.KbVRRKVRGU(127316), 70, 280 - i * 20, 0);
            v = "";
            // An empty string makes ShowWrappedText compute zero lines, so only the label on the
            // line above appears here.
            ShowWrappedText(cb, v, 29, 150, 280 - i * 20, ResourceStrings.StringResources.KbVRRKVRGU(127160));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ResourceStrings.StringResources.KbVRRKVRGU(127446), 70, 260 - i * 20, 0);
            string ss = "";
            if (xn1 != null) ss = xe.GetAttribute(ResourceStrings.StringResources.KbVRRKVRGU(127576));
            if (ss != "")
            {
                // Convert.ToDateTime throws FormatException when a non-empty attribute cannot be
                // parsed as a date; an empty attribute skips conversion and prints nothing.
                ss = Convert.ToDateTime(ss).ToString(ResourceStrings.StringResources.KbVRRKVRGU(2556));
            }
            v = ss;
            ShowWrappedText(cb, v, 29, 150, 260 - i * 20, ResourceStrings.StringResources.KbVRRKVRGU(127160));

            cb.EndText();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowWrappedText(PdfContentByte cb, string v, int iCount1Row, float x, float lastY, string zyfr)
        {
            int iTotalLine = v.Length % iCount1Row == 0 ? v.Length / iCount1Row : v.Length / iCount1Row + 1;
            int i;
            for (i = 0; i < iTotalLine; i++)
            {
                string subv = "";
                if (i == iTotalLine - 1)
                {
                    subv = v.Substring(i * iCount1Row, v.Length % iCount1Row != 0 ? v.Length % iCount1Row : iCount1Row);
                }
                else
                {
                    subv = v.Substring(i * iCount1Row, iCount1Row);
                }
                // Alignment 0 is PdfContentByte.ALIGN_LEFT and 1 is ALIGN_CENTER, so a matching
                // zyfr left-aligns at x and any other value centres on x.
                cb.ShowTextAligned(zyfr == ResourceStrings.StringResources.KbVRRKVRGU(127160) ? 0 : 1, subv, x, lastY + 2 + 18 * (iTotalLine - i - 1), 0);

            }
        }
    }
}
