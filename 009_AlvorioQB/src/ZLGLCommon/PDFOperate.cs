/*
 * Renders pages of a PDF into separate image files, with PDFFile rasterizing each page at a
 * resolution set by the Definition enum. Both public methods take each page through the same
 * steps: render it, halve its size when its shorter side exceeds 1080 pixels, trim a fixed strip
 * from the top while stretching the rest to fill the frame, and save it as name plus page number.
 * ConvertPDF2Image takes a page range and lets errors propagate. ConvertAllPDF2Images takes every
 * page, logs per-page failures and reports progress through a ProcessHelper.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using O2S.Components.PDFRender4NET;
using System.Drawing.Imaging;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    ///处理PDF的工具类
    /// </summary>
    public class PDFOperate
    {
        /// <summary>
        /// 清标服务把pdf转换为图片
        /// </summary>
        /// <param name="pdfInputPath">pdf路径</param>
        /// <param name="imageOutputPath">单张图片保存目标文件夹的相对路径</param>
        /// <param name="imageName">单张图片名称 相应的添加一个序号pageIndex.imageOutputPath是File文件夹下的一个子目录，相当于指定临时文件目录</param>
        /// <param name="startPageNum">开始页码</param>
        /// <param name="endPageNum">结束页码</param>
        /// <param name="imageFormat">转换图片格式，必须为png/jpg/bmp/gif等。例如：ImageFormat.Jpeg</param>
        /// <param name="definition">转换图片清晰度，输出图片格式</param>
        public void ConvertPDF2Image(string pdfInputPath, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat, Definition definition)
        {
            PDFFile pf = PDFFile.Open(pdfInputPath);
            if (!System.IO.Directory.Exists(imageOutputPath))
            {
                System.IO.Directory.CreateDirectory(imageOutputPath);
            }

            // Page numbers are 1-based and clamped into the document: a start below 1 becomes 1,
            // and an end past the last page becomes the page count.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum > pf.PageCount)
            {
                endPageNum = pf.PageCount;
            }//结束页码错误时 直接现实最后一页
            // When start still exceeds end, both end up equal to the clamped end page, so exactly
            // one page is rendered; e.g. start 9, end 5 renders page 5 only.
            if (startPageNum > endPageNum)
            {
                startPageNum = endPageNum;
                endPageNum = startPageNum;
            }
            for (int i = startPageNum; i <= endPageNum; i++)
            {
                // The renderer takes a 0-based page index, hence i - 1; the resolution argument is
                // 56 times the Definition value, e.g. Two gives 112.
                System.Drawing.Bitmap pageImage = pf.GetPageImage(i - 1, 56 * (int)definition);

                // Despite its name, this holds the shorter side; e.g. a 1190x1684 render has 1190,
                // which exceeds 1080, so the output becomes 595x842.
                int maxSide = pageImage.Width > pageImage.Height ? pageImage.Height : pageImage.Width;
                int pageImageHeight = maxSide > 1080 ? pageImage.Height / 2 : pageImage.Height;
                int pageImageWidth = maxSide > 1080 ? pageImage.Width / 2 : pageImage.Width;
                System.Drawing.Bitmap pageImage2 = new System.Drawing.Bitmap(pageImageWidth, pageImageHeight);
                System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(pageImage2);
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                //这里调整截取的高度和宽度
                graph.DrawImage(pageImage, new System.Drawing.Rectangle(0, 0, pageImageWidth, pageImageHeight), new System.Drawing.Rectangle(0, 130, pageImage.Width, pageImage.Height - 130), System.Drawing.GraphicsUnit.Pixel);

                // Path parts are joined with no separator, so imageOutputPath must end with one;
                // the extension is the format's ToString, e.g. name "p", page 3, ImageFormat.Png
                // gives "p3.Png".
                pageImage2.Save(imageOutputPath + imageName + i.ToString() + "." + imageFormat.ToString(), imageFormat);
                graph.Dispose();
                pageImage2.Dispose();

                pageImage.Dispose();
            }
            pf.Dispose();
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///   把pdf的所有页转换为图片.</summary>
        ///
        /// <param name="pdfInputPath">         Full pathname of the pdf input file.</param>
        /// <param name="imageOutputPath">      Full pathname of the image output file.</param>
        /// <param name="imageName">            ImageName.</param>
        /// <param name="imageFormat">          The image format.</param>
        /// <param name="definition">           The definition.</param>
        /// <param name="ph">                   ProcessHelper.</param>
        ///
        /// <returns>
        ///   True if it succeeds, false if it fails.
        /// </returns>
        ///-------------------------------------------------------------------------------------------------

        public bool ConvertAllPDF2Images(string pdfInputPath, string imageOutputPath, string imageName, ImageFormat imageFormat, Definition definition, Alvorio.QB.ZLGLAdvBizlogic.ProcessHelper ph)
        {
            PDFFile pf = PDFFile.Open(pdfInputPath);
            if (!System.IO.Directory.Exists(imageOutputPath))
            {
                System.IO.Directory.CreateDirectory(imageOutputPath);
            }
            // Images go into a Files subfolder of the given folder, which is created after the
            // base folder exists.
            imageOutputPath = imageOutputPath + "\\Files\\";
            System.IO.Directory.CreateDirectory(imageOutputPath);
            int startPageNum = 1;
            int endPageNum = pf.PageCount;
            // Percentage advanced per page: 4 pages give 25, so page i reports i * 25 and the last
            // page reaches 100. A PDF with no pages makes the double infinite and the decimal cast
            // throw.
            decimal batchvalue = (decimal)(1.0 / endPageNum * 100);
            // The progress bar must be initialised before the per-page FireDoProcess calls, and
            // FireProcessEnd closes it after the loop.
            ph.FireInitProcessBar("处理图片中，请稍后...", 0, 100, Alvorio.QB.ZLGLAdvEntity.ProcessEventArgs.SowType.Popup, true, "");
            for (int i = startPageNum; i <= endPageNum; i++)
            {

                try
                {
                    System.Drawing.Bitmap pageImage = pf.GetPageImage(i - 1, 56 * (int)definition);

                    int maxSide = pageImage.Width > pageImage.Height ? pageImage.Height : pageImage.Width;
                    int pageImageHeight = maxSide > 1080 ? pageImage.Height / 2 : pageImage.Height;
                    int pageImageWidth = maxSide > 1080 ? pageImage.Width / 2 : pageImage.Width;
                    System.Drawing.Bitmap pageImage2 = new System.Drawing.Bitmap(pageImageWidth, pageImageHeight);
                    System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(pageImage2);
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    //去掉上面50
                    graph.DrawImage(pageImage, new System.Drawing.Rectangle(0, 0, pageImageWidth, pageImageHeight), new System.Drawing.Rectangle(0, 50, pageImage.Width, pageImage.Height - 50), System.Drawing.GraphicsUnit.Pixel);

                    pageImage2.Save(imageOutputPath + imageName + i.ToString() + "." + imageFormat.ToString(), imageFormat);
                    graph.Dispose();
                    pageImage2.Dispose();

                    pageImage.Dispose();
                }
                catch (Exception ex)
                {
                    // A failing page is logged with its number and stack trace, and the loop moves
                    // on to the next page.
                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("转图片报错-" + i + ":" + ex.Message + Environment.NewLine + ex.StackTrace);
                }

                // Progress is reported for every page, including failed ones; the message carries
                // the total page count and the current page.
                ph.FireDoProcess("处理第" + endPageNum.ToString() + "页pdf中第" + i + "页", (decimal)(i * batchvalue), "");
            }
            ph.FireProcessEnd();
            pf.Dispose();
            // Returns true whenever the loop finishes, whatever pages failed; exceptions from
            // opening the file or creating folders propagate instead.
            return true;
        }

        /// <summary>
        ///图片拼接
        /// </summary>
        /// <param name="maps"></param>
        /// <returns></returns>
        private static Bitmap ConcatImage(params Bitmap[] maps)
        {
            // Stacks the bitmaps top to bottom on a white canvas. Its width and per-slot height
            // come from the first bitmap, so inputs are expected to share its size.
            int count = maps.Length;
            if (count == 0)
            {
                throw new Exception("没有图片可以拼接!");
            }

            if (count == 1)
            {
                // A single input is returned as the same instance, not a new bitmap.
                return maps[0];
            }
            Bitmap resultBmp = new Bitmap(maps[0].Width, count * maps[0].Height);

            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(resultBmp);
            g.Clear(System.Drawing.Color.White);
            for (int i = 0; i < count; i++)
            {
                // Each image is placed at i times its own height, which matches the canvas rows
                // only when all heights equal the first one.
                g.DrawImage(maps[i], 0, i * maps[i].Height, maps[i].Width, maps[i].Height);
            }
            g.Dispose();
            return resultBmp;
        }

        /// <summary>
        ///清晰度
        /// </summary>
        public enum Definition
        {
            /// <summary>
            ///一倍
            /// </summary>
            One = 1,
            /// <summary>
            ///二倍
            /// </summary>
            Two = 2,
            /// <summary>
            ///三倍
            /// </summary>
            Three = 3,
            /// <summary>
            ///四倍
            /// </summary>
            Four = 4,
            /// <summary>
            ///五倍
            /// </summary>
            Five = 5,
            /// <summary>
            ///六倍
            /// </summary>
            Six = 6,
            /// <summary>
            ///七倍
            /// </summary>
            Seven = 7,
            /// <summary>
            ///八倍
            /// </summary>
            Eight = 8,
            /// <summary>
            ///九倍
            /// </summary>
            Nine = 9,
            /// <summary>
            ///十倍
            /// </summary>
            Ten = 10
        }

    }
}
