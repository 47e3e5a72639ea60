// Own code written for the build: the message, wait and parallel-run helpers the province's charge view models call
// (YbsjViewModel_Hun, YbsjViewModel20_Hun: Msg, EnumShow, CommonData, AddRanges); no part holds them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    /// <summary>How a message is shown; the program's own message box is the one kind called.</summary>
    public enum EnumShow
    {
        AlvorioBox
    }

    public static class Msg
    {
        public static void ShowBox(string message, EnumShow show)
        {
            MessageBox.Show(message, "提示");
        }

        /// <summary>Marks the start of a long run from a view model: the wait cursor shows.</summary>
        public static void ForcedWaitWnd_VMBegin()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }
    }

    public static class CommonData
    {
        /// <summary>Runs the step for each index from 0 to count - 1, in parallel.</summary>
        public static void ParallelExec(Action<int> step, int count)
        {
            Parallel.For(0, count, step);
        }

        /// <summary>Adds the items at the end of the collection, in order.</summary>
        public static void AddRanges<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            if (items == null) return;
            foreach (T item in items)
                collection.Add(item);
        }
    }
}
