// Own code written for the build: the choice members of a fee add-on row that 046's Azfy09XsView reads: whether
// it is base data (Isjcsj, the rows the select-all buttons touch), whether it is ticked, its fee type / category
// code (Sz) and whether the user added it (IsNewCustom).
namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class GzyczModel
    {
        public bool Isjcsj { get; set; }
        public bool IsSelected { get; set; }
        public string Sz { get; set; }
        public bool IsNewCustom { get; set; }
    }
}
