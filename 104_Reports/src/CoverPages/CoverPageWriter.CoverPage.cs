/*
 * Draws the report's cover page by placing text at fixed coordinates on the writer's direct
 * content layer, outside the normal flow of the document. WriteCoverPage adds a chapter first. It
 * then pairs fixed resource strings with values fetched from the cache through
 * ReportQueries.GetValue, centring each pair on or near the page's horizontal midpoint. Long
 * values are split over two or three lines, and the running offset intfixMove pushes later items
 * down when the three-line layout is used. The method closes the text block and starts a new page,
 * so whatever follows lands after the cover.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace CoverPages
{
    partial class CoverPageWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public static void WriteCoverPage(PDFGenerate obj, ElvaLio.GlobalCache cache)
        {
            // The chapter is added before any drawing; the text below goes onto direct content,
            // not into the chapter's flowed content.
            Chapter chapter = obj.CreateChapter(ResourceStrings.StringLookup.GetString(275344));
            obj.AddInChapter(chapter, true);
            PdfContentByte content = obj.Pdfwriter.DirectContent;
            // BeginText opens a text block that EndText must close before NewPage, and every
            // ShowTextAligned call in between relies on that block being open.
            content.BeginText();
            content.SetFontAndSize(obj.SetBaseFont(), 26);
            // The title is set at size 26, placed 18 points right of the page centre and 730
            // points up from the bottom, since PDF y coordinates grow upward.
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275352), obj.GetPageSize().Width / 2 + 18f, 730, 0);
            content.SetFontAndSize(obj.SetBaseFont(), 16);

            // Each field follows one pattern: the label is centred on the midpoint and the value
            // is drawn 2 points higher (610 and 612) and shifted right, so it sits beside the
            // label on the same visual line.
            string strCommonlValue = DataAccess.ReportQueries.GetValue(cache, ResourceStrings.StringLookup.GetString(275382));
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275470), obj.GetPageSize().Width / 2, 610, 0);
            content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue, obj.GetPageSize().Width / 2 + 18f, 612, 0);
            
            strCommonlValue = DataAccess.ReportQueries.GetValue(cache, ResourceStrings.StringLookup.GetString(275568));
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275614), obj.GetPageSize().Width / 2, 575, 0);
            // intfixMove is the extra downward shift for everything drawn after this field; it
            // stays 0 unless the value needs three lines, in which case it becomes 20.
            int intfixMove = 0;
            // The value is split by length: up to 17 characters fit on one line, 18 to 34 are
            // split at character 17, and longer values are cut into thirds.
            if (strCommonlValue.Length <= 17)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue, obj.GetPageSize().Width / 2 + 60, 577, 0);
            }
            else if (strCommonlValue.Length <= 34)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(0, 17), obj.GetPageSize().Width / 2 + 60, 577, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(17), obj.GetPageSize().Width / 2 + 60, 557 - intfixMove, 0);
                // A further resource string is drawn in the label column beside the second line, 2
                // points below the value's baseline.
                content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275712), obj.GetPageSize().Width / 2, 555 - intfixMove, 0);
            }
            else
            {
                // For a 40-character value, Length / 3 is 13, so the pieces are characters 0–12,
                // 13–25 and 26–39; the last Substring takes everything from 26 onward, so the
                // remainder from integer division is not lost.
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(0, strCommonlValue.Length / 3), obj.GetPageSize().Width / 2 + 60, 577, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(strCommonlValue.Length / 3, strCommonlValue.Length / 3), obj.GetPageSize().Width / 2 + 60, 557 - intfixMove, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275818), obj.GetPageSize().Width / 2, 555 - intfixMove, 0);
                // Setting intfixMove to 20 moves the third piece, and every field drawn after it,
                // 20 points further down.
                intfixMove += 20;
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(strCommonlValue.Length / 3 * 2), obj.GetPageSize().Width / 2 + 60, 557 - intfixMove, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(275924), obj.GetPageSize().Width / 2, 555 - intfixMove, 0);
            }
            
            strCommonlValue = DataAccess.ReportQueries.GetValue(cache, ResourceStrings.StringLookup.GetString(276030));
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276118), obj.GetPageSize().Width / 2, 500 - intfixMove, 0);
            content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue, obj.GetPageSize().Width / 2 + 28, 502 - intfixMove, 0);

            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276212), obj.GetPageSize().Width / 2, 465 - intfixMove, 0);

            // The value fetched above is parsed as a decimal and turned into a second text form by
            // MoneyChange. Convert.ToDecimal throws on text that is not numeric, so the rest of
            // the cover is not drawn in that case. A second line here does not change intfixMove,
            // so later fields keep their positions.
            string strAmount = Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(strCommonlValue));
            if (strAmount.Length <= 17)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strAmount, obj.GetPageSize().Width / 2 + 60, 467 - intfixMove, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strAmount.Substring(0, 17), obj.GetPageSize().Width / 2 + 60, 467 - intfixMove, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, strAmount.Substring(17), obj.GetPageSize().Width / 2 + 60, 447 - intfixMove, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276314), obj.GetPageSize().Width / 2, 445 - intfixMove, 0);
            }

            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276420), obj.GetPageSize().Width / 2, 340 - intfixMove, 0);
            strCommonlValue = DataAccess.ReportQueries.GetValue(cache, ResourceStrings.StringLookup.GetString(276520));
            // Up to 20 characters fit on one line; longer values are split after 13 characters,
            // with the rest placed 20 points lower. A 25-character value becomes 13 and 12.
            if (strCommonlValue.Length <= 20)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue, obj.GetPageSize().Width / 2 + 43, 340 - intfixMove,
                             0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(0, 13), obj.GetPageSize().Width / 2 + 43,
                                         340 - intfixMove, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue.Substring(13), obj.GetPageSize().Width / 2 + 43,
                                         320 - intfixMove, 0);
            }

            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276608), obj.GetPageSize().Width / 2 + 16, 290 - intfixMove,
                                     0);
            content.ShowTextAligned(Element.ALIGN_CENTER, "", obj.GetPageSize().Width / 2 + 18, 292 - intfixMove, 0);

            strCommonlValue = DataAccess.ReportQueries.GetValue(cache, ResourceStrings.StringLookup.GetString(276696));
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276786), obj.GetPageSize().Width / 2 + 10, 232 - intfixMove,
                                     0);
            content.ShowTextAligned(Element.ALIGN_CENTER, strCommonlValue, obj.GetPageSize().Width / 2 + 18, 234 - intfixMove, 0);

            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276876), obj.GetPageSize().Width / 2 + 18, 215 - intfixMove,
                                     0);
            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276888), obj.GetPageSize().Width / 2 + 10, 170 - intfixMove,
                                     0);
            content.ShowTextAligned(Element.ALIGN_CENTER, "", obj.GetPageSize().Width / 2 + 18, 172 - intfixMove, 0);

            content.ShowTextAligned(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(276978), obj.GetPageSize().Width / 2 + 18, 152 - intfixMove,
                                     0);
            // The closing line is left-aligned 87 points in from the page's left edge, unlike the
            // centred items above it.
            strCommonlValue = ResourceStrings.StringLookup.GetString(276990);
            content.ShowTextAligned(Element.ALIGN_LEFT, strCommonlValue, obj.GetPageSize().Left + 87, 112 - intfixMove, 0);

            content.EndText();

            // NewPage ends the cover, so the caller's next content starts on a fresh page.
            obj.NewPage();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public CoverPageWriter()
        {
        }
    }
}
