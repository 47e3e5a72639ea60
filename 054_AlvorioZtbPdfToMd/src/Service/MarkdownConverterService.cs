/*
 * Turns a PDF into a Markdown file, a JSON layout file and a folder of images, working page by
 * page through PdfPig. For each page, AnalyzePageLayout builds text lines from letters, drops
 * lines that touch embedded images or detected tables, and groups the rest into paragraphs. The
 * main loop then saves embedded images, renders tables as HTML or images, renders detected
 * flowchart regions, and renders the whole page when nothing else was found. Each page's blocks
 * are sorted top to bottom, runs of adjacent text blocks are merged, and the result is appended to
 * both outputs. One image counter and one growing list of font sizes are shared across pages, so
 * file names stay unique and heading levels depend on the pages already read.
 */
using Alvorio.Ztb.PdfToMd.Contracts;
using Alvorio.Ztb.PdfToMd.Models;
using TorveRex.Bizlogic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;

namespace Alvorio.Ztb.PdfToMd.Service
{
    /// <summary>
    /// The class has no instance fields, only a constant, so each conversion keeps all of its
    /// counters and buffers in locals and separate calls share no state.
    /// </summary>
    public class MarkdownConverterService
    {
        /// <summary>
        /// Extra vertical space, in PDF units, allowed beyond the previous line's font size before
        /// GroupLinesIntoParagraphs starts a new paragraph.
        /// </summary>
        private const double ParagraphGapThreshold = 12.0;

        /// <summary>
        /// The conversion runs synchronously on the caller's thread before Task.FromResult is
        /// reached. Any exception, including the OperationCanceledException from the token, is
        /// thrown straight from this call and does not come back as a faulted task.
        /// </summary>
        public Task<ConvertResult> ConvertPdfToMarkdownAsync(
            string pdfPath,
            string outputDir,
            TableRenderMode renderMode = TableRenderMode.DrawManually,
            TableOutputMode tableOutputMode = TableOutputMode.Image,
            ImageOutputFormat imageFormat = ImageOutputFormat.Jpg,
            IProgress<double> progress = null,
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(ConvertPdfToMarkdown(pdfPath, outputDir, renderMode, tableOutputMode, imageFormat, progress, cancellationToken));
        }

        /// <summary>
        /// Phase 1 walks every page and fills two buffers together: mdContent receives the Markdown
        /// and document receives one PdfPageInfo per page. Phase 2 writes both buffers to files
        /// named after the PDF. Cancellation is checked before each page and before each embedded
        /// image.
        /// </summary>
        private ConvertResult ConvertPdfToMarkdown(string pdfPath, string outputDir, TableRenderMode renderMode,
            TableOutputMode tableOutputMode,
            ImageOutputFormat imageFormat, IProgress<double> progress, CancellationToken cancellationToken)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            Golobal.Log.Info($"========== PDF 转换开始（渲染模式: {renderMode}，表格输出: {tableOutputMode}） ==========");
            Golobal.Log.Info($"源文件: {pdfPath}");
            Golobal.Log.Info($"输出目录: {outputDir}");
            Golobal.Log.Info($"开始时间: {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            var imagesDir = Path.Combine(outputDir, "images");
            // The images folder must exist before any SaveImage call, because every saved picture
            // goes into it.
            Directory.CreateDirectory(imagesDir);

            var document = new MinerUDocument();
            var mdContent = new System.Text.StringBuilder();
            // One counter numbers embedded images, whole-page renders, table images and flowchart
            // images alike. Names stay unique across prefixes, for example image_1, table_2,
            // flowchart_3. The final value is reported as ImageCount.
            var imageIndex = 0;
            // Gives each block a provisional index. The index is replaced by the block's position
            // within its page once text runs are merged.
            var paraIndex = 0;
            var sw1 = System.Diagnostics.Stopwatch.StartNew();

            Golobal.Log.Info("[阶段1] 开始解析 PDF 内容...");

            // Sizes are collected for every page parsed so far, the current page included, before
            // its paragraphs are converted. The heading level chosen on page 3 therefore depends
            // on pages 1 to 3 only.
            var allFontSizes = new List<double>();

            // Lenient parsing makes PdfPig tolerate structural errors in the file where it can,
            // instead of failing to open it.
            var params1 = new ParsingOptions() { UseLenientParsing = true };
            using (var pdfDoc = PdfDocument.Open(pdfPath, params1))
            {
                var totalPages = pdfDoc.NumberOfPages;
                Golobal.Log.Info($"[阶段1] PDF 总页数: {totalPages}");

                for (var pageIndex = 0; pageIndex < totalPages; pageIndex++)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // PdfPig numbers pages from 1. The 0-based pageIndex is what goes into the
                    // JSON and into the page renderers.
                    var page = pdfDoc.GetPage(pageIndex + 1);
                    var pageInfo = new PdfPageInfo
                    {
                        page_idx = pageIndex,
                        page_size = new double[] { page.Width, page.Height }
                    };

                    var elements = AnalyzePageLayout(page, pdfDoc, pageIndex + 1);

                    foreach (var para in elements.Paragraphs)
                    {
                        if (para.Font != null && para.Font.Size > 0)
                            allFontSizes.Add(para.Font.Size);
                    }

                    var embeddedImages = ExtractEmbeddedImages(page);
                    var imageOutputs = new List<(string fileName, string relativePath, BoundingBox bbox, double width, double height)>();

                    foreach (var img in embeddedImages)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        imageIndex++;
                        var ext = imageFormat == ImageOutputFormat.Png ? "png" : "jpg";
                        var fileName = $"image_{imageIndex}.{ext}";
                        var relativePath = $"images/{fileName}";
                        SaveImage(img.Bitmap, imagesDir, fileName, imageFormat);
                        imageOutputs.Add((fileName, relativePath, img.BoundingBox, img.BoundingBox.X1 - img.BoundingBox.X0, img.BoundingBox.Y1 - img.BoundingBox.Y0));
                        // Only the file name, path and bounds are kept after saving, so the bitmap
                        // from ExtractEmbeddedImages is released here.
                        img.Bitmap.Dispose();
                    }

                    // A page with no decodable images, no text lines and no tables would otherwise
                    // produce nothing, so the whole page is rendered as a single picture whose box
                    // covers the full page. Pages that contain only vector graphics or undecodable
                    // images take this path.
                    if (embeddedImages.Count == 0 && elements.Paragraphs.Count == 0 && elements.Tables.Count == 0)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        imageIndex++;
                        var ext = imageFormat == ImageOutputFormat.Png ? "png" : "jpg";
                        var fileName = $"image_{imageIndex}.{ext}";
                        var relativePath = $"images/{fileName}";
                        // The document is loaded again for each such page. The output size in
                        // pixels equals the page size in PDF units, for example 595 by 842 for an
                        // A4 page.
                        using (var pdfiumDoc = PdfiumDocument.Load(pdfPath))
                        {
                            var bitmap = pdfiumDoc.Render(pageIndex, (int)page.Width, (int)page.Height, 96, 96, false);
                            // The render result is copied into a Bitmap so SaveImage can take it.
                            // Both objects are disposed right after saving.
                            using (var img = new Bitmap(bitmap))
                            {
                                SaveImage(img, imagesDir, fileName, imageFormat);
                            }
                            bitmap.Dispose();
                        }
                        imageOutputs.Add((fileName, relativePath, new BoundingBox { X0 = 0, Y0 = 0, X1 = page.Width, Y1 = page.Height }, page.Width, page.Height));
                    }

                    var contentElements = new List<(double Y, ParaBlock block, string mdText)>();

                    // Table boxes and all image boxes, including a whole-page render, are passed
                    // to the flowchart detector. Tables skipped by the size check below are still
                    // included here.
                    var protectedRegions = new List<BoundingBox>();
                    foreach (var t in elements.Tables)
                        protectedRegions.Add(t.BoundingBox);
                    foreach (var output in imageOutputs)
                    {
                        var b = output.bbox;
                        protectedRegions.Add(b);
                    }

                    foreach (var para in elements.Paragraphs)
                    {
                        var paraBlock = BuildParaBlock(para, paraIndex++, page);
                        var mdText = ConvertParagraphToMarkdown(para, allFontSizes);
                        // Elements are keyed by their top edge Y1. PDF coordinates grow upward, so
                        // a larger Y means higher on the page.
                        contentElements.Add((para.BoundingBox.Y1, paraBlock, mdText));
                    }

                    foreach (var table in elements.Tables)
                    {
                        var tableSw = System.Diagnostics.Stopwatch.StartNew();

                        // Tables under 3 rows or 2 columns emit no block. Their text lines were
                        // already removed in AnalyzePageLayout, so that text does not appear in
                        // the output.
                        if (table.Rows >= 3 && table.Columns >= 2)
                        {
                            if (tableOutputMode == TableOutputMode.Html)
                            {
                                // Tabula runs again on the whole page for each large table. A
                                // fresh detection is matched to the table when its left and bottom
                                // edges both lie within 5 units. If none matches, the HTML is
                                // built from the TableInfo instead.
                                var tables = TabulaTableExtractor.ExtractTables(pdfDoc, pageIndex + 1, page.Width, page.Height);
                                var matched = tables.FirstOrDefault(t =>
                                    Math.Abs(t.BoundingBox.X0 - table.BoundingBox.X0) < 5.0 &&
                                    Math.Abs(t.BoundingBox.Y0 - table.BoundingBox.Y0) < 5.0);

                                string html;
                                if (matched != null)
                                    html = TableHtmlGenerator.FromExtractedTable(matched);
                                else
                                    html = TableHtmlGenerator.FromTableInfo(table);

                                var paraBlock = BuildHtmlBlock(html, table.BoundingBox, paraIndex++);
                                contentElements.Add((table.BoundingBox.Y1, paraBlock, html));
                                tableSw.Stop();
                                Golobal.Log.Info($"[表格] 页 {pageIndex + 1} 输出为 HTML: {table.Rows}行x{table.Columns}列, 耗时 {tableSw.ElapsedMilliseconds}ms, bbox=[{table.BoundingBox.X0:F0},{table.BoundingBox.Y0:F0},{table.BoundingBox.X1:F0},{table.BoundingBox.Y1:F0}]");
                            }
                            else
                            {
                                // Table images always use CropFromPage, whatever renderMode was
                                // passed; renderMode only affects flowchart renders.
                                var tableBmp = TableImageRenderer.RenderTable(pdfPath, pageIndex, table, TableRenderMode.CropFromPage, 150);
                                imageIndex++;
                                var ext = imageFormat == ImageOutputFormat.Png ? "png" : "jpg";
                                var fileName = $"table_{imageIndex}.{ext}";
                                var relativePath = $"images/{fileName}";
                                SaveImage(tableBmp, imagesDir, fileName, imageFormat);
                                tableBmp.Dispose();

                                var paraBlock = BuildImageBlock(relativePath, table.BoundingBox, paraIndex++);
                                var mdText = $"![table_{imageIndex}]({relativePath})";
                                contentElements.Add((table.BoundingBox.Y1, paraBlock, mdText));

                                tableSw.Stop();
                                Golobal.Log.Info($"[表格] 页 {pageIndex + 1} 渲染为图片: {relativePath}, " +
                                    $"{table.Rows}行x{table.Columns}列, 耗时 {tableSw.ElapsedMilliseconds}ms, bbox=[{table.BoundingBox.X0:F0},{table.BoundingBox.Y0:F0},{table.BoundingBox.X1:F0},{table.BoundingBox.Y1:F0}]");
                            }
                        }
                    }

                    var flowchartRegions = FlowchartDetector.Detect(page, protectedRegions);
                    foreach (var flowchartBbox in flowchartRegions)
                    {
                        var flowlatexSw = System.Diagnostics.Stopwatch.StartNew();
                        var fcBitmap = TableImageRenderer.RenderRegion(pdfPath, pageIndex, flowchartBbox, renderMode, 150);
                        imageIndex++;
                        var ext = imageFormat == ImageOutputFormat.Png ? "png" : "jpg";
                        var fileName = $"flowchart_{imageIndex}.{ext}";
                        var relativePath = $"images/{fileName}";
                        SaveImage(fcBitmap, imagesDir, fileName, imageFormat);
                        fcBitmap.Dispose();
                        flowlatexSw.Stop();

                        Golobal.Log.Info($"[流程图] 页 {pageIndex + 1} 渲染为图片: {relativePath}, 耗时 {flowlatexSw.ElapsedMilliseconds}ms");

                        var paraBlock = BuildImageBlock(relativePath, flowchartBbox, paraIndex++);
                        var mdText = $"![flowchart_{imageIndex}]({relativePath})";
                        contentElements.Add((flowchartBbox.Y1, paraBlock, mdText));
                    }

                    // Embedded images and the whole-page render become image blocks last, so on a
                    // Y tie the stable sort below places them after paragraphs, tables and
                    // flowcharts.
                    foreach (var output in imageOutputs)
                    {
                        var outBbox = output.bbox;
                        var paraBlock = BuildImageBlock(output.relativePath, outBbox, paraIndex++);
                        var mdText = $"![image]({output.relativePath})";
                        contentElements.Add((outBbox.Y1, paraBlock, mdText));
                    }

                    // LINQ ordering is stable, so elements with equal Y keep the order in which
                    // they were added.
                    contentElements = contentElements.OrderByDescending(b => b.Y).ToList();

                    var mergedElements = new List<(double Y, ParaBlock block, string mdText)>();
                    var pendingTextLines = new List<(ParaBlock Block, string mdText)>();

                    // Closes over pendingTextLines and mergedElements. It turns the current run of
                    // text blocks into one entry: a single block passes through unchanged, while
                    // several blocks are combined into a new block. Calling it with an empty run
                    // does nothing.
                    void FlushPendingText()
                    {
                        if (pendingTextLines.Count == 0)
                            return;
                        if (pendingTextLines.Count == 1)
                        {
                            var single = pendingTextLines[0];
                            mergedElements.Add((single.Block.bbox?.FirstOrDefault() ?? 0, single.Block, single.mdText));
                        }
                        else
                        {
                            // The merged block gets one span that holds every source span's text
                            // joined with CRLF. The Markdown of each block is joined with CRLF the
                            // same way. Markdown renders lines split by a single line break as one
                            // paragraph, so a heading line stays separate but consecutive text
                            // blocks read as one paragraph.
                            var combinedContent = new System.Text.StringBuilder();
                            var mdLines = new List<string>();
                            foreach (var (block, mdText) in pendingTextLines)
                            {
                                foreach (SpanBlock span in block.spans)
                                {
                                    if (combinedContent.Length > 0)
                                        combinedContent.Append("\r\n");
                                    combinedContent.Append(span.content);
                                }
                                mdLines.Add(mdText);
                            }
                            var mergedBlock = new ParaBlock { type = "text", angle = 0, index = 0 };
                            mergedBlock.spans.Add(new SpanBlock { type = "text", content = combinedContent.ToString(), score = 1.0 });
                            // bbox is stored as X0, Y0, X1, Y1, so index 3 is the top edge of the
                            // first, highest block in the run.
                            double topY = pendingTextLines[0].Block.bbox?.Length == 4 ? pendingTextLines[0].Block.bbox[3] : 0;
                            mergedElements.Add((topY, mergedBlock, string.Join("\r\n", mdLines)));
                        }
                        pendingTextLines.Clear();
                    }

                    // Only blocks of type "text" are gathered; list, html and image blocks end the
                    // current run. Example: sorted blocks text A, text B, image, list C, text D
                    // become A+B, image, C, D.
                    for (int i = 0; i < contentElements.Count; i++)
                    {
                        var (y, block, mdText) = contentElements[i];
                        if (block.type == "text")
                        {
                            pendingTextLines.Add((block, mdText));
                        }
                        else
                        {
                            FlushPendingText();
                            mergedElements.Add((y, block, mdText));
                        }
                    }
                    // Flushes a run of text blocks that reaches the bottom of the page.
                    FlushPendingText();

                    var mergedContentElements = new List<(double Y, ParaBlock block, string mdText)>();
                    for (int i = 0; i < mergedElements.Count; i++)
                    {
                        var (y, block, mdText) = mergedElements[i];
                        // The final index is the block's 0-based position within its own page, so
                        // indexes restart at 0 on each page.
                        block.index = i;
                        pageInfo.para_blocks.Add(block);
                        mdContent.AppendLine(mdText);
                        mergedContentElements.Add((y, block, mdText));
                    }

                    document.pdf_info.Add(pageInfo);
                    // The blank line separates one page's Markdown from the next.
                    mdContent.AppendLine();

                    if (progress != null)
                        progress.Report(((pageIndex + 1) * 100.0) / totalPages);
                }
            }

            sw1.Stop();
            // These counts are taken after merging, so a merged run of text blocks counts as one.
            var textParaCount = document.pdf_info.Sum(p => p.para_blocks.Count(b => b.type == "text" || b.type == "list"));
            // Counts image blocks whose first span is an ImageSpan; the next line counts every
            // image block, including table and flowchart pictures.
            var imageParaCount = document.pdf_info.Sum(p => p.para_blocks.Count(b => b.type == "image" && b.spans.Count > 0 && b.spans[0] is ImageSpan));
            var tableParaCount = document.pdf_info.Sum(p => p.para_blocks.Count(b => b.type == "image"));
            Golobal.Log.Info($"[阶段1] PDF 解析完成: 耗时 {sw1.Elapsed}, {textParaCount} 个段落, {tableParaCount} 个图片块, {imageIndex} 张图片");

            var sw2 = System.Diagnostics.Stopwatch.StartNew();
            Golobal.Log.Info($"[阶段2] 开始写入输出文件...");
            // Both output files take the PDF's name without its extension, for example report.pdf
            // gives report.md and report.json. File.WriteAllText replaces any existing file, and
            // Encoding.UTF8 writes a byte order mark.
            var baseName = Path.GetFileNameWithoutExtension(pdfPath);
            var mdPath = Path.Combine(outputDir, baseName + ".md");
            var jsonPath = Path.Combine(outputDir, baseName + ".json");

            File.WriteAllText(mdPath, mdContent.ToString(), System.Text.Encoding.UTF8);
            var mdFileSize = new FileInfo(mdPath).Length;
            Golobal.Log.Info($"[阶段2] {baseName}.md 写入完成: 大小 {FormatFileSize(mdFileSize)}, 路径 {mdPath}");

            File.WriteAllText(jsonPath, JsonConvert.SerializeObject(document, Newtonsoft.Json.Formatting.Indented), System.Text.Encoding.UTF8);
            var jsonFileSize = new FileInfo(jsonPath).Length;
            Golobal.Log.Info($"[阶段2] {baseName}.json 写入完成: 大小 {FormatFileSize(jsonFileSize)}, 路径 {jsonPath}");

            sw2.Stop();
            Golobal.Log.Info($"[阶段2] 文件写入完成: 耗时 {sw2.Elapsed}");

            sw.Stop();
            Golobal.Log.Info("========== PDF 转换完成 ==========");
            Golobal.Log.Info($"总耗时: {sw.Elapsed}");
            Golobal.Log.Info($"  - 解析阶段: {sw1.Elapsed}");
            Golobal.Log.Info($"  - 输出阶段: {sw2.Elapsed}");
            Golobal.Log.Info($"提取图片数: {imageIndex}");
            Golobal.Log.Info($"文本段落数: {textParaCount}");
            Golobal.Log.Info($"表格数: {imageParaCount}");
            Golobal.Log.Info($"结束时间: {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");

            return new ConvertResult
            {
                ContentMdPath = mdPath,
                MappingJsonPath = jsonPath,
                ImageCount = imageIndex,
                Duration = sw.Elapsed
            };
        }

        /// <summary>
        /// A page with no letters returns empty lists straight away, so Tabula is not run on it and
        /// no tables are reported for it. Otherwise, lines are built and normalized, lines touching
        /// image bounds are removed, Tabula tables are deduplicated and converted, lines touching
        /// any table are removed, and the remaining lines are grouped into paragraphs.
        /// </summary>
        private PageElements AnalyzePageLayout(Page page, PdfDocument pdfDoc, int pageNumber)
        {
            var elements = new PageElements();
            var letters = page.Letters.ToList();
            if (letters.Count == 0)
                return elements;

            var imageRegions = ExtractImageRegions(page);
            var lines = GroupLettersIntoLines(letters, page);
            lines = FilterLinesOverlappingImages(lines, imageRegions);

            var tabulaSw = System.Diagnostics.Stopwatch.StartNew();
            var tabulaTables = TabulaTableExtractor.ExtractTables(pdfDoc, pageNumber, page.Width, page.Height);
            tabulaSw.Stop();

            if (tabulaTables.Count > 0)
            {
                Golobal.Log.Info($"[Tabula] 页 {pageNumber} 共检测到 {tabulaTables.Count} 个表格区域, 耗时 {tabulaSw.ElapsedMilliseconds}ms");
            }

            var deduplicatedTables = DeduplicateTables(tabulaTables);
            var tables = new List<TableInfo>();
            var tableIndex = 0;
            foreach (var table in deduplicatedTables)
            {
                // Tables are numbered in deduplicated order, which is largest area first, not
                // their position on the page.
                tables.Add(TabulaTableExtractor.ToTableInfo(table, tableIndex++));
            }

            if (tables.Count > 0)
            {
                var filteredLines = new List<TextLine>();
                foreach (var line in lines)
                {
                    bool overlapsTable = false;
                    foreach (var table in tables)
                    {
                        var tb = table.BoundingBox;
                        // Any overlap or touching edge with a table's box removes the whole line,
                        // the same test FilterLinesOverlappingImages applies to images.
                        if (line.BoundingBox.Right >= tb.X0 && line.BoundingBox.Left <= tb.X1 &&
                            line.BoundingBox.Top >= tb.Y0 && line.BoundingBox.Bottom <= tb.Y1)
                        {
                            overlapsTable = true;
                            break;
                        }
                    }
                    if (!overlapsTable)
                        filteredLines.Add(line);
                }
                lines = filteredLines;
            }

            var paragraphs = GroupLinesIntoParagraphs(lines, page);

            elements.Paragraphs = paragraphs;
            elements.Tables = tables;

            return elements;
        }

        /// <summary>
        /// Larger tables are accepted first, so a smaller detection nested inside one already kept
        /// is dropped. Example: a box from 0 to 100 is kept and a box from 10 to 50 is skipped.
        /// Partly overlapping boxes are both kept. With one table or none, the input list is
        /// returned as it is.
        /// </summary>
        private List<ExtractedTable> DeduplicateTables(List<ExtractedTable> tables)
        {
            if (tables.Count <= 1)
                return tables;

            var result = new List<ExtractedTable>();
            var sorted = tables.OrderByDescending(t =>
                (t.BoundingBox.X1 - t.BoundingBox.X0) * (t.BoundingBox.Y1 - t.BoundingBox.Y0)).ToList();

            foreach (var candidate in sorted)
            {
                bool isDuplicate = false;
                foreach (var accepted in result)
                {
                    if (IsContainedIn(candidate.BoundingBox, accepted.BoundingBox))
                    {
                        isDuplicate = true;
                        Golobal.Log.Info($"[Tabula] 跳过重复表格（被 bbox 包含）: [{candidate.BoundingBox.X0:F0},{candidate.BoundingBox.Y0:F0},{candidate.BoundingBox.X1:F0},{candidate.BoundingBox.Y1:F0}]");
                        break;
                    }
                }
                if (!isDuplicate)
                    result.Add(candidate);
            }

            return result;
        }

        private bool IsContainedIn(BoundingBox a, BoundingBox b)
        {
            // The 2-unit tolerance lets near-equal boxes count as contained. For example, a.X0 =
            // 99 against b.X0 = 100 still passes.
            const double margin = 2.0;
            return a.X0 >= b.X0 - margin && a.Y0 >= b.Y0 - margin &&
                   a.X1 <= b.X1 + margin && a.Y1 <= b.Y1 + margin;
        }

        /// <summary>
        /// Records only the placement bounds of each image, with no decoding. An exception ends the
        /// loop silently and returns the regions collected so far.
        /// </summary>
        private List<BoundingBox> ExtractImageRegions(Page page)
        {
            var regions = new List<BoundingBox>();
            try
            {
                foreach (var img in page.GetImages())
                {
                    var boundsRect = img.Bounds;
                    regions.Add(new BoundingBox
                    {
                        X0 = boundsRect.Left,
                        Y0 = boundsRect.Bottom,
                        X1 = boundsRect.Right,
                        Y1 = boundsRect.Top
                    });
                }
            }
            catch
            {
            }
            return regions;
        }

        /// <summary>
        /// Drops every line whose box intersects or touches an image box on both axes. The images
        /// here are the ones PdfPig reports for the page, whether or not they could be decoded.
        /// </summary>
        private List<TextLine> FilterLinesOverlappingImages(List<TextLine> lines, List<BoundingBox> imageRegions)
        {
            if (imageRegions.Count == 0)
                return lines;

            var filtered = new List<TextLine>();
            foreach (var line in lines)
            {
                bool overlaps = false;
                foreach (var img in imageRegions)
                {
                    bool xOverlap = line.BoundingBox.Right >= img.X0 && line.BoundingBox.Left <= img.X1;
                    bool yOverlap = line.BoundingBox.Top >= img.Y0 && line.BoundingBox.Bottom <= img.Y1;
                    if (xOverlap && yOverlap)
                    {
                        overlaps = true;
                        break;
                    }
                }
                if (!overlaps)
                    filtered.Add(line);
            }
            return filtered;
        }

        /// <summary>
        /// Letters are grouped by baseline Y rounded to one decimal, so baselines of 700.04 and
        /// 700.06 round to 700.0 and 700.1 and become two lines. Letters on one baseline anywhere
        /// across the width, for example in two columns, become one line. Lines come out top to
        /// bottom and left to right, and lines that are only whitespace are dropped.
        /// </summary>
        private List<TextLine> GroupLettersIntoLines(List<Letter> letters, Page page)
        {
            var lineGroups = letters.GroupBy(l => Math.Round(l.Location.Y, 1)).OrderByDescending(g => g.Key).ToList();
            var lines = new List<TextLine>();

            foreach (var group in lineGroups)
            {
                var lineLetters = group.OrderBy(l => l.Location.X).ToList();
                var text = BuildTextFromLetters(lineLetters);
                if (string.IsNullOrWhiteSpace(text))
                    continue;

                var bbox = GetBoundsFromLetters(lineLetters);
                var avgFontSize = lineLetters.Average(l => l.FontSize);
                // The line's font name comes from its leftmost letter.
                var fontName = lineLetters.First().FontName;

                lines.Add(new TextLine
                {
                    Text = text,
                    BoundingBox = bbox,
                    AvgFontSize = avgFontSize,
                    FontName = fontName,
                    Letters = lineLetters
                });
            }

            NormalizeFontSizes(lines, page);
            return lines;
        }

        /// <summary>
        /// Checks reported font sizes against real line spacing. The median baseline gap, counting
        /// gaps above 0 and below a fifth of the page height, divided by 1.2 gives an estimated
        /// size. Sizes are rescaled only when the ratio of estimate to median reported size falls
        /// outside 0.3 to 3.0. Example: gap 14.4 gives estimate 12; a median size of 10 gives ratio
        /// 1.2 and nothing changes, while a median size of 1 gives ratio 12 and every size is
        /// multiplied by 12.
        /// </summary>
        private void NormalizeFontSizes(List<TextLine> lines, Page page)
        {
            if (lines.Count < 2) return;

            var lineGaps = new List<double>();
            for (int i = 1; i < lines.Count; i++)
            {
                var gap = lines[i - 1].BoundingBox.Bottom - lines[i].BoundingBox.Bottom;
                if (gap > 0 && gap < page.Height / 5)
                    lineGaps.Add(gap);
            }

            if (lineGaps.Count == 0) return;

            lineGaps.Sort();
            // For an even count this takes the upper of the two middle values.
            var medianGap = lineGaps[lineGaps.Count / 2];

            double medianTextLineHeight = medianGap / 1.2;
            var medianFontSize = lines.Select(l => l.AvgFontSize).OrderBy(x => x).ElementAt(lines.Count / 2);

            double ratio = medianTextLineHeight / medianFontSize;
            if (ratio > 0.3 && ratio < 3.0) return;

            for (int i = 0; i < lines.Count; i++)
            {
                lines[i].AvgFontSize = lines[i].AvgFontSize * ratio;
                // Rect is a class, so this changes the line's stored box. The top is moved to
                // match the rescaled size, which the paragraph grouping reads next.
                lines[i].BoundingBox.Top = lines[i].BoundingBox.Bottom + lines[i].AvgFontSize;
            }
        }

        /// <summary>
        /// Expects lines in top-to-bottom order. The gap is measured from the previous line's
        /// bottom down to the current line's top. A line joins the paragraph when 0 &lt; gap &lt;=
        /// previous font size + 12. Example: previous bottom 700 and size 10 with current top 696
        /// gives a gap of 4, so the lines join; a top of 670 gives a gap of 30 and starts a new
        /// paragraph. A gap of zero or less also starts a new paragraph.
        /// </summary>
        private List<ParagraphInfo> GroupLinesIntoParagraphs(List<TextLine> lines, Page page)
        {
            var paragraphs = new List<ParagraphInfo>();
            if (lines.Count == 0) return paragraphs;

            var current = new List<TextLine> { lines[0] };
            var paraOrder = 0;

            for (int i = 1; i < lines.Count; i++)
            {
                var prev = current.Last();
                var curr = lines[i];
                var lineGap = prev.BoundingBox.Bottom - curr.BoundingBox.Top;
                var lineHeight = prev.AvgFontSize;

                if (lineGap <= lineHeight + ParagraphGapThreshold && lineGap > 0)
                {
                    current.Add(curr);
                }
                else
                {
                    paragraphs.Add(BuildParagraph(current, paraOrder++, page));
                    current = new List<TextLine> { curr };
                }
            }

            paragraphs.Add(BuildParagraph(current, paraOrder++, page));
            return paragraphs;
        }

        /// <summary>
        /// The paragraph box is the union of its line boxes, and the line texts are joined with
        /// single spaces. The Id takes the form para_p2_o005 for page 2, order 5. Bold is judged
        /// from an average size of 16 or more; italic is always false.
        /// </summary>
        private ParagraphInfo BuildParagraph(List<TextLine> lines, int order, Page page)
        {
            var minX = lines.Min(l => l.BoundingBox.Left);
            var maxY = lines.Max(l => l.BoundingBox.Top);
            var maxX = lines.Max(l => l.BoundingBox.Right);
            var minY = lines.Min(l => l.BoundingBox.Bottom);
            var text = string.Join(" ", lines.Select(l => l.Text));
            var avgFontSize = lines.Average(l => l.AvgFontSize);
            var type = DetectParagraphType(text, avgFontSize, lines);

            var fragments = new List<TextFragment>();
            foreach (var line in lines)
            {
                fragments.Add(new TextFragment
                {
                    Text = line.Text,
                    X = line.BoundingBox.Left,
                    Y = line.BoundingBox.Bottom,
                    Width = line.BoundingBox.Width,
                    FontSize = line.AvgFontSize,
                    FontName = line.FontName
                });
            }

            return new ParagraphInfo
            {
                Id = $"para_p{page.Number}_o{order:D3}",
                Type = type,
                Content = text,
                Order = order,
                BoundingBox = new BoundingBox { X0 = minX, Y0 = minY, X1 = maxX, Y1 = maxY },
                Font = new FontInfo
                {
                    Name = lines.First().FontName,
                    Size = avgFontSize,
                    IsBold = avgFontSize >= 16,
                    IsItalic = false
                },
                Fragments = fragments
            };
        }

        /// <summary>
        /// A paragraph is a list when its trimmed text starts with a bullet, dash or asterisk
        /// followed by whitespace. It is a heading when it is under 60 characters, averages more
        /// than size 16, and its first line is not spread out. Example: letters covering 100 units
        /// of a 200-unit line leave a gap share of 0.5, above 0.4, so the paragraph stays text.
        /// </summary>
        private ParagraphType DetectParagraphType(string text, double avgFontSize, List<TextLine> lines)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(text.Trim(), @"^[•●○\-\*]\s"))
                return ParagraphType.List;

            var firstLine = lines.FirstOrDefault();
            bool hasSignificantGap = true;
            // A first line with one letter skips this test, so hasSignificantGap stays true.
            if (firstLine != null && firstLine.Letters.Count > 1)
            {
                var sortedLetters = firstLine.Letters.OrderBy(l => l.Location.X).ToList();
                var firstLetterX = sortedLetters.First().Location.X;
                var lineWidth = sortedLetters.Last().Location.X + sortedLetters.Last().Width - firstLetterX;
                var totalLetterWidth = sortedLetters.Sum(l => l.Width);

                if (lineWidth > 0 && (lineWidth - totalLetterWidth) / lineWidth > 0.4)
                    hasSignificantGap = false;
            }

            if (text.Length < 60 && hasSignificantGap && avgFontSize > 16)
                return ParagraphType.Heading;

            return ParagraphType.Text;
        }

        /// <summary>
        /// Only headings are changed, getting one hash per level. List text keeps its bullet
        /// character as it stands.
        /// </summary>
        private string ConvertParagraphToMarkdown(ParagraphInfo para, List<double> allFontSizes)
        {
            if (para.Type == ParagraphType.Heading)
            {
                var level = DetectHeadingLevel(para.Font?.Size ?? 0, allFontSizes);
                return $"{new string('#', level)} {para.Content}";
            }
            return para.Content;
        }

        /// <summary>
        /// Sorts the shared size list in place. Level 1 is within 1.0 of the largest size seen so
        /// far, level 2 is above 1.2 times the median, and anything else is level 3. Example: sizes
        /// 10, 10, 12, 24 give median 12, so 24 gives level 1, 18 gives level 2 and 14 gives level
        /// 3.
        /// </summary>
        private int DetectHeadingLevel(double fontSize, List<double> allFontSizes)
        {
            if (allFontSizes.Count == 0 || fontSize <= 0)
                return 2;

            allFontSizes.Sort();
            var maxFontSize = allFontSizes.Last();
            var median = allFontSizes[allFontSizes.Count / 2];

            if (Math.Abs(fontSize - maxFontSize) < 1.0) return 1;
            if (fontSize > median * 1.2) return 2;
            return 3;
        }

        /// <summary>
        /// Headings also become "text" blocks, so they can be merged with the text blocks below
        /// them. Text blocks get one span with the line texts joined by CRLF. List blocks get one
        /// LineBlock per source line. The bbox order is left, bottom, right, top.
        /// </summary>
        private ParaBlock BuildParaBlock(ParagraphInfo para, int index, Page page)
        {
            var blockType = para.Type == ParagraphType.List ? "list" : "text";
            var block = new ParaBlock
            {
                type = blockType,
                bbox = new double[] { para.BoundingBox.X0, para.BoundingBox.Y0,
                                      para.BoundingBox.X1, para.BoundingBox.Y1 },
                index = index
            };

            if (blockType == "text")
            {
                var combinedContent = new System.Text.StringBuilder();
                foreach (var frag in para.Fragments)
                {
                    if (combinedContent.Length > 0)
                        combinedContent.Append("\r\n");
                    combinedContent.Append(frag.Text);
                }
                block.spans.Add(new SpanBlock
                {
                    type = "text",
                    content = combinedContent.ToString(),
                    score = 1.0
                });
            }
            else
            {
                foreach (var frag in para.Fragments)
                {
                    var line = new LineBlock();
                    line.spans.Add(new SpanBlock
                    {
                        type = "text",
                        content = frag.Text,
                        score = 1.0
                    });
                    block.lines.Add(line);
                }
            }

            return block;
        }

        /// <summary>
        /// Builds one LineBlock per row from 0 to Rows - 1, with the cells in column order. A row
        /// index that has no cells still yields an empty line.
        /// </summary>
        private ParaBlock BuildTableBlock(TableInfo table, int index)
        {
            var block = new ParaBlock
            {
                type = "table",
                bbox = new double[] { table.BoundingBox.X0, table.BoundingBox.Y0,
                                         table.BoundingBox.X1, table.BoundingBox.Y1 },
                index = index
            };

            for (int r = 0; r < table.Rows; r++)
            {
                var rowCells = table.Cells.Where(c => c.RowIndex == r).OrderBy(c => c.ColumnIndex).ToList();
                var line = new LineBlock();
                foreach (var cell in rowCells)
                {
                    line.spans.Add(new SpanBlock
                    {
                        type = "table_cell",
                        content = cell.Content,
                        bbox = new double[] { cell.BoundingBox.X0, cell.BoundingBox.Y0,
                                               cell.BoundingBox.X1, cell.BoundingBox.Y1 },
                        score = 1.0
                    });
                }
                block.lines.Add(line);
            }

            return block;
        }

        /// <summary>
        /// The same box is stored on the block and on its ImageSpan.
        /// </summary>
        private ParaBlock BuildImageBlock(string relativePath, BoundingBox bbox, int index)
        {
            var block = new ParaBlock
            {
                type = "image",
                bbox = new double[] { bbox.X0, bbox.Y0, bbox.X1, bbox.Y1 },
                index = index
            };
            block.spans.Add(new ImageSpan
            {
                image_path = relativePath,
                bbox = new double[] { bbox.X0, bbox.Y0, bbox.X1, bbox.Y1 },
                score = 1.0
            });
            return block;
        }

        /// <summary>
        /// The whole HTML string goes into one span on one line. The "html" type ends any pending
        /// text run during merging.
        /// </summary>
        private ParaBlock BuildHtmlBlock(string htmlContent, BoundingBox bbox, int index)
        {
            var block = new ParaBlock
            {
                type = "html",
                bbox = new double[] { bbox.X0, bbox.Y0, bbox.X1, bbox.Y1 },
                index = index
            };
            var line = new LineBlock { bbox = new double[] { bbox.X0, bbox.Y0, bbox.X1, bbox.Y1 } };
            line.spans.Add(new SpanBlock
            {
                type = "html",
                content = htmlContent,
                bbox = new double[] { bbox.X0, bbox.Y0, bbox.X1, bbox.Y1 },
                score = 1.0
            });
            block.lines.Add(line);
            return block;
        }

        /// <summary>
        /// Collects paragraphs, tables, non-floating images and text boxes, then sorts them by
        /// their Order values in ascending order. Floating images are left out, and stable sorting
        /// keeps this category order when Order values tie.
        /// </summary>
        private void BuildLayoutElements(PageLayoutInfo pageInfo)
        {
            var elements = new List<LayoutElement>();

            foreach (var para in pageInfo.Paragraphs)
            {
                elements.Add(new LayoutElement
                {
                    ElementType = LayoutElementType.Paragraph,
                    Y = para.Order,
                    Paragraph = para
                });
            }

            foreach (var table in pageInfo.Tables)
            {
                elements.Add(new LayoutElement
                {
                    ElementType = LayoutElementType.Table,
                    Y = table.Order,
                    Table = table
                });
            }

            foreach (var image in pageInfo.Images)
            {
                if (!image.IsFloating)
                {
                    elements.Add(new LayoutElement
                    {
                        ElementType = LayoutElementType.Image,
                        Y = image.Order,
                        Image = image
                    });
                }
            }

            foreach (var textBox in pageInfo.TextBoxes)
            {
                elements.Add(new LayoutElement
                {
                    ElementType = LayoutElementType.TextBox,
                    Y = textBox.Order,
                    TextBox = textBox
                });
            }

            pageInfo.LayoutElements = elements.OrderBy(e => e.Y).ToList();
        }

        /// <summary>
        /// A space is inserted when the gap after a letter is more than half that letter's width.
        /// Example: a letter at X = 100 with width 6 ends at 106; a next letter at 104 gets no
        /// space, while one at 110 has a gap of 4 &gt; 3 and gets one. Letters that are already
        /// spaces are copied as they are, and the result is trimmed.
        /// </summary>
        private string BuildTextFromLetters(IList<Letter> letters)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < letters.Count; i++)
            {
                if (i > 0)
                {
                    var prev = letters[i - 1];
                    var curr = letters[i];
                    var gap = curr.Location.X - (prev.Location.X + prev.Width);
                    if (gap > prev.Width * 0.5)
                        sb.Append(' ');
                }
                sb.Append(letters[i].Value);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Location is the letter's baseline origin, so the top is estimated as baseline plus font
        /// size. An empty list gives a Rect with all zeros.
        /// </summary>
        private Rect GetBoundsFromLetters(IList<Letter> letters)
        {
            if (letters.Count == 0)
                return new Rect();

            var left = letters.Min(l => l.Location.X);
            var right = letters.Max(l => l.Location.X + l.Width);
            var bottom = letters.Min(l => l.Location.Y);
            var top = letters.Max(l => l.Location.Y + l.FontSize);

            return new Rect { Left = left, Right = right, Bottom = bottom, Top = top };
        }

        /// <summary>
        /// Tries to decode each image's raw stream bytes with GDI+. Images whose bytes GDI+ cannot
        /// read are skipped without notice, as are any other failures. The caller owns and must
        /// dispose every returned Bitmap.
        /// </summary>
        private List<ImageData> ExtractEmbeddedImages(Page page)
        {
            var images = new List<ImageData>();
            try
            {
                var pdfImages = page.GetImages();
                foreach (var img in pdfImages)
                {
                    try
                    {
                        var bytes = img.RawBytes.ToArray();
                        if (bytes == null || bytes.Length == 0)
                            continue;

                        using (var ms = new MemoryStream(bytes))
                        {
                            try
                            {
                                var bitmap = new Bitmap(ms);
                                var boundsRect = img.Bounds;
                                images.Add(new ImageData
                                {
                                    Bitmap = new Bitmap(bitmap),
                                    BoundingBox = new BoundingBox
                                    {
                                        X0 = boundsRect.Left,
                                        Y0 = boundsRect.Bottom,
                                        X1 = boundsRect.Right,
                                        Y1 = boundsRect.Top
                                    }
                                });
                                bitmap.Dispose();
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return images;
        }

        /// <summary>
        /// PNG is saved lossless. JPEG is saved at quality 85 through the system JPEG encoder, and
        /// First throws if no such encoder is installed.
        /// </summary>
        private void SaveImage(Bitmap bitmap, string outputDir, string imageName, ImageOutputFormat format)
        {
            var imagePath = Path.Combine(outputDir, imageName);
            if (format == ImageOutputFormat.Png)
            {
                bitmap.Save(imagePath, ImageFormat.Png);
            }
            else
            {
                var jpegCodec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(Encoder.Quality, 85L);
                bitmap.Save(imagePath, jpegCodec, encoderParams);
            }
        }

        /// <summary>
        /// Divides by 1024 until the value is under 1024 or the unit reaches GB, then shows up to
        /// two decimals. Example: 1572864 gives "1.5 MB" and 500 gives "500 B".
        /// </summary>
        private string FormatFileSize(long bytes)
        {
            string[] suffix = { "B", "KB", "MB", "GB" };
            double len = bytes;
            int order = 0;
            while (len >= 1024 && order < suffix.Length - 1)
            {
                order++;
                len /= 1024;
            }
            return $"{len:0.##} {suffix[order]}";
        }

        /// <summary>
        /// Both lists start empty rather than null, so a page returned early can still be counted
        /// at the empty-page check.
        /// </summary>
        private class PageElements
        {
            public List<ParagraphInfo> Paragraphs { get; set; } = new List<ParagraphInfo>();
            public List<TableInfo> Tables { get; set; } = new List<TableInfo>();
        }

        /// <summary>
        /// Letters are kept sorted by X for the heading gap test. BoundingBox is a mutable Rect so
        /// NormalizeFontSizes can adjust Top in place.
        /// </summary>
        private class TextLine
        {
            public string Text { get; set; }
            public Rect BoundingBox { get; set; }
            public double AvgFontSize { get; set; }
            public string FontName { get; set; }
            public List<Letter> Letters { get; set; }
        }

        /// <summary>
        /// Holds a decoded copy of an embedded image together with its placement on the page.
        /// </summary>
        private class ImageData
        {
            public Bitmap Bitmap { get; set; }
            public BoundingBox BoundingBox { get; set; }
        }

        /// <summary>
        /// Uses PDF coordinates, where Top is above Bottom, so Height = Top - Bottom is positive
        /// for a normal line.
        /// </summary>
        private class Rect
        {
            public double Left { get; set; }
            public double Top { get; set; }
            public double Right { get; set; }
            public double Bottom { get; set; }
            public double Width => Right - Left;
            public double Height => Top - Bottom;
        }
    }
}
