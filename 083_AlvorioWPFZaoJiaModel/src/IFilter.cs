/*
 * Declares read-only filter views: group numbers as a list or as a number-to-bool map, each with
 * an Int32 FilterType.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial interface IFilter
    {
        IList<String> LstGroupNumber { get; }
        Int32 FilterType { get; }
    }

    public partial interface IFilterStatus
    {
        IDictionary<string, bool> DicGroupNumberStatus { get; }
        Int32 FilterType { get; }
    }
}
