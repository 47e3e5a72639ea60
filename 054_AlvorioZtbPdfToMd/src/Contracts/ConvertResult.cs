/*
 * Holds the outcome of one conversion (output paths, image count and elapsed time), plus the enums
 * that choose the image format and how tables are output and rendered.
 */
using System;

namespace Alvorio.Ztb.PdfToMd.Contracts
{
    public class ConvertResult
    {
        public string ContentMdPath { get; set; }
        public string MappingJsonPath { get; set; }
        public int ImageCount { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public enum ImageOutputFormat
    {
        Png,
        Jpg
    }

    public enum TableOutputMode
    {
        Image,
        Html
    }

    public enum TableRenderMode
    {
        CropFromPage,
        DrawManually
    }
}
