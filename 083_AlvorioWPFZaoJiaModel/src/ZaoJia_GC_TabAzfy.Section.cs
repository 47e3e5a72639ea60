// Own code written for the build: an installation-fee tab as 046's AllocationTabControl lists it: made empty (its
// tag name is read from a blank one), shown by its fee name (Fymc), and naming the field section whose detail
// columns the grid builds (ZdmID).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_TabAzfy
    {
        public ZaoJia_GC_TabAzfy()
        {
        }

        /// <summary>费用名称.</summary>
        public string Fymc { get; set; }
        /// <summary>The field section (字段码) of the tab's detail rows.</summary>
        public string ZdmID { get; set; }
    }
}
