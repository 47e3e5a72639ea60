using System;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// One named field of a report source. Value is kept as a string whatever DataType says, and no
    /// property has a default.
    /// </summary>
    public class PrintField
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public Type DataType { get; set; }
        /// <summary>
        /// 值名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 数据值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 取值信息
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// 合计条件
        /// </summary>
        public string TotalCondition { get; set; }
        /// <summary>
        /// The choices a picker cell offers: a list of texts; otherwise SourceType gives them
        /// </summary>
        public object ValueType { get; set; }
        /// <summary>
        /// The choices a picker cell offers, comma-separated
        /// </summary>
        public string SourceType { get; set; }
    }
}
