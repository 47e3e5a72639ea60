// Own code written for the build: the budget sheet's state that 089's QdbhReplaceView reads its unit project
// from (ZhysZtsVm.Instance.zjgc): the unit project being worked on.
namespace Alvorio.WPF.ZaoJia.Core.wpfVm
{
    public class ZhysZtsVm
    {
        public static ZhysZtsVm Instance { get; } = new ZhysZtsVm();

        /// <summary>The unit project (单位工程) being worked on.</summary>
        public object zjgc
        {
            get { return TreeParameter.CurrentGcxx; }
        }
    }
}
