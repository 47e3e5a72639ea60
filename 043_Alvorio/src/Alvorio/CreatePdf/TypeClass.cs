using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Rectangle = iTextSharp.text.Rectangle;
using Image = iTextSharp.text.Image;
using Font = iTextSharp.text.Font;

namespace Alvorio.CreatePdf
{
    internal class TableData
    {
        public string Data { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public bool IsPrint { get; set; }
    }

#if PDFCOMMON_043_COPY  // PdfCommon, PdfPageEvents, PdfPTableEvents: copies; 079_AlvorioCreatePdf/src/PdfCommon.cs (fuller: AddCellNoBoard_Left/Right) is built
    internal class PdfCommon
    {
        /// <summary>
        /// PDF文档
        /// </summary>
        public Document document;
        /// <summary>
        /// pdf编写器
        /// </summary>
        public PdfWriter pdfwriter;

        public FileStream fs;

        /// <summary>
        /// 创建PDF文档
        /// </summary>
        /// <param name="strOutFileName">输出文件名</param>
        /// <param name="pageSize">纸张大小</param>
        /// <param name="marginLeft">左边距</param>
        /// <param name="marginRight">右边距</param>
        /// <param name="marginTop">上边距</param>
        /// <param name="marginBottom">下边距</param>
        public PdfCommon(string strOutFileName, Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            // Any failure is swallowed and leaves document or pdfwriter null. OpenPdf then returns
            // false, but methods that use the fields directly throw.
            try
            {
                fs = new FileStream(strOutFileName, FileMode.Create);
                document = new Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);
                pdfwriter = PdfWriter.GetInstance(document, fs);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 打开pdf
        /// </summary>
        /// <returns>ture成功</returns>
        public bool OpenPdf()
        {
            if (document == null)
            {
                return false;
            }
            try
            {
                document.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭pdf
        /// </summary>
        public void ClosePdf()
        {
            // The document is closed before the stream so the writer can flush the end of the PDF
            // into fs.
            if (document != null)
            {
                document.Close();
            }
            if (fs != null)
            {
                fs.Close();
            }
        }

        /// <summary>
        /// 指定PDF文档画布
        /// </summary>
        /// <param name="newPageCount">画布编号</param>
        /// <returns>ture成功</returns>
        public bool NewPage(int newPageCount)
        {
            if (document == null)
            {
                return false;
            }
            try
            {
                for (int i = 0; i < newPageCount; i++)
                {
                    document.NewPage();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 设定基础字体
        /// </summary>
        /// <returns>字体对象</returns>
        public BaseFont SetBaseFont()
        {
            string strFontPath = null;

            strFontPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\..\\Fonts\\simsun.ttc";

            if (!File.Exists(strFontPath))
            {
                string dir = Assembly.GetEntryAssembly().Location;
                strFontPath = Path.GetDirectoryName(dir);
                strFontPath = Path.Combine(strFontPath, "QbFonts", "simsun.ttc");
            }
            // ",1" selects the second face in the simsun.ttc collection. Identity-H with embedding
            // false is needed for CJK text.
            strFontPath = strFontPath + ",1";
            BaseFont strBaseFont = BaseFont.CreateFont(strFontPath, "Identity-H", false);
            return strBaseFont;
        }
        /// <summary>
        /// 设置Font
        /// </summary>
        /// <param name="strFontName">字体</param>
        /// <param name="size">大小</param>
        /// <param name="fontStyle">某一字体的样式，如Font.BOLD|Font.ITALIC为粗斜体</param>
        /// <param name="color">颜色</param>
        public iTextSharp.text.Font SetFont(string strFontName, float size, int fontStyle, iTextSharp.text.Color color)
        {
            string strFontPath = null;
            strFontPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\..\\Fonts\\";

            switch (strFontName)
            {
                case "隶书":
                    strFontPath = Path.Combine(strFontPath, "simli.ttf");
                    break;
                case "幼圆":
                    strFontPath = Path.Combine(strFontPath, "simyou.ttf");
                    break;
                case "黑体":
                    strFontPath = Path.Combine(strFontPath, "simhei.ttf");
                    break;
                case "楷体":
                    strFontPath = Path.Combine(strFontPath, "simkai.ttf");
                    break;
                case "特殊":
                    strFontPath = Path.Combine(strFontPath, "AlvorioSpecialFont.ttf");
                    break;
                case "特殊2":
                    strFontPath = Path.Combine(strFontPath, "AlvorioSpecialFont2.ttf");
                    break;
                default: strFontPath = Path.Combine(strFontPath, "simsun.ttc");
                    break;
            }
            if (!File.Exists(strFontPath))
            {
                // The fallback folder, QbFonts next to the entry assembly, has no case for 隶书 or
                // 幼圆. Those fonts fall back to simsun.ttc there.
                string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                switch (strFontName)
                {
                    case "黑体":
                        strFontPath = Path.Combine(dir, "QbFonts", "simhei.ttf");
                        break;
                    case "楷体":
                        strFontPath = Path.Combine(dir, "QbFonts", "simkai.ttf");
                        break;
                    case "特殊":
                        strFontPath = Path.Combine(dir, "QbFonts", "AlvorioSpecialFont.ttf");
                        break;
                    case "特殊2":
                        strFontPath = Path.Combine(dir, "QbFonts", "AlvorioSpecialFont2.ttf");
                        break;
                    default: strFontPath = Path.Combine(dir, "QbFonts", "simsun.ttc");
                        break;
                }
            }
            // Only the .ttc collection needs a face index; the single-face .ttf files must not
            // have one.
            if (strFontPath.ToLower().Contains("simsun.ttc"))
            {
                strFontPath = strFontPath + ",1";
            }
            BaseFont baseFont = BaseFont.CreateFont(strFontPath, "Identity-H", false);
            iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, size, fontStyle, color);
            return font;
        }

        /// <summary>
        ///  插到pdf
        /// </summary>
        public void InsertPDF(string PDFPath, string ChapterName)
        {
            if (!File.Exists(PDFPath))
            {
                return;
            }
            PdfReader reader = new PdfReader(PDFPath);


            // 文件只能插入到前面  所以按页数计算
            if (reader.NumberOfPages >= 1)
            {
                // The page size is set before NewPage so that the new page, which holds the
                // chapter bookmark and the first imported page, takes the size of the source.
                document.SetPageSize(reader.GetPageSizeWithRotation(1));
            }

            NewPage(1);
            Chapter chap = CreateChapter(ChapterName, true);
            document.Add(chap);

            for (int pageNo = 1; pageNo <= reader.NumberOfPages; pageNo++)
            {
                if (pageNo > 1)
                {
                    // Later pages take the size of their own source page, so a source with mixed
                    // page sizes keeps each page's size.
                    document.SetPageSize(reader.GetPageSizeWithRotation(pageNo));
                    NewPage(1);
                }

                PdfImportedPage page = pdfwriter.GetImportedPage(reader, pageNo);
                int rotation = reader.GetPageRotation(pageNo);

                // Each rotation case maps the imported page back to upright using the rotated
                // size. For 90°, the matrix (0,-1,1,0) moves the result up by the height.
                // Rotations other than these four leave the page blank.
                switch (rotation)
                {
                    case 0:
                        pdfwriter.DirectContent.AddTemplate(page, 1f, 0, 0, 1, 0, 0);
                        break;
                    case 90:
                        pdfwriter.DirectContent.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(pageNo).Height);
                        break;
                    case 180:
                        pdfwriter.DirectContent.AddTemplate(page, -1f, 0, 0, -1f, reader.GetPageSizeWithRotation(pageNo).Width, reader.GetPageSizeWithRotation(pageNo).Height);
                        break;
                    case 270:
                        pdfwriter.DirectContent.AddTemplate(page, 0, 1f, -1f, 0, reader.GetPageSizeWithRotation(pageNo).Width, 0);
                        break;
                }
            }
            reader.Close();
        }
        /// <summary>
        /// 创建Chapter
        /// </summary>
        /// <param name="strContent">章名称</param>
        /// <param name="bIsBookmark">是否设为标签</param>
        /// <returns>章节</returns>
        public Chapter CreateChapter(string strContent, bool bIsBookmark)
        {
            // The chapter title is set in 1-point white text, so it is invisible on the page and
            // serves only as the bookmark entry.
            iTextSharp.text.Font font10Normal = SetFont("宋体", 1, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE);
            Chapter chap = new Chapter(new Paragraph(strContent, font10Normal), 1);
            chap.BookmarkTitle = strContent;
            chap.BookmarkOpen = bIsBookmark;
            return chap;
        }

        /// <summary>
        /// 创建章内一节
        /// </summary>
        /// <param name="strContent">节名称</param>
        /// <param name="numberDepth">增加标签深度</param>
        /// <param name="chap">所属章</param>
        /// <returns>节</returns>
        public Section CreateSection(string strContent, int numberDepth, Chapter chap)
        {
            iTextSharp.text.Font tempFont = SetFont("宋体", 1, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE);
            Section section = chap.AddSection(new Paragraph(strContent, tempFont), numberDepth);
            section.BookmarkTitle = strContent;
            return section;
        }

        /// <summary>
        /// 创建PDF表
        /// </summary>
        /// <param name="HeaderWidths">表头各列宽度</param>
        /// <returns>pdf表</returns>
        public PdfPTable CreatePDFTable(float[] HeaderWidths)
        {

            PdfPTable pdfTable = new PdfPTable(HeaderWidths.Length);
            pdfTable.TotalWidth = document.PageSize.Width - (36 + 36);
            pdfTable.WidthPercentage = 100;
            pdfTable.SetWidths(HeaderWidths);
            pdfTable.SpacingAfter = 0.0f;
            pdfTable.SpacingBefore = 0.0f;

            return pdfTable;
        }


        /// <summary>
        ///  添加表格到Cell
        /// </summary>
        /// <param name="table">表名</param>
        /// <param name="strContent">填充内容</param>
        /// <param name="RowSpan">跨行数</param>
        /// <param name="ColSpan">合并数</param>
        /// <param name="H_Alignment">横向对齐方式</param>
        /// <param name="V_Alignment">纵向向对齐方式</param>
        /// <param name="font">字体</param>
        /// <returns>表格单元格</returns>
        public PdfPCell AddToCell(PdfPTable table, string strContent, int RowSpan, int ColSpan, int H_Alignment, int V_Alignment, iTextSharp.text.Font font)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(strContent, font));
            cell.HorizontalAlignment = H_Alignment;
            cell.VerticalAlignment = V_Alignment;
            cell.Rowspan = RowSpan;
            cell.Colspan = ColSpan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            table.AddCell(cell);
            return cell;
        }
        public PdfPCell AddToCell(PdfPTable table, string strContent, int RowSpan, int ColSpan, int H_Alignment, int V_Alignment, iTextSharp.text.Font font, string SpecialStr)
        {
            ArrayList list = new ArrayList();
            int iIndex = -1;
            string SpecialStrs = "\uE002\uE003\uE004\uE000";
            // An empty SpecialStr keeps the default set. A null SpecialStr is taken as a
            // replacement and throws at Length.
            if (SpecialStr != "") SpecialStrs = SpecialStr;
            string str = strContent;
            while (str.Length > 0)
            {
                string src = "";
                int num2 = 0x7fffffff;
                for (int i = 0; i < SpecialStrs.Length; i++)
                {
                    int num4 = str.IndexOf(SpecialStrs[i]);
                    if ((num4 >= 0) && (num4 < num2))
                    {
                        num2 = num4;
                        src = SpecialStrs[i].ToString();
                    }
                }
                if (num2 == 0x7fffffff)
                {
                    num2 = -1;
                }
                iIndex = num2;
                if (iIndex < 0)
                {
                    list.Add(str);
                    break;
                }
                list.Add(str.Substring(0, iIndex));
                list.Add(src);
                str = str.Substring(iIndex + 1);
            }

            Paragraph paragraph = new Paragraph();
            foreach (string s in list)
            {
                // "∅" matches only when the caller puts it in SpecialStr. It gets the second
                // special font, which is checked before the general special-character case.
                if (s == "∅")
                {
                    paragraph.Font = SetFont("特殊2", font.Size, font.Style, iTextSharp.text.Color.BLACK);
                    paragraph.Add(s);
                }
                else if (SpecialStrs.Contains(s))
                {
                    paragraph.Font = SetFont("特殊", font.Size, font.Style, iTextSharp.text.Color.BLACK);
                    paragraph.Add(s);
                }
                else
                {
                    paragraph.Font = font;
                    paragraph.Add(s);
                }
            }
            PdfPCell cell = new PdfPCell(paragraph);
            cell.HorizontalAlignment = H_Alignment;
            cell.VerticalAlignment = V_Alignment;
            cell.Rowspan = RowSpan;
            cell.Colspan = ColSpan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            table.AddCell(cell);
            return cell;
        }

        /// <summary>
        ///  添加Item到Cell
        /// </summary>
        /// <param name="element">添加类型</param>
        /// <param name="RowSpan">跨行数</param>
        /// <param name="ColSpan">合并列数</param>
        /// <returns>表格单元格</returns>
        public PdfPCell AddToCell(PdfPTable table, IElement element, int RowSpan, int ColSpan)
        {
            PdfPCell cell = new PdfPCell();
            cell.Rowspan = RowSpan;
            cell.Colspan = ColSpan;
            cell.Padding = 0;
            cell.AddElement(element);

            table.AddCell(cell);
            return cell;
        }
        public PdfPCell AddCellNoBoard(PdfPTable table, string strContent, iTextSharp.text.Font font, int rowSpan, int colSpan)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(strContent, font));
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            cell.Rowspan = rowSpan;
            cell.Colspan = colSpan;
            cell.PaddingTop = 5;
            cell.PaddingBottom = 5;
            cell.Border = 0;
            table.AddCell(cell);
            return cell;
        }

        /// <summary>
        /// 插入表格到节
        /// 中间插入检测代码
        /// </summary>
        /// <param name="element">要插入的对象</param>
        /// <param name="section">所属节</param>
        public void AddInSection(IElement element, Section section)
        {
            if (element is PdfPTable)
            {
                PdfPTable table = element as PdfPTable;
                // A table with no body rows after its headers gets one row of blank cells, one per
                // column. Without them the table would show only its header.
                if (table.Rows.Count <= table.HeaderRows)
                {
                    int cols = table.NumberOfColumns;
                    for (int i = 0; i < cols; i++)
                    {
                        AddToCell(table, " ", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
                    }
                }
            }
            section.Add(element);
        }
        /// <summary>
        /// 插入表格到节
        /// 中间插入检测代码
        /// </summary>
        /// <param name="element">要插入的对象</param>
        /// <param name="chap">所属节</param>
        public void AddInChap(IElement element, Chapter chap)
        {
            if (element is PdfPTable)
            {
                PdfPTable table = element as PdfPTable;
                if (table.Rows.Count <= table.HeaderRows)
                {
                    int cols = table.NumberOfColumns;
                    for (int i = 0; i < cols; i++)
                    {
                        AddToCell(table, " ", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
                    }
                }
            }
            chap.Add(element);
        }
        public void AddWaterMark(string fileName, bool IsNeedShowPageNum = false)
        {
            iTextSharp.text.Image waterImage = null;
            byte[] bs = File.ReadAllBytes(fileName);
            System.Drawing.Image image = System.Drawing.Image.FromStream((Stream)new MemoryStream(bs));
            if (image == null)
            {
                return;
            }
            
            SetFont("宋体", 12, 0, iTextSharp.text.Color.BLACK);

            // Images smaller than A4 in both sides are tiled across a 1024×1362 bitmap, so the
            // watermark fills the page. Larger images are used as they are.
            if (image.Width < iTextSharp.text.PageSize.A4.Width && image.Height < iTextSharp.text.PageSize.A4.Height)
            {
                Bitmap bitmap = new Bitmap(1024, 1362);
                Graphics graphics = Graphics.FromImage(bitmap);
                System.Drawing.Rectangle dstRect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                TextureBrush wrapMode = new TextureBrush(image, WrapMode.Tile);
                graphics.FillRectangle(wrapMode, dstRect);
                image.Dispose();
                image = bitmap;
            }
            MemoryStream imgStream = new MemoryStream();
            image.Save(imgStream, ImageFormat.Jpeg);
            imgStream.Position = 0;
            waterImage = iTextSharp.text.Image.GetInstance((Stream)imgStream);
            waterImage.SetAbsolutePosition(0f, 0f);
            // The image is pinned to the page origin at 1024×786 points, whatever its pixel size,
            // so it stretches past an A4 page.
            waterImage.ScaleAbsolute(1024f, 786f);
            // Setting PageEvent replaces any page event assigned earlier.
            this.pdfwriter.PageEvent = new PdfPageEvents(SetBaseFont(), waterImage, IsNeedShowPageNum);

        }
        /// <summary>
        /// Predicts how many pages the table body takes, walking row by row from the top margin. On
        /// the first page, 3 points and SpacingBefore are taken off the top. The repeated header
        /// height is taken off every page. delx is the space left above the bottom margin on the
        /// last page. lastRow is the number of rows on the last page. eleHeadH, PH, topMar and
        /// sbotMar are computed but do not affect the result.
        /// </summary>
        public int GetPageNum(PdfPTable table, out float delx, out int lastRow)
        {
            float PH = document.PageSize.Height;
            float topMar = document.TopMargin;
            float sbotMar = document.BottomMargin;

            float eleHeadH = 0;
            int xx = 0;
            for (; xx < table.HeaderRows; xx++)
            {
                eleHeadH += ((PdfPRow)table.Rows[xx]).CalculateHeights();
            }
            float PageTop = document.PageSize.GetTop(document.TopMargin);
            float sTopPadding = 3f;
            float phInit = PageTop - sTopPadding;
            float eleBotMar = document.BottomMargin;
            phInit -= table.SpacingBefore;
            phInit -= table.HeaderHeight;

            float ph = phInit;

            int pageNum = 1;
            delx = 0;
            lastRow = 0;

            for (int irow = table.HeaderRows; irow < table.Size; irow++)
            {
                float eh = table.GetRowHeight(irow);
                // A row that does not fit moves to a new page and resets the remaining height. The
                // inner while loop then covers a single row taller than a whole page, adding one
                // page for each full page height it spans.
                if (ph - eh < eleBotMar)
                {
                    pageNum++;
                    sTopPadding = 0f;
                    ph = phInit - sTopPadding;
                    lastRow = 0;
                }
                ph -= eh;
                while (ph < 0)
                {
                    ph += (phInit - sTopPadding);
                    pageNum = pageNum + 1;
                }
                lastRow++;
            }
            delx = ph - eleBotMar;
            return pageNum;
        }

        public PdfPCell SelectRowCell(PdfPRow prow, int cellindex)
        {
            // The caller passes a zero-based column. Colspans are added up until the running total
            // reaches it, so a column that falls inside a wider cell returns null, not the
            // spanning cell. For example, with cells spanning 2 and 1, index 1 gives null and
            // index 2 gives the second cell.
            cellindex++;//从0开始计数
            int colNum = 0;
            PdfPCell resutlCell = null;
            foreach (PdfPCell cell in prow.GetCells())
            {
                if (cell != null)
                {
                    colNum = colNum + cell.Colspan;
                    if (colNum == cellindex)
                    {
                        resutlCell = cell;
                        break;
                    }
                    else if (colNum > cellindex)
                    {
                        break;
                    }
                }
            }
            return resutlCell;
        }

        public string GetCellValue(PdfPRow row, int cellIndex)
        {
            PdfPCell cell = SelectRowCell(row, cellIndex);
            if (cell == null || cell.Phrase == null || cell.Phrase.Count == 0)
            {
                return "";
            }

            // Only the first chunk is read, so a value split over several chunks is cut short. The
            // first phrase element must be a Chunk, or the cast throws.
            return ((Chunk)cell.Phrase[0]).Content;
        }
    }
    internal class PdfPageEvents : IPdfPageEvent
    {
        private BaseFont _baseFont = null;
        private PdfContentByte _content;
        private PdfTemplate _tpl;
        private Image _WaterImage = null;
        bool _IsNeedShowPageNum;


        public PdfPageEvents(BaseFont bfBaseFont, Image WaterImage, bool IsNeedShowPageNum)
        {
            _baseFont = bfBaseFont;
            this._WaterImage = WaterImage;
            _IsNeedShowPageNum = IsNeedShowPageNum;
        }

        public void OnOpenDocument(PdfWriter writer, Document document)
        {
            _content = writer.DirectContent;
            _tpl = _content.CreateTemplate(100, 100);
            _tpl.BoundingBox = new Rectangle(-20, -20, 100, 100);
        }

        public void OnStartPage(PdfWriter writer, Document document)
        {
        }

        public void OnCloseDocument(PdfWriter writer, Document document)
        {

        }

        public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition)
        {

        }

        public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }

        public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
        {

        }

        public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }

        public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title)
        {

        }

        public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }

        public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, string text)
        {

        }

        public void OnEndPage(PdfWriter writer, Document document)
        {
            if (_IsNeedShowPageNum)
            {

                string text = writer.PageNumber.ToString();
                // The page number is drawn centred, 16 points from the bottom of the page.
                // textBase and width only place the empty template, which nothing draws into.
                float textBase = document.Bottom - 20;
                float width = _baseFont.GetWidthPoint(text, 12);
                float len = _baseFont.GetWidthPoint("0", 12);
                _content.BeginText();
                _content.SetFontAndSize(_baseFont, 12);
                _content.SetTextMatrix(writer.PageSize.Width / 2, 16);
                _content.ShowText(text);
                _content.EndText();
                _content.AddTemplate(_tpl, document.Right - len, textBase);
            }
            if (_WaterImage != null)
            {
                // The watermark goes on the under-content layer, behind the page text.
                PdfContentByte ccd = writer.DirectContentUnder;
                ccd.SaveState();
                ccd.AddImage(_WaterImage);
                ccd.RestoreState();
            }
        }
    }
    internal class PdfPTableEvents : IPdfPTableEvent
    {
        readonly PdfPTable Maintable;

        PdfCommon pdfCommon;

        int currentPage = 0;
        int PageAllNum = -1;

        int PageInfo_x;
        int PageInfo_y;
        string PageInfo_Format = "";
        float PageInfo_fontSize = 12;

        int[] xjcellIndex;

        int LastRowCount;

        string getXJCellValueFun; //获取单元格合计值

        int afterXJRows;
        bool isLastPage;
        public PdfPTableEvents(PdfPTable Maintable, PdfCommon pdfCommon)
        {
            this.Maintable = Maintable;
            this.pdfCommon = pdfCommon;
        }

        public void ShowPageInfoFormat(int x, int y, string Format, float fontSize)
        {
            PageInfo_x = x;
            PageInfo_y = y;
            PageInfo_Format = Format;
            PageInfo_fontSize = fontSize;
        }

        public void ShowXJCell(int LastRowCount, string getXJCellValueFun0, params int[] cellIndex)
        {
            xjcellIndex = cellIndex;
            this.LastRowCount = LastRowCount;
            getXJCellValueFun = getXJCellValueFun0;
        }

        public void ShowXJCell(int LastRowCount, params int[] cellIndex)
        {
            xjcellIndex = cellIndex;
            this.LastRowCount = LastRowCount;
        }

        public void SetAfterXJRows(int row = 0, bool LastPage = false)
        {
            afterXJRows = row;
            isLastPage = LastPage;
        }

        public void TableLayout(PdfPTable table, float[][] widths, float[] heights, int headerRows, int rowStart, PdfContentByte[] canvases)
        {
            // iTextSharp calls TableLayout once for each page slice of the table. Counting calls
            // gives the page number, so one instance must serve exactly one table written once.
            currentPage++;
            // The total page count is worked out once, on the first layout, from the full
            // Maintable. Every later page reuses it for "%allpg%".
            if (PageAllNum == -1)
            {
                float delx = 0;
                int lastrow = 0;
                PageAllNum = pdfCommon.GetPageNum(Maintable, out delx, out lastrow);
            }
            if (!string.IsNullOrEmpty(PageInfo_Format))
            {
                PdfContentByte cbText = canvases[3];
                cbText.BeginText();
                cbText.SetFontAndSize(pdfCommon.SetBaseFont(), PageInfo_fontSize);
                cbText.SetTextMatrix(PageInfo_x, PageInfo_y);
                // "%p%" becomes the page counter and "%allpg%" the predicted total. For example,
                // "第%p%页/共%allpg%页" gives "第2页/共5页" on the second of five pages.
                cbText.ShowText(PageInfo_Format.Replace("%p%", currentPage.ToString()).Replace("%allpg%", PageAllNum.ToString()));
                cbText.EndText();
            }
            if (xjcellIndex == null)
            {
                xjcellIndex = new int[] { };
            }
            foreach (int index in xjcellIndex)
            {
                // The subtotal is written over row Rowc. That row is the last row drawn on this
                // page, minus afterXJRows trailing rows. Rows 0..Rowc-1 are summed, so the range
                // includes the header rows on this page. Example: with 12 rows drawn and
                // afterXJRows = 1, rows 0 to 9 are summed and the total goes into row 10.
                int Rowc = table.Rows.Count - 1 - afterXJRows;
                // On the page GetPageNum predicts as the last one, one more row is skipped when
                // isLastPage is set. This keeps a closing row out of the page subtotal. The rule
                // holds only as long as that prediction matches the real layout.
                if (currentPage == PageAllNum)
                {
                    if (isLastPage)
                    {
                        Rowc = Rowc - 1;
                    }
                }
                double allVlaue = 0;
                double rowValue = 0;
                for (int i = 0; i < Rowc; i++)
                {
                    PdfPRow prow = table.Rows[i] as PdfPRow;
                    if (!string.IsNullOrEmpty(getXJCellValueFun))
                    {
                        // getXJCellValueFun has the form "Namespace.Type.Method". Type.GetType
                        // needs the type to be findable from this assembly's context; otherwise
                        // type is null and GetMethod throws. The method must be public, take
                        // (PdfCommon, PdfPRow, int) and return a boxed double, or the cast fails.
                        // A new instance is created for every row.
                        Type type = Type.GetType(getXJCellValueFun.Substring(0, getXJCellValueFun.LastIndexOf(".")));
                        System.Reflection.MethodInfo m = type.GetMethod(getXJCellValueFun.Substring(getXJCellValueFun.LastIndexOf(".") + 1));
                        if (m != null)//验证类型是否正确
                        {
                            object obj = Activator.CreateInstance(type);
                            List<Object> list = new List<Object>();
                            list.Add(pdfCommon);
                            list.Add(prow);
                            list.Add(index);
                            Object[] args = list.ToArray();
                            rowValue = (double)m.Invoke(obj, args);
                        }
                    }
                    else
                    {
                        string str1 = pdfCommon.GetCellValue(prow, index);
                        // Cells that are empty or not numeric add 0, so text rows such as headers
                        // or labels do not stop the sum.
                        if (!double.TryParse(str1, out rowValue))
                        {
                            rowValue = 0;
                        }
                    }
                    allVlaue += rowValue;
                }

                // Rowc drops below 0 only when afterXJRows or the last-page skip is larger than
                // the rows on the page. In that case nothing is summed and nothing is drawn.
                if (Rowc >= 0)
                {
                    PdfPCell prowCell = pdfCommon.SelectRowCell(table.Rows[Rowc] as PdfPRow, index);
                    Font rowFont = null;
                    if (prowCell != null && prowCell.Phrase != null && prowCell.Phrase.Count > 0)
                        rowFont = ((Chunk)prowCell.Phrase[0]).Font;
                    else
                    {
                        PdfPRow row = table.Rows[Rowc] as PdfPRow;
                        PdfPCell noNullCell = null;
                        foreach (PdfPCell cell in row.GetCells())
                        {
                            if (cell != null && cell.Phrase != null && cell.Phrase.Count > 0)
                            {
                                noNullCell = cell;
                                break;
                            }
                        }
                        if (noNullCell != null)
                        {
                            rowFont = ((Chunk)noNullCell.Phrase[0]).Font;
                        }
                        else
                        {
                            rowFont = pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK);
                        }
                    }
                    // GetCells() is indexed by grid column, and a slot covered by a colspan is
                    // null. If the chosen column lands inside a merged cell, the loop over the
                    // remaining subtotal columns stops.
                    PdfPCell lastRowCell = ((PdfPRow)table.Rows[Rowc]).GetCells()[index];
                    if (lastRowCell == null) { break; }

                    float x = pdfCommon.document.LeftMargin + lastRowCell.Left;
                    // heights holds one more entry than there are rows, with each row's top y
                    // first. heights[Rowc + 1] is therefore the bottom edge of row Rowc on this
                    // page.
                    float y = heights[Rowc + 1];
                    PdfContentByte canvas = canvases[3];
                    ColumnText ct = new ColumnText(canvas);
                    ct.AddText(new Paragraph(WriteCommon.ConvertToJe(allVlaue.ToString("0.00")), rowFont));
                    // The box is built from lastRowCell, the same cell that gives x.
                    ct.SetSimpleColumn(x + 1, y + 1 - lastRowCell.Height, x + lastRowCell.Width - 1, y + lastRowCell.Height - 1, 9, Element.ALIGN_RIGHT);
                    ct.Go();
                }
            }
        }
    }
#endif
}
