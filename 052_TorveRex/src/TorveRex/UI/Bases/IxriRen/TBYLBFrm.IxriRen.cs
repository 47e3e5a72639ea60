// Members of the TBYLBFrm base (bid summary table) that 061's IxriRen.TBYLBFrm reaches, written from that caller.
using System.Data;
using System.Linq;

namespace TorveRex.UI.WordShow
{
    public partial class TBYLBFrm
    {
        /// <summary>A service-fee project (IXSXF "1") keeps its summary under the node's own name, so the
        /// opened node names the template instead of the default names.</summary>
        protected virtual bool ExistSXFNameConfig()
        {
            return TBContext.ProjectFileInfo.IXSXF == "1" && !string.IsNullOrEmpty(OpenNodeName);
        }

        /// <summary>Hook for the areas that narrow the service-fee rows of dv; the base shows them all.</summary>
        protected virtual void SetSXFYLB()
        {
        }

        /// <summary>The rows carry more kinds than number ("0") and text ("1"), so each value cell is
        /// sent to the page as its own html (GetValueinnerHTML).</summary>
        protected virtual bool IsSupportMutiType()
        {
            return dv != null && dv.Table.Columns.Contains("Type")
                && dv.Cast<DataRowView>().Any(r => r["Type"].ToString() != "0" && r["Type"].ToString() != "1" && r["Type"].ToString() != "");
        }

        /// <summary>The value cell of one row: an input named text+ID, numeric for "0", a date picker for
        /// "2" (the page's WdatePicker), plain text otherwise.</summary>
        protected virtual string GetValueinnerHTML(DataRowView drv)
        {
            string id = "text" + Convertstr(drv["ID"]);
            switch (Convertstr(drv["Type"]))
            {
                case "0":
                    return "<input id=\"" + id + "\" name=\"" + id + "\" type=\"text\" class=\"number\" />";
                case "2":
                    return "<input id=\"" + id + "\" name=\"" + id + "\" type=\"text\" class=\"Wdate\" onclick=\"WdatePicker()\" />";
                default:
                    return "<input id=\"" + id + "\" name=\"" + id + "\" type=\"text\" />";
            }
        }
    }
}
