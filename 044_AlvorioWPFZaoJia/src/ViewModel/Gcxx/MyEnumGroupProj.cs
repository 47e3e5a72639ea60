/*
 * Declares three enums numbered from 0 in declaration order: EnumDqdj and EnumJsxz have two
 * members each, and EnumGldj has six, so 四级公路 is 5.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public enum EnumDqdj
    {
        一般大桥,

        技术复杂大桥
    }

    public enum EnumGldj
    {
        高速公路,

        一级公路,

        汽车专用二级,

        一般公路二级,

        三级公路,

        四级公路
    }

    public enum EnumJsxz
    {
        新建,

        改建
    }
}
