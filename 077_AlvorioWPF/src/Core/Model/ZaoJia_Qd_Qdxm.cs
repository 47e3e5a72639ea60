// Own code written for the build: a bill item of the bill library (清单项目), named by 046 DxjxViewModel.InsertQd
// as a parameter type only. 065 (GzyczFunctions_Hun, not built) also builds and reads it; its members come in
// with that caller.
namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public class ZaoJia_Qd_Qdxm
    {
    }
}
