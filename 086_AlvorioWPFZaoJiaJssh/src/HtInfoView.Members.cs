// Own code written for the build: what the contract-information view (HtInfoView) hooks up and no part holds: the
// handlers of its project grid's row loading (nothing gives what they do, so they do nothing) and the program-wide
// slot where the contract-project variant publishes its grid (MainModel.XCTag); the quantity comparison's row marks (ListIndex).
using System.Collections.Generic;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class HtInfoView
    {
        private void fgGc_LoadingRows(object sender, CellRangeEventArgs e)
        {
        }

        private void fgGc_LoadedRows(object sender, CellRangeEventArgs e)
        {
        }
    }

    public static class MainModel
    {
        /// <summary>The grid the contract-project view (HtInfoView, kind 1) publishes for the others to find.</summary>
        public static object XCTag { get; set; }

        /// <summary>One entry per row of the quantity comparison (GclJssCompareView), in order: a text before its first
        /// '-' marks the row changed (shown red).</summary>
        public static List<string> ListIndex { get; } = new List<string>();
    }
}
