/*
 * Turns one or more image files into an A4 PDF, with each image starting a new page. The array
 * overload opens an iTextSharp document on a file stream. For each path it then loads the image
 * with System.Drawing, shrinks it if it exceeds the area inside the 50-point margins, re-encodes
 * it as JPEG in memory and adds it. The string overload only wraps its path in a one-element
 * array. Load or resize failures escape as exceptions naming the path.
 */
using System.IO;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Drawing.Imaging;

using System.Drawing.Drawing2D;

namespace Alvorio.ZtbMis.Bizlogic
{
    public class FileConverter
    {

        /// <summary>
        /// 将文件转换为PDF
        /// 传入的文件必须是jpg等图片格式，bpm会存在内存溢出 文件流无法正常关闭就无法被删除
        /// </summary>

        /// <param name="srcPath"></param>

        /// <param name="OutPDFPath"></param>
        public void ConvertImage2PDF(String[] srcPath, string OutPDFPath)
        {
            //文件转PDF
            Document document = new Document(PageSize.A4, 50, 50, 50, 50);
            // Create mode truncates an existing file at OutPDFPath. If a source image fails to
            // load, this stream is still closed before the exception escapes.
            FileStream fs = new FileStream(OutPDFPath, FileMode.Create, FileAccess.Write);
            try
            {
            PdfWriter writer = PdfWriter.GetInstance(document, fs);
            document.Open();



            iTextSharp.text.Image image;

            // The usable area is A4 minus the 50-point margin on each side, truncated to int, so
            // 595 by 842 points gives 495 by 742.
            int maxWidth = ((int)PageSize.A4.Width) - 100;
            int maxHeight = ((int)PageSize.A4.Height) - 100;
            for (int i = 0; i < srcPath.Length; i++)
            {
                System.Drawing.Bitmap bmp = null;
                try
                {
                    bmp = new System.Drawing.Bitmap(srcPath[i]);

                }
                catch (Exception e)
                {
                    throw new Exception("加载文件失败" + srcPath[i] + ":" + e.Message);

                }
                int px = 0, py = 0; int newWidth = bmp.Width, newHeight = bmp.Height;
                System.Drawing.Rectangle rc2 = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
                // tb1 and tb2 are the height and width limits divided by the image size. Scaling
                // happens only when either is below 1, and the smaller ratio is applied to both
                // sides, so both fit and the aspect ratio holds. Example: a 990x742 image gives
                // tb1 1.0 and tb2 0.5, so it becomes 495x371. A 400x300 image keeps its size.
                float tb1 = (float)maxHeight / (float)rc2.Height, tb2 = (float)maxWidth / (float)bmp.Width;
                if (tb1 < 1 || tb2 < 1)
                {
                    if (tb2 > tb1)
                    {

                        int tmpHeight = (int)(newHeight * tb1); int tmpWidth = (int)(newWidth * tb1);
                        rc2 = new System.Drawing.Rectangle(px, py, tmpWidth, tmpHeight);



                    }
                    else
                    {

                        int tmpHeight = (int)(newHeight * tb2); int tmpWidth = (int)(newWidth * tb2);

                        rc2 = new System.Drawing.Rectangle(px, py, tmpWidth, tmpHeight);
                    }
                }



                //格式设置
                Bitmap bigmap = null;

                try
                {
                    // A very thin image can truncate to a width or height of 0, which makes this
                    // constructor throw. The catch below reports that failure with the computed
                    // size.
                    bigmap = new Bitmap(rc2.Width, rc2.Height);
                    Graphics g = Graphics.FromImage(bigmap);
                    g.InterpolationMode = InterpolationMode.Low;

                    g.DrawImage(bmp, rc2, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                    g.Dispose();
                }
                catch (Exception e) {
                    throw new Exception("加载文件失败" + srcPath[i]+"，宽:"+rc2.Width.ToString()+"，长："+rc2.Height.ToString()+"异常:"+e.Message);
                }
                finally
                {
                    bmp.Dispose();
                }

                // Every page image reaches iTextSharp as JPEG bytes built from the resized bitmap,
                // whatever the source format.
                MemoryStream jpg = new MemoryStream();
                bigmap.Save(jpg, ImageFormat.Jpeg);
                image = iTextSharp.text.Image.GetInstance(jpg.ToArray());//生成jpg
                bigmap.Dispose();
                document.NewPage();
                document.Add(image);
            }

            // The document is closed before the writer so the PDF content is completed first.
            if (document != null)
            {
                if (document.IsOpen())
                    document.Close();
            }
            if (writer != null)
                writer.Close();
            }
            finally
            {
                fs.Close();
            }
        }



        /// <summary>
        /// 将文件转换为PDF
        /// 传入的文件必须是jpg等图片格式，bpm会存在内存溢出 文件流无法正常关闭就无法被删除
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="OutPDFPath"></param>
        public void ConvertImage2PDF(string srcPath, string OutPDFPath)
        {
            // A single path yields a one-page PDF through the array overload.
            this.ConvertImage2PDF(new String[] { srcPath }, OutPDFPath);
        }





    }
}
