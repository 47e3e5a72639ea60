// Own code written for the build: the rest of the partial class CostDetail (no part holds it): the key prefix of
// the numbered value columns it adds to ValueExpand.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostDetail
    {
        public const string ValueExpandField = "ValueExpand";
    }
}
