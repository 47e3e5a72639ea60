/*
 * Bundles five settable extension interfaces so one object can carry all of their implementations
 * together.
 */
using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IExpend
    {
        IYssExpend YssExpend { get; set; }
        IDezcExpend DezcExpend { get; set; }
        IQtxmExpend QtxmExpend { get; set; }
        IRcjHzExpend RcjHzExpend { get; set; }
        IAcceptExcel AcceptExcel { get; set; }
    }
}
