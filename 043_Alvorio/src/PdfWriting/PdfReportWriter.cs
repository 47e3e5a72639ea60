/*
 * Wraps one iTextSharp Document and PdfWriter that write to a file, and adds helpers for chapters,
 * sections, tables, cells and fonts, plus helpers that splice pages from existing PDFs into the
 * output. Calls must come in order: construct, then OpenDocument, then add content, then
 * CloseDocument. Chapter and section titles are drawn tiny and white, so mainly their bookmark
 * titles show. Text holding marker characters is split so that each marker gets its own font. The
 * table methods simulate pagination to pad a table with blank rows, and CopyPdfWithoutBlankPages
 * post-processes a finished file: it drops pages with no bracketed text and renumbers the
 * bookmarks through an XML round trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing.Drawing2D;
using NJRiOMsDShmqNONLNE;
using DataBaseInterFace;
using PdfPageEvents;

namespace PdfWriting
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Marker characters, including '|' itself; AddTableCell sends any value containing one of
        /// them to AddMixedFontCell.
        /// </summary>
        string specialTokens;
	/// <summary>
	/// Null if the constructor failed; OpenDocument and NewPages check for that, but most other
	/// methods use it directly.
	/// </summary>
	public Document PdfDocument;
        /// <summary>
        /// Bound to PdfDocument and OutputStream; its DirectContent receives the imported pages,
        /// and AddImagePage sets its page event.
        /// </summary>
        public PdfWriter Writer;

        /// <summary>
        /// Closed by CloseDocument after the document.
        /// </summary>
        public FileStream OutputStream;
        ClassLog log;

        /// <summary>
        /// Creates or truncates the target file, logs how long that took, and builds a Document
        /// with the given page size and margins. Any exception is caught and discarded, so on
        /// failure the public fields may stay null.
        /// </summary>
        public PdfReportWriter(String trgFilePathAndName, Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom, ClassLog log)
        {
            try
            {
                specialTokens = "@|$|&|<|";
                this.log = log;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                OutputStream = new FileStream(trgFilePathAndName, FileMode.Create);
                stopwatch.Stop();
                this.log.WriteLog("[FileStream耗时]:" + stopwatch.ElapsedMilliseconds);
                //使用iTextSharp生成PDF文件

                PdfDocument = new Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);
                Writer = PdfWriter.GetInstance(PdfDocument, OutputStream);

            }
            catch (Exception err)
            {

            }
        }

        /// <summary>
        /// Returns false when there is no document or Open throws. Content can only be added after
        /// this succeeds.
        /// </summary>
        public bool OpenDocument()
        {
            if (PdfDocument == null)
            {
                return false;
            }
            try
            {
                PdfDocument.Open();
            }
            catch (Exception err)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the document before the stream so the writer can finish the file first, then logs
        /// the elapsed milliseconds.
        /// </summary>
        public void CloseDocument()
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            if (PdfDocument != null)
            {
                PdfDocument.Close();
            }
            if (OutputStream != null)
            {
                OutputStream.Close();
            }
            stopwatch.Stop();
            log.WriteLog("[关闭文件耗时]:" + stopwatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Asks the document for pageNum page breaks; zero or a negative count does nothing and
        /// still returns true. Any exception stops the loop and gives false.
        /// </summary>
        public bool NewPages(int pageNum)
        {
            if (PdfDocument == null)
            {
                return false;
            }
            try
            {
                for (int i = 0; i < pageNum; i++)
                {
                    PdfDocument.NewPage();
                }
            }
            catch (Exception err)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 获取字体（支持Unicode）
        /// </summary>
        /// <returns></returns>
        public BaseFont LoadBaseFont()
        {
            // Loads simsun.ttc from the system folder, or else from a fonts folder beside the
            // entry assembly, as a non-embedded Identity-H BaseFont. A font missing from both
            // places makes CreateFont throw.
            String filePath = null;
            filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\simsun.ttc";

            if (!File.Exists(filePath))
            {
                filePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                filePath = Path.Combine(filePath, "fonts", "simsun.ttc");
            }
            // For a .ttc collection iTextSharp needs a face index after a comma; ",0" picks the
            // first face.
            if (filePath.ToLower().EndsWith(".ttc"))
            {
                filePath += ",0";
            }
            return BaseFont.CreateFont(filePath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
        }



        /// <summary>
        /// 获取字体（支持Unicode）
        /// </summary>
        /// <returns></returns>
        public iTextSharp.text.Font GetFont(string fontname, float fontSize, int style, Alvorio.CreatePdf.Color color)
        {

            // Maps the four known font names to files and falls back to simsun.ttc for any other
            // name. It looks first in a fonts subfolder of the system folder and then in the fonts
            // folder next to the entry assembly. A new BaseFont is built on every call.
            String filePath = null;
            filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\fonts";
            switch (fontname)
            {
                case "SimSun": //宋体
                    filePath = Path.Combine(filePath, "simsun.ttc"); break;
                case "SimHei": //黑体
                    filePath = Path.Combine(filePath, "simhei.ttf"); break;
                case "KaiTi_GB2312": //楷体
                    filePath = Path.Combine(filePath, "simkai.ttf"); break;
                case "FangSong_GB2312": //仿宋
                    filePath = Path.Combine(filePath, "simfang.ttf"); break;
                default:
                    filePath = Path.Combine(filePath, "simsun.ttc"); break;
            }
            // The fallback path is not checked for existence; CreateFont fails if the file is
            // absent there too.
            if (!File.Exists(filePath))
            {
                filePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                switch (fontname)
                {
                    case "SimSun": //宋体
                        filePath = Path.Combine(filePath, "fonts", "simsun.ttc"); break;
                    case "SimHei": //黑体
                        filePath = Path.Combine(filePath, "fonts", "simhei.ttf"); break;
                    case "KaiTi_GB2312": //楷体
                        filePath = Path.Combine(filePath, "fonts", "simkai.ttf"); break;
                    case "FangSong_GB2312": //仿宋
                        filePath = Path.Combine(filePath, "fonts", "simfang.ttf"); break;
                    default:
                        filePath = Path.Combine(filePath, "fonts", "simsun.ttc"); break;
                }
            }

            if (filePath.ToLower().EndsWith(".ttc"))
            {
                filePath += ",0";
            }
            return new iTextSharp.text.Font(BaseFont.CreateFont(filePath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), fontSize, style, color);

        }

        public Chapter CreateChapter(String chapterName, bool show)
        {
            // The heading paragraph is size 1 and white, so it takes almost no room on the page
            // while BookmarkTitle still feeds the outline. The chapter number is always 1.
            Chapter chapter = new Chapter(new Paragraph(chapterName, GetFont("SimSun", 1, 0, Alvorio.CreatePdf.Color.WHITE)), 1);
            chapter.BookmarkTitle = chapterName;
            chapter.BookmarkOpen = show;
            return chapter;
        }


        /// <summary>
        /// Draws every page of the PDF at path onto the output, one output page per source page,
        /// each page sized like its source. The chapter named fileTitle goes in before the first
        /// imported page. A missing file returns without change.
        /// </summary>
        public void AppendPdfWithChapter(String path, String fileTitle)
        {
            //获取PDF的实际大小  
            Rectangle psTarget = PdfDocument.PageSize;
            float targetHeight = psTarget.Height;
            float targetWidth = psTarget.Width;

            if (!File.Exists(path))
            {
                return;
            }
            //创建的目标PDF文件将继承这个尺寸
            Stopwatch stopwatch2 = new Stopwatch();
            stopwatch2.Start();
            // Loading time is logged because large source files can be slow to parse.
            PdfReader OldReader = new PdfReader(path);
            stopwatch2.Stop();
            log.WriteLog(string.Format("[ PdfReader加载{0}耗时]:{1}", path, stopwatch2.ElapsedMilliseconds));
            // A page size set here applies to the next page started, so it has to come before the
            // page break below.
            if (OldReader.NumberOfPages >= 1)
            {
                PdfDocument.SetPageSize(OldReader.GetPageSizeWithRotation(1));
            }

            // Starts a fresh page for the first imported page, which then carries the chapter
            // bookmark.
            NewPages(1);

            Chapter chapter = CreateChapter(fileTitle, true);
            PdfDocument.Add(chapter);

            PdfImportedPage PageImport;
            for (int i = 1; i <= OldReader.NumberOfPages; i++)
            {
                //当前页不是第一页时,增加一个新PDF页
                if (i > 1)
                {
                    // Later source pages each get their own size before their page break, so mixed
                    // page sizes survive.
                    PdfDocument.SetPageSize(OldReader.GetPageSizeWithRotation(i));
                    NewPages(1);
                }
                // The imported template is unrotated, so the matrix below turns its content to
                // match how the source page was displayed.
                PageImport = Writer.GetImportedPage(OldReader, i);//导入的页码未旋转，此处获得的大小为其真实大小  
                switch (OldReader.GetPageRotation(i))//判断导入页面旋转角度  
                {
                    case 0:
                        Writer.DirectContent.AddTemplate(PageImport, 1, 0, 0, 1, 0, 0);//按照旋转度往PDF页面写内容 
                        break;
                    case 90:
                        // Example for a 595x842 page rotated 90: the rotated size is 842x595, and
                        // the matrix maps (x, y) to (y, 595 - x), which fills 842x595 exactly.
                        // Rotations other than 0, 90, 180 and 270 draw nothing.
                        Writer.DirectContent.AddTemplate(PageImport, 0, -1, 1, 0, 0, OldReader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 180:
                        Writer.DirectContent.AddTemplate(PageImport, -1, 0, 0, -1, OldReader.GetPageSizeWithRotation(i).Width, OldReader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 270:
                        Writer.DirectContent.AddTemplate(PageImport, 0, 1, -1, 0, OldReader.GetPageSizeWithRotation(i).Width, 0);
                        break;
                }
            }
            // After the last page the original page size is restored, so pages the caller starts
            // later use it again.
            OldReader.Close();

            //生成的新PDF文件依然按照目标格式大小  
            PdfDocument.SetPageSize(new Rectangle(targetWidth, targetHeight));

        }

        /// <summary>
        /// Works like AppendPdfWithChapter, but first adds a section titled fileTitle to the given
        /// chapter through doc. No page break comes before the first imported page, so it is drawn
        /// on the current page. The section joins only the chapter object; the chapter itself
        /// reaches the document when it is added, for example by AddChapter.
        /// </summary>
        public void AppendPdfToChapter(String path, String fileTitle, PdfReportWriter doc, Chapter chapter)
        {
            //获取PDF的实际大小  
            Rectangle psTarget = PdfDocument.PageSize;
            float targetHeight = psTarget.Height;
            float targetWidth = psTarget.Width;

            if (!File.Exists(path))
            {
                return;
            }

            doc.CreateSection(fileTitle, 1, chapter);


            //创建的目标PDF文件将继承这个尺寸
            Stopwatch stopwatch2 = new Stopwatch();
            stopwatch2.Start();
            PdfReader OldReader = new PdfReader(path);
            stopwatch2.Stop();
            log.WriteLog(string.Format("[ PdfReader加载{0}耗时]:{1}", path, stopwatch2.ElapsedMilliseconds));
            if (OldReader.NumberOfPages >= 1)
            {
                PdfDocument.SetPageSize(OldReader.GetPageSizeWithRotation(1));
            }


            //设置不同的页面大小
            PdfImportedPage PageImport;
            for (int i = 1; i <= OldReader.NumberOfPages; i++)
            {
                //当前页不是第一页时,增加一个新PDF页
                if (i > 1)
                {
                    PdfDocument.SetPageSize(OldReader.GetPageSizeWithRotation(i));
                    NewPages(1);
                }
                PageImport = Writer.GetImportedPage(OldReader, i);//导入的页码未旋转，此处获得的大小为其真实大小  
                switch (OldReader.GetPageRotation(i))//判断导入页面旋转角度  
                {
                    case 0:
                        Writer.DirectContent.AddTemplate(PageImport, 1, 0, 0, 1, 0, 0);//按照旋转度往PDF页面写内容 
                        break;
                    case 90:
                        Writer.DirectContent.AddTemplate(PageImport, 0, -1, 1, 0, 0, OldReader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 180:
                        Writer.DirectContent.AddTemplate(PageImport, -1, 0, 0, -1, OldReader.GetPageSizeWithRotation(i).Width, OldReader.GetPageSizeWithRotation(i).Height);
                        break;
                    case 270:
                        Writer.DirectContent.AddTemplate(PageImport, 0, 1, -1, 0, OldReader.GetPageSizeWithRotation(i).Width, 0);
                        break;
                }
            }
            OldReader.Close();
            //生成的新PDF文件依然按照目标格式大小  
            PdfDocument.SetPageSize(new Rectangle(targetWidth, targetHeight));
        }



        /// <summary>
        /// The title is size 1 and white like the chapter titles; cs is passed to AddSection as the
        /// numbering depth.
        /// </summary>
        public Section CreateSection(String par, int cs, Chapter chap)
        {
            Font font = GetFont("SimSun", 1, 0, Alvorio.CreatePdf.Color.WHITE);
            Section t = chap.AddSection(new Paragraph(par, font), cs);
            t.BookmarkTitle = par;
            return t;
        }


        /// <summary>
        /// 创建PdfPTable对象
        /// </summary>
        /// <returns></returns>
        public PdfPTable CreateTable(float[] dims)
        {
            // One column per entry in dims, with dims used as relative widths. TotalWidth is the
            // page width minus 36 points on each side; for A4, 595 - 72 = 523. Row heights are
            // computed from this width, and the pagination estimates rely on them.
            PdfPTable data = new PdfPTable(dims.Length);
            //设置宽度
            data.TotalWidth = PdfDocument.PageSize.Width - 36 - 36;
            data.WidthPercentage = 100;
            //设置各列宽度
            data.SetWidths(dims);
            data.SpacingAfter = 0;
            data.SpacingBefore = 0;
            return data;
        }


        /// <summary>
        /// 添加单元格
        /// </summary>
        public PdfPCell AddTableCell(PdfPTable data,
           String value, int rowspan, int colspan, int align, int vlign,
           Font font, int? border = null)
        {
            // value must not be null. If it contains any marker character, the cell is built by
            // AddMixedFontCell with the same layout arguments.
            foreach (char c in specialTokens)
            {
                if (value.IndexOf(c) != -1)
                {
                    return AddMixedFontCell(data, value, rowspan, colspan, align, vlign, font, specialTokens, border);
                }
            }

            // Plain text gets 5 points of top and bottom padding; when border is null the cell
            // keeps its default border.
            PdfPCell cell = new PdfPCell(new Paragraph(value, font));
            cell.HorizontalAlignment = align;
            cell.VerticalAlignment = vlign;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            if (border != null)
            {
                cell.Border = (int)border;
            }
            data.AddCell(cell);
            return cell;
        }
		

        /// <summary>
        /// 添加单元格
        /// </summary>
        public PdfPCell AddMixedFontCell(PdfPTable data,
           String value, int rowspan, int colspan, int align, int vlign,
           Font font, string tokens, int? border = null)
        {
            // Splits value into plain runs and single marker characters, then sets each run in its
            // own font. If tokens is empty, the built-in character set is used instead.
            ArrayList aList = new ArrayList();
            int i = -1;
            string chars = "中文本五金家电数码日用";
            if (tokens != "")
            {
                chars = tokens;
            }

            string tmpValue = value;
            // Each pass finds the earliest marker and stores the text before it, then the marker,
            // then continues after it. For "a@b$c" the pieces are "a", "@", "b", "$", "c". A
            // marker at the start gives an empty leading piece.
            while (tmpValue.Length > 0)
            {
                string tmpChr = "";
                int tmpFlagVal = int.MaxValue;
                for (int j = 0; j < chars.Length; j++)
                {
                    int m = tmpValue.IndexOf(chars[j]);
                    if (m >= 0 && m < tmpFlagVal)
                    {
                        tmpFlagVal = m;
                        tmpChr = chars[j].ToString();
                    }
                }
                // No marker left: the rest is stored whole and the loop ends.
                if (tmpFlagVal == int.MaxValue)
                {
                    tmpFlagVal = -1;
                }
                i = tmpFlagVal;
                if (i < 0)
                {
                    aList.Add(tmpValue);
                    break;
                }
                aList.Add(tmpValue.Substring(0, i));
                aList.Add(tmpChr);
                tmpValue = tmpValue.Substring(i + 1);
            }

            Paragraph pa = new Paragraph();
            // Paragraph.Add(string) uses the paragraph's current font, so setting Font before each
            // Add gives each piece its own font. Empty pieces also match chars.Contains, since
            // every string contains the empty string.
            foreach (string m in aList)
            {
                if (m == "“")
                {
                    pa.Font = GetFont("SimSun", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (m == "”" || m == "、")
                {
                    pa.Font = GetFont("SimHei", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (m == "‘")
                {
                    pa.Font = GetFont("KaiTi_GB2312", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (chars.Contains(m))
                {
                    pa.Font = GetFont("SimSun", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else
                {
                    // Plain runs keep the caller's font, including its color; marker pieces are
                    // always black.
                    pa.Font = font;
                    pa.Add(m);
                }
            }


            PdfPCell cell = new PdfPCell(pa);
            cell.HorizontalAlignment = align;
            cell.VerticalAlignment = vlign;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            if (border != null)
            {
                cell.Border = (int)border;
            }
            data.AddCell(cell);
            return cell;
        }


		
        /// <summary>
        /// Uses the same splitting as AddMixedFontCell with the fixed marker set "@|$|&amp;|&lt;|".
        /// '@' is set in SimHei, '$' and '&amp;' in KaiTi_GB2312, '&lt;' in FangSong_GB2312, and
        /// '|' and empty pieces in SimSun, all black. Plain runs keep the given font.
        /// </summary>
        public iTextSharp.text.Paragraph CreateStyledParagraph(string value, Font font)
        {
            ArrayList aList = new ArrayList();
            int i = -1;
            string tokens = "@|$|&|<|";
            string chars = tokens;
            string tmpValue = value;
            while (tmpValue.Length > 0)
            {
                string tmpChr = "";
                int tmpFlagVal = int.MaxValue;
                for (int j = 0; j < chars.Length; j++)
                {
                    int m = tmpValue.IndexOf(chars[j]);
                    if (m >= 0 && m < tmpFlagVal)
                    {
                        tmpFlagVal = m;
                        tmpChr = chars[j].ToString();
                    }
                }
                if (tmpFlagVal == int.MaxValue)
                {
                    tmpFlagVal = -1;
                }
                i = tmpFlagVal;
                if (i < 0)
                {
                    aList.Add(tmpValue);
                    break;
                }
                aList.Add(tmpValue.Substring(0, i));
                aList.Add(tmpChr);
                tmpValue = tmpValue.Substring(i + 1);
            }

            Paragraph pa = new Paragraph();
            foreach (string m in aList)
            {
                if (m == "@")
                {
                    pa.Font = GetFont("SimHei", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (m == "$" || m == "&")
                {
                    pa.Font = GetFont("KaiTi_GB2312", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (m == "<")
                {
                    pa.Font = GetFont("FangSong_GB2312", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else if (chars.Contains(m))
                {
                    pa.Font = GetFont("SimSun", font.Size, font.Style, Alvorio.CreatePdf.Color.BLACK);
                    pa.Add(m);
                }
                else
                {
                    pa.Font = font;
                    pa.Add(m);
                }
            }
            return pa;
        }

        /// <summary>
        /// 添加单元格
        /// </summary>
        /// <param name="elm">可以添加图片、文本、表格等</param>
        public PdfPCell AddElementCell(PdfPTable data, IElement elm, int rowspan, int colspan)
        {
            // The element is added in composite mode with zero padding, so an image or nested
            // table fills the cell.
            PdfPCell cell = new PdfPCell();
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.Padding = 0;
            cell.AddElement(elm);
            data.AddCell(cell);
            return cell;
        }

        /// <summary>
        /// 添加单元格
        /// </summary>
        public PdfPCell AddCenteredCell(PdfPTable data,
           String value, Font font, int rowspan, int colspan)
        {
            // Centered both ways, with no border and 5 points of top and bottom padding; unlike
            // AddTableCell, marker characters get no special handling.
            PdfPCell cell = new PdfPCell(new Paragraph(value, font));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            cell.Border = 0;
            data.AddCell(cell);
            return cell;
        }


        /// <summary>
        /// 添加单元格
        /// </summary>
        public PdfPCell AddLeftCell(PdfPTable data,
            String value, Font font, int rowspan, int colspan)
        {
            // Same as AddCenteredCell, but left-aligned.
            PdfPCell cell = new PdfPCell(new Paragraph(value, font));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            cell.Border = 0;
            data.AddCell(cell);
            return cell;
        }

        /// <summary>
        /// 添加单元格
        /// </summary>
        public PdfPCell AddRightCell(PdfPTable data,
            String value, Font font, int rowspan, int colspan)
        {
            // Same as AddCenteredCell, but right-aligned.
            PdfPCell cell = new PdfPCell(new Paragraph(value, font));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            cell.Border = 0;
            data.AddCell(cell);
            return cell;
        }



        /// <summary>
        /// A table that has only header rows first gets one body row of blank cells, 12 spaces
        /// each, centered (1) and middle-aligned (5). So it never reaches the section with no body.
        /// Other elements are added unchanged.
        /// </summary>
        public void AddElementToSection(IElement v, Section re)
        {
            if (v is PdfPTable)
            {
                PdfPTable table = v as PdfPTable;
                if (table.Rows.Count <= table.HeaderRows)
                {
                    for (int i = table.NumberOfColumns, j = 0; j < i; j++)
                    {
                        AddTableCell(table,
                           "".PadLeft(12, ' '), 1, 1, align: 1, vlign: 5,
                           font: GetFont("SimHei", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                    }
                }
            }

            re.Add(v);
        }


        /// <summary>
        /// Same padding rule as AddElementToSection, but the element goes straight into the
        /// chapter.
        /// </summary>
        public void AddElementToChapter(IElement v, Chapter chapter)
        {
            if (v is PdfPTable)
            {
                PdfPTable table = v as PdfPTable;
                if (table.Rows.Count <= table.HeaderRows)
                {
                    for (int i = table.NumberOfColumns, j = 0; j < i; j++)
                    {
                        AddTableCell(table,
                           "".PadLeft(12, ' '), 1, 1, align: 1, vlign: 5,
                           font: GetFont("SimHei", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                    }
                }
            }

            chapter.Add(v);
        }

        /// <summary>
        /// Adding the chapter writes it and its queued sections into the document, so sections must
        /// already be attached.
        /// </summary>
        public void AddChapter(Chapter chap, bool show)
        {
            chap.BookmarkOpen = show;
            PdfDocument.Add(chap);
        }


        /// <summary>
        /// Reads the image file through System.Drawing. If it is smaller than A4 in both dimensions
        /// (pixels compared with points, 595x842), it is tiled into a 1024x1362 bitmap. The result
        /// is encoded as JPEG, pinned at (0, 0) and scaled to 1024x786. It is then handed to a
        /// PageFooterEvent, which replaces any page event already set on Writer.
        /// </summary>
        public void AddImagePage(String imgFile, bool autosize = false)
        {
            Image image = null;
            System.Drawing.Image old = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(imgFile)));
            if (old == null)
            {
                return;
            }
            Font font = GetFont("SimSun", 12, 0, Alvorio.CreatePdf.Color.BLACK);
            if (old.Width < iTextSharp.text.PageSize.A4.Width && old.Height < iTextSharp.text.PageSize.A4.Height)
            {
                System.Drawing.Bitmap bit = new System.Drawing.Bitmap(1024, 1362);
                System.Drawing.Graphics gpc = System.Drawing.Graphics.FromImage(bit);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bit.Width, bit.Height);
                System.Drawing.TextureBrush brush = new System.Drawing.TextureBrush(old, WrapMode.Tile);
                gpc.FillRectangle(brush, rect);
                old.Dispose();
                old = bit;
            }
            MemoryStream ms = new MemoryStream();
            old.Save(ms, ImageFormat.Jpeg);
            // The stream is rewound so GetInstance reads the JPEG from its start.
            ms.Position = 0;
            image = iTextSharp.text.Image.GetInstance(ms);
            image.SetAbsolutePosition(0, 0);
            image.ScaleAbsolute(1024, 786);
            Writer.PageEvent = new PageFooterEvent(LoadBaseFont(), image, autosize);
        }



        /// <summary>
        /// 返回总页数
        /// </summary>
        public int CalculateTablePages(PdfPTable table, out float lastHeight, out int beforeLastPageRows)
        {
            // Simulates page breaks for the body rows. Usable height is the top edge minus the top
            // margin, minus 3, spacing before and header height. A row starts a new page when it
            // would end below the bottom margin. Example: A4 with 36-point margins and a 20-point
            // header gives 783. With 20-point rows, 37 rows fit on page 1. With 40 rows the result
            // is 2 pages, beforeLastPageRows 3 and lastHeight 783 - 60 - 36 = 687.
            float headerHeight = 0;
            for (int i = 0; i < table.HeaderRows; ++i)
            {
                headerHeight += ((PdfPRow)table.Rows[i]).CalculateHeights();
            }

            float pageHeight = PdfDocument.PageSize.GetTop(PdfDocument.TopMargin);
            float offLine = 3;
            pageHeight -= offLine;
            float bottomMargin = PdfDocument.BottomMargin;
            pageHeight -= table.SpacingBefore;
            pageHeight -= table.HeaderHeight;
            float totalHeight = pageHeight;
            int totalPage = 1;
            lastHeight = 0;
            beforeLastPageRows = 0;
            for (int k = table.HeaderRows; k < table.Size; ++k)
            {
                float rowHeight = table.GetRowHeight(k);
                if (totalHeight - rowHeight < bottomMargin)
                {
                    totalPage++;
                    offLine = 0;
                    totalHeight = pageHeight - offLine;
                    beforeLastPageRows = 0;
                }
                totalHeight -= rowHeight;
                // A row taller than the remaining height adds further pages until the remainder is
                // no longer negative.
                while (totalHeight < 0)
                {
                    totalHeight += pageHeight - offLine;
                    totalPage++;
                }
                beforeLastPageRows++;
            }
            lastHeight = totalHeight - bottomMargin;
            return totalPage;
        }

        /// <summary>
        /// n is zero-based. Colspans of the non-null cells are summed, and the cell whose span ends
        /// exactly at column n + 1 is returned. With spans [2, 1], n = 1 gives the first cell, and
        /// n = 0 gives null because that column lies inside a span that ends later.
        /// </summary>
        public PdfPCell GetCellAtColumn(PdfPRow pr, int n)
        {
            n = n + 1;
            int kk = 0;
            PdfPCell last = null;
            foreach (PdfPCell c in pr.GetCells())
            {
                if (c == null)
                {
                    continue;
                }

                kk += c.Colspan;
                if (kk == n)
                {
                    last = c;
                    break;
                }
                else if (kk > n)
                {
                    break;
                }
            }
            return last;
        }

        /// <summary>
        /// Returns "" when there is no cell or phrase. Otherwise the first phrase element must be a
        /// Chunk, or the cast throws.
        /// </summary>
        public string GetCellText(PdfPRow pr, int n)
        {
            PdfPCell c = GetCellAtColumn(pr, n);
            if (c == null || c.Phrase == null || c.Phrase.Count == 0)
            {
                return "";
            }
            Chunk v = (Chunk)c.Phrase[0];
            return v.Content;
        }

        /// <summary>
        /// Pads the table so its last blackTotalRows rows are pushed down the last page. The table
        /// must hold at least that many rows. The page estimate is taken with those rows still in
        /// place.
        /// </summary>
        public void TrimTableRows(PdfPTable table, int blackTotalRows)
        {
            float lastHeight = 0;
            int beforeLastPageRows = 0;

            this.EstimateTablePages(table, out lastHeight, out beforeLastPageRows);

            #region 算出untilnow
            float currHeight = 0;
            for (int i = 0; i < table.HeaderRows; ++i)
            {
                currHeight += ((PdfPRow)table.Rows[i]).CalculateHeights();
            }
            #endregion

            // If the last page holds a single row and one of the trailing rows has "列数合计" in its
            // first cell, that row is removed. One blank row then goes in before the remaining
            // trailing rows, and the method returns.
            if (beforeLastPageRows == 1)
            {//如果上一页只有一行了
                object some = null;
                for (int j = 0; j < blackTotalRows; j++)
                {
                    object p = table.Rows[table.Rows.Count - 1 - j];
                    if ((p as PdfPRow).GetCells()[0] != null && (p as PdfPRow).GetCells()[0].Phrase.Content.Contains("列数合计"))
                    {
                        some = p;
                    }
                }
                if (some != null)
                {
                    ArrayList aa = new ArrayList();
                    for (int j = 0; j < blackTotalRows; j++)
                    {
                        object p = table.Rows[table.Rows.Count - 1];
                        table.Rows.RemoveAt(table.Rows.Count - 1);
                        if (p != some)
                        {
                            aa.Insert(0, p);
                        }
                    }

                    // This blank row fills every column with colspan-1 cells, so the table
                    // completes it before the saved rows are appended after it.
                    for (int j = 0; j < table.NumberOfColumns; j++)
                    {
                        AddTableCell(table,
                           "".PadLeft(12, ' '), 1, 1, align: 1, vlign: 5,
                           font: GetFont("SimHei", 9, 0, Alvorio.CreatePdf.Color.WHITE));
                    }
                    foreach (object o in aa)
                    {
                        table.Rows.Add((PdfPRow)o);
                    }
                    blackTotalRows--;
                    return;
                }
            }

            // Otherwise the trailing rows are lifted off and put back after the blank rows, so
            // they keep their order.
            ArrayList aList = new ArrayList();
            for (int j = 0; j < blackTotalRows; j++)
            {
                object p = table.Rows[table.Rows.Count - 1];
                table.Rows.RemoveAt(table.Rows.Count - 1);
                aList.Insert(0, p);
            }

            // Each blank row is counted as 20 points, with two rows held back. For lastHeight 687
            // that gives 34 - 2 = 32 rows; a negative k adds none. White text keeps the padding
            // rows empty.
            int k = (int)(lastHeight / 20) - 2;
            for (int i = 0; i < k; ++i)
            {
                for (int j = 0; j < table.NumberOfColumns; j++)
                {
                    AddTableCell(table,
                       "".PadLeft(12, ' '), 1, 1, align: 1, vlign: 5,
                       font: GetFont("SimHei", 9, 0, Alvorio.CreatePdf.Color.WHITE));
                }
            }
            foreach (object o in aList)
            {
                table.Rows.Add((PdfPRow)o);
            }
        }


        /// <summary>
        /// Same pagination simulation as CalculateTablePages, and the one TrimTableRows uses.
        /// lastHeight is the space left above the bottom margin on the last page.
        /// </summary>
        public int EstimateTablePages(PdfPTable table, out float lastHeight, out int beforeLastPageRows)
        {
            float headerHeight = 0;
            for (int i = 0; i < table.HeaderRows; ++i)
            {
                headerHeight += ((PdfPRow)table.Rows[i]).CalculateHeights();
            }

            float pageHeight = PdfDocument.PageSize.GetTop(PdfDocument.TopMargin);
            float offLine = 3;
            pageHeight -= offLine;
            float bottomMargin = PdfDocument.BottomMargin;
            pageHeight -= table.SpacingBefore;
            pageHeight -= table.HeaderHeight;
            float totalHeight = pageHeight;
            int totalPage = 1;
            lastHeight = 0;
            beforeLastPageRows = 0;
            for (int k = table.HeaderRows; k < table.Size; ++k)
            {
                float rowHeight = table.GetRowHeight(k);

                if (totalHeight - rowHeight < bottomMargin)
                {
                    totalPage++;
                    offLine = 0;
                    totalHeight = pageHeight - offLine;
                    beforeLastPageRows = 0;
                }
                totalHeight -= rowHeight;
                while (totalHeight < 0)
                {
                    totalHeight += pageHeight - offLine;
                    totalPage++;
                }
                beforeLastPageRows++;
            }
            lastHeight = totalHeight - bottomMargin;
            return totalPage;
        }



        /// <summary>
        /// 删除空白页
        /// </summary>
        public void CopyPdfWithoutBlankPages(String sourcePdfFile, String destinyPdfFile, string destinyXmlFile, System.Collections.Generic.List<int> extPageIndex)
        {
            // Copies sourcePdfFile to destinyPdfFile with the page size of page 1. Pages listed in
            // extPageIndex are always kept; the others go through GenerateScheduleThread, which
            // drops pages whose content has no bracketed text and records their numbers. The
            // bookmarks are then renumbered to match, and the source file and the XML file are
            // deleted.
            PdfReader pdf = null;
            Document doc = new Document();
            PdfImportedPage page = null;
            PdfCopy copier = null;
            int n = 0;
            int prev = 0;

            var outlines = new List<System.util.INullValueDictionary<string, object>>();

            pdf = new PdfReader(sourcePdfFile);

            // Named destinations are turned into explicit page references, so the bookmarks carry
            // page numbers that can be renumbered.
            pdf.ConsolidateNamedDestinations();

            n = pdf.NumberOfPages;
            var bookmarks = SimpleBookmark.GetBookmark(pdf);

            doc = new Document(pdf.GetPageSizeWithRotation(1));
            FileStream st = new FileStream(destinyPdfFile, FileMode.Create);
            copier = new PdfCopy(doc, st);
            doc.Open();
            // With prev at 0 the page numbers are not shifted.
            SimpleBookmark.ShiftPageNumbers(bookmarks, prev, null);
            prev += n;
            if (bookmarks != null)
            {
                outlines.AddRange(bookmarks);
            }
            List<int> realPage = new System.Collections.Generic.List<int>();
            Dictionary<int, bool> extPage = new Dictionary<int, bool>();
            // A dictionary gives constant-time checks, and duplicates in extPageIndex collapse.
            foreach (int i in extPageIndex)
            {
                extPage[i] = true;
            }

            for (int i = 1; i <= n; ++i)
            {
                if (extPage.ContainsKey(i))
                {
                    // 写入PDF文档的指定页码
                    page = copier.GetImportedPage(pdf, i);
                    copier.AddPage(page);
                }
                else
                {
                    GenerateScheduleThread(pdf, copier, i, realPage);
                }
            }
            // Bookmarks are written to XML in gb2312, edited on disk and read back in, so the page
            // attributes can be edited as text.
            pdf.Close();
            StreamWriter fs = new StreamWriter(destinyXmlFile);
            SimpleBookmark.ExportToXml(outlines, fs, "gb2312", false);
            fs.Close();

            // 将XML文件内指定页码更新
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(destinyXmlFile);
            // Only children of the root Bookmark element are visited; UpdateBookmarkPageNumbers
            // handles the nesting below them.
            XmlNodeList list = document.SelectSingleNode("Bookmark").ChildNodes;
            foreach (XmlNode o in list)
            {
                UpdateBookmarkPageNumbers(o, realPage);
            }
            document.Save(destinyXmlFile);

            StreamReader re = new StreamReader(destinyXmlFile);

            var newOutlines = SimpleBookmark.ImportFromXml(re);
            // The outlines must be set before copier.Close, which finishes the output file.
            copier.Outlines = newOutlines;

            copier.Close();
            st.Close();
            document.Clone();
            doc.Close();
            re.Close();

            File.Delete(sourcePdfFile);
            File.Delete(destinyXmlFile);
        }


        /// <summary>
        /// Without continued, only i is added. With continued, every page from one past the last
        /// entry up to i is added. For [3] and i = 6 that adds 4, 5 and 6, and the list must not be
        /// empty.
        /// </summary>
        public void AddPageRange(System.Collections.Generic.List<int> realPageIndex, int i, bool continued)
        {
            if (!continued)
            {
                realPageIndex.Add(i);
                return;
            }

            for (int k = realPageIndex[realPageIndex.Count - 1] + 1; k <= i; k++)
            {
                realPageIndex.Add(k);
            }

        }

        /// <summary>
        /// Decides whether page i is copied. The raw content bytes are turned into characters one
        /// per byte. If a '(' comes before the first ')', it looks for the first literal "(...)"
        /// holding non-blank "[...]" text. Otherwise it looks for the first non-blank "[...]" span.
        /// If neither finds anything, the page number goes into realPage and the page is not
        /// copied.
        /// </summary>
        private void GenerateScheduleThread(PdfReader reader, PdfCopy copier, int i, System.Collections.Generic.List<int> realPage)
        {
            PdfImportedPage page = copier.GetImportedPage(reader, i);
            byte[] sb = reader.GetPageContent(i);
            StringBuilder sb1 = new StringBuilder();
            int uni;
            for (uni = 0; uni < sb.Length; uni++)
            {
                sb1.Append(Convert.ToChar(sb[uni]));
            }
            //字节数组转换成字符串
            String s1 = sb1.ToString();
            String s2 = "";
            int xx = 0, jj = 0;
            bool m = false;
            // Only the first '(' and ')' are compared, so one early pair decides which search
            // runs.
            if (s1.Contains("(") && s1.Contains(")") && s1.IndexOf("(") < s1.IndexOf(")"))
            {
                m = true;
            }
            if (m)
            {//如果存在()括号 证明这个可能是报表
                while (xx > -1)
                {//此循环就是用来提取(***)中的数据
                    xx = s1.IndexOf("(", jj);
                    jj = s1.IndexOf(")", xx + 1);
                    if (xx == -1 || jj == -1)
                    {
                        break;
                    }
                    string content = s1.Substring(xx + 1, jj - xx - 1);
                    int y = 0, x = 0;
                    string str2 = "";
                    // All "[...]" spans inside one parenthesised literal are joined; the outer
                    // search stops at the first literal whose joined text is not blank.
                    while (y > -1)
                    {
                        y = content.IndexOf("[", x);
                        x = content.IndexOf("]", y + 1);
                        if (y == -1 || x == -1)
                        {
                            break;
                        }
                        str2 = str2 + content.Substring(y + 1, x - y - 1);
                    }
                    if (str2.Trim() != "")
                    {
                        s2 = s2 + str2 + "|";
                        break;
                    }
                }
            }
            else
            {//如果是文章正文
                while (xx > -1)
                {
                    xx = s1.IndexOf("[", jj);
                    jj = s1.IndexOf("]", xx + 1);
                    if (xx == -1 || jj == -1)
                    {
                        break;
                    }
                    if (s1.Substring(xx + 1, jj - xx - 1).Trim() != "")
                    {
                        s2 = s2 + s1.Substring(xx + 1, jj - xx - 1) + "|"; ;
                        break;
                    }
                }
            }
            // Last try: a second bracket scan over the whole content; only a page where this also
            // finds nothing is treated as blank.
            if (s2 == "")
            {
                xx = 0;
                jj = 0;
                while (xx > -1)
                {//如果什么都没找到 那就把[)中的数据全部搜罗出来
                    xx = s1.IndexOf("[", jj);
                    jj = s1.IndexOf("]", xx + 1);
                    if (xx == -1 || jj == -1)
                    {
                        break;
                    }
                    if (s1.Substring(xx + 1, jj - xx - 1).Trim() != "")
                    {
                        s2 = s2 + s1.Substring(xx + 1, jj - xx - 1) + "|"; ;
                        break;
                    }

                }
                if (s2 == "")
                {
                    realPage.Add(i);
                    return;
                }
            }
            copier.AddPage(page);
        }

        /// <summary>
        /// The Page value must have a space after its number. When the number parses to a non-zero
        /// page, it is reduced by the count of dropped pages before it. Example: "7 Fit" with
        /// dropped pages {2, 5, 9} becomes "5 Fit". Only child nodes named Kid are visited
        /// recursively.
        /// </summary>
        public void UpdateBookmarkPageNumbers(XmlNode node, System.Collections.Generic.List<int> realPageIndex)
        {
            XmlElement ele = node as XmlElement;
            string ls = ele.GetAttribute("Page");
            string ls2 = ls.Substring(0, ls.IndexOf(" "));
            int yh = 0;
            int.TryParse(ls2, out yh);
            if (yh != 0)
            {
                int count = yh - realPageIndex.FindAll(o => o < yh).Count;
                ele.SetAttribute("Page", count.ToString() + ls.Substring(ls2.Length));
            }
            if (node.ChildNodes.Count == 0)
            {
                return;
            }

            foreach (XmlNode p in node.ChildNodes)
            {
                if (p.LocalName == "Kid")
                {
                    UpdateBookmarkPageNumbers(p, realPageIndex);
                }
            }
        }




    }
}
