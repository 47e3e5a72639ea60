/*
 * Lays out the pages of a PDF report with iTextSharp. The cover-page method draws text straight
 * onto the writer's DirectContent at fixed coordinates. The other methods build flowing Chapter or
 * Section content from a ReportDefinition and the data returned by
 * ReportDataService.ReportHelper.GetReportData. Each of them calls context.sfnkxmhNsv(1), creates
 * a chapter with lXqk8ec0LN or a section under the caller's chapter with mjXkjykE63, then adds a
 * centered title, a body from NdgkSD26K5 or ejhkOBubjr, an optional right-aligned footer and a
 * page break. Chapters created here are added to context.lgTR7TxKL2 by these methods; sections
 * only attach to the chapter passed in.
 */
using System;
using System.Collections.Generic;

using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using System.Security.Cryptography;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace PdfReports {
  internal partial class ReportPdfWriter {
    /// <summary>
    /// Draws the cover page at absolute positions inside one BeginText/EndText block. The value
    /// from xmData.Xmxx.Mc is wrapped into rows, and every later element is lowered by shiftY,
    /// which grows by 20 points for each row except the last. For example, a 40-character value
    /// gives 3 rows at y 722, 692 and 662, and shiftY becomes 40, so the title lands at 630 - 40 =
    /// 590.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderCoverPage(XmData xmData, ReportDefinition report, PdfDocumentContext context) {
      context.sfnkxmhNsv(1);
      // The chapter is added before drawing starts; everything after this point goes through
      // DirectContent, not into the chapter.
      Chapter chapter = context.lXqk8ec0LN(report.ReportChapter, true);
      context.lgTR7TxKL2.Add(chapter);

      PdfContentByte content = context.SWnR9sjdCJ.DirectContent;
      // Opens the text block that is closed at the end of the method. A font must be set before
      // the first ShowTextAligned call, which happens two steps below.
      content.BeginText();

      string text = xmData.Xmxx.Mc;
      string amount = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10444)];

      content.SetFontAndSize(context.l6VkelqmME(), 16);
      // Right-aligned at a fixed point near the top of the page: x is the page's left edge plus
      // 560, y is 780.
      content.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, TextResources.StringLookup.rAExFuysQl(37752) + xmData.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11318)], context.lgTR7TxKL2.PageSize.Left + 560, 780, 0);

      content.SetFontAndSize(context.l6VkelqmME(), 23);


      // Rows of 18 characters; shiftY starts at 0, so a value that fits on one row moves nothing
      // below it.
      int iLen = 18;
      int shiftY = 0;
      // Ceiling division for the row count: 40 characters give 40/18 = 2 with remainder 4, so 3
      // rows; 36 characters give exactly 2 rows. An empty value gives 0 rows, so neither text nor
      // underline is drawn.
      int page = text.Length % iLen == 0 ? text.Length / iLen : text.Length / iLen + 1;
      // An underline of 36 underscores (twice the row width), drawn under every row.
      string sTemp = "".PadLeft(iLen * 2, '_');
      for (int i = 0; i < page; i++)
      {
          string outStr = "";
          if (i == page - 1)
          {
              // The last row takes the remainder, or a full 18 characters when the length is an
              // exact multiple; with 40 characters it is Substring(36, 4).
              outStr = text.Substring(i * iLen, text.Length % iLen != 0 ? text.Length % iLen : iLen);
              // The underline is wrapped with the two looked-up strings only on the last row, and
              // the loop ends right after, so the wrapping happens once.
              sTemp = TextResources.StringLookup.rAExFuysQl(9044) + sTemp + TextResources.StringLookup.rAExFuysQl(9056);
          }
          else
          {
              outStr = text.Substring(i * iLen, iLen);
              // Only rows other than the last add 20 to shiftY, even though rows are drawn 30
              // points apart.
              shiftY = shiftY + 20;
          }

          // Rows step down 30 points from y 722 and are centered 18 points right of the page's
          // middle. The underline uses the same x and sits 2 points below its row.
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, outStr, context.lgTR7TxKL2.PageSize.Width / 2 + 18, 722 - i * 30, 0);
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sTemp, context.lgTR7TxKL2.PageSize.Width / 2 + 18, 720 - i * 30, 0);

      }

      // The title uses the report's configured font size and is lowered by shiftY like everything
      // after it.
      content.SetFontAndSize(context.l6VkelqmME(), report.ReportTitle.FontSize);
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, context.lgTR7TxKL2.PageSize.Width / 2 + 18, 630 - shiftY, 0);

      content.SetFontAndSize(context.l6VkelqmME(), 16);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(41750), 33, 560 - shiftY, 0);
      // The value is drawn 2 points above its label's baseline (562 vs 560), at x 200.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, amount, 200, 562 - shiftY, 0);
      
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(38230), 65, 540 - shiftY,0);
      // The same amount string is converted with Convert.ToDecimal and passed to
      // WriteCommon.MoneyChange. A value that is not a decimal number makes Convert.ToDecimal
      // throw a FormatException, which ends the method before EndText.
      text = WriteCommon.MoneyChange(Convert.ToDecimal(amount));
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 200, 542 - shiftY, 0);

      // Label at the page's left edge plus 50 and y 420; its value follows in 12-character rows
      // starting at left + 128.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23628), context.lgTR7TxKL2.PageSize.Left+50, 420 - shiftY, 0);
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)];
      iLen = 12;
      // Same ceiling division as for the name: 30 characters give 3 rows of 12, 12 and 6.
      page = text.Length % iLen == 0 ? text.Length / iLen : text.Length / iLen + 1;
      for (int i = 0; i < page; i++)
      {
          // Math.Min shortens only the last row; for 30 characters the third row is Substring(24,
          // 6).
          string outStr = text.Substring(i * iLen, Math.Min(iLen, text.Length - i * iLen));
          // Unlike the name block, these rows climb upward: y is 422, 442, 462, so extra rows
          // stack above the first one.
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, outStr, context.lgTR7TxKL2.PageSize.Left + 128, 422 + i * 20 - shiftY, 0);
      }

      // Two label lines at left + 300 (y 440 and 420), with the value rows at left + 412, wrapped
      // and stacked upward the same way as the block before.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23686), context.lgTR7TxKL2.PageSize.Left + 300, 440 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(37768), context.lgTR7TxKL2.PageSize.Left + 300, 420 - shiftY, 0);
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23074)];
      iLen = 12;
      page = text.Length % iLen == 0 ? text.Length / iLen : text.Length / iLen + 1;
      for (int i = 0; i < page; i++)
      {
          string outStr = text.Substring(i * iLen, Math.Min(iLen, text.Length - i * iLen));
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, outStr, context.lgTR7TxKL2.PageSize.Left + 412, 422 + i * 20 - shiftY, 0);
      }

      // Values of at most 10 characters go on one line at y 302. Longer ones are split: the first
      // 10 characters go at 322 and the whole rest at 302. A 15-character value gives 10
      // characters up top and 5 below.
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23762)];
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(10876), context.lgTR7TxKL2.PageSize.Left + 29, 320 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23776), context.lgTR7TxKL2.PageSize.Left + 29, 300 - shiftY, 0);
      if (text.Length <= 10)
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, context.lgTR7TxKL2.PageSize.Left + 124, 302 - shiftY, 0);
      else
      {
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), context.lgTR7TxKL2.PageSize.Left + 124, 322 - shiftY, 0);
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), context.lgTR7TxKL2.PageSize.Left + 124, 302 - shiftY, 0);
      }
      
      // Same 10-character split as the block above, but in the right column: labels at left + 300,
      // value at left + 398.
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23834)];
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(10876), context.lgTR7TxKL2.PageSize.Left + 300, 320 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23776), context.lgTR7TxKL2.PageSize.Left + 300, 300 - shiftY, 0);
      if (text.Length <= 10)
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, context.lgTR7TxKL2.PageSize.Left + 398, 302 - shiftY, 0);
      else
      {
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), context.lgTR7TxKL2.PageSize.Left + 398, 322 - shiftY, 0);
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), context.lgTR7TxKL2.PageSize.Left + 398, 302 - shiftY, 0);
      }

      // A single-line value sits at left + 130, but a split value moves 5 points left to left +
      // 125. The rows sit at 182 and 202.
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)];
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23858), context.lgTR7TxKL2.PageSize.Left + 50, 180 - shiftY, 0);
      if(text.Length <= 10)
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, context.lgTR7TxKL2.PageSize.Left + 130, 182 - shiftY, 0);
      else
      {
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0,10), context.lgTR7TxKL2.PageSize.Left + 125, 202 - shiftY, 0);
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), context.lgTR7TxKL2.PageSize.Left + 125, 182 - shiftY, 0);
      }
      
      // Right-hand counterpart of the block above: an unsplit value goes at left + 398, a split
      // one at left + 393.
      text = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23916)];
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23926), context.lgTR7TxKL2.PageSize.Left + 320, 180 - shiftY, 0);
      if (text.Length <= 10)
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, context.lgTR7TxKL2.PageSize.Left + 398, 182 - shiftY, 0);
      else
      {
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), context.lgTR7TxKL2.PageSize.Left + 393, 202 - shiftY, 0);
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), context.lgTR7TxKL2.PageSize.Left + 393, 182 - shiftY, 0);
      }

      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23984), context.lgTR7TxKL2.PageSize.Left + 42, 90 - shiftY, 0);
      // An empty string is drawn as is. Any other value is parsed with Convert.ToDateTime using
      // the current culture, then reformatted with the looked-up format; an unparsable value
      // throws a FormatException.
      string sTime = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
      if (sTime != "")
      {
          DateTime dt1 = Convert.ToDateTime(sTime);
          sTime = dt1.ToString(TextResources.StringLookup.rAExFuysQl(8712));
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTime, context.lgTR7TxKL2.PageSize.Left + 142, 90 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(24004), context.lgTR7TxKL2.PageSize.Left + 315, 90 - shiftY, 0);

      // Second date, handled exactly like the first and drawn at left + 415 on the same 90
      // baseline.
      sTime = xmData.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23474)];
      if (sTime != "")
      {
          sTime = Convert.ToDateTime(sTime).ToString(TextResources.StringLookup.rAExFuysQl(8712));
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTime, context.lgTR7TxKL2.PageSize.Left + 415, 90 - shiftY, 0);

      // The remaining strings are drawn in 10 point at fixed offsets just under the blocks above
      // (y 410, 290, 170), also lowered by shiftY. The strings looked up with 11182 and 11198 each
      // appear twice, at left + 172 and left + 440.
      content.SetFontAndSize(context.l6VkelqmME(), 10);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11182), context.lgTR7TxKL2.PageSize.Left + 172, 410 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11182), context.lgTR7TxKL2.PageSize.Left + 440, 410 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11198), context.lgTR7TxKL2.PageSize.Left + 172, 290 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11198), context.lgTR7TxKL2.PageSize.Left + 440, 290 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11216), context.lgTR7TxKL2.PageSize.Left + 138, 170 - shiftY, 0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(24046), context.lgTR7TxKL2.PageSize.Left + 410, 170 - shiftY, 0);

      // Closes the text block opened after the chapter was added; every ShowTextAligned call above
      // must stay before this.
      content.EndText();
    }

    /// <summary>
    /// Builds one section under the given chapter from data fetched for projectData. GetReportData
    /// returns an object that is cast with `as`, so any result that is not a ReportData leaves data
    /// null. In that case only the plain report title and the page break are added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderSourceSection(XmData xmData, ProjectData projectData, Chapter chapter, ReportDefinition report, PdfDocumentContext context) {
      ReportData data = ReportDataService.ReportHelper.GetReportData(projectData, report) as ReportData;
      context.sfnkxmhNsv(1);
      Section section = context.mjXkjykE63(report.ReportChapter, 1, chapter);
      iTextSharp.text.Font smallTitleFont = context.gZ2ktaRra7(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
      iTextSharp.text.Font headerFont = context.gZ2ktaRra7(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = context.gZ2ktaRra7(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      string title = report.ReportTitle.Title;
      // When the data's Prgw4H2fAN dictionary has the looked-up key, its value is put in front of
      // the configured title; otherwise the title is used unchanged.
      if (data != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20072))) {
        title = data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20072)] + report.ReportTitle.Title;
      }
      iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(title, context.gZ2ktaRra7(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      // In iText, paragraph alignment 1 is center and 2 is right.
      titleParagraph.Alignment = 1;
      section.Add(titleParagraph);

      if (data != null) {
        // The body comes from NdgkSD26K5 and is added into the section after the title; it is
        // skipped when no data was returned.
        ReportDataService.ReportHelper.NdgkSD26K5(report, context, data, section);
      }

      if (data != null && data.Prgw4H2fAN() != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20090))) {
        // Footer text is a looked-up prefix followed by the dictionary value, set in the
        // small-title font and right-aligned below the body.
        iTextSharp.text.Paragraph footer = new iTextSharp.text.Paragraph(TextResources.StringLookup.rAExFuysQl(12806) + data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20090)], smallTitleFont);
        footer.Alignment = 2;
        section.Add(footer);
      }
      // Adds a page break at the end of the section, so whatever is added after it starts on a new
      // page.
      section.NewPage();
    }

    /// <summary>
    /// Same steps as RenderSourceSection, except that the data is fetched from xmData instead of
    /// projectData.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderChapterSection(XmData xmData, Chapter chapter, ReportDefinition report, PdfDocumentContext context) {
      ReportData data = ReportDataService.ReportHelper.GetReportData(xmData, report) as ReportData;
      context.sfnkxmhNsv(1);
      Section section = context.mjXkjykE63(report.ReportChapter, 1, chapter);
      iTextSharp.text.Font smallTitleFont = context.gZ2ktaRra7(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
      iTextSharp.text.Font headerFont = context.gZ2ktaRra7(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = context.gZ2ktaRra7(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      string title = report.ReportTitle.Title;
      if (data != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20072))) {
        title = data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20072)] + report.ReportTitle.Title;
      }
      iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(title, context.gZ2ktaRra7(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      titleParagraph.Alignment = 1;
      section.Add(titleParagraph);

      if (data != null) {
        ReportDataService.ReportHelper.NdgkSD26K5(report, context, data, section);
      }

      if (data != null && data.Prgw4H2fAN() != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20090))) {
        iTextSharp.text.Paragraph footer = new iTextSharp.text.Paragraph(TextResources.StringLookup.rAExFuysQl(12806) + data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20090)], smallTitleFont);
        footer.Alignment = 2;
        section.Add(footer);
      }
      section.NewPage();
    }

    /// <summary>
    /// Builds a whole chapter for one ReportData fetched from xmData. The body comes from
    /// ejhkOBubjr, not NdgkSD26K5, because the target here is a Chapter. When the `as` cast yields
    /// null, the chapter holds only the plain title.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderSingleReportChapter(XmData xmData, ReportDefinition report, PdfDocumentContext context) {
      ReportData data = ReportDataService.ReportHelper.GetReportData(xmData, report) as ReportData;
      context.sfnkxmhNsv(1);
      Chapter chapter = context.lXqk8ec0LN(report.ReportChapter, true);
      iTextSharp.text.Font smallTitleFont = context.gZ2ktaRra7(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
      iTextSharp.text.Font headerFont = context.gZ2ktaRra7(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = context.gZ2ktaRra7(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      string title = report.ReportTitle.Title;
      if (data != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20072))) {
        title = data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20072)] + report.ReportTitle.Title;
      }
      iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(title, context.gZ2ktaRra7(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      titleParagraph.Alignment = 1;
      chapter.Add(titleParagraph);

      if (data != null) {
        ReportDataService.ReportHelper.ejhkOBubjr(report, context, data, chapter);
      }

      if (data != null && data.Prgw4H2fAN() != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20090))) {
        iTextSharp.text.Paragraph footer = new iTextSharp.text.Paragraph(TextResources.StringLookup.rAExFuysQl(12806) + data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20090)], smallTitleFont);
        footer.Alignment = 2;
        chapter.Add(footer);
      }
      // The chapter is added to lgTR7TxKL2 only after its title, body and footer are in it; the
      // page break follows that add.
      context.lgTR7TxKL2.Add(chapter);
      chapter.NewPage();
    }

    /// <summary>
    /// Renders every item of a List&lt;ReportData&gt; fetched from xmData into one new chapter,
    /// each item with its own title, body, optional footer and page break. If the result is not
    /// such a list, the method returns before sfnkxmhNsv is called, so nothing is created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderReportListChapter(XmData xmData, ReportDefinition report, PdfDocumentContext context) {
      List<ReportData> reports = ReportDataService.ReportHelper.GetReportData(xmData, report) as List<ReportData>;
      if (reports == null) {
        return;
      }
      context.sfnkxmhNsv(1);
      // One chapter is shared by all items and is added to lgTR7TxKL2 once, after the loop. An
      // empty list still adds an empty chapter.
      Chapter chapter = context.lXqk8ec0LN(report.ReportChapter, true);
      iTextSharp.text.Font smallTitleFont = context.gZ2ktaRra7(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
      iTextSharp.text.Font headerFont = context.gZ2ktaRra7(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = context.gZ2ktaRra7(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      foreach (ReportData data in reports) {
        string title = report.ReportTitle.Title;
        if (data != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20072))) {
          title = data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20072)] + report.ReportTitle.Title;
        }
        iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(title, context.gZ2ktaRra7(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
        titleParagraph.Alignment = 1;
        chapter.Add(titleParagraph);

        // Each item's body is added right after its own title, so the items appear in list order.
        ReportDataService.ReportHelper.ejhkOBubjr(report, context, data, chapter);

        if (data.Prgw4H2fAN() != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20090))) {
          iTextSharp.text.Paragraph footer = new iTextSharp.text.Paragraph(TextResources.StringLookup.rAExFuysQl(12806) + data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20090)], smallTitleFont);
          footer.Alignment = 2;
          chapter.Add(footer);
        }
        // The page break after each item makes every following item start on a new page.
        chapter.NewPage();
      }
      context.lgTR7TxKL2.Add(chapter);
    }

    /// <summary>
    /// Same per-item loop as RenderReportListChapter, but the data comes from projectData and all
    /// items go into one section under the caller's chapter, using NdgkSD26K5 for each body.
    /// Nothing is added to lgTR7TxKL2 here, and a null result returns before sfnkxmhNsv is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderReportListSections(ProjectData projectData, Chapter chapter, ReportDefinition report, PdfDocumentContext context) {
      List<ReportData> reports = ReportDataService.ReportHelper.GetReportData(projectData, report) as List<ReportData>;
      if (reports == null) {
        return;
      }
      context.sfnkxmhNsv(1);
      Section section = context.mjXkjykE63(report.ReportChapter, 1, chapter);
      iTextSharp.text.Font smallTitleFont = context.gZ2ktaRra7(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
      iTextSharp.text.Font headerFont = context.gZ2ktaRra7(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = context.gZ2ktaRra7(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      foreach (ReportData data in reports) {
        string title = report.ReportTitle.Title;
        if (data != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20072))) {
          title = data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20072)] + report.ReportTitle.Title;
        }
        iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(title, context.gZ2ktaRra7(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
        titleParagraph.Alignment = 1;
        section.Add(titleParagraph);

        ReportDataService.ReportHelper.NdgkSD26K5(report, context, data, section);

        if (data.Prgw4H2fAN() != null && data.Prgw4H2fAN().ContainsKey(TextResources.StringLookup.rAExFuysQl(20090))) {
          iTextSharp.text.Paragraph footer = new iTextSharp.text.Paragraph(TextResources.StringLookup.rAExFuysQl(12806) + data.Prgw4H2fAN()[TextResources.StringLookup.rAExFuysQl(20090)], smallTitleFont);
          footer.Alignment = 2;
          section.Add(footer);
        }
        // The section gets a page break after each item, including the last.
        section.NewPage();
      }
    }

  }
}
