// PicConvert, the picture tool of 081's PicsConvertForm: pictures brought
// to the configured size (BasicDB PicWidth x PicHeight), one by one or made into one PDF, a page a
// picture. No part declares it; written from that caller: a picture is scaled to fit the size, its
// proportions kept, and saved in the format its new name says (JPEG unless .bmp/.png).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Alvorio.QB.ZLGLPicConvert
{
    public class PicConvert
    {
        /// <summary>Saves the picture, scaled to fit width x height (a size of 0 leaves that side free), under the new name.</summary>
        public void CompressImage(string fileFrom, string fileTo, int width, int height)
        {
            using (Image source = Image.FromFile(fileFrom))
            {
                double scale = 1.0;
                if (width > 0) scale = Math.Min(scale, (double)width / source.Width);
                if (height > 0) scale = Math.Min(scale, (double)height / source.Height);
                int w = Math.Max(1, (int)Math.Round(source.Width * scale));
                int h = Math.Max(1, (int)Math.Round(source.Height * scale));
                using (Bitmap target = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, 0, 0, w, h);
                    }
                    // Through a stream: GDI+ takes a file name as it is, where the program's own paths are Windows ones.
                    using (FileStream stream = new FileStream(fileTo, FileMode.Create))
                    {
                        target.Save(stream, FormatOf(fileTo));
                    }
                }
            }
        }

        /// <summary>The pictures, each scaled into picDir, as the pages of one PDF (pdfFile), a page the size of its picture.</summary>
        public void ConvertToPDF(string[] pics, string picDir, int width, int height, string pdfFile)
        {
            iTextSharp.text.Document document = null;
            using (FileStream stream = new FileStream(pdfFile, FileMode.Create))
            {
                for (int i = 0; i < pics.Length; i++)
                {
                    string scaled = Path.Combine(picDir, i + "_" + Path.GetFileNameWithoutExtension(pics[i]) + ".jpg");
                    CompressImage(pics[i], scaled, width, height);
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(scaled);
                    iTextSharp.text.Rectangle page = new iTextSharp.text.Rectangle(image.Width, image.Height);
                    if (document == null)
                    {
                        document = new iTextSharp.text.Document(page, 0, 0, 0, 0);
                        iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                        document.Open();
                    }
                    else
                    {
                        document.SetPageSize(page);
                        document.NewPage();
                    }
                    image.SetAbsolutePosition(0, 0);
                    document.Add(image);
                }
                if (document != null)
                {
                    document.Close();
                }
            }
        }

        static ImageFormat FormatOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".png":
                    return ImageFormat.Png;
                default:
                    return ImageFormat.Jpeg;
            }
        }
    }
}
