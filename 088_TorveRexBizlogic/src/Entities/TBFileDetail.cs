namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 详情。
    /// </summary>
    public class TBFileDetail
    {
        /// <summary>
        /// 文件名称。
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 排序。
        /// </summary>
        public object FileLX { get; set; }
        /// <summary>
        /// 文件真实名称。
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 文件目录。
        /// </summary>
        public string FileCatalog { get; set; }
        /// <summary>
        /// 二进制文件。
        /// </summary>
        public byte[] BinFile { get; set; }
        /// <summary>
        /// 文件类型。
        /// </summary>
        public object FileType { get; set; }
        /// <summary>
        /// pdf的名称。
        /// </summary>
        public string PDFName { get; set; }
        /// <summary>
        /// 二进制的Pdf文件。
        /// </summary>
        public byte[] PdfFile { get; set; }
        /// <summary>
        /// PDF文件是否重新盖章。
        /// </summary>
        public object IsPdfMarked { get; set; }
        /// <summary>
        /// Typed as object, like FileLX, FileType and IsPdfMarked, so the class sets no rule on the
        /// kind of value held here. It may be null, a string, a number or a boolean. Any reader has
        /// to check the actual type and convert it before comparing or doing arithmetic. A direct
        /// cast can throw at run time when the stored value is of another kind.
        /// </summary>
        public object IsQianZhang { get; set; }
        /// <summary>
        /// Also typed as object, with the same rule: it may be null or of any type. Convert and
        /// range-check it before use. Treat a missing or unparsable value as its own case rather
        /// than as zero.
        /// </summary>
        public object ZBDYTimes { get; set; }
        /// <summary>
        /// 唯一标识。
        /// </summary>
        public string FileGuid { get; set; }

        /// <summary>
        /// PDF文件的Hash值。
        /// </summary>
        public string Ehash { get; set; }
        /// <summary>
        /// 第一页的pdf二进制文件，查阅。
        /// </summary>
        public byte[] FirstPDFFile { get; set; }
        /// <summary>
        /// 盖章文件类型 1：企业公章 2：电子印章。
        /// </summary>
        public string SignatureType { get; set; }
        /// <summary>
        /// TB: 远程; ST：出示现场盖章。
        /// </summary>
        public string DisplayType { get; set; }
        /// <summary>
        /// 文件已盖章状态： 0 未盖章, 1 盖章成功，2 盖章失败。
        /// </summary>
        public string ImportState { get; set; }
    }

    /// <summary>
    /// 水印实体
    /// </summary>
    public class WatermarkEntity
    {
        /// <summary>
        /// 水印类型： image图片， text文本
        /// </summary>
        public string WaterType { get; set; }
        /// <summary>
        /// 图片水印的图片路径
        /// </summary>
        public string WaterImagePath { get; set; }
        /// <summary>
        /// 文本水印内容
        /// </summary>
        public string WaterText { get; set; }
        /// <summary>
        /// 文本水印字体大小
        /// </summary>
        public int FontSize { get; set; }
        /// <summary>
        /// 文本水印颜色
        /// </summary>
        public int ColorFillInt { get; set; }
        /// <summary>
        /// 文本水印旋转角度
        /// </summary>
        public int Rotation { get; set; }
        /// <summary>
        /// 透明属性
        /// </summary>
        public float Opacity { get; set; }
    }
}
