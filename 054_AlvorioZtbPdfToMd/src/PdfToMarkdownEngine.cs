/*
 * Batch-converts a list of PDF paths to Markdown by passing each file to one shared
 * MarkdownConverterService and collecting a FileConvertResult for every input the loop reaches.
 * Inputs are checked first: missing files and non-.pdf extensions are recorded as failures without
 * being converted. Each accepted file gets its own output folder under the root, with a number
 * added when base names repeat. Per-file progress from the service is rescaled into an overall
 * 0–100 figure sent to the caller's progress. A conversion error is recorded and the loop moves
 * on, while cancellation stops the loop once the current file is recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alvorio.Ztb.PdfToMd.Contracts;
using TorveRex.Bizlogic;

namespace Alvorio.Ztb.PdfToMd
{
    /// <summary>
    /// PDF 转 Markdown 核心引擎（纯业务逻辑，不依赖 Web API/数据库）
    /// </summary>
    public class PdfToMarkdownEngine
    {
        /// <summary>
        /// Created once in the constructor and reused for every file of every batch and every
        /// single-file call made on this engine.
        /// </summary>
        private readonly Alvorio.Ztb.PdfToMd.Service.MarkdownConverterService _converterService;

        public PdfToMarkdownEngine()
        {
            _converterService = new Alvorio.Ztb.PdfToMd.Service.MarkdownConverterService();
        }

        /// <summary>
        /// 异步执行PDF批量转换
        /// </summary>
        /// <param name="pdfPaths">待处理的 PDF 文件完整路径列表</param>
        /// <param name="outputDir">输出根目录</param>
        /// <param name="renderMode">表格渲染模式</param>
        /// <param name="tableOutputMode">表格输出模式</param>
        /// <param name="imageFormat">图片输出格式</param>
        /// <param name="progress">进度报告（可选，0-100）</param>
        /// <param name="cancellationToken">取消令牌（可选）</param>
        /// <returns>所有文件的转换结果</returns>
        public async Task<IReadOnlyList<FileConvertResult>> ConvertPdfToMarkdownAsync(
            List<string> pdfPaths,
            string outputDir,
            TableRenderMode renderMode = TableRenderMode.DrawManually,
            TableOutputMode tableOutputMode = TableOutputMode.Html,
            ImageOutputFormat imageFormat = ImageOutputFormat.Jpg,
            IProgress<double> progress = null,
            CancellationToken cancellationToken = default)
        {
            // Entries are appended in input order, one per file the loop reaches; inputs after a
            // cancellation get no entry.
            var results = new List<FileConvertResult>();

            // Only a null or empty list is rejected here; a null entry fails File.Exists below and
            // is recorded as a missing file.
            if (pdfPaths == null || pdfPaths.Count == 0)
            {
                throw new ArgumentException("PDF 文件路径列表不能为空", nameof(pdfPaths));
            }

            // After this check the root folder is created before any input is examined, so it
            // exists even when every file is skipped.
            if (string.IsNullOrWhiteSpace(outputDir))
            {
                throw new ArgumentException("输出目录不能为空", nameof(outputDir));
            }

            // 确保输出根目录存在
            Directory.CreateDirectory(outputDir);

            // totalFiles includes inputs that will be skipped, so each file is one equal share of
            // overall progress; with 4 inputs each share is 25.
            int totalFiles = pdfPaths.Count;
            int completedFiles = 0;
            // Holds output folder paths assigned during this call, compared case-insensitively, so
            // "Report.pdf" and "report.pdf" from different folders also get separate folders;
            // folders left on disk by earlier calls are not consulted.
            var usedOutputDirs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Cancellation is checked at the top of each iteration; a request seen here throws out
            // of the method instead of returning the partial results.
            foreach (var pdfPath in pdfPaths)
            {
                // 检查取消
                cancellationToken.ThrowIfCancellationRequested();

                // 校验文件存在
                if (!File.Exists(pdfPath))
                {
                    Golobal.Log.Info($"跳过不存在的文件: {pdfPath}");
                    results.Add(new FileConvertResult
                    {
                        PdfPath = pdfPath,
                        FileName = Path.GetFileName(pdfPath),
                        Status = ConvertStatus.Failed,
                        ErrorMessage = "文件不存在"
                    });
                    // A missing file still counts as completed, so overall progress can reach 100
                    // even when inputs are skipped.
                    completedFiles++;
                    // With 4 inputs and the first one missing, this reports 1 * 100 / 4 = 25.
                    progress?.Report(completedFiles * 100d / totalFiles);
                    continue;
                }

                // 检查是否是 PDF 文件
                if (Path.GetExtension(pdfPath).ToLower() != ".pdf")
                {
                    // The extension is lower-cased before comparing, so ".PDF" passes; file
                    // content is not inspected at this point.
                    Golobal.Log.Info($"跳过非 PDF 文件: {pdfPath}");
                    results.Add(new FileConvertResult
                    {
                        PdfPath = pdfPath,
                        FileName = Path.GetFileName(pdfPath),
                        Status = ConvertStatus.Failed,
                        ErrorMessage = "不是 PDF 文件"
                    });
                    completedFiles++;
                    progress?.Report(completedFiles * 100d / totalFiles);
                    continue;
                }

                // 计算单个文件的输出目录（文件名 + _markdown 后缀）
                var fileName = Path.GetFileNameWithoutExtension(pdfPath);
                // Two inputs with the same base name in different folders get numbered output
                // folders so neither overwrites the other.
                var fileOutputDir = Path.Combine(outputDir, $"{fileName}_markdown");
                // Add returns false when the path is already taken, so numbering starts at 2:
                // three inputs named a.pdf from different folders get a_markdown, a_2_markdown and
                // a_3_markdown in that order.
                for (int n = 2; !usedOutputDirs.Add(fileOutputDir); n++)
                {
                    fileOutputDir = Path.Combine(outputDir, $"{fileName}_{n}_markdown");
                }

                // 报告当前正在处理的文件
                Golobal.Log.Info($"开始转换 ({completedFiles + 1}/{totalFiles}): {pdfPath}");

                // 创建带偏移的进度报告（将单个文件进度映射到总进度）
                var localProgress = new Progress<double>(p =>
                {
                    // p 是 0-100 表示当前文件进度
                    // 总进度 = (已完成文件数 + p/100) / 总文件数 * 100
                    double totalProgress = ((completedFiles + (p / 100.0)) / totalFiles) * 100.0;
                    // With 4 files, 1 already completed and the current file at p = 50, this
                    // reports (1 + 0.5) / 4 * 100 = 37.5.
                    progress?.Report(totalProgress);
                });

                // Task.Run starts the service call on a thread-pool thread and waits for its inner
                // task; the token given to Task.Run only prevents starting when cancellation is
                // already requested, so a later cancellation depends on the service observing the
                // token.
                try
                {
                    // 执行单个 PDF 转换
                    var result = await Task.Run(() => _converterService.ConvertPdfToMarkdownAsync(
                    pdfPath,
                    fileOutputDir,
                    renderMode,
                    tableOutputMode,
                    imageFormat,
                    localProgress,
                    cancellationToken), cancellationToken);

                    // 记录成功结果
                    results.Add(new FileConvertResult
                    {
                        PdfPath = pdfPath,
                        FileName = fileName,
                        Status = ConvertStatus.Success,
                        ContentMdPath = result.ContentMdPath,
                        MappingJsonPath = result.MappingJsonPath,
                        ImageCount = result.ImageCount,
                        Duration = result.Duration
                    });

                    // The paths, image count and duration in the success entry are copied from the
                    // service's result.
                    Golobal.Log.Info($"转换成功: {fileName}, 图片数 {result.ImageCount}, 耗时 {result.Duration}");
                }
                catch (OperationCanceledException)
                {
                    // 取消操作，记录为失败并跳出循环
                    results.Add(new FileConvertResult
                    {
                        PdfPath = pdfPath,
                        FileName = fileName,
                        Status = ConvertStatus.Failed,
                        ErrorMessage = "已取消"
                    });
                    Golobal.Log.Info($"转换已取消: {fileName}");
                    // Breaking here skips the remaining inputs and the increment below; the
                    // summary still runs and the partial list is returned.
                    break;
                }
                catch (Exception ex)
                {
                    // 记录失败结果（继续处理下一个）
                    results.Add(new FileConvertResult
                    {
                        PdfPath = pdfPath,
                        FileName = fileName,
                        Status = ConvertStatus.Failed,
                        ErrorMessage = ex.Message
                    });
                    // Any other exception becomes a Failed entry that keeps only ex.Message, and
                    // the loop continues with the next file.
                    Golobal.Log.Info($"转换失败: {fileName}, 错误: {ex.Message}");
                    // 参考Python设计：继续处理下一个文件（不抛出异常）
                }

                // Reached only after a success or a non-cancellation failure; skipped inputs have
                // already incremented and continued.
                completedFiles++;
            }

            // 输出汇总日志
            var successCount = results.Count(r => r.Status == ConvertStatus.Success);
            // The failed count includes missing and non-PDF inputs as well as conversion errors
            // and a cancelled file.
            var failedCount = results.Count(r => r.Status == ConvertStatus.Failed);
            Golobal.Log.Info($"批量转换完成: 成功 {successCount} 个, 失败 {failedCount} 个");

            return results;
        }

        /// <summary>
        /// 单个文件转换（兼容旧调用）
        /// </summary>
        public async Task<ConvertResult> ConvertSinglePdfAsync(
            string pdfPath,
            string outputDir,
            TableRenderMode renderMode = TableRenderMode.DrawManually,
            TableOutputMode tableOutputMode = TableOutputMode.Image,
            ImageOutputFormat imageFormat = ImageOutputFormat.Jpg,
            IProgress<double> progress = null,
            CancellationToken cancellationToken = default)
        {
            // Forwards straight to the service without the batch method's argument checks, folder
            // naming or Task.Run wrapper; its table output default is Image, whereas the batch
            // method defaults to Html.
            return await _converterService.ConvertPdfToMarkdownAsync(
                pdfPath, outputDir, renderMode, tableOutputMode, imageFormat, progress, cancellationToken);
        }
    }

    /// <summary>
    /// 单个文件转换结果
    /// </summary>
    public class FileConvertResult
    {
        /// <summary>
        /// 原始 PDF 路径
        /// </summary>
        public string PdfPath { get; set; }

        /// <summary>
        /// 文件名（无扩展名）
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 转换状态
        /// </summary>
        public ConvertStatus Status { get; set; }

        /// <summary>
        /// 错误信息（失败时）
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// content.md 路径（成功时）
        /// </summary>
        public string ContentMdPath { get; set; }

        /// <summary>
        /// key_fact_name_mapping.json 路径（成功时）
        /// </summary>
        public string MappingJsonPath { get; set; }

        /// <summary>
        /// 图片总数（成功时）
        /// </summary>
        public int ImageCount { get; set; }

        /// <summary>
        /// 转换耗时（成功时）
        /// </summary>
        public TimeSpan Duration { get; set; }
    }
}
