using System.Drawing;

namespace TalreNex.Entities
{
    /// <summary>
    /// 通用控件实体
    /// </summary>
    public class ControlEntity
    {
        /// <summary>
        /// 控件类名称
        /// </summary>
        public string ControlTypeName { get; set; }
        /// <summary>
        /// 控件基色
        /// </summary>
        public Color BaseColor { get; set; }
        /// <summary>
        /// 控件前景颜色
        /// </summary>
        public Color ForeColor { get; set; }
        /// <summary>
        /// 控件前景字体
        /// </summary>
        public Font ForeFont { get; set; }
        /// <summary>
        /// 控件名称
        /// </summary>
        public string ControlName { get; set; }
        /// <summary>
        /// 控件文字
        /// </summary>
        public string ControlText { get; set; }
        /// <summary>
        /// 控件圆角值
        /// </summary>
        public int Radius { get; set; }
        /// <summary>
        /// 控件大小
        /// </summary>
        public Size ControlSize { get; set; }
    }
}
