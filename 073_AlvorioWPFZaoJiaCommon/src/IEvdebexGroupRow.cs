namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// A row of a tree grid that can be expanded or collapsed: whether it is open, whether it shows, and
    /// Expand, which opens or closes the given row (and what hangs under it).
    /// </summary>
    public interface IEvdebexGroupRow
    {
        bool IsExpand { get; set; }

        bool IsVisible { get; set; }

        void Expand(IEvdebexGroupRow data, bool IsExpand);
    }
}
