/*
 * Declares two enums numbered from 0 in declaration order: MyEnumBzlx has six members, so 清单 is 5,
 * and MyEnumJgfHzfs has three.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public enum MyEnumBzlx
    {
        建议估算,

        可行估算,

        初步设计概算,

        修正概算,

        施工图预算,

        清单
    }

    public enum MyEnumJgfHzfs
    {
        各汇总工程相加,

        以汇总后建安费为基数,

        以汇总后定额建安费为基数
    }
}
