// Own code written for the build: what the multi-unit summary page (044's GchzMultiViewModel and 086's settlement
// version) reads of a summary row and of a pricing procedure, and how it finds a procedure's summary rows; no part
// holds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Dwhz
    {
        /// <summary>A mark of the row the settlement page picks first (with SfzDj).</summary>
        public bool? Sffwbj { get; set; }
        /// <summary>A mark of the row the settlement page picks first (with Sffwbj).</summary>
        public bool? SfzDj { get; set; }
        /// <summary>Whether the row is taken in (纳入).</summary>
        public bool IsSelect { get; set; }
        /// <summary>The row's unit code (单位编号).</summary>
        public string S00DwbhWd { get; set; }

        /// <summary>Raised when the row becomes the page's selected row (those listening are not saved with the row).</summary>
        [field: NonSerialized]
        public event EventHandler Selected;

        /// <summary>Makes the row the page's selected row: tells those listening.</summary>
        public void SelectionChanged(object sender, EventArgs e)
        {
            EventHandler handler = Selected;
            if (handler != null)
                handler(this, e ?? EventArgs.Empty);
        }
    }

    public partial class ZaoJia_GC_JjcxList
    {
        /// <summary>Whether the procedure supports the 08 calculation; null when not set.</summary>
        public bool? IsSupportCalc08 { get; set; }
    }

    /// <summary>Finds the summary rows of a pricing procedure.</summary>
    public class cc
    {
        /// <summary>The summary rows (单位工程汇总) of the unit project whose procedure list holds jjcx; none when no open unit project does.</summary>
        public IEnumerable<ZaoJia_GC_Dwhz> GetDwhzList(ZaoJia_GC_JjcxList jjcx)
        {
            Dwgc_Data data = GlobalZaoJia.AllGcs
                .Select(gc => gc.dwgc_data)
                .FirstOrDefault(d => d != null && d.JjcxInfo != null && d.JjcxInfo.gJjcxList != null && d.JjcxInfo.gJjcxList.Contains(jjcx));
            if (data == null || data.gGchz == null || data.gGchz.gDicDwhz == null)
                return Enumerable.Empty<ZaoJia_GC_Dwhz>();
            return data.gGchz.gDicDwhz.OfType<ZaoJia_GC_Dwhz>().ToList();
        }
    }
}
