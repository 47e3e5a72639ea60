// Written from its caller (DB_Frame_Attach's watermarking).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public static class ImageConverter
    {
        /// <summary>
        /// Scales the image file in place to the given width (height 0 keeps the proportions; width 0
        /// keeps the size), then draws the watermark image in its centre and the text (when given) in
        /// its top-left corner.
        /// </summary>
        public static void MakeThumbnail_And_AddWaterMark(string imagePath, int width, int height, string waterMarkPath, string waterMarkText)
        {
            Bitmap result;
            ImageFormat format;
            using (Image source = Image.FromStream(new MemoryStream(File.ReadAllBytes(imagePath))))
            {
                format = source.RawFormat;
                int w = width > 0 ? width : source.Width;
                int h = height > 0 ? height : (width > 0 ? source.Height * width / source.Width : source.Height);
                result = new Bitmap(w, h);
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, 0, 0, w, h);
                    if (!string.IsNullOrEmpty(waterMarkPath) && File.Exists(waterMarkPath))
                    {
                        using (Image mark = Image.FromFile(waterMarkPath))
                            g.DrawImage(mark, (w - mark.Width) / 2, (h - mark.Height) / 2, mark.Width, mark.Height);
                    }
                    if (!string.IsNullOrEmpty(waterMarkText))
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif, 12))
                            g.DrawString(waterMarkText, font, Brushes.Gray, 5, 5);
                    }
                }
            }
            using (result)
                result.Save(imagePath, format.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : format);
        }
    }
}
