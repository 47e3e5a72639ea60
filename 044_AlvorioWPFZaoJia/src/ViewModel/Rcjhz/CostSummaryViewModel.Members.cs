// Own code written for the build: the read helper the properties of CostSummaryViewModel call, which the file
// does not hold. It reads a value of the attached record; with no record attached it gives the type's default.
using System;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class CostSummaryViewModel
    {
        private T GetValue<T>(CostLineItem record, Func<CostLineItem, T> read)
        {
            if (record == null)
                return default(T);
            return read(record);
        }
    }
}
