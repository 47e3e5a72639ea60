/*
 * Builds a PDF report file through iTextSharp and offers helpers for fonts, chapters, sections,
 * tables, cells, imported pages and a background image. The constructor creates the output file
 * stream, the Document and the PdfWriter that ties them together, and every other method works on
 * these shared fields. Callers construct the writer, call TryOpenDocument before adding content or
 * importing pages, and finish with CloseDocument so the document and then the file are closed.
 * Fonts are looked up in the system folder first, with a subfolder of the entry assembly's
 * directory as the fallback. CalculatePageCount estimates how a table will split over pages before
 * it is laid out.
 */
namespace PdfReports
{
    #region ##### 类名:PdfReportWriter
    /// <summary>
    /// PDF工具类
    /// </summary>
    internal partial class PdfReportWriter
    {
        #region ##### 成员变量 #####
        /// <summary>
        /// 创建文档
        /// </summary>
        public iTextSharp.text.Document document;
        /// <summary>
        /// 创建Writer
        /// </summary>
        public iTextSharp.text.pdf.PdfWriter pdfWriter;
        /// <summary>
        /// 文件流
        /// </summary>
        public System.IO.FileStream fileStream;
        #endregion

        #region ##### 私有成员变量 #####
        /// <summary>
        /// 日志类
        /// </summary>
        private DataBaseInterFace.ClassLog log;
        /// <summary>
        /// Character set read from the string table in the constructor. AddCell checks cell text
        /// against each of these characters and, on a match, passes the whole set to
        /// AddCellWithDelimiters as its delimiters.
        /// </summary>
        private string specialChars;
        #endregion

        #region ##### 构造函数 #####
        /// <summary>
        /// 构造函数
        /// </summary>
        public PdfReportWriter(string fileName, iTextSharp.text.Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom, DataBaseInterFace.ClassLog classLog)
        {
            // Any exception here is swallowed, so fields assigned before the failure keep their
            // values and later ones stay null. TryOpenDocument and AddBlankPages therefore test
            // document for null instead of assuming construction succeeded.
            try
            {
                // Assigned before the file is created, so AddCell has its delimiter set even when
                // creating the stream or the document fails.
                specialChars = AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(10490);
                log = classLog;

                // The stopwatch times only the creation of the output file; the elapsed
                // milliseconds are appended to a message taken from the string table and logged.
                System.Diagnostics.Stopwatch Startby = new System.Diagnostics.Stopwatch();
                Startby.Start();

                //创建文件
                fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);

                Startby.Stop();
                log.WriteLog(string.Concat(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20888), Startby.ElapsedMilliseconds.ToString()));

                //创建文档
                document = new iTextSharp.text.Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);

                //创建Writer
                pdfWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fileStream);
            }
            catch (System.Exception)
            {
                // 异常
            }
        }
        #endregion

        #region ##### 文档打开、关闭、操作 #####
        /// <summary>
        /// 文档打开
        /// </summary>
        public bool TryOpenDocument()
        {
            // Returns false instead of throwing when the constructor failed before it could create
            // the document.
            if (document == null)
            {
                return false;
            }

            // Any failure from Open is turned into false, so callers must check the result before
            // adding content or importing pages.
            try
            {
                //打开文档
                document.Open();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 文档关闭
        /// </summary>
        public void CloseDocument()
        {
            // The document is closed before the file stream so its pending content is written out
            // first. Each close is skipped when the constructor never created that object.
            System.Diagnostics.Stopwatch Startby = new System.Diagnostics.Stopwatch();
            Startby.Start();
            //关闭文档
            if (document != null) { document.Close(); }
            //关闭文件
            if (fileStream != null) { fileStream.Close(); }

            Startby.Stop();
            log.WriteLog(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20926) + Startby.ElapsedMilliseconds.ToString());
        }
        #endregion

        #region ##### 添加空白页 #####
        /// <summary>
        /// 添加空白页
        /// </summary>
        public bool AddBlankPages(int count)
        {
            // No document means nothing can be added, so the method reports false.
            if (document == null)
            {
                return false;
            }

            try
            {
                // A count of zero or less runs no iteration and still returns true.
                for (int i = 0; i < count; i++)
                {
                    //添加页
                    document.NewPage();
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion

        #region ##### 创建字体 #####
        /// <summary>
        /// 创建字体
        /// </summary>
        public iTextSharp.text.pdf.BaseFont LoadBaseFont()
        {
            // Tries a font file under the system folder first. When it is missing, the path is
            // rebuilt under a subfolder of the entry assembly's directory.
            string fontPath = null;

            //存放路径
            fontPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20954);

            // Only the system path is tested for existence; the fallback path is used as built, so
            // a missing fallback file surfaces as an exception from BaseFont.CreateFont.
            if (!System.IO.File.Exists(fontPath))
            {
                //存放路径
                fontPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                fontPath = System.IO.Path.Combine(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20998), AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21016));
            }

            //判断结尾
            if (fontPath.ToLower().EndsWith(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21070)))
            {
                // When the path ends with the suffix from the table, a further fixed suffix is
                // appended before the font is loaded.
                fontPath += AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21082);
            }

            // The encoding comes from the string table, and the final false asks iTextSharp not to
            // embed the font in the PDF.
            return iTextSharp.text.pdf.BaseFont.CreateFont(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21090), false);
        }
        #endregion

        #region ##### 创建字体 CreateFont #####
        /// <summary>
        /// 创建字体
        /// </summary>
        public iTextSharp.text.Font CreateFont(string fontName, float size, int style, Alvorio.CreatePdf.Color color)
        {
            // Picks a font file by comparing fontName with two names from the string table; any
            // other name, including null, falls to the default file.
            string fontPath = null;

            //存放路径
            fontPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21114);

            // The same two names decide the file again in the fallback branch below, so both
            // branches must be kept in step when a font is added.
            if (fontName == AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21138))
            {
                fontPath = System.IO.Path.Combine(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21156));
            }
            else if (fontName == AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21146))
            {
                fontPath = System.IO.Path.Combine(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21202));
            }
            else
            {
                fontPath = System.IO.Path.Combine(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21250));
            }

            // In the fallback directory the default branch uses the same file that LoadBaseFont
            // falls back to, not the system default chosen above.
            if (!System.IO.File.Exists(fontPath))
            {
                //存放路径
                System.String appDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                if (fontName == AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21138))
                {
                    fontPath = System.IO.Path.Combine(appDir, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20998), AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21156));
                }
                else if (fontName == AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21146))
                {
                    fontPath = System.IO.Path.Combine(appDir, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20998), AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21202));
                }
                else
                {
                    fontPath = System.IO.Path.Combine(appDir, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(20998), AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21016));
                }
            }

            //判断结尾
            if (fontPath.ToLower().EndsWith(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21070)))
            {
                // Same suffix handling as in LoadBaseFont.
                fontPath += AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21082);
            }

            // A new BaseFont is created on every call; no font is cached between calls.
            iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(fontPath, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21090), false);
            // The Alvorio color is handed straight to the iTextSharp Font constructor along with
            // size and style.
            return new iTextSharp.text.Font(bf, size, style, color);
        }
        #endregion

        #region ##### 添加章节 #####
        /// <summary>
        /// 添加章节
        /// </summary>
        public iTextSharp.text.Chapter CreateChapter(string title, bool bookmarkOpen)
        {
            //创建字体
            iTextSharp.text.Font font = CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(11670), 1f, 0, Alvorio.CreatePdf.Color.WHITE);

            // The heading text uses a 1-point white font, so it barely shows on a white page while
            // the bookmark below still carries the full title.
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(title, font);

            // Every chapter made here receives chapter number 1.
            iTextSharp.text.Chapter chapter = new iTextSharp.text.Chapter(paragraph, 1);
            chapter.BookmarkTitle = title;
            // bookmarkOpen decides whether the bookmark starts expanded in the outline.
            chapter.BookmarkOpen = bookmarkOpen;

            return chapter;
        }
        #endregion

        #region ##### 合并文件 #####
        /// <summary>
        /// 合并文件
        /// </summary>
        public void AppendPdfPages(string pdfPath, string title)
        {
            // The current page size is saved before any check so it can be restored after
            // importing pages that may have other sizes.
            iTextSharp.text.Rectangle pageSize = document.PageSize;
            System.Single height = pageSize.Height;
            System.Single width = pageSize.Width;

            // A missing source file returns quietly without touching the page size or adding
            // pages.
            if (!System.IO.File.Exists(pdfPath)) { return; }

            System.Diagnostics.Stopwatch Startby = new System.Diagnostics.Stopwatch();
            Startby.Start();

            // Only the time needed to open the reader is measured and logged along with the source
            // path.
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdfPath);

            Startby.Stop();
            log.WriteLog(System.String.Format(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21274), pdfPath, Startby.ElapsedMilliseconds));

            // SetPageSize only affects the next page, so it is called before AddBlankPages to give
            // that new page the size of the first imported page.
            if (reader.NumberOfPages >= 1) { document.SetPageSize(reader.GetPageSizeWithRotation(1)); };

            // A fresh page is started, and the chapter added right after it places its bookmark on
            // the page that receives the first imported page.
            AddBlankPages(1);

            iTextSharp.text.Chapter chapter = CreateChapter(title, true);
            document.Add(chapter);

            // PdfReader numbers pages from 1, so the loop runs from 1 up to NumberOfPages
            // inclusive.
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                // The first imported page reuses the page started above; every later page gets its
                // own size set and a new page started.
                if (i > 1)
                {
                    document.SetPageSize(reader.GetPageSizeWithRotation(i));
                    AddBlankPages(1);
                }
                iTextSharp.text.pdf.PdfImportedPage importedPage = pdfWriter.GetImportedPage(reader, i);

                // The transform undoes the source rotation so the page shows upright. For 90, (x,
                // y) maps to (y, h − x) with h the rotated height; a 595×842 page rotated 90 has h
                // = 595, so point (595, 0) lands at (0, 0). Any rotation other than these four
                // values draws nothing.
                switch (reader.GetPageRotation(i))
                {
                    case 0:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 1, 0, 0, 1, 0, 0);
                        break;
                    case 90:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 0, -1, 1, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 180:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, -1, 0, 0, -1, reader.GetPageSizeWithRotation(i).Width, reader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 270:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 0, 1, -1, 0, reader.GetPageSizeWithRotation(i).Width, 0);
                        break;
                }
            }
            // The reader is closed only after all pages have been imported through the writer.
            reader.Close();
            // Only width and height are restored, and the size takes effect on the next page
            // started.
            document.SetPageSize(new iTextSharp.text.Rectangle(width, height));
        }

        /// <summary>
        /// 合并文件
        /// </summary>
        public void AppendPdfPagesToChapter(string pdfPath, string title, PdfReportWriter writer, iTextSharp.text.Chapter chapter)
        {
            // Same as AppendPdfPages, except that the title becomes a section of the given chapter
            // and no new page is started before the first imported page.
            iTextSharp.text.Rectangle pageSize = document.PageSize;
            System.Single height = pageSize.Height;
            System.Single width = pageSize.Width;

            if (!System.IO.File.Exists(pdfPath)) { return; }

            //增加章节
            writer.AddSection2(title, 1, chapter);


            System.Diagnostics.Stopwatch Startby = new System.Diagnostics.Stopwatch();
            Startby.Start();
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdfPath);

            Startby.Stop();
            log.WriteLog(System.String.Format(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21274), pdfPath, Startby.ElapsedMilliseconds));


            // With no blank page added beforehand, the first imported page is drawn on the page
            // that is current when this runs.
            if (reader.NumberOfPages >= 1) { document.SetPageSize(reader.GetPageSizeWithRotation(1)); };

            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                if (i > 1)
                {
                    document.SetPageSize(reader.GetPageSizeWithRotation(i));
                    // Later pages get their own size and a new page, just as in AppendPdfPages.
                    AddBlankPages(1);
                }
                iTextSharp.text.pdf.PdfImportedPage importedPage = pdfWriter.GetImportedPage(reader, i);

                switch (reader.GetPageRotation(i))
                {
                    case 0:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 1, 0, 0, 1, 0, 0);
                        break;
                    case 90:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 0, -1, 1, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 180:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, -1, 0, 0, -1, reader.GetPageSizeWithRotation(i).Width, reader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 270:
                        this.pdfWriter.DirectContent.AddTemplate(importedPage, 0, 1, -1, 0, reader.GetPageSizeWithRotation(i).Width, 0);
                        break;
                }
            }
            reader.Close();

            // Restores the page size saved at the top for the next page started.
            document.SetPageSize(new iTextSharp.text.Rectangle(width, height));
        }
        #endregion

        #region ##### 增加章节 #####
        /// <summary>
        /// 增加章节
        /// </summary>
        /// <param name="title">名称</param>
        /// <param name="indent">缩进</param>
        public iTextSharp.text.Section AddSection2(string title, int indent, iTextSharp.text.Chapter chapter)
        {
            //创建字体
            iTextSharp.text.Font font = CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(11670), 1f, 0, Alvorio.CreatePdf.Color.WHITE);

            // The indent argument is passed as the second argument of Chapter.AddSection, which
            // iTextSharp treats as the numbering depth. The heading uses the same 1-point white
            // font as CreateChapter.
            iTextSharp.text.Section section = chapter.AddSection(new iTextSharp.text.Paragraph(title, font), indent);
            // The section's bookmark shows the title given here.
            section.BookmarkTitle = title;

            return section;
        }
        #endregion

        #region ##### 创建表格 #####
        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="widths">列宽</param>
        public iTextSharp.text.pdf.PdfPTable CreateTable(float[] widths)
        {
            // The column count comes from the length of widths, and SetWidths treats the values as
            // relative widths.
            iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(widths.Length);

            // A fixed total width is set so row heights can be worked out before layout, which
            // CalculatePageCount needs. On a 595-point A4 page it is 595 − 72 = 523 points.
            table.TotalWidth = document.PageSize.Width - 36.0F - 36.0F;
            // When the table is placed in the document flow, it fills 100 percent of the available
            // width.
            table.WidthPercentage = 100;
            table.SetWidths(widths);
            table.SpacingAfter = 0F;
            table.SpacingBefore = 0F;

            return table;
        }
        #endregion

        #region ##### 添加内容 AddCell #####
        /// <summary>
        /// 添加内容
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddCell(iTextSharp.text.pdf.PdfPTable table, string text, int rowspan, int colspan, int horizontalAlignment, int verticalAlignment, iTextSharp.text.Font font, System.Nullable<int> border = default(int?))
        {
            bool hasSpecialChar = false;
            // Any single special character anywhere in the text sends the whole cell to the
            // delimiter-aware path.
            foreach (char c in specialChars)
            {
                if (text.IndexOf(c) != -1)
                {
                    hasSpecialChar = true;
                    break;
                }
            }

            if (hasSpecialChar)
            {
                // The delimiter path builds the same cell layout but gives the delimiter
                // characters their own fonts.
                return this.AddCellWithDelimiters(table, text, rowspan, colspan, horizontalAlignment, verticalAlignment, font, specialChars, border);
            }
            else
            {
                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(text, font));
                cell.HorizontalAlignment = horizontalAlignment;
                cell.VerticalAlignment = verticalAlignment;
                cell.Rowspan = rowspan;
                cell.Colspan = colspan;
                // Both cell builders use 5 points of padding above and below the text.
                cell.PaddingTop = 5.0F;
                cell.PaddingBottom = 5.0F;

                // The border is overridden only when a value is passed; otherwise the iTextSharp
                // default border stays.
                if (border.HasValue)
                {
                    cell.Border = border.Value;
                }

                table.AddCell(cell);

                return cell;
            }
        }


        /// <summary>
        /// 添加内容 AddCellWithDelimiters
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddCellWithDelimiters(iTextSharp.text.pdf.PdfPTable table, string text, int rowspan, int colspan, int horizontalAlignment, int verticalAlignment, iTextSharp.text.Font font, string delimiters, System.Nullable<int> border = default(int?))
        {
            // Splits text into alternating segments: text up to the nearest delimiter, then that
            // delimiter as a one-character string. With delimiter "#", "a#b#" gives "a", "#", "b",
            // "#", and "#a" gives "", "#", "a".
            System.Collections.ArrayList parts = new System.Collections.ArrayList();

            int index = -1;
            // A delimiter set from the string table is used when the caller passes an empty
            // string.
            string delimiterChars = AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21322);
            if (delimiters != "")
            {
                delimiterChars = delimiters;
            }

            string rest = text;
            while (rest.Length > 0)
            {
                //添加到结果集中
                string delimiter = "";
                int minIndex = int.MaxValue;
                // Finds the earliest position of any delimiter in the rest of the text;
                // int.MaxValue marks that none was found.
                for (int i = 0; i < delimiterChars.Length; i++)
                {
                    int pos = rest.IndexOf(delimiterChars[i]);
                    if (pos >= 0 && pos < minIndex)
                    {
                        minIndex = pos;
                        delimiter = delimiterChars[i].ToString();
                    }
                }
                if (minIndex == int.MaxValue) { minIndex = -1; }

                index = minIndex;
                if (index < 0)
                {
                    parts.Add(rest);
                    break;
                }
                else
                {
                    parts.Add(rest.Substring(0, index));
                    parts.Add(delimiter);
                    // Skips past the single delimiter character and keeps scanning what follows
                    // it.
                    rest = rest.Substring(index + 1);
                }
            }


            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph();
            // Phrase.Add(string) builds a chunk with the paragraph's current font, so the font is
            // switched before each segment to style that segment alone.
            foreach (System.String part in parts)
            {
                //判定
                if (part == AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21334))
                {
                    paragraph.Font = CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21146), font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    paragraph.Add(part);
                }
                else if (delimiterChars.Contains(part))
                {
                    // Each delimiter segment loads a new font from disk through CreateFont.
                    paragraph.Font = CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(21138), font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    paragraph.Add(part);
                }
                else
                {
                    paragraph.Font = font;
                    paragraph.Add(part);
                }
            }

            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(paragraph);
            cell.HorizontalAlignment = horizontalAlignment;
            cell.VerticalAlignment = verticalAlignment;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5.0F;
            cell.PaddingBottom = 5.0F;

            if (border.HasValue)
            {
                cell.Border = border.Value;
            }

            table.AddCell(cell);

            return cell;
        }
        #endregion

        #region ##### 添加内容 AddElementCell #####
        /// <summary>
        /// 添加内容
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddElementCell(iTextSharp.text.pdf.PdfPTable table, iTextSharp.text.IElement element, int rowspan, int colspan)
        {
            // The element is added through AddElement, so the cell's layout comes from the element
            // and not from cell properties such as alignment.
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell();

            cell.Rowspan = (rowspan);
            cell.Colspan = colspan;
            //这个不加 就会出现边线
            cell.Padding = 0f;

            cell.AddElement(element);

            table.AddCell(cell);

            return cell;
        }
        #endregion

        #region ##### 添加内容 AddCenteredCell #####
        /// <summary>
        /// 添加内容 居中
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddCenteredCell(iTextSharp.text.pdf.PdfPTable table, string text, iTextSharp.text.Font font, int rowspan, int colspan)
        {
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(text, font));
            // In iTextSharp, 1 means horizontal center and 5 means vertical middle; a border of 0
            // removes all cell borders.
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5.0F;
            cell.PaddingBottom = 5.0F;
            cell.Border = 0;

            table.AddCell(cell);

            return cell;
        }
        #endregion

        #region ##### 添加内容 AddLeftCell #####
        /// <summary>
        /// 添加内容 靠左
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddLeftCell(iTextSharp.text.pdf.PdfPTable table, string text, iTextSharp.text.Font font, int rowspan, int colspan)
        {
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(text, font));
            // In iTextSharp, 0 means left alignment; otherwise the cell matches AddCenteredCell.
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = 5;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5.0F;
            cell.PaddingBottom = 5.0F;
            cell.Border = 0;
            table.AddCell(cell);

            return cell;
        }
        #endregion

        #region ##### 添加内容 AddRightCell #####
        /// <summary>
        /// 添加内容 靠右
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddRightCell(iTextSharp.text.pdf.PdfPTable table, string text, iTextSharp.text.Font font, int rowspan, int colspan)
        {
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(text, font));
            // In iTextSharp, 2 means right alignment; otherwise the cell matches AddCenteredCell.
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = 5;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5.0F;
            cell.PaddingBottom = 5.0F;
            cell.Border = 0;
            table.AddCell(cell);

            return cell;
        }
        #endregion

        #region ##### 重载添加表格 #####
        /// <summary>
        /// 重载添加表格
        /// </summary>
        public void AddToSection(iTextSharp.text.IElement element, iTextSharp.text.Section section)
        {
            // Only tables get special handling; any other element goes straight into the section.
            if (element is iTextSharp.text.pdf.PdfPTable)
            {
                iTextSharp.text.pdf.PdfPTable table = element as iTextSharp.text.pdf.PdfPTable;
                //如果表格不存在表格头内的行数，即只要设置了跨行，则增加空白表格
                if (table.Rows.Count <= table.HeaderRows)
                {
                    // Fills exactly one body row with one single-column cell per column, centered
                    // and 9-point black, so the table has a body row under its headers.
                    int columnCount = table.NumberOfColumns;
                    for (int i = 0; i < columnCount; i++)
                    {
                        // The filler text comes from the string table and goes through AddCell, so
                        // it takes the delimiter path if it contains a special character.
                        AddCell(table, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(10484), 1, 1, 1, 5, CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(11670), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                    }
                }
            }

            section.Add(element);
        }

        /// <summary>
        /// 重载添加表格
        /// </summary>
        public void AddToChapter(iTextSharp.text.IElement element, iTextSharp.text.Chapter chapter)
        {
            // Same as AddToSection, but the element is added to a chapter.
            if (element is iTextSharp.text.pdf.PdfPTable)
            {
                iTextSharp.text.pdf.PdfPTable table = element as iTextSharp.text.pdf.PdfPTable;
                //如果表格不存在表格头内的行数，即只要设置了跨行，则增加空白表格
                if (table.Rows.Count <= table.HeaderRows)
                {
                    int columnCount = table.NumberOfColumns;
                    for (int i = 0; i < columnCount; i++)
                    {
                        AddCell(table, AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(10484), 1, 1, 1, 5, CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(11670), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                    }
                }
            }

            chapter.Add(element);
        }
        #endregion

        #region ##### 添加背景图 #####
        /// <summary>
        /// 添加背景图
        /// </summary>
        public void AddImagePage(string imagePath, bool eventFlag = false)
        {
            iTextSharp.text.Image pdfImage = null;
            // The file is read into memory first, so the image is decoded from a memory stream and
            // not from the open file.
            System.Drawing.Image image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath)));
            if (image == null) { return; }
            //创建字体
            CreateFont(AGl8yXvW02Wev9P3wRO.StringTable.AioakhsemS(11670), 12f, 0, Alvorio.CreatePdf.Color.BLACK);
            // The image's pixel size is compared with A4 in points. Only an image smaller in both
            // width and height is tiled across a 1024×1362 bitmap, which then replaces it.
            if (image.Width < iTextSharp.text.PageSize.A4.Width && image.Height < iTextSharp.text.PageSize.A4.Height)
            {
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1024, 1362);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                System.Drawing.TextureBrush brush = new System.Drawing.TextureBrush(image, System.Drawing.Drawing2D.WrapMode.Tile);
                graphics.FillRectangle(brush, rect);
                // The original image is disposed once it has been painted into the bitmap.
                image.Dispose();
                image = bitmap;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // Any image, tiled or not, is re-encoded as JPEG before it is handed to iTextSharp.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            stream.Position = 0;

            pdfImage = iTextSharp.text.Image.GetInstance(stream);
            // Placed at the page origin and scaled to exactly 1024×786 points, whatever its own
            // proportions.
            pdfImage.SetAbsolutePosition(0f, 0f);
            pdfImage.ScaleAbsolute(1024f, 786f);
            // The image is not added to the document here; it is handed, with the base font and
            // the flag, to the page event object set on the writer.
            pdfWriter.PageEvent = new PdfPageEvents.PageFooterEvent(LoadBaseFont(), pdfImage, eventFlag);
        }
        #endregion

        #region ##### 预计表格分页数量 CalculatePageCount #####
        /// <summary>
        /// 预计表格分页数量
        /// </summary>
        public System.Int32 CalculatePageCount(iTextSharp.text.pdf.PdfPTable table, out System.Single lastPageRemaining, out System.Int32 lastPageRows)
        {
            System.Single headerHeight = 0.0F;
            for (int i = 0; i < table.HeaderRows; i++)
            {
                headerHeight += ((iTextSharp.text.pdf.PdfPRow)table.Rows[i]).CalculateHeights();
            }

            // Y coordinate of the top of the content area on the current page size, so call this
            // while the document uses the page size the table will be printed on.
            System.Single top = document.PageSize.GetTop(document.TopMargin);

            System.Single topOffset, contentHeight, bottomMargin, current;
            System.Int32 pageCount;

            //上边距
            topOffset = 3f;
            //实际内容高度
            contentHeight = top - topOffset;
            //底边距
            bottomMargin = document.BottomMargin;
            //设置边距信息
            contentHeight -= table.SpacingBefore;    //实际内容高度
            // Positions are y values measured up from the page bottom. With A4 (842), a 36-point
            // top margin and a 20-point header, the first row starts at 806 − 3 − 20 = 783 when
            // SpacingBefore is 0.
            contentHeight -= table.HeaderHeight;     //实际内容高度
                                       //获取当前高度
            current = contentHeight;
            //开始行数
            pageCount = 1;
            //最后一页有效行的高度
            lastPageRemaining = 0.0F;
            lastPageRows = 0;

            // Walks the body rows only, since header rows were already subtracted. GetRowHeight
            // depends on the table's total width, which CreateTable sets.
            for (int i = table.HeaderRows; i < table.Size; i++)
            {
                System.Single rowHeight = table.GetRowHeight(i);

                // A row that would end below the bottom margin starts a new page. With 100-point
                // rows, seven rows leave current at 83; the eighth gives 83 − 100 < 36, so the
                // count becomes 2 and current resets to 783.
                if (current - rowHeight < bottomMargin)
                {
                    pageCount++;
                    topOffset = 0;
                    current = contentHeight - topOffset;
                    lastPageRows = 0;
                }

                current -= rowHeight;

                // Runs only when a row is taller than a whole page's content area; each pass adds
                // one more page-height and one more page.
                while (current < 0f)
                {
                    current += (contentHeight - topOffset);
                    pageCount++;
                }

                //行数
                lastPageRows++;
            }

            // Space left above the bottom margin on the last page. In the example, 783 − 100 − 36
            // = 647, with lastPageRows equal to 1.
            lastPageRemaining = current - bottomMargin;

            return pageCount;
        }
        #endregion

        #region ##### 获取列单元格 GetCellAtColumn #####
        /// <summary>
        /// 获取列单元格 GetCellAtColumn
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell GetCellAtColumn(iTextSharp.text.pdf.PdfPRow row, int column)
        {
            // Turns the 0-based column into a 1-based position so it can be compared with the
            // running sum of colspans.
            column++;
            int span = 0;

            iTextSharp.text.pdf.PdfPCell result = null;
            foreach (iTextSharp.text.pdf.PdfPCell cell in row.GetCells())
            {
                // Null entries, which stand for positions covered by spanning cells, are skipped.
                if (cell != null)
                {
                    span += cell.Colspan;
                    // Matches only the cell whose span ends exactly at the column. With colspans 2
                    // and 1, column 1 returns the first cell, column 2 the second, and column 0
                    // returns null because the first cell covers it without ending there.
                    if (span == column)
                    {
                        result = cell;
                        break;
                    }
                    if (span > column)
                    {
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region ##### 读取单元格值 GetCellText #####
        /// <summary>
        /// 读取单元格值 GetCellText
        /// </summary>
        public System.String GetCellText(iTextSharp.text.pdf.PdfPRow row, int column)
        {
            iTextSharp.text.pdf.PdfPCell cell = GetCellAtColumn(row, column);

            // A missing cell, or one without text, gives an empty string instead of null.
            if (cell == null || cell.Phrase == null || cell.Phrase.Count == 0)
            {
                return "";
            }

            // Only the first element is read and cast to Chunk. For cells built by
            // AddCellWithDelimiters this returns just the text before the first delimiter.
            return ((iTextSharp.text.Chunk)cell.Phrase[0]).Content;
        }
        #endregion
    }
    #endregion
}
