// Own code written for the build: the calculation bases (计算依据) that 046's PrimaryCostRecord shows by
// number: "1直接变量，2代码表达式" (its own comment), entry N-1 for number N.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static partial class Config
    {
        public static readonly List<KeyValuePair<string, int>> JsfsValues = new List<KeyValuePair<string, int>>
        {
            new KeyValuePair<string, int>("直接变量", 1),
            new KeyValuePair<string, int>("代码表达式", 2),
        };
    }
}
