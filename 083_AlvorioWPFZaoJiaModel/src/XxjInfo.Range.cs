// Own code written for the build: a specialty row of the floating-price statistic (下浮价统计), as 044's
// DownXxjViewModel reads it: whether it is ticked, its name and its lower and upper coefficient (as typed).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XxjInfo
    {
        public bool Xxjcheck { get; set; }
        public string SpecialtyCombox { get; set; }
        public string XxjMin { get; set; }
        public string XxjMax { get; set; }
    }
}
