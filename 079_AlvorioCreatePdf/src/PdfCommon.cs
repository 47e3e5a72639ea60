/*
 * Builds a PDF with iTextSharp. PdfCommon owns one Document, its PdfWriter and the output
 * FileStream, and offers helpers to open, page and close the document, load fonts from a QbFonts
 * folder beside the entry assembly, make chapters and sections that serve as bookmarks, build
 * tables and cells, and stamp pages of other PDF files into the output. The constructor runs
 * first, then OpenPdf before any content is added, and ClosePdf last. AddWaterMark installs a
 * PdfPageEvents handler that draws a page number and a background image at the end of each page.
 * PdfPTableEvents is a table event: each time part of a table is laid out on a page, it can print
 * a page counter based on GetPageNum's estimate and write column sums into a chosen row, reading
 * cells through SelectRowCell and GetCellValue.
 */
using DataBaseInterFace;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;


namespace Alvorio.CreatePdf
{
    partial class PdfCommon
    {
        /// <summary>
        /// Shared by every helper and by PdfPTableEvents, which reads its margins and page size; it
        /// stays null if the constructor fails.
        /// </summary>
        public iTextSharp.text.Document document;
        public PdfWriter pdfwriter;
        public FileStream fs;
        private ClassLog log;
        /// <summary>
        /// Characters that send AddToCell's first overload to the splitting overload, which draws
        /// each of them in a special font.
        /// </summary>
        private string m_specialChar;

        /// <summary>
        /// Creates or overwrites the output file, logs how long opening it took, and binds a writer
        /// to a new Document with the given size and margins. Any exception is swallowed, so a
        /// failed constructor leaves fields null; OpenPdf and NewPage then return false instead of
        /// throwing.
        /// </summary>
        public PdfCommon(string strOutFileName, iTextSharp.text.Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom, ClassLog _log)
        {
            try
            {
                //特殊符号
                m_specialChar = "";

                log = _log;
                var sw = new Stopwatch();
                sw.Start();
                fs = new FileStream(strOutFileName, FileMode.Create);
                sw.Stop();
                log.WriteLog("PdfCommon 文件打开耗时:" + sw.ElapsedMilliseconds);
                document = new Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);

                pdfwriter = PdfWriter.GetInstance(document, fs);

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Must succeed before anything is added to the document. A PdfPageEvents handler has to be
        /// attached before this call so that its OnOpenDocument runs.
        /// </summary>
        public bool OpenPdf()
        {
            if (document == null)
                return false;
            try
            {
                document.Open();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public void ClosePdf()
        {
            var sw = new Stopwatch();
            sw.Start();

            // The document is closed before the stream because closing it writes the remaining
            // pages and the trailer through the writer into fs.
            if (document != null)
                document.Close();
            if (fs != null)
                fs.Close();

            sw.Stop();
            log.WriteLog("ClosePdf 耗时:" + sw.ElapsedMilliseconds);
        }

        public bool NewPage(int newPageCount)
        {
            if (document == null)
                return false;
            try
            {
                // A count of zero or less adds nothing and still returns true.
                for (var i = 0; i < newPageCount; i++)
                {
                    document.NewPage();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a BaseFont for the default font file; it is used for page numbers and for the
        /// table page counter.
        /// </summary>
        public BaseFont SetBaseFont()
        {
            //1.字体路径
            string BaseFontFilePath = null;
            // The path starts as null and File.Exists returns false for null, so the default font
            // under QbFonts next to the entry assembly is used.
            if (!System.IO.File.Exists(BaseFontFilePath))
            {
                var filePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                BaseFontFilePath = System.IO.Path.Combine(filePath, "QbFonts", "Alibaba-PuHuiTi-Light.ttf");
            }

            // For a TrueType collection, iText expects a face index after a comma; here it is face
            // 1, so "x.ttc" becomes "x.ttc,1".
            if (BaseFontFilePath.ToLower().EndsWith(".ttc"))
                BaseFontFilePath += ",1";

            //2.创建字体
            var baseFont = BaseFont.CreateFont(BaseFontFilePath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);

            return baseFont;
        }

        /// <summary>
        /// Builds a Font of the given size, style and color. Only the names 特殊 and 特殊2 pick their
        /// own files; every other name, including the 宋体 used elsewhere here, gets the default font
        /// file. IDENTITY_H encoding lets any Unicode text map to glyphs.
        /// </summary>
        public Font SetFont(string strFontName, float size, int fontStyle, Color color)
        {
            //1.字体路径
            string BaseFontFilePath = null;
            if (!System.IO.File.Exists(BaseFontFilePath))
            {
                var filePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                switch (strFontName)
                {
                    case "特殊":
                        BaseFontFilePath = System.IO.Path.Combine(filePath, "QbFonts", "AlvorioSpecialFont.ttf");
                        break;
                    case "特殊2":
                        BaseFontFilePath = System.IO.Path.Combine(filePath, "QbFonts", "AlvorioSpecialFont2.ttf");
                        break;
                    default:
                        BaseFontFilePath = System.IO.Path.Combine(filePath, "QbFonts", "Alibaba-PuHuiTi-Light.ttf");
                        break;
                }
            }

            if (BaseFontFilePath.ToLower().EndsWith(".ttc"))
                BaseFontFilePath += ",1";

            //2.创建字体
            var baseFont = BaseFont.CreateFont(BaseFontFilePath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // The Color argument is cast to the library's BaseColor.
            var font = new Font(baseFont, size, fontStyle, (BaseColor)color);
            return font;
        }

        /// <summary>
        /// Makes chapter number 1 with its title in 1-point white text, so the title is barely
        /// visible on the page while BookmarkTitle still gives it an outline entry. bIsBookmark
        /// decides whether that entry starts expanded. The chapter reaches the PDF only when passed
        /// to document.Add, as InsertPDF does.
        /// </summary>
        public Chapter CreateChapter(string strContent, bool bIsBookmark)/*章节*/
        {
            //1.创建内容
            Paragraph paragraph = new Paragraph(strContent, SetFont("宋体", 1, Font.NORMAL, Color.WHITE));
            Chapter chapter = new Chapter(paragraph, 1);
            chapter.BookmarkTitle = strContent;
            chapter.BookmarkOpen = bIsBookmark;
            return chapter;
        }

        /// <summary>
        /// 把另一个pdf插入到此文档
        /// </summary>
        public void InsertPDF(string PDFPath, string ChapterName)
        {
            // Saves the current page size so it can be restored once the foreign pages are copied.
            // If PDFPath does not exist, nothing is done.
            var rect = document.PageSize;
            var Height = rect.Height;
            var Width = rect.Width;
            if (!File.Exists(PDFPath))
            {
                return;
            }
            var sw = new Stopwatch();
            sw.Start();
            PdfReader reader = new PdfReader(PDFPath);
            sw.Stop();
            log.WriteLog(string.Format("InsertPDF打开:{0} 耗时:{1}", PDFPath, sw.ElapsedMilliseconds));
            // SetPageSize affects the next page that begins, so the size of the first foreign page
            // is set before NewPage starts it.
            if (reader.NumberOfPages >= 1)
            {
                document.SetPageSize(reader.GetPageSizeWithRotation(1));
            }
            //1.创建第1个空白页
            this.NewPage(1);
            // The chapter is added on the fresh page, which puts its bookmark at the first copied
            // page.
            var chap = this.CreateChapter(ChapterName, true);
            document.Add(chap);
            {
                // PdfReader pages are 1-based. Each page after the first gets its own size and a
                // new page, so mixed page sizes keep their own dimensions.
                for (int page = 1; page <= reader.NumberOfPages; ++page)
                {
                    if (page > 1)
                    {
                        document.SetPageSize(reader.GetPageSizeWithRotation(page));
                        this.NewPage(1);
                    }
                    // The imported page is drawn as a template onto the direct content of the
                    // current page, not as flowing content.
                    PdfImportedPage importedPage = pdfwriter.GetImportedPage(reader, page);

                    // Each case undoes the source page's rotation with the matrix (a,b,c,d,e,f),
                    // where x' = a·x + c·y + e and y' = b·x + d·y + f. For 90° on a 595×842 page,
                    // the rotated size is 842×595, so (x,y) goes to (y, 595−x) and the corner
                    // (0,842) lands at (842,595), inside the new page. Any other rotation value
                    // draws nothing.
                    switch (reader.GetPageRotation(page))
                    {
                        case 0:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 1, 0, 0, 1, 0, 0);
                            break;
                        case 90:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 0, -1f, 1, 0, 0, reader.GetPageSizeWithRotation(page).Height);
                            break;
                        case 180:
                            pdfwriter.DirectContent.AddTemplate(importedPage, -1f, 0, 0, -1f, reader.GetPageSizeWithRotation(page).Width, reader.GetPageSizeWithRotation(page).Height);
                            break;
                        case 270:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 0, 1, -1f, 0, reader.GetPageSizeWithRotation(page).Width, 0);
                            break;
                    }
                }

            }

            // The reader is closed after all pages are copied. The saved size is then restored so
            // the following page returns to the document's own size.
            reader.Close();
            document.SetPageSize(new iTextSharp.text.Rectangle(Width, Height));
        }
        /// <summary>
        /// 把另一个pdf插入到此文档
        /// </summary>
        public void InsertPDF(string PDFPath, string ChapterName, PdfCommon pdfCommon, Chapter chap)
        {
            // Copies pages like the other overload, but adds a section with the given name to chap
            // instead of adding a new chapter. It also starts no page before the first copied
            // page, so that page is drawn onto the page that is current. The section reaches the
            // PDF only when chap is added to the document.
            var rect = document.PageSize;
            var Height = rect.Height;
            var Width = rect.Width;
            // A missing file returns before the section is made, so no bookmark appears for it.
            if (!File.Exists(PDFPath))
            {
                return;
            }
            pdfCommon.CreateSection(ChapterName, 1, chap);
            var sw = new Stopwatch();
            sw.Start();
            PdfReader reader = new PdfReader(PDFPath);
            sw.Stop();
            log.WriteLog(string.Format("InsertPDF打开:{0} 耗时:{1}", PDFPath, sw.ElapsedMilliseconds));
            if (reader.NumberOfPages >= 1)
            {
                // With no NewPage after it, this size applies only from the next page that begins.
                document.SetPageSize(reader.GetPageSizeWithRotation(1));
            }
            {
                for (int page = 1; page <= reader.NumberOfPages; ++page)
                {
                    if (page > 1)
                    {
                        document.SetPageSize(reader.GetPageSizeWithRotation(page));
                        this.NewPage(1);
                    }
                    PdfImportedPage importedPage = pdfwriter.GetImportedPage(reader, page);

                    switch (reader.GetPageRotation(page))
                    {
                        case 0:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 1, 0, 0, 1, 0, 0);
                            break;
                        case 90:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 0, -1f, 1, 0, 0, reader.GetPageSizeWithRotation(page).Height);
                            break;
                        case 180:
                            pdfwriter.DirectContent.AddTemplate(importedPage, -1f, 0, 0, -1f, reader.GetPageSizeWithRotation(page).Width, reader.GetPageSizeWithRotation(page).Height);
                            break;
                        case 270:
                            pdfwriter.DirectContent.AddTemplate(importedPage, 0, 1, -1f, 0, reader.GetPageSizeWithRotation(page).Width, 0);
                            break;
                    }
                }

            }

            reader.Close();
            document.SetPageSize(new iTextSharp.text.Rectangle(Width, Height));
        }

        /// <summary>
        /// Adds a section to chap with a 1-point white title, as for chapters, so the heading
        /// mainly serves as a bookmark. numberDepth sets how many levels of section numbering are
        /// shown.
        /// </summary>
        public Section CreateSection(string strContent, int numberDepth, iTextSharp.text.Chapter chap)/*节*/
        {
            //1.创建内容
            Paragraph paragraph = new Paragraph(strContent, SetFont("宋体", 1, Font.NORMAL, Color.WHITE));
            Section section = chap.AddSection(paragraph, numberDepth);
            section.BookmarkTitle = strContent;
            return section;
        }

        /// <summary>
        /// Creates a table with one column per entry of HeaderWidths, whose values are relative
        /// widths. TotalWidth is the page width minus 36 points on each side, e.g. 595 − 72 = 523
        /// for A4 portrait. GetPageNum's GetRowHeight calls measure rows against this width, while
        /// WidthPercentage 100 governs the width when the table is laid out on the page.
        /// </summary>
        public PdfPTable CreatePDFTable(float[] HeaderWidths)
        {
            //1.创建表格
            var table = new PdfPTable(HeaderWidths.Length);

            table.TotalWidth = this.document.PageSize.Width - 36 - 36;
            table.WidthPercentage = 100;
            table.SetWidths(HeaderWidths);
            table.SpacingAfter = 0f;
            table.SpacingBefore = 0f;

            return table;
        }

        /// <summary>
        /// Adds a single-paragraph cell with 5-point top and bottom padding. If the text holds any
        /// character of m_specialChar, it goes to the splitting overload instead. The border
        /// changes only when one is given; otherwise the cell keeps PdfPCell's default border.
        /// </summary>
        public PdfPCell AddToCell(PdfPTable table, string strContent, int RowSpan, int ColSpan, int H_Alignment, int V_Alignment, Font font, int? border = null)
        {
            PdfPCell cCell;
            foreach (var ch in m_specialChar)
            {
                if (strContent.IndexOf(ch) != -1)
                    return AddToCell(table, strContent, RowSpan, ColSpan, H_Alignment, V_Alignment, font, m_specialChar, border);
            }

            cCell = new PdfPCell(new Paragraph(strContent, font));
            cCell.HorizontalAlignment = H_Alignment;
            cCell.VerticalAlignment = V_Alignment;
            cCell.Rowspan = RowSpan;
            cCell.Colspan = ColSpan;
            cCell.PaddingTop = 5f;
            cCell.PaddingBottom = 5f;
            if (border != null)
                cCell.Border = (int)border;
            table.AddCell(cCell);
            return cCell;
        }

        /// <summary>
        /// Splits strContent at each special character and builds one paragraph of chunks, so that
        /// each special character can use its own font. A non-empty SpecialStr replaces the default
        /// set of characters.
        /// </summary>
        public PdfPCell AddToCell(PdfPTable table, string strContent, int RowSpan, int ColSpan, int H_Alignment, int V_Alignment, Font font, string SpecialStr, int? border = null)
        {
            ArrayList strList = new ArrayList();
            int index = -1;
            string s = "\uE002\uE003\uE004\uE000";
            if (SpecialStr != "")
                s = SpecialStr;
            // Each pass finds the earliest special character, adds the text before it and then the
            // character itself, and continues after it. For example, with the set "∅#", "a∅b#c"
            // becomes "a", "∅", "b", "#", "c".
            while (strContent.Length > 0)
            {
                string sPecial = "";
                int pos = int.MaxValue;
                for (int i = 0; i < s.Length; i++)
                {
                    var p = strContent.IndexOf(s[i]);
                    if (p >= 0 && p < pos)
                    {
                        pos = p;
                        sPecial = s[i].ToString();
                    }
                }
                // int.MaxValue marks that no special character was found, so the rest of the text
                // is added whole.
                if (pos == int.MaxValue)
                    pos = -1;

                index = pos;

                if (index < 0)
                {
                    strList.Add(strContent);
                    break;
                }
                else
                {
                    // When the text starts with a special character, or two of them are adjacent,
                    // the piece before it is an empty string.
                    strList.Add(strContent.Substring(0, index));
                    strList.Add(sPecial);
                    strContent = strContent.Substring(index + 1);
                }
            }

            var paragraph = new Paragraph();
            // An empty piece passes s.Contains, since every string contains the empty string, so
            // it becomes an empty chunk in the 特殊 font. Special characters are always drawn in
            // black, whatever the color of font.
            foreach (string item in strList)
            {

                // ∅ is checked first and uses the 特殊2 file, other special characters use the 特殊
                // file, and ordinary text keeps the caller's font.
                if (item == "∅")
                {
                    paragraph.Font = SetFont("特殊2", font.Size, font.Style, Color.BLACK);
                    paragraph.Add(new Chunk(item, paragraph.Font));  // iText 4's Phrase.Add(string): a chunk in the phrase's font
                }
                else if (s.Contains(item))
                {
                    paragraph.Font = SetFont("特殊", font.Size, font.Style, Color.BLACK);
                    paragraph.Add(new Chunk(item, paragraph.Font));  // iText 4's Phrase.Add(string): a chunk in the phrase's font
                }
                else
                {
                    paragraph.Font = font;
                    paragraph.Add(new Chunk(item, paragraph.Font));  // iText 4's Phrase.Add(string): a chunk in the phrase's font
                }

            }

            PdfPCell cCell = new PdfPCell(paragraph);
            cCell.HorizontalAlignment = H_Alignment;
            cCell.VerticalAlignment = V_Alignment;
            cCell.Rowspan = RowSpan;
            cCell.Colspan = ColSpan;
            cCell.PaddingTop = 5f;
            cCell.PaddingBottom = 5f;
            if (border != null)
                cCell.Border = (int)border;
            table.AddCell(cCell);
            return cCell;
        }

        /// <summary>
        /// Wraps any element in a cell with no padding. AddElement puts the cell in composite mode,
        /// so alignment comes from the element rather than from cell settings.
        /// </summary>
        public PdfPCell AddToCell(PdfPTable table, IElement element, int RowSpan, int ColSpan)
        {
            var cCell = new PdfPCell();
            cCell.Rowspan = RowSpan;
            cCell.Colspan = ColSpan;
            cCell.Padding = 0;
            cCell.AddElement(element);
            table.AddCell(cCell);
            return cCell;
        }

        /// <summary>
        /// The three AddCellNoBoard helpers differ only in horizontal alignment (center, left,
        /// right). Each centers vertically, pads 5 points top and bottom and removes the border.
        /// </summary>
        public PdfPCell AddCellNoBoard(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            var cCell = new PdfPCell(new Paragraph(strContent, font));
            cCell.HorizontalAlignment = Element.ALIGN_CENTER;
            cCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cCell.Rowspan = rowSpan;
            cCell.Colspan = colSpan;
            cCell.PaddingTop = 5f;
            cCell.PaddingBottom = 5f;
            cCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cCell);
            return cCell;
        }

        public PdfPCell AddCellNoBoard_Left(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            var cCell = new PdfPCell(new Paragraph(strContent, font));
            cCell.HorizontalAlignment = Element.ALIGN_LEFT;
            cCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cCell.Rowspan = rowSpan;
            cCell.Colspan = colSpan;
            cCell.PaddingTop = 5f;
            cCell.PaddingBottom = 5f;
            cCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cCell);
            return cCell;
        }

        public PdfPCell AddCellNoBoard_Right(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            var cCell = new PdfPCell(new Paragraph(strContent, font));
            cCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cCell.Rowspan = rowSpan;
            cCell.Colspan = colSpan;
            cCell.PaddingTop = 5f;
            cCell.PaddingBottom = 5f;
            cCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cCell);
            return cCell;
        }

        /// <summary>
        /// A table with no rows beyond its header rows gets one row of blank 9-point cells, one per
        /// column, before it is added, so something appears below the header.
        /// </summary>
        public void AddInSection(IElement element, Section section)
        {
            if (element is PdfPTable)
            {
                var Maintable = element as PdfPTable;

                if (Maintable.Rows.Count <= Maintable.HeaderRows)
                {
                    int cellnumb = Maintable.NumberOfColumns;
                    for (int i2 = 0; i2 < cellnumb; i2++)
                    {
                        this.AddToCell(Maintable, " ", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    }
                }
            }
            section.Add(element);
        }

        /// <summary>
        /// Pads header-only tables the same way as AddInSection, but adds the element to a chapter.
        /// </summary>
        public void AddInChap(IElement element, Chapter chap)
        {
            if (element is PdfPTable)
            {
                var Maintable = element as PdfPTable;

                if (Maintable.Rows.Count <= Maintable.HeaderRows)
                {
                    int cellnumb = Maintable.NumberOfColumns;
                    for (int i2 = 0; i2 < cellnumb; i2++)
                    {
                        this.AddToCell(Maintable, " ", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    }
                }
            }
            chap.Add(element);
        }

        /// <summary>
        /// Loads the image, pins it to the bottom-left corner and scales it to 1024×786 points. It
        /// then installs a PdfPageEvents handler that draws the image under every page's content
        /// and, if asked, a page number. Call this before OpenPdf so the handler's OnOpenDocument
        /// sets up its canvas.
        /// </summary>
        public void AddWaterMark(string fileName, bool IsNeedShowPageNum = false)
        {
            iTextSharp.text.Image png = null;
            png = iTextSharp.text.Image.GetInstance(new FileInfo(fileName).FullName);
            png.SetAbsolutePosition(0, 0);
            png.ScaleAbsolute(1024, 786);
            pdfwriter.PageEvent = new PdfPageEvents(SetBaseFont(), png, IsNeedShowPageNum);
        }

        /// <summary>
        /// 获取PdfPTable的总页数
        /// </summary>
        /// <param name="delx">返回一个基数</param>
        /// <param name="lastRow">最后一页行数</param>
        public int GetPageNum(PdfPTable table, out float delx, out int lastRow)
        {
            // Estimates how many pages the table's body rows fill by replaying the page breaks
            // with row heights. delx is the space left above the bottom margin on the last page.
            var height = this.document.PageSize.Height;
            var TopMargin = this.document.TopMargin;
            var BottomMargin = this.document.BottomMargin;

            float headerheight = 0f;
            for (int k = 0; k < table.HeaderRows; k++)
            {
                headerheight += ((PdfPRow)(table.Rows[k])).CalculateHeights();
            }
            var top = document.PageSize.GetTop(document.TopMargin);

            var pagegap = 3f;
            // Usable height starts at the top margin line, less a 3-point gap, SpacingBefore and
            // the header height; the header height is taken off again on every page.
            var totalHeight = top - pagegap;
            var bottom = document.BottomMargin + 0;

            totalHeight -= table.SpacingBefore;
            totalHeight -= table.HeaderHeight;



            var lvs = totalHeight;

            int pg = 1;

            delx = 0f;
            lastRow = 0;

            // Worked example: top 806, bottom margin 36, no spacing and header 20 give 783. With
            // 100-point rows, seven fit (lvs 83). The eighth fails 83 − 100 < 36, so pg becomes 2
            // and lvs resets to 783, then drops to 683 with lastRow 1.
            for (int k = table.HeaderRows; k < table.Size; ++k)
            {
                var rh = table.GetRowHeight(k);

                if (lvs - rh < bottom)
                {
                    pg++;
                    pagegap = 0f;
                    lvs = totalHeight - pagegap;
                    lastRow = 0;//新的一页
                }
                lvs -= rh;
                // A row taller than a whole page leaves lvs negative; each page height added back
                // counts one more page.
                while (lvs < 0)
                {
                    lvs += totalHeight - pagegap;
                    pg++;
                }
                lastRow = lastRow + 1;
            }
            // delx is measured from the bottom margin, e.g. 683 − 36 = 647 in the example above.
            delx = lvs - bottom;
            return pg;
        }

        /// <summary>
        /// Finds the cell whose span ends at column cellindex by adding up the colspans of non-null
        /// cells; null entries mark columns covered by a span. For example, colspans 2,1,1 with
        /// cellindex 1 return the first cell, while cellindex 0 returns null because that column
        /// lies inside a span that does not end there.
        /// </summary>
        public PdfPCell SelectRowCell(PdfPRow prow, int cellindex)
        {
            cellindex++;
            int ci = 0;
            PdfPCell selectCell = null;
            foreach (var cell in prow.GetCells())
            {
                if (cell != null)
                {
                    ci += cell.Colspan;
                    if (ci == cellindex)
                    {
                        selectCell = cell;
                        break;
                    }
                    else if (ci > cellindex)
                        break;
                }
            }
            return selectCell;
        }
        /// <summary>
        /// Returns the text of the first chunk of the cell found by SelectRowCell, or an empty
        /// string when there is no cell or no text. Later chunks are not included, and the first
        /// element must be a Chunk for the cast to succeed.
        /// </summary>
        public string GetCellValue(PdfPRow row, int cellIndex)
        {
            var cell = SelectRowCell(row, cellIndex);
            if (cell == null || cell.Phrase == null || cell.Phrase.Count == 0)
                return "";
            return ((Chunk)cell.Phrase[0]).Content;
        }

    }

    /// <summary>
    /// Page event that, at each page end, can print the page number and draw the image under the
    /// page content; only OnOpenDocument and OnEndPage do work.
    /// </summary>
    class PdfPageEvents : IPdfPageEvent
    {
        private BaseFont _baseFont;
        private PdfContentByte _content;
        private PdfTemplate _tpl;
        private Image _WaterImage;
        private bool _IsNeedShowPageNum;

        //内传一个字体，背景图
        public PdfPageEvents(BaseFont bfBaseFont, Image WaterImage, bool IsNeedShowPageNum)
        {
            _baseFont = bfBaseFont;
            _WaterImage = WaterImage;
            _IsNeedShowPageNum = IsNeedShowPageNum;
        }
        //打开document 时激发此方法
        public void OnOpenDocument(PdfWriter writer, Document document)
        {
            // OnOpenDocument fires when the document opens, so _content and _tpl stay null if this
            // handler is attached after OpenPdf.
            this._content = writer.DirectContent;
            //把模板对象写入Content   
            this._tpl = writer.DirectContent.CreateTemplate(100, 100);//模板的大小
            // Widens the template's bounding box 20 points to the left of and below its origin.
            _tpl.BoundingBox = new Rectangle(-20, -20, 100, 100);
        }
        //开始一个新页  时激发
        public void OnStartPage(PdfWriter writer, Document document)
        {
        }
        //电子文档被完成时诱发此方法。
        public void OnCloseDocument(PdfWriter writer, Document document)
        {
        }
        //添加段时被诱发此方法
        public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition)
        {
        }
        //添加段结束时诱发此方法
        public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition)
        {
        }

        //添加章节标题时诱发此方法
        public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
        {
        }
        //添加章节的结束诱发此方法。
        public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition)
        {
        }

        //添加节的标题时被诱发此方法
        public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title)
        {
        }
        //添加节结束时诱发此方法。
        public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition)
        {
        }
        //添加一个用户定义事件时诱发此方法
        public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, string text)
        {
        }
        //功能四：添加页码  
        public void OnEndPage(PdfWriter writer, Document document)
        {
            // The number is drawn in 12-point text starting at half the page width, 16 points
            // above the bottom edge, so it begins at the center rather than being centered on it.
            if (_IsNeedShowPageNum)
            {
                String text = writer.PageNumber.ToString();
                var textWidth = _baseFont.GetWidthPoint(text, 12);
                float len = document.Bottom - 20;
                float dateWidth = _baseFont.GetWidthPoint("0", 12);

                _content.BeginText();//_content用于写文本
                _content.SetFontAndSize(_baseFont, 12);//置文本对象和字体及大小。
                _content.SetTextMatrix(writer.PageSize.Width / 2, 16);//设置文本对象的文本定位矩阵。
                _content.ShowText(text);
                _content.EndText();

                // Places the template at the right margin less the width of one digit, 20 points
                // below the bottom margin line.
                _content.AddTemplate(_tpl, document.Right - dateWidth, len);
            }
            if (_WaterImage != null)
            {
                // DirectContentUnder lies beneath the page's text, so the image sits behind it.
                // SaveState and RestoreState keep graphics state changes from reaching later
                // drawing.
                PdfContentByte waterMarkContent = writer.DirectContentUnder;
                //inicializa el modo gráfico     
                waterMarkContent.SaveState();

                waterMarkContent.AddImage(_WaterImage);

                waterMarkContent.RestoreState();               
            }


        }
    }

    /// <summary>
    /// Table event that iText calls each time part of the table is drawn on a page. currentPage
    /// counts those calls, so an instance serves one table drawn once. Configure it with
    /// ShowPageInfoFormat, ShowXJCell and SetAfterXJRows before the table is added.
    /// </summary>
    class PdfPTableEvents : IPdfPTableEvent
    {
        PdfPTable Maintable;
        PdfCommon pdfCommon;
        int currentPage;
        /// <summary>
        /// Stays -1 until the first layout call computes the count from Maintable with GetPageNum.
        /// </summary>
        int PageAllNum = -1;
        string PageInfo_Format = "";
        int PageInfo_x;
        int PageInfo_y;
        float PageInfo_fontSize = 12f;

        int[] xjcellIndex;
        int LastRowCount;
        string getXJCellValueFun;
        int afterXJRows;
        bool isLastPage;

        public PdfPTableEvents(PdfPTable Maintable, PdfCommon pdfCommon)
        {
            this.Maintable = Maintable;
            this.pdfCommon = pdfCommon;
        }

        /// <param name="Format">"第%p%页/共%allpg%页"</param>
        public void ShowPageInfoFormat(int x, int y, string Format, float fontSize)
        {
            // x and y are absolute page coordinates. %p% becomes the current page and %allpg% the
            // estimated total, so "%p%/%allpg%" on the second of five pages gives "2/5".
            PageInfo_x = x;
            PageInfo_y = y;
            PageInfo_Format = Format;
            PageInfo_fontSize = fontSize;
        }
        /// <param name="getXJCellValueFun0">WriteCommon.GetXJCellValue</param>
        public void ShowXJCell(int LastRowCount, string getXJCellValueFun0, params int[] cellIndex)
        {
            // cellIndex lists the raw column indexes that receive a sum. getXJCellValueFun0, if
            // set, names a Type.Method pair, split at the last dot, that reads each cell's value.
            xjcellIndex = cellIndex;
            this.LastRowCount = LastRowCount;
            this.getXJCellValueFun = getXJCellValueFun0;
        }
        public void ShowXJCell(int LastRowCount, params int[] cellIndex)
        {
            // This overload keeps any earlier reader name and otherwise sums cell text parsed as
            // numbers.
            xjcellIndex = cellIndex;
            this.LastRowCount = LastRowCount;
        }
        public void SetAfterXJRows(int row = 0, bool LastPage = false)
        {
            // row counts the rows below the sum row; LastPage set to true drops one more row on
            // the last page.
            this.afterXJRows = row;
            this.isLastPage = LastPage;
        }

        public void TableLayout(PdfPTable table, float[][] widths, float[] heights, int headerRows, int rowStart, PdfContentByte[] canvases)
        {
            // Each layout call marks one more page of the table.
            currentPage++;
            if (PageAllNum == -1)
            {
                var delx = 0f;
                int lastRow = 0;
                this.PageAllNum = pdfCommon.GetPageNum(Maintable, out delx, out lastRow);
            }

            if (!string.IsNullOrEmpty(PageInfo_Format))
            {
                PdfContentByte cb = canvases[PdfPTable.TEXTCANVAS];
                cb.BeginText();
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), PageInfo_fontSize);
                cb.SetTextMatrix(PageInfo_x, PageInfo_y);
                cb.ShowText(PageInfo_Format.Replace("%p%", currentPage.ToString()).Replace("%allpg%", PageAllNum.ToString()));
                cb.EndText();
            }
            if (this.xjcellIndex == null)
                this.xjcellIndex = new int[0];
            //小计显示
            foreach (var cellIndex0 in xjcellIndex)
            {
                // Rows 0 to xj − 1 of the table passed to this call are summed, and the result is
                // written into row xj. For example, 12 rows with afterXJRows 1 give xj 10, and on
                // the last page with isLastPage set, xj 9.
                int xj = table.Rows.Count - 1 - this.afterXJRows;
                if (currentPage == this.PageAllNum && this.isLastPage)
                    xj = xj - 1;//最后一页需减去一行
                double totalVal = 0;
                double val = 0;
                for (int i = 0; i < xj; i++)
                {
                    var prow = table.Rows[i] as PdfPRow;
                    // With a reader name, the part before the last dot must resolve through
                    // Type.GetType to a type with a public parameterless constructor. The method
                    // is called with (PdfCommon, PdfPRow, int) and must return a double. A new
                    // instance is created for every row.
                    if (!string.IsNullOrEmpty(getXJCellValueFun))
                    {
                        var symName = getXJCellValueFun.Substring(0, getXJCellValueFun.LastIndexOf("."));
                        var symModel = Type.GetType(symName);
                        var symMethodName = getXJCellValueFun.Substring(getXJCellValueFun.LastIndexOf(".") + 1);
                        MethodInfo sym = symModel.GetMethod(symMethodName);
                        if (sym != null)
                        {
                            object o = Activator.CreateInstance(symModel);
                            object[] parameters = new List<object>() { pdfCommon, prow, cellIndex0 }.ToArray();
                            val = (double)sym.Invoke(o, parameters);
                        }
                    }
                    else if (!double.TryParse(pdfCommon.GetCellValue(prow, cellIndex0), out val))
                    {
                        val = 0;
                    }
                    totalVal += val;
                }
                if (xj < 0)
                {
                    //当前页没有数据 一行数据跨页了
                    continue;
                }
                // The sum uses the font of the target cell's first chunk, else the font of the
                // first cell in that row with text, else a 9-point default.
                var cell = pdfCommon.SelectRowCell(table.Rows[xj] as PdfPRow, cellIndex0);
                Font font0 = null;
                if (cell != null && cell.Phrase != null && cell.Phrase.Count > 0)
                    font0 = ((Chunk)cell.Phrase[0]).Font;
                else
                {
                    var prow = table.Rows[xj] as PdfPRow;
                    PdfPCell otherCell = null;
                    foreach (var cell0 in prow.GetCells())
                    {
                        if (cell0 != null && cell0.Phrase != null && cell0.Phrase.Count > 0)
                        {
                            otherCell = cell0;
                            break;
                        }
                    }
                    if (otherCell != null)
                        font0 = ((Chunk)otherCell.Phrase[0]).Font;
                    else
                        font0 = pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                }
                // The raw array index is used here, not SelectRowCell's span logic. A null entry,
                // such as a column covered by a span, ends the whole method, so later columns are
                // not written on this page.
                var pc0 = ((PdfPRow)table.Rows[xj]).GetCells()[cellIndex0];
                if (pc0 == null)
                    return;
                var x = pdfCommon.document.LeftMargin + pc0.Left;
                // heights[xj + 1] is the y of the line below row xj, and the left margin is added
                // to the cell's left edge to get an absolute x.
                var y = heights[xj + 1];
                ColumnText ct = new ColumnText(canvases[PdfPTable.TEXTCANVAS]);
                // Formats the sum with two decimals and passes it through WriteCommon.ConvertToJe
                // before drawing.
                ct.AddText(new Paragraph(WriteCommon.ConvertToJe(totalVal.ToString("0.00")), font0));
                // The text column spans the cell width less 1 point on each side and reaches a
                // cell height above and below that line, with 9-point leading.
                ct.SetSimpleColumn(x + 1f,
                    y + 1f - pc0.Height,
                    x + pc0.Width - 1f,
                    y + pc0.Height - 1f, 9f, 2);//Element.ALIGN_RIGHT
                ct.Go();
            }
        }
    }

}
