// Own code written for the build: the entry state a fee-grouping panel is in (089 GridSelectionView compares
// the panel's Shifouzhaogo with these names). Values chosen.
namespace Alvorio.WPF.ZaoJia.Model
{
    public enum DengjiFlag
    {
        NEW = 0,
        INSERT = 1,
        UPDATE = 2,
    }
}
