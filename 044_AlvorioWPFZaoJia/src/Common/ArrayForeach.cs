// Own code written for the build: the index loop 044's GcxxViewModel runs over an array (x.Foreach(x.Length, i => ...)):
// the action is called with each index from 0 to count - 1.
using System;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ArrayForeach
    {
        public static void Foreach<T>(this T[] array, int count, Action<int> action)
        {
            for (int i = 0; i < count; i++)
                action(i);
        }
    }
}
