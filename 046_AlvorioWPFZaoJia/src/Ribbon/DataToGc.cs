// Own code written for the build: the base of the province import steps (065's DataToGc_Hun), with the
// member its step reads: the unit work's data (工程数据) the imported bill goes into, set by the caller.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class DataToGc
    {
        /// <summary>The data of the unit work being imported into (当前工程数据).</summary>
        public Dwgc_Data CurrGD { get; set; }
    }
}
