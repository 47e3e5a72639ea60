/*
 * Declares one parameterless import operation that an implementing component supplies.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IAcceptExcel
    {
        /// <summary> 导入造价指数Excel</summary>
        void AcceptZgclExcel();
    }
}
