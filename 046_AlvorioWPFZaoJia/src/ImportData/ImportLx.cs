// Own code written for the build: the kind of import (导入类型) that JmbViewModel's selection hooks receive.
// No caller names a kind, so it has no members yet.
namespace Alvorio.WPF.ZaoJia.ImportData
{
    public enum ImportLx
    {
    }
}
