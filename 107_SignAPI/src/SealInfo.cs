/*
 * Turns seal images into sizes and pieces for placement on PDF pages. An image's pixel size is
 * converted to PDF points. An image can also be cut into two unequal parts or several equal
 * slices, each returned as a Base64 PNG string in top-to-bottom or left-to-right order. Page
 * height, width and count are read from a PdfReader, and a null reader or bad index sets
 * GlobalError and yields 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using iTextSharp.text.pdf;

namespace SignAPI
{
    class SealInfo
    {
        /// <summary>
        /// 获取印章尺寸
        /// </summary>
        /// <param name="sealPicture">印章图片的byte</param>
        public static void GetSealSize(byte[] sealPicture, ref double sealHeight, ref double sealWidth)
        {
            // A null image leaves both outputs unchanged and sets no error; a decode failure also
            // leaves them unchanged but sets GET_SEALIMAGE_ERROR.
            if (null == sealPicture)
                return;
            string width = null;
            string height = null;
            System.IO.MemoryStream ms = null;
            ms = new System.IO.MemoryStream(sealPicture);
            ms.Position = 0;
            try
            {
                Image im = Image.FromStream(ms);
                // Sizes pass through strings formatted in the current culture and are parsed back
                // with the same culture below.
                width = (im.Width / 40.0).ToString();
                height = (im.Height / 40.0).ToString();
                ms.Close();
            }
            catch (Exception)
            {
                GlobalError.SetError(ErrorInfo.GET_SEALIMAGE_ERROR);
                return;
            }
            // Pixels / 40 × 10 gives millimetres, and 0.0393701 × 72 converts millimetres to
            // points: a 400-pixel side gives 10 × 10 = 100 mm, about 283.5 points.
            sealHeight = double.Parse(height) * 10.0 * 0.0393701 * 72.0;
            sealWidth = double.Parse(width) * 10.0 * 0.0393701 * 72.0;
        }

        /// <summary>
        /// 印章长宽不一致分割
        /// </summary>
        /// <param name="img">印章图片的byte</param>
        /// <param name="deviation">上为去宽度</param>
        public static List<string> AsymmetrySplit(byte[] img, int deviation, bool IsLandscape)
        {
            // deviation is the size in pixels of the first piece: along the height when
            // IsLandscape is false, along the width when true; the result lists the first piece,
            // then the rest.
            List<string> Result = new List<string>();
            MemoryStream ms = new MemoryStream(img);
            Image img1 = Image.FromStream(ms);

            //原始宽高
            int oldWidth = img1.Width;
            int oldHeigth = img1.Height;

            // Example: a 300 × 200 image with deviation 80 gives a 300 × 80 top piece and a 300 ×
            // 120 bottom piece. A deviation not smaller than the split side returns null without
            // setting an error. A zero or negative deviation makes the Bitmap constructor throw.
            if (!IsLandscape)
            {
                if (oldHeigth <= deviation)
                    return null;
                Image image1 = new Bitmap(oldWidth, deviation);
                Graphics graphics1 = Graphics.FromImage(image1);
                graphics1.InterpolationMode = InterpolationMode.High;
                graphics1.SmoothingMode = SmoothingMode.HighQuality;
                graphics1.Clear(Color.Transparent);
                // Source and target rectangles have the same size, so pixels are copied unscaled.
                graphics1.DrawImage(img1, new Rectangle(0, 0, oldWidth, deviation), new Rectangle(0, 0, oldWidth, deviation), GraphicsUnit.Pixel);
                MemoryStream ms1 = new MemoryStream();
                image1.Save(ms1, ImageFormat.Png);
                Result.Add(Convert.ToBase64String(ms1.ToArray()));
                ms1.Dispose();
                graphics1.Dispose();


                Image image2 = new Bitmap(oldWidth, oldHeigth - deviation);
                Graphics graphics2 = Graphics.FromImage(image2);
                graphics2.InterpolationMode = InterpolationMode.High;
                graphics2.SmoothingMode = SmoothingMode.HighQuality;
                graphics2.Clear(Color.Transparent);
                graphics2.DrawImage(img1, new Rectangle(0, 0, oldWidth, oldHeigth - deviation), new Rectangle(0, deviation, oldWidth, oldHeigth-deviation), GraphicsUnit.Pixel);
                MemoryStream ms2 = new MemoryStream();
                image2.Save(ms2, ImageFormat.Png);
                Result.Add(Convert.ToBase64String(ms2.ToArray()));
                ms2.Dispose();
                graphics2.Dispose();
            }
            else
            {
                // This is the same cut along the width: with a 300-pixel width and deviation 80,
                // the pieces are 80 and 220 pixels wide.
                if (oldWidth <= deviation)
                    return null;
                Image image1 = new Bitmap(deviation, oldHeigth);
                Graphics graphics1 = Graphics.FromImage(image1);
                graphics1.InterpolationMode = InterpolationMode.High;
                graphics1.SmoothingMode = SmoothingMode.HighQuality;
                graphics1.Clear(Color.Transparent);
                graphics1.DrawImage(img1, new Rectangle(0, 0, deviation, oldHeigth), new Rectangle(0, 0, deviation, oldHeigth), GraphicsUnit.Pixel);
                MemoryStream ms1 = new MemoryStream();
                image1.Save(ms1, ImageFormat.Png);
                Result.Add(Convert.ToBase64String(ms1.ToArray()));
                ms1.Dispose();
                graphics1.Dispose();

                Image image2 = new Bitmap(oldWidth-deviation, oldHeigth);
                Graphics graphics2 = Graphics.FromImage(image2);
                graphics2.InterpolationMode = InterpolationMode.High;
                graphics2.SmoothingMode = SmoothingMode.HighQuality;
                graphics2.Clear(Color.Transparent);
                graphics2.DrawImage(img1, new Rectangle(0, 0, oldWidth-deviation, oldHeigth), new Rectangle(deviation, 0, oldWidth-deviation, oldHeigth), GraphicsUnit.Pixel);
                MemoryStream ms2 = new MemoryStream();
                image2.Save(ms2, ImageFormat.Png);
                Result.Add(Convert.ToBase64String(ms2.ToArray()));
                ms2.Dispose();
                graphics2.Dispose();
            }
            img1.Dispose();
            return Result;
        }

        public static List<string> ProportionalSplit(byte[] buffer, int count, bool IsLandscape)
        {
            List<string> Result = new List<string>();
            MemoryStream ms = new MemoryStream(buffer);
            System.Drawing.Image img1 = System.Drawing.Image.FromStream(ms);

            // 计算每份图片的宽度，高度
            int fenWidth = 0;
            int fenHeight = 0;
            if (IsLandscape)
            {
                fenWidth = img1.Width / count;
                fenHeight = img1.Height;
            }
            else
            {
                fenWidth = img1.Width;
                fenHeight = img1.Height / count;
            }

            // One bitmap and Graphics are reused for every slice. Clearing to transparent before
            // each draw keeps the previous slice from showing through, and each PNG is encoded
            // before the next draw.
            System.Drawing.Image fenImg1 = new System.Drawing.Bitmap(fenWidth, fenHeight);
            System.Drawing.Graphics graphics1 = System.Drawing.Graphics.FromImage(fenImg1);
            graphics1.InterpolationMode = InterpolationMode.High;
            graphics1.SmoothingMode = SmoothingMode.HighQuality;
            int srcWidth = 0;
            int srcHeight = 0;
            int startX = 0;
            int startY = 0;
            for (int i = 0; i < count; i++)
            {
                srcWidth = 0;
                srcHeight = 0;
                graphics1.Clear(Color.Transparent);
                if (!IsLandscape)
                {
                    srcWidth = img1.Width;
                    srcHeight = img1.Height / count;
                    graphics1.DrawImage(img1, new Rectangle(0, 0, fenWidth, fenHeight), new Rectangle(startX, startY, srcWidth, srcHeight), GraphicsUnit.Pixel);
                    // startY advances by one slice height so slices come out top to bottom while
                    // startX stays 0.
                    startY += srcHeight;
                }
                else
                {
                    srcWidth = img1.Width / count;
                    srcHeight = img1.Height;
                    graphics1.DrawImage(img1, new Rectangle(0, 0, fenWidth, fenHeight), new Rectangle(startX, startY, srcWidth, srcHeight), GraphicsUnit.Pixel);
                    // Landscape slices advance left to right along startX, with startY fixed at 0.
                    startX += srcWidth;
                }
                System.IO.MemoryStream ms1 = new System.IO.MemoryStream();
                fenImg1.Save(ms1, System.Drawing.Imaging.ImageFormat.Png);
                Result.Add(Convert.ToBase64String(ms1.ToArray()));
            }
            img1.Dispose();
            fenImg1.Dispose();
            graphics1.Dispose();
            return Result;
        }

        /// <summary>
        /// 获取PDF文件的高度
        /// </summary>
        public static Double GetPageHeight(PdfReader reader, int pageIndex)
        {
            // A result of 0 means failure, so callers check GlobalError. pageIndex is a PdfReader
            // page number, so NumberOfPages is the largest accepted value.
            if (null == reader)
            {
                GlobalError.SetError(ErrorInfo.HAS_NOT_OPEN);
                return 0;
            }
            if (pageIndex > reader.NumberOfPages || pageIndex < 0)
            {
                GlobalError.SetError(ErrorInfo.INDEX_OUT_OF_BOUNDS);
                return 0;
            }
            // GetPageSize gives the page box in points without applying page rotation.
            double pdfHeight = reader.GetPageSize(pageIndex).Height;
            return pdfHeight;
        }

        /// <summary>
        /// 获取PDF文件的宽度
        /// </summary>
        public static Double GetPageWidth(PdfReader reader, int pageIndex)
        {
            if (null == reader)
            {
                GlobalError.SetError(ErrorInfo.HAS_NOT_OPEN);
                return 0;
            }
            // The bound comes through GetPageCount, which gives the same limit as NumberOfPages
            // here because the reader is already known to be non-null.
            if (pageIndex > GetPageCount(reader) || pageIndex < 0)
            {
                GlobalError.SetError(ErrorInfo.INDEX_OUT_OF_BOUNDS);
                return 0;
            }
            double pdfWidth = reader.GetPageSize(pageIndex).Width;
            return pdfWidth;
        }

        /// <summary>
        /// 获取PDF文件的页数
        /// </summary>
        public static int GetPageCount(PdfReader reader)
        {
            // A null reader returns 0 with HAS_NOT_OPEN, so telling an empty count from a missing
            // document needs GlobalError.
            if (null == reader)
            {
                GlobalError.SetError(ErrorInfo.HAS_NOT_OPEN);
                return 0;
            }
            int pageCount = reader.NumberOfPages;
            return pageCount;
        }
    }
}
