using System;
using DataBaseInterFace;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Nr7Mws4G36gabSCEvn
{
    /// <summary>
    /// The PDF writer as 043's renamed writers (PdfReports.ReportPdfWriter) name it (not in the repo): PdfWriting's
    /// PdfReportWriter under other member names, mapped by the calls they make: the document and its PdfWriter, the base
    /// font, a font by name/size/style/colour, the page break before a chapter (NewPages(1)), a chapter, a section, a table,
    /// a table cell (AddTableCell, or AddMixedFontCell where the call passes the special characters), a table or element
    /// added to a section or cell.
    /// </summary>
    internal class PdfDocumentContext : PdfWriting.PdfReportWriter
    {
        public PdfDocumentContext(String trgFilePathAndName, Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom, ClassLog log)
            : base(trgFilePathAndName, pageSize, marginLeft, marginRight, marginTop, marginBottom, log)
        {
        }

        public Document Document { get { return PdfDocument; } }
        public Document document { get { return PdfDocument; } }
        public Document lgTR7TxKL2 { get { return PdfDocument; } }
        public Document PdfWriterDoc { get { return PdfDocument; } }
        public PdfWriter SWnR9sjdCJ { get { return Writer; } }
        public PdfWriter pdfWriter { get { return Writer; } }
        public PdfWriter PdfWriter { get { return Writer; } }
        public PdfWriter m_chapterWriter { get { return Writer; } }

        public BaseFont GetBaseFont() { return LoadBaseFont(); }
        public BaseFont l6VkelqmME() { return LoadBaseFont(); }
        public Font gZ2ktaRra7(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }
        public Font SetFontSytle(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color) { return GetFont(fontname, fontSize, style, color); }

        public bool sfnkxmhNsv(int pageNum) { return NewPages(pageNum); }
        public bool SetWatermark(int pageNum) { return NewPages(pageNum); }
        public bool SetContentUnderline(int pageNum) { return NewPages(pageNum); }
        public bool AddPdfInfo(int pageNum) { return NewPages(pageNum); }
        public bool SetSectionCount(int pageNum) { return NewPages(pageNum); }
        public bool PrepareChapter(int pageNum) { return NewPages(pageNum); }
        public bool SetPageType(int pageNum) { return NewPages(pageNum); }

        public Chapter lXqk8ec0LN(string chapterName, bool show) { return CreateChapter(chapterName, show); }
        public Chapter GetToReportChapter(string chapterName, bool show) { return CreateChapter(chapterName, show); }
        public Chapter AddChapter(string chapterName, bool show) { return CreateChapter(chapterName, show); }
        public Section mjXkjykE63(string title, int numberDepth, Chapter chapter) { return CreateSection(title, numberDepth, chapter); }
        public Section AddSection(string title, int numberDepth, Chapter chapter) { return CreateSection(title, numberDepth, chapter); }
        public PdfPTable OZekoC062r(float[] dims) { return CreateTable(dims); }

        public PdfPCell AddCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, int? border = null) { return AddTableCell(table, value, rowspan, colspan, align, vlign, font, border); }
        public PdfPCell hB9kTfxmma(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, int? border = null) { return AddTableCell(table, value, rowspan, colspan, align, vlign, font, border); }
        public PdfPCell WriteTableCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, int? border = null) { return AddTableCell(table, value, rowspan, colspan, align, vlign, font, border); }
        public PdfPCell WriteTableCellWithPattern(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell JObkGl0l6P(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }
        public PdfPCell AddTextCell(PdfPTable table, string value, int rowspan, int colspan, int align, int vlign, Font font, string tokens, int? border = null) { return AddMixedFontCell(table, value, rowspan, colspan, align, vlign, font, tokens, border); }

        public void AddTableIntoDoc(IElement element, Section section) { AddElementToSection(element, section); }
        public void AddTableToSection(IElement element, Section section) { AddElementToSection(element, section); }
        public PdfPCell AddNestedTable(PdfPTable table, IElement element, int rowspan, int colspan) { return AddElementCell(table, element, rowspan, colspan); }
        public PdfPCell ypAkyPX6qK(PdfPTable table, IElement element, int rowspan, int colspan) { return AddElementCell(table, element, rowspan, colspan); }
    }
}
