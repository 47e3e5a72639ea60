using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfWriting
{
    /// <summary>
    /// The names under which the report writers (PdfReports2, PdfReports5, ReportExport) call this writer's helpers; the
    /// piece that declared them is not in the repo. Each form is the call the writers make around it: a page break
    /// before the chapter (NewPages(1); 079's writers call PdfCommon.NewPage(1) at the same place), a font by name,
    /// size, style and colour (GetFont), a section under the chapter (CreateSection), a table cell (AddTableCell, or
    /// AddMixedFontCell where the call passes the special characters).
    /// </summary>
    partial class PdfReportWriter
    {
        /// <summary>Set to 1 by writers that restart their page count.</summary>
        public int PageNo { get; set; }
        public Font CreateFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font CreateChineseFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font GetReportFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font InitFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font MyFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font NewFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font SetFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font SetFontStyle(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font getFontStyle(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font setfont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font hinf9qYtcN(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }

        public bool AddBlankLine(int pageNum) { return NewPages(pageNum); }
        public bool AddBlankPageGongCheng(int pageNum) { return NewPages(pageNum); }
        public bool AddBookmark(int pageNum) { return NewPages(pageNum); }
        public bool AddPageBreak(int pageNum) { return NewPages(pageNum); }
        public bool AddSubTitle(int pageNum) { return NewPages(pageNum); }
        public bool AdvanceSection(int pageNum) { return NewPages(pageNum); }
        public bool BeginCellHand(int pageNum) { return NewPages(pageNum); }
        public bool BeginChapter(int pageNum) { return NewPages(pageNum); }
        public bool BeginReport(int pageNum) { return NewPages(pageNum); }
        public bool BeginReportPart(int pageNum) { return NewPages(pageNum); }
        public bool BeginSection(int pageNum) { return NewPages(pageNum); }
        public bool CheckNewPage(int pageNum) { return NewPages(pageNum); }
        public bool CreateRptNumber(int pageNum) { return NewPages(pageNum); }
        public bool InitPdfOutlineWord(int pageNum) { return NewPages(pageNum); }
        public bool IsHasZS(int pageNum) { return NewPages(pageNum); }
        public bool NewChapterPage(int pageNum) { return NewPages(pageNum); }
        public bool NewDocument(int pageNum) { return NewPages(pageNum); }
        public bool PdfPageEvent(int pageNum) { return NewPages(pageNum); }
        public bool Prepare(int pageNum) { return NewPages(pageNum); }
        public bool PrepareNewPage(int pageNum) { return NewPages(pageNum); }
        public bool PreparePage(int pageNum) { return NewPages(pageNum); }
        public bool PrepareSection(int pageNum) { return NewPages(pageNum); }
        public bool RestPageNumber(int pageNum) { return NewPages(pageNum); }
        public bool SetChapterIndex(int pageNum) { return NewPages(pageNum); }
        public bool SetChapterLevel(int pageNum) { return NewPages(pageNum); }
        public bool SetChapterNumber(int pageNum) { return NewPages(pageNum); }
        public bool SetColumns(int pageNum) { return NewPages(pageNum); }
        public bool SetLayout(int pageNum) { return NewPages(pageNum); }
        public bool SetLevel(int pageNum) { return NewPages(pageNum); }
        public bool SetMargin(int pageNum) { return NewPages(pageNum); }
        public bool SetMaxCount(int pageNum) { return NewPages(pageNum); }
        public bool SetMode(int pageNum) { return NewPages(pageNum); }
        public bool SetNumberDepth(int pageNum) { return NewPages(pageNum); }
        public bool SetOrientation(int pageNum) { return NewPages(pageNum); }
        public bool SetOutLineLevel(int pageNum) { return NewPages(pageNum); }
        public bool SetPageLayout(int pageNum) { return NewPages(pageNum); }
        public bool SetPageMode(int pageNum) { return NewPages(pageNum); }
        public bool SetPageNumberAndSize(int pageNum) { return NewPages(pageNum); }
        public bool SetPageOrientation(int pageNum) { return NewPages(pageNum); }
        public bool SetPageSize(int pageNum) { return NewPages(pageNum); }
        public bool SetPageStyle(int pageNum) { return NewPages(pageNum); }
        public bool SetReportLevel(int pageNum) { return NewPages(pageNum); }
        public bool SetReportMode(int pageNum) { return NewPages(pageNum); }
        public bool SetReportPageState(int pageNum) { return NewPages(pageNum); }
        public bool SetSection(int pageNum) { return NewPages(pageNum); }
        public bool SetSectionDepth(int pageNum) { return NewPages(pageNum); }
        public bool SetSectionLevel(int pageNum) { return NewPages(pageNum); }
        public bool SetSectionPageNumberStyle(int pageNum) { return NewPages(pageNum); }
        public bool ShowPageNumber(int pageNum) { return NewPages(pageNum); }
        public bool StartSection(int pageNum) { return NewPages(pageNum); }
        public bool StatusNuber(int pageNum) { return NewPages(pageNum); }
        public bool lxofETHI4S(int pageNum) { return NewPages(pageNum); }
        public bool NewPage(int pageNum = 1) { return NewPages(pageNum); }
        public bool Initialize(int pageNum) { return NewPages(pageNum); }

        public Section AddSection2(string title, int numberDepth, Chapter chapter) { return CreateSection(title, numberDepth, chapter); }

        public PdfPCell AddAlignedCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddAlignedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        /// <summary>The form that passes the horizontal alignment (an Element.ALIGN_* value) after the font; with no special
        /// characters given (null), the writer's own, as AddTableCell has them.</summary>
        public PdfPCell AddAlignedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, int hAlign, string tokens) { return AddMixedFontCell(table, value, rowspan, colspan, hAlign, vlign, font, tokens ?? specialTokens, null); }
        public PdfPCell AddCellAs(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddCellByHtmlNoFixedHeight(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddCellWordRight(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddColorTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddContentCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddEncodedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddFittedCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddFontTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddFormattedCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddFormattedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddIndentedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddLabeledCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddPdfPCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddRichTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddSplitTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddStyledCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddStyledTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTableCellWithFont(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTableCellWithHeight(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTableCellWithStyle(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTextTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddWrappedTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell InsertTableUseChineseFontContent(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell SetPdfPTableCellValue(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell SetTableCellValue(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell SpliteCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell ugAfANVI80(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTextCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTextCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font) { return AddTableCell(table, value, rowspan, colspan, align, vlign, font); }
    }
}
