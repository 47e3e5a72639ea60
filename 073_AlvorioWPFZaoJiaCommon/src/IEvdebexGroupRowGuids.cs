// Own code written for the build: a grouped row's own id and its parent's, as 044's CheckTree matches rows by them
// (row.Guid == other.ParentGuid). As with Items, each row class holds them itself (its Guid and ParentGuid), so the
// interface reads them as C# 14 extension properties; null where the class has none.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class EvdebexGroupRowGuids
    {
        extension(IEvdebexGroupRow row)
        {
            public string Guid => row.GetType().GetProperty("Guid")?.GetValue(row)?.ToString();

            public string ParentGuid => row.GetType().GetProperty("ParentGuid")?.GetValue(row)?.ToString();
        }
    }
}
