// Own code written for the build: the pricing-procedure (计价程序) functions a province derives from (065
// JjcxFunctions_Hun). Adding the fee rates a procedure carries is the province's: the base adds none.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class JjcxFunctions
    {
        public virtual void AddQfbl(ZaoJia_GC_JjcxList JjcxCurrent, ZaoJia_Property dwgc)
        {
        }
    }
}
