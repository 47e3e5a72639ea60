// Own code written for the build: the contract ApplicationExpand implements (no part holds it). Nothing calls
// through it, so it names no members; the hooks stand in ApplicationExpand and the province classes that derive it.
namespace Alvorio.WPF.ZaoJia.Core
{
    public interface IApplicationExpand
    {
    }
}
