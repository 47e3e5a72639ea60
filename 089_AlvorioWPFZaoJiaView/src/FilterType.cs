// Own code written for the build: the kinds of a statistics filter that StatisticsFilterView
// reads from and writes to FilterOptions.FilterType (an int). The values were chosen: List is 0,
// the default of FilterOptions.
namespace Alvorio.WPF.ZaoJia.View
{
    public static class FilterType
    {
        public const int List = 0;
        public const int Tree = 1;
    }
}
