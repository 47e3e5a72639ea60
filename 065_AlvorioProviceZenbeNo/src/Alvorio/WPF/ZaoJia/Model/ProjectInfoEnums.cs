// Own code written for the build: the enums the province's project-information grid (ZaoJia_Gc_Xmxx) shows.
// MyEnumJJFF is the program's pricing method EnumJJFF (083) under the name the grid gives it (joined by an alias).
global using MyEnumJJFF = Alvorio.WPF.ZaoJia.Model.EnumJJFF;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>纳税地区: where the project pays its taxes, which sets the city-construction tax rate
    /// (members and values chosen: nothing in the repo gives them; stored as the number).</summary>
    public enum MyEnumNsdq
    {
        市区 = 0,
        县城镇 = 1,
        其他地区 = 2,
    }
}
