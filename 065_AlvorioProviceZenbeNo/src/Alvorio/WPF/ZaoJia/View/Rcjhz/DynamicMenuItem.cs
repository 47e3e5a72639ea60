// Own code written for the build: a configured menu entry of the summary view's dynamic menu (RcjHzView.DynamicMenuData),
// with the fields 065's RcjHzView_Hun reads when it picks the frequently-used ones ("UsedOftenMenu").
namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    public class DynamicMenuItem
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public bool isSelected { get; set; }
        /// <summary>"true" when a separator follows the entry.</summary>
        public string isWithSeparator { get; set; }
        public string Action { get; set; }
        public string Method { get; set; }
        public string Parameter { get; set; }
        public string Style { get; set; }
        public string ToolTip { get; set; }
    }
}
