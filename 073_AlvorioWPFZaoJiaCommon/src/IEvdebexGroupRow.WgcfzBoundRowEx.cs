// Own code written for the build: what 077's WgcfzBoundRowEx reads off an IEvdebexGroupRow (whether the row counts
// in the value, its block and fee names). No row class declares these yet, so, as with Items, they are C# 14
// extension properties that read the row class's own property of that name; a row without one gives null.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class EvdebexGroupRowWgcfz
    {
        extension(IEvdebexGroupRow row)
        {
            /// <summary>Whether the row's amount counts in the total (its class's IsCountInValue).</summary>
            public bool? IsCountInValue => row.GetType().GetProperty("IsCountInValue")?.GetValue(row) as bool?;

            /// <summary>The row's block name (its class's BlockName).</summary>
            public string BlockName => row.GetType().GetProperty("BlockName")?.GetValue(row) as string;

            /// <summary>The row's fee name (its class's DfName).</summary>
            public string DfName => row.GetType().GetProperty("DfName")?.GetValue(row) as string;
        }
    }
}
