/*
 * Describes one module tab by code, name and a visibility flag. Each property reads and writes its
 * backing field directly, with no validation or change notification.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class TabSetting
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        private string m_Code;

        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>
        /// 模块名称
        /// </summary>
        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        private bool m_visible;

        /// <summary>
        /// Starts as false on a new setting until a caller assigns it.
        /// </summary>
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
    }
}
