namespace TalreNex.Entities
{
    /// <summary>
    /// 历史打开文件实体
    /// </summary>
    public class HistroyViewFileInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 文件最后打开时间
        /// </summary>
        public string FileLastOpenTime { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize { get; set; }
    }
}
