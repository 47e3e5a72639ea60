using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 主界面自定义工具栏，根据评审模块配置而定的模型
    /// </summary>
    public class ToolbarCustom : ModelBase
    {
        /// <summary>
        /// 按钮投资标签标题
        /// </summary>
        public string btnTzLabelTitle { get; set; }

        /// <summary>
        /// 文本框系数
        /// </summary>
        public string txtXs { get; set; }

        /// <summary>
        /// Both labels stay null until set, so bindings show empty text.
        /// </summary>
        public ToolbarCustom()
        {
        }
    }
}
