using System.Collections.Generic;

namespace Alvorio.Ztb.PdfToMd.Models
{
    /// <summary>
    /// MinerU 兼容 JSON 根结构
    /// </summary>
    public class MinerUDocument
    {
        /// <summary>
        /// Property names are lower_snake_case so the JSON keys match the MinerU layout without
        /// attributes.
        /// </summary>
        public List<PdfPageInfo> pdf_info { get; set; } = new List<PdfPageInfo>();
        public string _backend { get; set; } = "pdfpig";
        public string _version_name { get; set; } = "1.0";

        // 不导出 _backend 和 _version_name
        public bool ShouldSerialize_backend() => false;
        public bool ShouldSerialize_version_name() => false;
    }

    /// <summary>
    /// PDF 页面信息
    /// </summary>
    public class PdfPageInfo
    {
        public int page_idx { get; set; }
        /// <summary>
        /// Two entries, width then height.
        /// </summary>
        public double[] page_size { get; set; } = new double[2];
        public List<ParaBlock> para_blocks { get; set; } = new List<ParaBlock>();
    }

    /// <summary>
    /// 段落块（统一容器）
    /// </summary>
    public class ParaBlock
    {
        /// <summary>
        /// Decides which span class appears in spans: SpanBlock, ImageSpan or TableCellSpan.
        /// </summary>
        public string type { get; set; } = "text";   // text, table, image
        public double[] bbox { get; set; }
        public double angle { get; set; }
        public int index { get; set; }

        // 子块列表
        public List<LineBlock> lines { get; set; } = new List<LineBlock>();
        /// <summary>
        /// Typed as object so Json.NET writes each entry by its runtime type, mixing span kinds in
        /// one array.
        /// </summary>
        public List<object> spans { get; set; } = new List<object>();  // 支持混合：SpanBlock | ImageSpan | TableCellSpan

        // 不导出 bbox 和 angle，lines 为空时不导出
        public bool ShouldSerializebbox() => false;
        public bool ShouldSerializeangle() => false;
        /// <summary>
        /// An empty lines list is left out entirely instead of written as [].
        /// </summary>
        public bool ShouldSerializelines() => lines.Count > 0;
    }

    /// <summary>
    /// 行块
    /// </summary>
    public class LineBlock
    {
        /// <summary>
        /// Holds x0, y0, x1, y1, but is never exported.
        /// </summary>
        public double[] bbox { get; set; }  // [x0, y0, x1, y1]

        public bool ShouldSerializebbox() => false;  // 行级别不需要 bbox

        public List<SpanBlock> spans { get; set; } = new List<SpanBlock>();
    }

    /// <summary>
    /// 文本跨度块（text 类型）
    /// </summary>
    public class SpanBlock
    {
        public string type { get; set; } = "text";
        /// <summary>
        /// Filled with four values, but never written to the JSON.
        /// </summary>
        public double[] bbox { get; set; } = new double[4];
        public string content { get; set; }
        public double score { get; set; } = 1.0;

        // 不导出 bbox 和 score
        public bool ShouldSerializebbox() => false;
        public bool ShouldSerializescore() => false;
    }

    /// <summary>
    /// 图像跨度块（image 类型）
    /// </summary>
    public class ImageSpan
    {
        public string type { get; set; } = "image";
        public double[] bbox { get; set; } = new double[4];
        public string image_path { get; set; }
        public double score { get; set; } = 1.0;

        // 图像类型不需要 bbox（bbox 已在父块中）
        public bool ShouldSerializebbox() => false;
        public bool ShouldSerializescore() => false;
    }

    /// <summary>
    /// 单元格跨度块（table_cell 类型）
    /// </summary>
    public class TableCellSpan
    {
        public string type { get; set; } = "table_cell";
        public double[] bbox { get; set; } = new double[4];
        public int row { get; set; }
        public int col { get; set; }
        /// <summary>
        /// Defaults of 1 mean a cell covering only its own slot.
        /// </summary>
        public int row_span { get; set; } = 1;
        public int col_span { get; set; } = 1;
        public string content { get; set; }
        public double score { get; set; } = 1.0;

        // 不导出 bbox 和 score
        public bool ShouldSerializebbox() => false;
        public bool ShouldSerializescore() => false;
    }
}
