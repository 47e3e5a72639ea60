// Own code written for the build: a quota-item code entry, named by 046 BatchRangeDialog (lstBh) and 089
// QdbhReplaceView (CodeList) only as the element type of their lists; no member of it is called.
namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public class Zhys_Bh
    {
    }
}
