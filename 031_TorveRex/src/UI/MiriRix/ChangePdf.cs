/*
 * Copies every page of a source PDF into a new PDF at destFile, keeping each page's size and
 * rotation. It can also carry over link annotations, stamp a page number and draw a full-page JPEG
 * watermark. ChangePDF prepares the watermark image, registers PdfPageEvents, opens the document,
 * then lets AddFilePage import the pages and return the source bookmarks, which become the new
 * document's outlines. PdfPageEvents draws the number and watermark each time a page ends, using
 * the content layer it captured when the document opened.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Color = iTextSharp.text.Color;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace TorveRex.UI.MiriRix
{
    class ChangePdf
    {
        public ChangePdf()
        {
        }

        public static void ChangePDF(string srcFile, string destFile, bool IsNeedShowPageNum,string stJPGFilePath,bool IsNeedLink)
        {
            // ",1" after the .ttc path selects the second face in the font collection. The false
            // flag means the font is not embedded.
            BaseFont bfBaseFont = BaseFont.CreateFont(Environment.GetEnvironmentVariable("windir") + @"\fonts\simsun.ttc,1", BaseFont.IDENTITY_H, false);
            Font FontContent = new Font(bfBaseFont, 12, Font.NORMAL, Color.BLACK);
            Document doc = new Document();
            IList<System.util.INullValueDictionary<string, object>> FileBookmarks = null;
            using (FileStream newFileStream = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                Image WaterImage = null;

                PdfWriter writer = PdfWriter.GetInstance(doc, newFileStream);

                // When no image file exists at stJPGFilePath, WaterImage stays null and no
                // watermark is drawn.
                if (File.Exists(stJPGFilePath))
                {
                    System.Drawing.Image WaterImageOri = new Bitmap(new MemoryStream(File.ReadAllBytes(stJPGFilePath)));
                    // The bitmap's pixel size is compared with the page size in points, and
                    // iText's default Document page is A4, 595 by 842. A smaller image is tiled
                    // across a 1707 by 2270 bitmap. For example, a 300 by 200 image repeats in 6
                    // columns and 12 rows, with the last ones clipped. An image at least as large
                    // as the page in either dimension is used as it is.
                    if ((WaterImageOri.Width < doc.PageSize.Width) && (WaterImageOri.Height < doc.PageSize.Height))
                    {
                        //A4:1707*2270
                        Bitmap Bmap = new System.Drawing.Bitmap(1707, 2270);

                        System.Drawing.Graphics g = Graphics.FromImage(Bmap);
                        //图片的大小  
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, Bmap.Width, Bmap.Height);
                        //使用image来初始化TextureBrush对象  
                        System.Drawing.TextureBrush brush = new System.Drawing.TextureBrush(WaterImageOri, System.Drawing.Drawing2D.WrapMode.Tile);
                        g.FillRectangle(brush, rect);

                        WaterImageOri.Dispose();
                        WaterImageOri = Bmap;
                    }
                    // Re-encoded as JPEG into a memory stream, which is rewound before iText reads
                    // it. It is then placed at the page origin and stretched to 1024 by 1362
                    // points, larger than an A4 page in both directions.
                    MemoryStream WaterStreamTmp = new MemoryStream();
                    WaterImageOri.Save(WaterStreamTmp, ImageFormat.Jpeg);
                    WaterStreamTmp.Position = 0;
                    WaterImage = Image.GetInstance(WaterStreamTmp);

                    WaterImage.SetAbsolutePosition(0, 0);

                    WaterImage.ScaleAbsolute(1024, 1362);
                }

                // This must be set before doc.Open. OnOpenDocument fills _content from
                // writer.DirectContent, and OnEndPage writes the page number through _content.
                writer.PageEvent = new PdfPageEvents(bfBaseFont, WaterImage, IsNeedShowPageNum);

                doc.Open();

                // If srcFile does not exist, AddFilePage returns null and no page is imported.
                // Otherwise the source bookmarks are reused as they are, and pages are copied one
                // to one in the same order, so their page targets still line up.
                FileBookmarks = AddFilePage(doc, writer, srcFile, IsNeedLink);

                writer.Outlines=FileBookmarks;
                
                doc.Close();
            }
        }
        /// <summary>
        /// Receives iText's page callbacks. Only OnOpenDocument and OnEndPage do work; the other
        /// handlers are empty.
        /// </summary>
        internal class PdfPageEvents : IPdfPageEvent
        {
            private BaseFont _baseFont;
            private PdfContentByte _content;
            private PdfTemplate _tpl;
            private iTextSharp.text.Image _WaterImage;
            private bool _IsNeedShowPageNum;

            public PdfPageEvents(BaseFont bfBaseFont,iTextSharp.text.Image WaterImage,  bool IsNeedShowPageNum)
            {
                _baseFont = bfBaseFont;
                _WaterImage = WaterImage;
                _IsNeedShowPageNum = IsNeedShowPageNum;
            }

            public void OnOpenDocument(PdfWriter writer, Document document)
            {
                _content = writer.DirectContent;
                _tpl = writer.DirectContent.CreateTemplate(100, 100);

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

            float GetCenterTextPosition(string text, PdfWriter writer)
            {
                float textBaseWidth = _baseFont.GetWidthPoint(text, 8);
                float x = writer.PageSize.Width / 2 - textBaseWidth / 2;
                if (x < 0) return 0f;

                return x;
            }

            public void OnEndPage(PdfWriter writer, Document document)
            {

                if (_IsNeedShowPageNum)
                {
                    // The number is right-aligned to document.Right, leaving one extra digit width
                    // of margin, on a fixed baseline 16 points from the bottom. Example: if a
                    // digit measures 6 points at size 12, page "12" is 12 points wide and starts
                    // 18 points left of document.Right.
                    string pageText = writer.PageNumber.ToString();
                    float width = _baseFont.GetWidthPoint(pageText, 12);
                    float y = document.Bottom - 20;
                    float widthsingle = _baseFont.GetWidthPoint("0", 12);

                    _content.BeginText();
                    _content.SetFontAndSize(_baseFont, 12);
                    _content.SetTextMatrix(document.Right - width - widthsingle, 16);
                    _content.ShowText(pageText);
                    _content.EndText();
                    _content.AddTemplate(_tpl, document.Right - widthsingle, y);
                }

                // Drawn on DirectContentUnder, the layer beneath page content, so the imported
                // page is painted over the watermark. The same Image instance is added to every
                // page.
                if (_WaterImage != null)
                {
                    PdfContentByte cb = writer.DirectContentUnder;
                    cb.SaveState();
                    cb.AddImage(_WaterImage);
                    cb.RestoreState();
                }
            }
        }

        private static IList<System.util.INullValueDictionary<string, object>> AddFilePage(Document document, PdfWriter writer, string path, bool IsNeedLink)
        {
            // Pages are numbered from 1 to NumberOfPages, and the bookmarks are read from the same
            // reader before the pages are copied.
            if (!File.Exists(path)) return null;
            PdfReader readernew = new PdfReader(path);
            IList<System.util.INullValueDictionary<string, object>> listbookmark = SimpleBookmark.GetBookmark(readernew);
            for (int i = 1; i <= readernew.NumberOfPages; i++)
            {
                // The size is set before NewPage so that the new page takes the source page's size
                // with its rotation applied.
                document.SetPageSize(readernew.GetPageSizeWithRotation(i));
                document.NewPage();

                PdfImportedPage importPage = writer.GetImportedPage(readernew, i);


                List<PdfAnnotation.PdfImportedLink> annotations = null;
                if (IsNeedLink)
                {
                    annotations = readernew.GetLinks(i);
                }
                // Each case passes a matrix (a, b, c, d, e, f), mapping (x, y) to (a·x + c·y + e,
                // b·x + d·y + f), that turns the imported page upright inside the new page. For 90
                // degrees, (0, -1, 1, 0, 0, h) maps (x, y) to (y, h − x), where h is the rotated
                // page height. Any other rotation value adds no content to the page.
                switch (readernew.GetPageRotation(i))
                {
                    case 0:
                        writer.DirectContent.AddTemplate(importPage, 1, 0, 0, 1, 0, 0);

                        break;
                    case 90:
                        writer.DirectContent.AddTemplate(importPage, 0, -1f, 1f, 0, 0, readernew.GetPageSizeWithRotation(i).Height);

                        break;
                    case 180:
                        writer.DirectContent.AddTemplate(importPage, -1f, 0, 0, -1f, readernew.GetPageSizeWithRotation(i).Width, readernew.GetPageSizeWithRotation(i).Height);

                        break;
                    case 270:
                        writer.DirectContent.AddTemplate(importPage, 0, 1f, -1f, 0, readernew.GetPageSizeWithRotation(i).Width, 0);

                        break;
                }
                // annotations is only fetched when IsNeedLink is true, so it has a value exactly
                // when this loop runs. TransformRect with the identity matrix keeps each link
                // rectangle's coordinates, and each annotation is added while the page just
                // created is current.
                if (IsNeedLink)
                {
                    for (int j = 0; j < annotations.Count; j++)
                    {
                        //用该对象创建一个目标对象
                        PdfAnnotation.PdfImportedLink link = (PdfAnnotation.PdfImportedLink)annotations[j];
                        link.TransformRect(1, 0, 0, 1, 0, 0);
                        writer.AddAnnotation(link.CreateAnnotation(writer));
                    }
                }

            }
            return listbookmark;
        }



    }
}
