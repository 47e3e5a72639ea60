/*
 * Holds a generated Markdown document: its text, the blocks it is split into with their page
 * numbers and coordinate ids, and references to the images placed in it. FileConvertResult records
 * the outcome of converting one PDF: its output paths, image count, and a success flag with error
 * text.
 */
using System.Collections.Generic;

namespace Alvorio.Ztb.PdfToMd.Models
{
    public class MarkdownContent
    {
        public string FileName { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Blocks and Images start as empty lists, so callers can add to them without a null check.
        /// </summary>
        public List<MarkdownBlock> Blocks { get; set; } = new List<MarkdownBlock>();
        public List<ImageReference> Images { get; set; } = new List<ImageReference>();
        public int TotalImages { get; set; }
    }

    public class MarkdownBlock
    {
        public BlockType Type { get; set; }
        public int PageNumber { get; set; }
        public string Content { get; set; }
        public string CoordinateId { get; set; }
    }

    public class ImageReference
    {
        public int ImageIndex { get; set; }
        public int PageNumber { get; set; }
        public string ImagePath { get; set; }
        public string AnchorText { get; set; }
    }

    /// <summary>
    /// 文件转换结果
    /// </summary>
    public class FileConvertResult
    {
        public string SourcePdfPath { get; set; }
        public string MarkdownPath { get; set; }
        public string JsonPath { get; set; }
        public int ImageCount { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
