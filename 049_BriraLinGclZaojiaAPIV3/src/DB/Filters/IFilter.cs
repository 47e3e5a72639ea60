// Own code written for the build: the filter contracts the filter classes implement.
namespace BriraLin.GclZaojiaAPIV3.DB.Filters
{
    public interface IFilter
    {
        BriraLin.GclZaojiaAPIV3.DB.Enum.FilterType FilterType { get; }
    }

    public interface IFilterStatus
    {
        BriraLin.GclZaojiaAPIV3.DB.Enum.FilterType FilterType { get; }
    }
}
