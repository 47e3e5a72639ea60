/*
 * Wraps a PDFRender4NET PDFFile so callers can open a PDF by path and render a zero-based page to
 * an image, and the file is released on Dispose. Load checks that the file exists before opening
 * it. Render checks the page index and renders at the horizontal DPI alone; the width, height,
 * vertical DPI and printing arguments do not affect the output.
 */
using System;
using System.Drawing;
using System.IO;
using O2S.Components.PDFRender4NET;

namespace Alvorio.Ztb.PdfToMd.Service
{
    /// <summary>
    /// 使用 PDFRender4NET 渲染 PDF 页面
    /// </summary>
    internal sealed class PdfiumDocument : IDisposable
    {
        private readonly PDFFile _pdfFile;

        private PdfiumDocument(PDFFile pdfFile)
        {
            _pdfFile = pdfFile;
        }

        public static PdfiumDocument Load(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("PDF 文件不存在", path);

            var pdfFile = PDFFile.Open(path);
            return new PdfiumDocument(pdfFile);
        }

        public Image Render(int page, int width, int height, int dpiX, int dpiY, bool forPrinting)
        {
            // Valid pages run from 0 to PageCount - 1; anything else throws before the library is
            // called.
            if (page < 0 || page >= _pdfFile.PageCount)
                throw new ArgumentOutOfRangeException(nameof(page));

            // 按水平 DPI 获取页面图像
            return _pdfFile.GetPageImage(page, dpiX);
        }

        /// <summary>
        /// Casting truncates the float DPI values, so 150.9 becomes 150, and the call then goes to
        /// the int overload.
        /// </summary>
        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            return Render(page, width, height, (int)dpiX, (int)dpiY, forPrinting);
        }

        public void Dispose()
        {
            _pdfFile?.Dispose();
        }
    }
}
