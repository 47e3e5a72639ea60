// Own code written for the build: the installation-fee detail rows that 046's AllocationTabControl shows and edits
// (no part holds them): a detail row (ZdzName: its field name; IsCountName: a count row, never edited, whose click
// draws its diagram; Gs 根数, Azf 安装费) and a cell value of one (IsCountName, ParentItem: the detail row it is in).
namespace Alvorio.WPF.ZaoJia.Model
{
    public class ZaoJia_GC_LnAzfyMx : ModelBase
    {
        public string ZdzName { get; set; }
        public bool IsCountName { get; set; }
        public decimal Gs { get; set; }
        public decimal Azf { get; set; }
    }

    public class ZaoJia_GC_LnAzfyValue : ModelBase
    {
        public bool IsCountName { get; set; }
        public object ParentItem { get; set; }
    }
}
