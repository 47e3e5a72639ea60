namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>
    /// 工程属性 -> 公式自动办理 界面数据
    /// </summary>
    public class GcxxAutoItem
    {
        /// <summary>
        /// Identifies the row for lookup, update and delete.
        /// </summary>
        public string GUID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 文本结果
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 变量
        /// </summary>
        public string Key { get; set; }
    }
}
