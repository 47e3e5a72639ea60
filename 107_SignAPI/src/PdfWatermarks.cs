/*
 * Puts picture or text watermarks underneath page content, and takes them out again, for the PDF
 * held in a PdfReader. Every public method reads pageIndex the same way. A value above the page
 * count is rejected with OUT_OF_PAGE, a negative value applies the change to every page, and any
 * other value to that page only. The adding methods prepare the image or font first, then open one
 * stamper, draw into each chosen page's under-content and close it. RemoveWaterMark instead
 * empties content streams on the reader's page objects before any stamper exists. Placement is
 * always computed from page 1's size and reused on every page.
 */
using System;
using System.Text;
using iTextSharp.text.pdf;
using System.IO;
using iTextSharp.text;

namespace SignAPI
{
    /// <summary>
    /// Stamps or removes watermarks drawn in a layer named "zenlefen_waterMarkLayer"; each edit is
    /// written through a new PdfStamper into Global.GlobalStream.
    /// </summary>
    class PdfWatermarks
    {
        public PdfReader Reader { set { reader = value; } }
        private PdfReader reader = null;
        public PdfWatermarks(PdfReader reader) { this.reader = reader; }
        /// <summary>
        /// Decodes b64PicData from Base64 into an image, sets alpha as its GrayFill and rotate as
        /// its rotation in degrees, positions it and draws it on the chosen pages. A
        /// FormatException from malformed Base64 is not caught here and reaches the caller.
        /// </summary>
        public bool AddPicWaterMark(int pageIndex, string b64PicData, float left, float top, uint alpha, float rotate)
        {
            if (string.IsNullOrEmpty(b64PicData))
            {
                GlobalError.SetError(ErrorInfo.WATERMARDPIC_ERROR);
                return false;
            }
            int pageCount = reader.NumberOfPages;
            if (pageIndex > pageCount)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(b64PicData));
            if (null == gif)
            {
                GlobalError.SetError(ErrorInfo.WATERMARDPIC_ERROR);
                return false;
            }
            gif.GrayFill = alpha;
            gif.RotationDegrees = rotate;

            // Only page 1's size is read, so every page gets the placement worked out for page 1
            // even if page sizes differ.
            Rectangle pageRect = reader.GetPageSize(1);
            float pageWidth = pageRect.Width;//页面宽 
            float pageHeight = pageRect.Height;//页面高
            
            // A negative left is measured from the horizontal centre. With a page 595 wide, an
            // image 100 wide and left = -20, left becomes 297.5 - 100 - 20 = 177.5. A zero or
            // positive left is used as given.
            if (left < 0)
                left = (pageWidth / 2) - gif.Width + left;

           // The vertical position starts at the page centre and moves down by the image height
           // and then by top. On a page 842 high with an image 50 high and top = 10, the lower
           // edge of the image lands at 421 - 50 - 10 = 361.
           gif.SetAbsolutePosition(left, pageHeight / 2 - gif.Height - top);

           using (Global.GlobalStream = new BufferStream())
           using (PdfStamper stamper = new PdfStamper(reader, Global.GlobalStream))
           {
               // One layer object is created per stamper and reused on every page drawn in this
               // call.
               PdfLayer layer = new PdfLayer("zenlefen_waterMarkLayer", stamper.Writer);
               PdfContentByte underContent;
               //页面底层
               if (pageIndex < 0)
               {
                   for (int i = 1; i <= pageCount; i++)
                   {
                       // Under-content is drawn beneath the existing page content. The
                       // BeginLayer/EndLayer pair marks the drawing as optional content with an
                       // /OC tag, which is what RemoveWaterMark searches for.
                       underContent = stamper.GetUnderContent(i);
                       underContent.BeginLayer(layer);
                       underContent.AddImage(gif);
                       underContent.EndLayer();
                   }
               }
               else
               {
                   underContent = stamper.GetUnderContent(pageIndex);
                   underContent.BeginLayer(layer);
                   underContent.AddImage(gif);
                   underContent.EndLayer();
               }
               stamper.Close();
               stamper.Dispose();
               return true;
           }
        }

        /// <summary>
        /// Same placement and drawing as AddPicWaterMark, but the image bytes come from imgPath. An
        /// empty path sets WATERMARDPIC_ERROR, a missing file sets FILE_NOT_FOUND, and a null
        /// result from Util.GetBytes sets OPEN_PICFAILD.
        /// </summary>
        public bool AddPicWaterMark_ImgPath(int pageIndex,string imgPath, float left, float top, uint alpha, float rotate)
        {
            if (string.IsNullOrEmpty(imgPath))
            {
                GlobalError.SetError(ErrorInfo.WATERMARDPIC_ERROR);
                return false;
            }
            if (!File.Exists(imgPath))
            {
                GlobalError.SetError(ErrorInfo.FILE_NOT_FOUND);
                return false;
            }
            int pageCount = reader.NumberOfPages;
            if (pageIndex > pageCount)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            Byte[] imgData = Util.GetBytes(imgPath);
            if (null == imgData)
            {
                GlobalError.SetError(ErrorInfo.OPEN_PICFAILD);
                return false;
            }
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(imgData);
            if (null == gif)
            {
                GlobalError.SetError(ErrorInfo.WATERMARDPIC_ERROR);
                return false;
            }
            gif.GrayFill = alpha;
            gif.RotationDegrees = rotate;

            Rectangle pageRect = reader.GetPageSize(1);
            float pageWidth = pageRect.Width;//页面宽 
            float pageHeight = pageRect.Height;//页面高

            if (left < 0)
                left = (pageWidth / 2) - gif.Width + left;

            gif.SetAbsolutePosition(left, pageHeight / 2 - gif.Height - top);

            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper stamper = new PdfStamper(reader, Global.GlobalStream))
            {
                PdfLayer layer = new PdfLayer("zenlefen_waterMarkLayer", stamper.Writer);
                PdfContentByte underContent;
                //页面底层
                if (pageIndex < 0)
                {
                    for (int i = 1; i <= pageCount; i++)
                    {
                        underContent = stamper.GetUnderContent(i);
                        underContent.BeginLayer(layer);
                        underContent.AddImage(gif);
                        underContent.EndLayer();
                    }
                }
                else
                {
                    underContent = stamper.GetUnderContent(pageIndex);
                    underContent.BeginLayer(layer);
                    underContent.AddImage(gif);
                    underContent.EndLayer();
                }
                stamper.Close();
                stamper.Dispose();
                return true;
            }
        }
        /// <summary>
        /// Draws waterMarkText once per chosen page in light gray, 100-point type, centred on a
        /// point 50 units left of and below the centre of page 1. On a 595 × 842 page that point is
        /// (247.5, 371), and the text is rotated by rotate degrees. The font is loaded from a fixed
        /// Windows path and embedded with Identity-H encoding; if that file is missing, CreateFont
        /// throws before any stamper is opened.
        /// </summary>
        public bool AddTextWaterMark(int pageIndex, string waterMarkText, uint alpha, float rotate)
        {
            if (string.IsNullOrEmpty(waterMarkText))
            {
                GlobalError.SetError(ErrorInfo.WATERMARDPIC_ERROR);
                return false;
            }
            int pageCount = reader.NumberOfPages;
            if (pageIndex > pageCount)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            //获取页面尺寸
            Rectangle pageRect = reader.GetPageSize(1);
            float pageWidth = pageRect.Width;
            float pageHeight = pageRect.Height;
            //指定字体
            BaseFont baseFont = BaseFont.CreateFont("C:\\WINDOWS\\Fonts\\SIMFANG.TTF", BaseFont.IDENTITY_H, true);
            PdfGState gs = new PdfGState();
            // alpha is a percentage: 30 gives a fill opacity of 0.3. A value above 100 gives an
            // opacity above 1, which is passed on as is.
            gs.FillOpacity = alpha / 100.0F;
            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper stamper = new PdfStamper(reader, Global.GlobalStream))
            {
               PdfLayer layer = new PdfLayer("zenlefen_waterMarkLayer", stamper.Writer);
                PdfContentByte underContent;
                //页面底层
                if (pageIndex < 0)
                {
                    for (int i = 1; i <= pageCount; i++)
                    {
                        underContent = stamper.GetUnderContent(i);
                        underContent.BeginLayer(layer);
                        underContent.SetGState(gs);
                        underContent.BeginText();
                        underContent.SetColorFill(BaseColor.LightGray);
                        underContent.SetFontAndSize(baseFont, 100);
                        underContent.SetTextMatrix(0, 0);
                        underContent.ShowTextAligned(Element.ALIGN_CENTER, waterMarkText,
                           pageWidth / 2 - 50, pageHeight / 2 - 50, rotate);
                        underContent.EndText();
                        underContent.EndLayer();
                    }
                }
                else
                {
                    underContent = stamper.GetUnderContent(pageIndex);
                    underContent.BeginLayer(layer);
                    underContent.SetGState(gs);
                    underContent.BeginText();
                    underContent.SetColorFill(BaseColor.LightGray);
                    underContent.SetFontAndSize(baseFont, 100);
                    underContent.SetTextMatrix(0, 0);
                    underContent.ShowTextAligned(Element.ALIGN_CENTER, waterMarkText,
                       pageWidth / 2 - 50, pageHeight / 2 - 50, rotate);
                    underContent.EndText();
                    underContent.EndLayer();
                }
                stamper.Close();
                stamper.Dispose();
                return true;
            }
        }

        /// <summary>
        /// 移除水印
        /// </summary>
        public bool RemoveWaterMark(int pageIndex)
        {
            // Checks each content stream listed in a page's Contents array and empties any stream
            // whose bytes, decoded with the system default code page, contain "/OC". Streams with
            // other optional content are emptied as well. Pages whose Contents is a single stream
            // rather than an array are left unchanged.
            int pageCount = reader.NumberOfPages;
            if (pageIndex > pageCount)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }

            using (Global.GlobalStream = new BufferStream())
            {
                if (pageIndex < 0)
                {
                    for (int i = 1; i <= pageCount; i++)
                    {
                        PdfDictionary pdfDict = reader.GetPageN(i);    //获取PDF文档对象的某一页  
                        PdfArray pdfArr = pdfDict.GetAsArray(PdfName.Contents);
                        if (null == pdfArr) continue;
                        for (int j = 0; j < pdfArr.Size; j++)
                        {
                            PrStream prStream = (PrStream)pdfArr.GetAsStream(j);
                            string content = Encoding.Default.GetString(PdfReader.GetStreamBytes(prStream));
                            if (content.IndexOf("/OC") < 0) continue;
                            // Length is set to 0 together with the empty data so the stream
                            // dictionary matches its new contents.
                            prStream.Put(PdfName.LENGTH, new PdfNumber(0));
                            prStream.SetData(new byte[0]);
                            continue;
                        }
                    }
                }
                else
                {
                    PdfDictionary pdfDict = reader.GetPageN(pageIndex);    //获取PDF文档对象的某一页  
                    PdfArray pdfArr = pdfDict.GetAsArray(PdfName.Contents);
                    if (null != pdfArr)
                    {
                        for (int j = 0; j < pdfArr.Size; j++)
                        {
                            PrStream prStream = (PrStream)pdfArr.GetAsStream(j);
                            string content = Encoding.Default.GetString(PdfReader.GetStreamBytes(prStream));
                            if (content.IndexOf("/OC") < 0) continue;
                            prStream.Put(PdfName.LENGTH, new PdfNumber(0));
                            prStream.SetData(new byte[0]);
                            continue;
                        }
                    }
                }
                // The stamper is opened only after the page objects have been changed; closing it
                // writes those modified objects into Global.GlobalStream.
                using (PdfStamper stamper = new PdfStamper(reader, Global.GlobalStream))
                {
                    stamper.Close();
                    stamper.Dispose();
                    return true;
                }
            }
        }

        /// <summary>
        /// Sets encryption with a null user password and an owner password built from password in
        /// the system default code page. The false argument selects the library's 40-bit key
        /// length. This must run before the stamper is closed to have any effect.
        /// </summary>
        private void StamperEncry(PdfStamper stamper, string password)
        {
            byte[] pss = System.Text.Encoding.Default.GetBytes(password);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_ASSEMBLY, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_COPY, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_DEGRADED_PRINTING, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_FILL_IN, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_MODIFY_ANNOTATIONS, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_MODIFY_CONTENTS, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_PRINTING, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_SCREENREADERS, false);
            stamper.SetEncryption(null, pss, PdfWriter.ALLOW_MODIFY_CONTENTS, false);
        }
    }
}
