// Own code written for the build: the main-material entry PriceListEntry.LstZc lists (no part holds it).
// No code reads its members, so it has none.
namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class MaterialDetail
    {
    }
}
