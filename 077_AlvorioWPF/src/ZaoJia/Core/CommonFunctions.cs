using System;
namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions : IDisposable
    {
    }
    /// <summary>
    /// Event data for reaching one entry; all four properties are plain setters, so any may arrive
    /// null.
    /// </summary>
    public class EventArgsDingWei : EventArgs
    {
        /// <summary>
        /// GC_GUID
        /// </summary>
        public string GcGuid { get; set; }
        /// <summary>
        /// 列表
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// 错误类别
        /// </summary>
        public string errLb { get; set; }
        /// <summary>
        /// 选中的
        /// </summary>
        public object SelItem { get; set; }
    }

}
