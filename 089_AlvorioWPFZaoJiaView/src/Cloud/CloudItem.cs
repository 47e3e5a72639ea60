using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    /// <summary>
    /// 定额子目数据类(云端)
    /// </summary>
    public class CloudItem : ModelBase
    {
        /// <summary>
        /// 用于绑定显示的数据模型
        /// </summary>
        public ZaoJia_GC_Zhys GcModel
        {
            get;
            set;
        }

        /// <summary>
        /// 用于显示工程信息不为null
        /// </summary>
        public ZaoJia_Property ProjectItem
        {
            get;
            set;
        }
        /// <summary>
        /// 如果不是子目则在此表示合并区间
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// Zone number for this row; Source holds the merged range when the row is not a sub-item.
        /// </summary>
        public int ZoneId { get; set; }
        /// <summary>
        /// 每行的图标（如：定额子目用数量图标、
        /// 技术措施项目用小计图标、
        /// 其他项目用数量图标、
        /// 人料机用白 色图标、
        /// 企业定额用数量图标
        /// </summary>
        public string Icon { get; set; }
    }
}
