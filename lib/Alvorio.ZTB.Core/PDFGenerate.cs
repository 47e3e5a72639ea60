using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.ZTB.Core
{
    /// <summary>
    /// Writes one report PDF: the document and writer, the font in use, and the table being
    /// filled. The report writers set a font, create a table (which becomes the current table),
    /// add cells to it with the AddToCell2 family, and put tables and paragraphs into the
    /// sections of a chapter that is finally added to the document.
    /// </summary>
    public partial class PDFGenerate
    {
        /// <summary>The last PDFGenerate made; section writers reach it as PDFGenerate.Instance.</summary>
        public static PDFGenerate Instance { get; set; }

        public Document document;
        public PdfWriter Pdfwriter { get; set; }

        /// <summary>The font every Create*/AddToCell* call uses; set by SetFont.</summary>
        public Font font;
        public BaseFont baseFont;

        /// <summary>The table the AddToCell2 family fills (set by CreatePDFTable(cols, widths)).</summary>
        public PdfPTable pdfPTable;
        /// <summary>The grid table the AddToCell(text, row, col, ...) form fills (set by CreateTable).</summary>
        public Table table;

        public PDFGenerate()
        {
            Instance = this;
            baseFont = GetBaseFont("宋体");
            font = new Font(baseFont, 9f, Font.NORMAL);
        }

        #region fonts
        /// <summary>Font names the writers pass to SetFont.</summary>
        public const string FontColumn = "宋体";
        public const string FontKaiTi = "楷体";
        public const string BaseFont_SIMHEI = "黑体";
        public const string BaseFont_STXihei = "华文细黑";
        public const string HeiTi = "黑体";
        public const string msfont = "微软雅黑";
        public const string FontStyle_Song = "宋体";
        public const string DefaultHeiti = "黑体";
        public const string DefaultFont = "宋体";
        public const string FTYPE_SIMSUN = "宋体";
        public const string BaseFont_SUNG_H = "STSong-Light";
        public static string NormalFontPath = "c:/windows/fonts/simsun.ttc,0";
        public static string BaseFont = "宋体";
        public string FontText = "宋体";
        public string Tahoma = "Tahoma";
        public string SimSunFont = "宋体";
        public const string strFontFamilyName = "宋体";
        public const string FontName = "宋体";
        public const string FontName_HEITI = "黑体";
        public const string KAITI_FONT = "楷体";
        public const string STSong_Light = "STSong-Light";
        public string TianBaoSong = "宋体";
        public string PublicFont = "宋体";
        /// <summary>The Chinese (宋体) base font.</summary>
        public static BaseFont BF { get { return GetBaseFont("宋体"); } }
        public BaseFont BFZh { get { return BF; } }

        /// <summary>Font names by kind.</summary>
        public static class SymbolType
        {
            public const string FangSong = "仿宋";
        }

        /// <summary>Row labels of the project cost table (工程项目造价表), as their names read.</summary>
        public const string HeJi = "合计";
        public const string YuLiuJin = "预留金";
        public const string ZanDingJin = "暂定金";
        public const string ZanDingJinOrJiRiGong = "暂定金或计日工";
        public const string Tongyongxiangmumingcheng = "通用项目名称";
        public const string ZuihouHetongduan = "最后合同段";

        /// <summary>Cell styles for AddToCell2(text, hAlign, style, rowspan, colspan): none beyond the given alignment.</summary>
        public const string PDFTABLE_XMBM = "";
        public const string buttonWrap = "";

        /// <summary>The font style: bold or normal.</summary>
        public static int SetStyle(bool bold)
        {
            return bold ? Font.BOLD : Font.NORMAL;
        }

        public const int ITEXT_ALIGN_CENTER = Element.ALIGN_CENTER;
        /// <summary>The table font size.</summary>
        public const float FONTSIZE = 9f;
        /// <summary>Text a blank amount is read as.</summary>
        public const string strquote = "0";
        /// <summary>Note text the writers put before remarks.</summary>
        public string strBZBW = "备注：";

        public enum ParagraphType { LEFT = 0, CENTER = 1 }
        public enum ALIGN { LEFT = 0, CENTER = 1 }

        private static readonly Dictionary<string, string> FontFiles = new Dictionary<string, string>
        {
            { "宋体", "simsun.ttc,0" }, { "新宋体", "simsun.ttc,1" }, { "黑体", "simhei.ttf" },
            { "楷体", "simkai.ttf" }, { "楷体_GB2312", "simkai.ttf" }, { "仿宋", "simfang.ttf" },
            { "仿宋_GB2312", "simfang.ttf" }, { "微软雅黑", "msyh.ttc,0" }, { "华文细黑", "STXIHEI.TTF" },
            { "Tahoma", "tahoma.ttf" }, { "Arial", "arial.ttf" }
        };
        private static readonly Dictionary<string, BaseFont> FontCache = new Dictionary<string, BaseFont>();

        /// <summary>
        /// The base font for a font name ("宋体", "黑体"…) or a font file path. A font whose file
        /// is not on this machine falls back to the Asian font STSong-Light (UniGB-UCS2-H).
        /// </summary>
        public static BaseFont GetBaseFont(string name)
        {
            name = name ?? "";
            lock (FontCache)
            {
                BaseFont bf;
                if (FontCache.TryGetValue(name, out bf)) return bf;
                string file = name;
                string mapped;
                if (FontFiles.TryGetValue(name, out mapped))
                    file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts) ?? "c:/windows/fonts", mapped);
                string path = file.Contains(",") ? file.Substring(0, file.LastIndexOf(',')) : file;
                try
                {
                    if (path.Length > 0 && File.Exists(path))
                        bf = iTextSharp.text.pdf.BaseFont.CreateFont(file, iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.EMBEDDED);
                }
                catch (DocumentException)
                {
                    bf = null;
                }
                if (bf == null)
                    bf = iTextSharp.text.pdf.BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                FontCache[name] = bf;
                return bf;
            }
        }

        public static string GetFont()
        {
            return DefaultFont;
        }

        public static string GetChineseFont_Song()
        {
            return FontStyle_Song;
        }

        /// <summary>Makes the named font (see GetBaseFont) the one the following cells and paragraphs use, and returns it.</summary>
        public Font SetFont(string fontName, float size)
        {
            return SetFont(fontName, size, Font.NORMAL);
        }

        public Font SetFont(string fontName, float size, int style)
        {
            return SetFont(GetBaseFont(fontName), size, style);
        }

        public Font SetFont(BaseFont bf, float size)
        {
            return SetFont(bf, size, Font.NORMAL);
        }

        public Font SetFont(BaseFont bf, float size, int style)
        {
            baseFont = bf;
            font = new Font(baseFont, size, style);
            return font;
        }

        /// <summary>
        /// The Song font, embedded (the 宋体 font file, as GetBaseFont gives it) or not embedded (the
        /// Asian font STSong-Light); callers pass BaseFont.EMBEDDED / BaseFont.NOT_EMBEDDED.
        /// </summary>
        public Font SetFont(bool embedded, float size, int style = Font.NORMAL)
        {
            return SetFont(embedded ? GetBaseFont("宋体") : GetBaseFont(PDFUtils.STSongFont), size, style);
        }

        /// <summary>Font by number: 0 宋体, 1 黑体, 2 楷体, 3 仿宋; other numbers 宋体.</summary>
        public Font SetFont(int fontType, float size)
        {
            return SetFont(fontType, size, Font.NORMAL);
        }

        public Font SetFont(int fontType, float size, int style)
        {
            string[] names = { "宋体", "黑体", "楷体", "仿宋" };
            return SetFont(fontType >= 0 && fontType < names.Length ? names[fontType] : names[0], size, style);
        }

        /// <summary>The base font in use, for drawing straight onto the page.</summary>
        public BaseFont SetBaseFont()
        {
            return baseFont;
        }

        public BaseFont GetBaseFont()
        {
            return baseFont;
        }
        #endregion

        #region document
        /// <summary>A new A4 document writing to <paramref name="path"/>; the stream is handed back for the caller to close.</summary>
        public PdfWriter NewDocumentFor416(string path, out FileStream fs)
        {
            document = new Document(PageSize.A4);
            fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
            Pdfwriter = PdfWriter.GetInstance(document, fs);
            return Pdfwriter;
        }

        public void OpenPdf()
        {
            if (!document.IsOpen()) document.Open();
        }

        public void ClosePdf()
        {
            foreach (TableEvent1 e in tableEvents) e.Finish();
            tableEvents.Clear();
            if (document != null && document.IsOpen()) document.Close();
        }

        private readonly List<TableEvent1> tableEvents = new List<TableEvent1>();

        internal void RegisterTableEvent(TableEvent1 e)
        {
            tableEvents.Add(e);
        }

        /// <summary>The text of cell <paramref name="index"/> of a row (blank for a missing or nested cell).</summary>
        public string GetCellValue(PdfPRow row, int index)
        {
            PdfPCell[] cells = row.GetCells();
            if (index < 0 || index >= cells.Length || cells[index] == null || cells[index].Phrase == null) return "";
            return cells[index].Phrase.Content;
        }

        public void NewPage()
        {
            document.NewPage();
        }

        public Rectangle GetPageSize()
        {
            return document != null ? document.PageSize : PageSize.A4;
        }

        /// <summary>
        /// Puts every page of another PDF into the document, each on its own page, with a
        /// bookmark titled <paramref name="title"/> on the first. A missing file adds nothing.
        /// </summary>
        public void InsertPDF(string path, string title)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            PdfReader reader = new PdfReader(path);
            PdfContentByte cb = Pdfwriter.DirectContent;
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                document.NewPage();
                // An empty chunk makes the page count as written.
                document.Add(new Chunk(" "));
                PdfImportedPage page = Pdfwriter.GetImportedPage(reader, i);
                cb.AddTemplate(page, 0, 0);
                if (i == 1 && !string.IsNullOrEmpty(title))
                    new PdfOutline(cb.RootOutline, new PdfDestination(PdfDestination.FITH, document.PageSize.Height), title);
            }
            document.NewPage();
        }
        #endregion

        #region chapters, sections, paragraphs
        private int chapterNumber;

        /// <summary>A chapter whose bookmark is <paramref name="title"/>; its own title line is blank.</summary>
        public Chapter CreateChapter(string title)
        {
            Chapter chapter = new Chapter(new Paragraph(""), ++chapterNumber);
            chapter.NumberDepth = 0;
            chapter.BookmarkTitle = title;
            return chapter;
        }

        /// <summary>
        /// A section of <paramref name="parent"/> bookmarked <paramref name="title"/>; the writers add
        /// its visible title themselves. <paramref name="level"/> 0 leaves the bookmark closed.
        /// </summary>
        public Section CreateSection(string title, int level, Section parent)
        {
            Section section = parent.AddSection(new Paragraph(""));
            section.NumberDepth = 0;
            section.BookmarkTitle = title;
            section.BookmarkOpen = level != 0;
            return section;
        }

        public void AddInSection(IElement element, Section section)
        {
            section.Add(element);
        }

        public void AddInChapter(IElement element, Chapter chapter)
        {
            chapter.Add(element);
        }

        /// <summary>Adds the finished chapter (with its sections) to the document; <paramref name="newPage"/> starts it on a new page.</summary>
        public void AddInChapter(Chapter chapter, bool newPage)
        {
            chapter.TriggerNewPage = newPage;
            document.Add(chapter);
        }

        /// <summary>As above; <paramref name="autoNumber"/> prints the chapter number before its title.</summary>
        public void AddInChapter(Chapter chapter, bool isNewPage = true, bool autoNumber = false)
        {
            if (autoNumber) chapter.NumberDepth = 1;
            AddInChapter(chapter, isNewPage);
        }

        /// <summary>Adds an element (a paragraph, a table…) straight to the document, outside any chapter.</summary>
        public void AddIn(IElement element)
        {
            document.Add(element);
        }

        public void AddInChapter(Chapter chapter)
        {
            AddInChapter(chapter, true);
        }

        /// <summary>Starts a new page inside the section.</summary>
        public void NewSectionPage(Section section)
        {
            section.NewPage();
        }

        /// <summary>A paragraph in the current font; align is an Element.ALIGN_* value (0 left, 1 centre, 2 right).</summary>
        public Paragraph CreateParagraph(int align, string text)
        {
            Paragraph p = new Paragraph(text ?? "", font);
            p.Alignment = align;
            return p;
        }

        public Phrase CreatePhrase(string text)
        {
            return new Phrase(text ?? "", font);
        }

        public Chunk CreateChunk(string text)
        {
            return new Chunk(text ?? "", font);
        }

        public Phrase AddChunk(Phrase phrase, Chunk chunk)
        {
            phrase.Add(chunk);
            return phrase;
        }

        /// <summary>Adds each element (chunks, phrases) to the phrase, in order.</summary>
        public Phrase AddChunk(Phrase phrase, IElement[] elements)
        {
            foreach (IElement e in elements) phrase.Add(e);
            return phrase;
        }
        #endregion

        #region tables
        /// <summary>The table the following AddToCell2 calls fill, full page width.</summary>
        public PdfPTable CreatePDFTable(int columns, float[] widths)
        {
            pdfPTable = CreatePDFTable(widths ?? new float[columns]);
            return pdfPTable;
        }

        /// <summary>A free-standing table (e.g. a header block nested into a cell); it does not become the current table.</summary>
        public PdfPTable CreatePDFTable(float[] widths)
        {
            PdfPTable t = new PdfPTable(widths);
            t.WidthPercentage = 100;
            return t;
        }

        /// <summary>A grid table for the AddToCell(text, row, col, ...) form.</summary>
        public Table CreateTable(int columns, float[] widths)
        {
            table = new Table(columns);
            table.Widths = widths;
            table.Width = 100;
            table.Padding = 2;
            table.Spacing = 0;
            return table;
        }

        public PdfPCell CreateCell2(string text)
        {
            return CreateCell2(text, 1, 1);
        }

        /// <summary>A bordered, centred cell in the current font.</summary>
        public PdfPCell CreateCell2(string text, int rowspan, int colspan)
        {
            return MakeCell(text, rowspan, colspan, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, true);
        }

        public PdfPCell CreateCell2_NoBorder(string text, int rowspan, int colspan)
        {
            return MakeCell(text, rowspan, colspan, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, false);
        }

        public PdfPCell CreateCell2_NoBorder_Left(string text, int rowspan, int colspan)
        {
            return MakeCell(text, rowspan, colspan, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, false);
        }

        protected PdfPCell MakeCell(string text, int rowspan, int colspan, int hAlign, int vAlign, bool border)
        {
            PdfPCell cell = new PdfPCell(new Phrase(text ?? "", font));
            cell.Rowspan = Math.Max(1, rowspan);
            cell.Colspan = Math.Max(1, colspan);
            cell.HorizontalAlignment = hAlign;
            cell.VerticalAlignment = vAlign;
            cell.MinimumHeight = font.Size + 8f;
            if (!border) cell.Border = Rectangle.NO_BORDER;
            return cell;
        }

        protected PdfPCell MakeCell(PdfPTable inner, int rowspan, int colspan, bool border)
        {
            PdfPCell cell = new PdfPCell(inner);
            cell.Rowspan = Math.Max(1, rowspan);
            cell.Colspan = Math.Max(1, colspan);
            cell.Padding = 0;
            if (!border) cell.Border = Rectangle.NO_BORDER;
            return cell;
        }

        private PdfPCell Add(PdfPCell cell)
        {
            pdfPTable.AddCell(cell);
            return cell;
        }

        /// <summary>A centred, bordered cell in the current table.</summary>
        public PdfPCell AddToCell2(string text)
        {
            return AddToCell2(text, 1, 1);
        }

        public PdfPCell AddToCell2(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, true));
        }

        /// <summary>A cell with the given horizontal alignment (Element.ALIGN_*) and vertical alignment.</summary>
        public PdfPCell AddToCell2(string text, int hAlign, int vAlign, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, hAlign, vAlign, true));
        }

        /// <summary>Grid form: the cell goes at (row, col); in a PdfPTable cells follow in order, so row and col only document the place.</summary>
        public PdfPCell AddToCell2(string text, int row, int col, int rowspan, int colspan, int hAlign)
        {
            return AddToCell2(text, row, col, rowspan, colspan, hAlign, 1);
        }

        /// <summary>As above; <paramref name="border"/> 0 draws no border.</summary>
        public PdfPCell AddToCell2(string text, int row, int col, int rowspan, int colspan, int hAlign, int border)
        {
            return Add(MakeCell(text, rowspan, colspan, hAlign, Element.ALIGN_MIDDLE, border != 0));
        }

        /// <summary>
        /// A cell with the given horizontal alignment; <paramref name="style"/> names the cell's
        /// font ("宋体"…) or its alignment ("left", "center", "right"), and is otherwise not used.
        /// </summary>
        public PdfPCell AddToCell2(string text, int hAlign, string style, int rowspan, int colspan)
        {
            Font keep = font;
            switch ((style ?? "").ToLowerInvariant())
            {
                case "left": hAlign = Element.ALIGN_LEFT; break;
                case "center": hAlign = Element.ALIGN_CENTER; break;
                case "right": hAlign = Element.ALIGN_RIGHT; break;
                default:
                    if (FontFiles.ContainsKey(style ?? "")) font = new Font(GetBaseFont(style), keep.Size, keep.Style);
                    break;
            }
            PdfPCell cell = Add(MakeCell(text, rowspan, colspan, hAlign, Element.ALIGN_MIDDLE, true));
            font = keep;
            return cell;
        }

        /// <summary>A cell with the given horizontal alignment, in the current font at <paramref name="fontSize"/>.</summary>
        public PdfPCell AddToCell2(string text, int hAlign, float fontSize, int rowspan, int colspan)
        {
            Font keep = font;
            font = new Font(baseFont, fontSize, keep.Style);
            PdfPCell cell = Add(MakeCell(text, rowspan, colspan, hAlign, Element.ALIGN_MIDDLE, true));
            font = keep;
            return cell;
        }

        public PdfPCell AddToCell2_NoBorder(IElement element, int rowspan, int colspan)
        {
            return Add(MakeCell(element, rowspan, colspan, false));
        }

        /// <summary>Any element (a table, a paragraph…) as a cell spanning the given rows/columns.</summary>
        public PdfPCell AddToCell2(IElement element, int rowspan, int colspan)
        {
            return Add(MakeCell(element, rowspan, colspan, true));
        }

        protected PdfPCell MakeCell(IElement element, int rowspan, int colspan, bool border)
        {
            PdfPTable inner = element as PdfPTable;
            if (inner != null) return MakeCell(inner, rowspan, colspan, border);
            PdfPCell cell = new PdfPCell();
            cell.AddElement(element);
            cell.Rowspan = Math.Max(1, rowspan);
            cell.Colspan = Math.Max(1, colspan);
            if (!border) cell.Border = Rectangle.NO_BORDER;
            return cell;
        }

        /// <summary>A nested table spanning the given rows/columns of the current table.</summary>
        public PdfPCell AddToCell2(PdfPTable inner, int rowspan, int colspan)
        {
            return Add(MakeCell(inner, rowspan, colspan, true));
        }

        public PdfPCell AddToCell2_NoBorder(PdfPTable inner, int rowspan, int colspan)
        {
            return Add(MakeCell(inner, rowspan, colspan, false));
        }

        public PdfPCell AddToCell2_Right(string text)
        {
            return AddToCell2_Right(text, 1, 1);
        }

        public PdfPCell AddToCell2_Right(string text, int colspan)
        {
            return AddToCell2_Right(text, 1, colspan);
        }

        public PdfPCell AddToCell2_Right(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, true));
        }

        public PdfPCell AddToCell2_Left(string text)
        {
            return AddToCell2_Left(text, 1, 1);
        }

        public PdfPCell AddToCell2_Left(string text, int colspan)
        {
            return AddToCell2_Left(text, 1, colspan);
        }

        public PdfPCell AddToCell2_Left(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, true));
        }

        public PdfPCell AddToCell2_Center(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, true));
        }

        public PdfPCell AddToCell2_NoBoard(string text)
        {
            return AddToCell2_NoBoard(text, 1, 1);
        }

        public PdfPCell AddToCell2_NoBoard(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, false));
        }

        public PdfPCell AddToCell2_NoBoard_Left(string text)
        {
            return AddToCell2_NoBoard_Left(text, 1, 1);
        }

        public PdfPCell AddToCell2_NoBoard_Left(string text, int rowspan, int colspan)
        {
            return Add(MakeCell(text, rowspan, colspan, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, false));
        }

        /// <summary>
        /// Grid form on the current Table (CreateTable): the cell goes at (row, col). Without a
        /// current Table the cell is added to the current PdfPTable in order.
        /// </summary>
        public void AddToCell(string text, int row, int col, int rowspan, int colspan, int hAlign)
        {
            AddToCell(text, row, col, rowspan, colspan, hAlign, 1);
        }

        public void AddToCell(string text, int row, int col, int rowspan, int colspan, int hAlign, int border)
        {
            if (table == null)
            {
                AddToCell2(text, row, col, rowspan, colspan, hAlign, border);
                return;
            }
            Cell cell = new Cell(new Phrase(text ?? "", font));
            cell.Rowspan = Math.Max(1, rowspan);
            cell.Colspan = Math.Max(1, colspan);
            cell.HorizontalAlignment = hAlign;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            if (border == 0) cell.Border = Rectangle.NO_BORDER;
            table.AddCell(cell, row, col);
        }

        /// <summary>Adds <paramref name="rows"/> blank rows across the whole current table.</summary>
        public void AddEmptyRowToFill(int rows)
        {
            for (int i = 0; i < rows; i++)
                Add(MakeCell(" ", 1, pdfPTable.NumberOfColumns, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, true));
        }

        public void DeleteLastRow()
        {
            pdfPTable.DeleteLastRow();
        }

        /// <summary>
        /// Whether the current table, plus <paramref name="extra"/> points, still fits between the
        /// writer's position on the page and the bottom margin.
        /// </summary>
        public bool FitPage(float extra)
        {
            pdfPTable.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            float top = Pdfwriter.GetVerticalPosition(false);
            return top - pdfPTable.TotalHeight - extra >= document.BottomMargin;
        }
        #endregion

        #region amounts
        /// <summary>
        /// An amount as printed in the tables: two decimals ("1234.5" gives "1234.50"); blank stays
        /// blank and text that is not a number is printed as given.
        /// </summary>
        public static string ConvertJE(string value)
        {
            return Format(value, 2);
        }

        /// <summary>A bill amount, as ConvertJE.</summary>
        public static string ConvertQDJE(string value)
        {
            return Format(value, 2);
        }

        /// <summary>A rate (费率), two decimals, as ConvertJE.</summary>
        public static string ConvertFl(string value)
        {
            return Format(value, 2);
        }

        /// <summary>A number without trailing zeros ("12.500" gives "12.5", "3.00" gives "3").</summary>
        public static string TrimDouble(object number)
        {
            string value = Convert.ToString(number, CultureInfo.InvariantCulture);
            decimal d;
            if (string.IsNullOrEmpty(value) || !decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return value;
            string s = d.ToString(CultureInfo.InvariantCulture);
            if (s.Contains(".")) s = s.TrimEnd('0').TrimEnd('.');
            return s;
        }

        /// <summary>
        /// A number rounded (half away from zero) to <paramref name="digits"/> places; blank or
        /// non-numeric text gives <paramref name="empty"/>.
        /// </summary>
        public static string ConvertToDouble(string value, int digits, string empty)
        {
            decimal d;
            if (string.IsNullOrEmpty(value) || !decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return empty;
            return Math.Round(d, digits, MidpointRounding.AwayFromZero).ToString("F" + digits, CultureInfo.InvariantCulture);
        }

        private static string Format(string value, int digits)
        {
            decimal d;
            if (string.IsNullOrEmpty(value)) return "";
            if (!decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return value;
            return Math.Round(d, digits, MidpointRounding.AwayFromZero).ToString("F" + digits, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
