// Own code written for the build: an entry of a view's menu (065's RcjHzView_Hun fills its frequently-used menu with these).
namespace Alvorio.WPF.Controls
{
    public class MenuData
    {
        public string Type { get; set; }
        public string Action { get; set; }
        public string Caption { get; set; }
        public bool IsWithSeparator { get; set; }
        public string Method { get; set; }
        public string Parameter { get; set; }
        public string Style { get; set; }
        public string ToolTip { get; set; }
    }
}
