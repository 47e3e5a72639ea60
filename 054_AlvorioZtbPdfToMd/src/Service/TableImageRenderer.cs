/*
 * Produces a bitmap of a table, either by rendering its PDF page and cropping it to the table's
 * box, or by drawing a grid and cell text from the TableInfo alone. RenderTable picks the path
 * from TableRenderMode, and RenderRegion crops any given box. The crop path opens the PDF twice:
 * once with PdfPig to read the page size in points, and once with PDFRender4NET to rasterise it.
 * It then turns the PDF box (Y up, origin at bottom-left) into pixel coordinates (Y down). Both
 * paths scale points to pixels by dpi / 72.
 */
using Alvorio.Ztb.PdfToMd.Contracts;
using Alvorio.Ztb.PdfToMd.Models;
using TorveRex.Bizlogic;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using UglyToad.PdfPig;

namespace Alvorio.Ztb.PdfToMd.Service
{
    /// <summary>
    /// 渲染表格图片（裁剪页面或手动绘制）
    /// </summary>
    public static class TableImageRenderer
    {
        private const int DefaultDpi = 150;

        public static Bitmap RenderTable(
            string pdfPath,
            int pageIndex,
            TableInfo table,
            TableRenderMode mode,
            int dpi = 150)
        {
            switch (mode)
            {
                case TableRenderMode.CropFromPage:
                    return RenderByCrop(pdfPath, pageIndex, table.BoundingBox, dpi);
                case TableRenderMode.DrawManually:
                    return RenderByDraw(table, dpi);
                // Any mode not listed above falls back to cropping.
                default:
                    return RenderByCrop(pdfPath, pageIndex, table.BoundingBox, dpi);
            }
        }

        public static Bitmap RenderRegion(
            string pdfPath,
            int pageIndex,
            BoundingBox bbox,
            TableRenderMode mode,
            int dpi = 150)
        {
            // Reuses the crop path for an arbitrary box on the page.
            return RenderByCrop(pdfPath, pageIndex, bbox, dpi);
        }

        private static Bitmap RenderByCrop(
            string pdfPath,
            int pageIndex,
            BoundingBox bbox,
            int dpi)
        {
            var sw = Stopwatch.StartNew();
            Golobal.Log.Info($"[表格渲染-裁剪模式] 开始裁剪 PDF 页 {pageIndex + 1}, " +
                $"bbox=[{bbox.X0:F1},{bbox.Y0:F1},{bbox.X1:F1},{bbox.Y1:F1}]");

            // PdfPig page numbers are one-based, hence pageIndex + 1, and lenient parsing lets
            // slightly malformed files open.
            using (var doc = PdfDocument.Open(pdfPath, new ParsingOptions { UseLenientParsing = true }))
            {
                var page = doc.GetPage(pageIndex + 1);
                double pageWidthPt = page.Width;
                double pageHeightPt = page.Height;

                // Full-page pixel size, truncated: a 595 x 842 pt page at 150 dpi gives 1239 x
                // 1754 px. The clamping below relies on these values.
                int fullWidth = (int)(pageWidthPt * dpi / 72.0);
                int fullHeight = (int)(pageHeightPt * dpi / 72.0);

                Golobal.Log.Info($"[表格渲染-裁剪] PDF页渲染: {fullWidth}x{fullHeight}px, " +
                    $"pageSize={pageWidthPt:F1}x{pageHeightPt:F1}pt, " +
                    $"bbox=[{bbox.X0:F1},{bbox.Y0:F1},{bbox.X1:F1},{bbox.Y1:F1}], dpi={dpi}");

                // 使用 PDFRender4NET 渲染整页图片
                using (var pdfDoc = PdfiumDocument.Load(pdfPath))
                {
                    // PDFRender4NET takes a zero-based page, so pageIndex is passed unchanged; the
                    // image size comes from the DPI alone.
                    var fullPageImage = pdfDoc.Render(pageIndex, fullWidth, fullHeight, dpi, dpi, false);
                    // 复制到 Bitmap（PDFRender4NET 返回的是 Image，非 Bitmap）
                    var fullPageBitmap = new Bitmap(fullPageImage);
                    // Only the Bitmap copy is used from here on, so the library's image is
                    // released at once.
                    fullPageImage.Dispose();

                    // 计算裁剪区域（PDF 坐标系 Y 向上）
                    double scale = (double)dpi / 72.0;
                    // Example at 150 dpi (scale 2.083) on an 842 pt page with bbox
                    // [50,400,300,600]: cropX 104, cropY 504, cropW 520, cropH 416.
                    int cropX = (int)(bbox.X0 * scale);
                    // Pixel rows count down from the top of the page, so the crop's top edge is
                    // the distance from the page top to Y1, the box's upper edge.
                    int cropY = (int)((pageHeightPt - bbox.Y1) * scale);
                    int cropW = (int)((bbox.X1 - bbox.X0) * scale);
                    int cropH = (int)((bbox.Y1 - bbox.Y0) * scale);

                    Golobal.Log.Info($"[表格渲染-裁剪] scale={scale:F3}, pageSize={pageWidthPt:F1}x{pageHeightPt:F1}pt, " +
                        $"cropX={cropX}, cropY={cropY}, cropW={cropW}, cropH={cropH}, " +
                        $"fullW={fullWidth}, fullH={fullHeight}, tableY0={bbox.Y0:F1}, tableY1={bbox.Y1:F1}");

                    // 确保裁剪区域在图片范围内
                    cropX = Math.Max(0, cropX);
                    cropY = Math.Max(0, cropY);
                    // Clamping moves a box that starts left of or above the page onto it, and
                    // shortens the width and height so the rectangle ends inside the rendered page
                    // size.
                    cropW = Math.Min(cropW, fullWidth - cropX);
                    cropH = Math.Min(cropH, fullHeight - cropY);

                    // A box wholly off the page, or one with X1 <= X0 or Y1 <= Y0, leaves no area;
                    // a blank 200x100 bitmap is returned instead of throwing.
                    if (cropW <= 0 || cropH <= 0)
                    {
                        Golobal.Log.Info($"[表格渲染-裁剪模式] bbox 超出页面范围，使用默认尺寸 200x100");
                        return new Bitmap(200, 100);
                    }

                    // 裁剪
                    var cropRect = new Rectangle(cropX, cropY, cropW, cropH);
                    // Clone copies the region into a new bitmap with the same pixel format, so the
                    // full page can be disposed right after.
                    var cropped = fullPageBitmap.Clone(cropRect, fullPageBitmap.PixelFormat);
                    fullPageBitmap.Dispose();

                    sw.Stop();
                    Golobal.Log.Info($"[表格渲染-裁剪模式] 完成, 耗时 {sw.ElapsedMilliseconds}ms, " +
                        $"输出尺寸 {cropped.Width}x{cropped.Height}");

                    return cropped;
                }
            }
        }

        /// <summary>
        /// Draws without opening the PDF. The bitmap is the table box scaled by dpi / 72, but at
        /// least 100 x 50 px. Grid lines are placed from ColumnWidths and RowHeights.
        /// </summary>
        private static Bitmap RenderByDraw(TableInfo table, int dpi)
        {
            var sw = Stopwatch.StartNew();
            Golobal.Log.Info($"[表格渲染-绘制模式] 开始绘制表格 {table.Id}, {table.Rows}行x{table.Columns}列");

            var bbox = table.BoundingBox;
            int width = (int)((bbox.X1 - bbox.X0) * dpi / 72.0);
            int height = (int)((bbox.Y1 - bbox.Y0) * dpi / 72.0);

            // The minimum size keeps tiny or inverted boxes drawable: a 20 x 10 pt box at 150 dpi
            // (41 x 20 px) becomes 100 x 50.
            width = Math.Max(width, 100);
            height = Math.Max(height, 50);

            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                double tableWidth = bbox.X1 - bbox.X0;
                double tableHeight = bbox.Y1 - bbox.Y0;

                // 计算列边界
                float[] colBounds = new float[table.Columns + 1];
                // Each bound is the running width as a fraction of the box width, times the bitmap
                // width. For example, widths 100 and 200 in a 300 pt box drawn 625 px wide give
                // bounds 0, 208.3 and 625.
                colBounds[0] = 0;
                double cumW = 0;
                for (int i = 0; i < table.ColumnWidths.Count; i++)
                {
                    cumW += table.ColumnWidths[i];
                    colBounds[i + 1] = (float)(cumW / tableWidth * width);
                }
                // Forcing the last bound to the bitmap edge closes the grid even when the listed
                // widths do not add up to the box width.
                colBounds[table.Columns] = width;

                // 计算行边界
                float[] rowBounds = new float[table.Rows + 1];
                // Rows stack downward from the bitmap's top edge in RowHeights order, scaled the
                // same way as the columns.
                rowBounds[0] = 0;
                double cumH = 0;
                for (int i = 0; i < table.RowHeights.Count; i++)
                {
                    cumH += table.RowHeights[i];
                    rowBounds[i + 1] = (float)(cumH / tableHeight * height);
                }
                rowBounds[table.Rows] = height;

                // 绘制网格
                using (var pen = new Pen(Color.Black, 1))
                {
                    // Scales a 12-unit size at 96 dpi to the target dpi, with a floor of 8; at 150
                    // dpi this gives 18.75.
                    float fontSize = Math.Max(8f, (float)(12.0 * dpi / 96.0));
                    using (var font = new Font("SimSun", fontSize))
                    using (var brush = new SolidBrush(Color.Black))
                    {
                        // Text sits at the left of the cell and is centred vertically; NoClip lets
                        // long text draw past the cell rectangle instead of being cut off.
                        var stringFormat = new StringFormat
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center,
                            FormatFlags = StringFormatFlags.NoClip
                        };

                        // Draws Columns + 1 vertical lines and Rows + 1 horizontal lines, so every
                        // cell is bordered on all four sides.
                        for (int c = 0; c <= table.Columns; c++)
                            g.DrawLine(pen, colBounds[c], 0, colBounds[c], height);
                        for (int r = 0; r <= table.Rows; r++)
                            g.DrawLine(pen, 0, rowBounds[r], width, rowBounds[r]);

                        foreach (var cell in table.Cells)
                        {
                            // Cells outside the grid are skipped, so the Index + 1 lookups below
                            // never run past the ends of the bounds arrays.
                            if (cell.RowIndex < 0 || cell.RowIndex >= table.Rows) continue;
                            if (cell.ColumnIndex < 0 || cell.ColumnIndex >= table.Columns) continue;

                            // A 3 px inset on each side keeps text off the grid lines. Text is
                            // laid out in the cell's own row and column only.
                            float x = colBounds[cell.ColumnIndex] + 3;
                            float y = rowBounds[cell.RowIndex];
                            float cellWidth = colBounds[cell.ColumnIndex + 1] - colBounds[cell.ColumnIndex] - 6;
                            float cellHeight = rowBounds[cell.RowIndex + 1] - rowBounds[cell.RowIndex];

                            // Cells narrower than the 6 px total inset, or with no text, are left
                            // blank.
                            if (cellWidth > 0 && cellHeight > 0 && !string.IsNullOrEmpty(cell.Content))
                            {
                                var rect = new RectangleF(x, y, cellWidth, cellHeight);
                                g.DrawString(cell.Content, font, brush, rect, stringFormat);
                            }
                        }
                        stringFormat.Dispose();
                    }
                }
            }

            sw.Stop();
            Golobal.Log.Info($"[表格渲染-绘制模式] 完成, 耗时 {sw.ElapsedMilliseconds}ms, " +
                $"输出尺寸 {bitmap.Width}x{bitmap.Height}");

            return bitmap;
        }
    }
}
