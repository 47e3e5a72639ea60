// Own code written for the build: what 044's XmTjViewModel (the project statistics/adjustment page) reads, which no
// part holds: a summary node made for a unit project under its parent, the node's fee-rate adjustment switches and
// values (rates as text, keyed by their fee-rate names), the project's summary tree, and the fee-rate reads/writes.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm
{
    public partial class ProjectInfoItem
    {
        public ProjectInfoItem()
        {
        }

        /// <summary>The node of a unit project under its parent node.</summary>
        public ProjectInfoItem(ZaoJia_Property gc, ProjectInfoItem parent)
        {
            Parent = parent;
            property = gc;
            if (gc != null)
            {
                Mc = gc.Mc;
                GcGuid = gc.tagGuid;
            }
            if (parent != null)
            {
                XMGuid = parent.XMGuid;
                (parent.Children ?? (parent.Children = new List<ProjectInfoItem>())).Add(this);
            }
        }

        /// <summary>The project's Guid, the fee rates are looked up in.</summary>
        public string XMGuid { get; set; }

        /// <summary>Adjust the labour (人工) rate; its detail (含量) switch; the rate names and values.</summary>
        public bool ZjRgof { get; set; }
        public bool ZjRgofhl { get; set; }
        public string ZjRgofLX { get; set; }
        public string ZjRgofValue { get; set; }
        public string ZjRgofhlValue { get; set; }

        /// <summary>Adjust the managed-price (暂估) rate; its detail switch; the rate names and values.</summary>
        public bool ZjZgof { get; set; }
        public bool ZjZgofhl { get; set; }
        public string ZjZgofLX { get; set; }
        public string ZjZgofValue { get; set; }
        public string ZjZgofhlValue { get; set; }
        public string ZjZchl { get; set; }

        /// <summary>Adjust the quick (快速) surcharge; its detail switch; the rate name and value.</summary>
        public bool ZjKsfj { get; set; }
        public bool ZjKsfjhl { get; set; }
        public string ZjKsfjLX { get; set; }
        public string ZjKsfjhl1Value { get; set; }

        /// <summary>Adjust the sub-item (分部分项) coefficient; its rate name, then value.</summary>
        public bool ZjFbfxxs { get; set; }
        public string ZjFbfxLx { get; set; }
    }

    public static class XmTjProjectExtensions
    {
        private static readonly ConditionalWeakTable<XmProject_Data, ObservableCollection<ProjectTreeItem>> trees =
            new ConditionalWeakTable<XmProject_Data, ObservableCollection<ProjectTreeItem>>();

        extension(XmProject_Data xm)
        {
            /// <summary>The project's unit-project summary tree (one per project, made on first read).</summary>
            public ObservableCollection<ProjectTreeItem> ProjectTree => trees.GetValue(xm, _ => new ObservableCollection<ProjectTreeItem>());
        }
    }

    /// <summary>Reads and writes the fee rates (取费比例) the adjustment page changes.</summary>
    public static class ZaoJiaUtil
    {
        /// <summary>Sets the rate named tag to the value (text), adding the rate when it is missing.</summary>
        public static void SetZUQFValueAndZJ(Dictionary<string, ZaoJia_GC_Qfblb> dicQfblb, string value, string tag)
        {
            ZaoJia_GC_Qfblb row;
            if (!dicQfblb.TryGetValue(tag, out row))
                dicQfblb[tag] = row = new ZaoJia_GC_Qfblb { KEY_NAME = tag };
            decimal d;
            row.Num_Value = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>The rate named key in the open project of that Guid (its unit projects' pricing procedures), as text; "0" when none holds it.</summary>
        public static string GetQfbl(string xmGuid, string key)
        {
            Interface.IXM ixm = CommonClass.getCurrentProject();
            var xm = ixm == null ? null : ixm.xmObj as XmProject_Data;
            if (xm == null || !string.Equals(xm.strTmpXMGuid, xmGuid, System.StringComparison.OrdinalIgnoreCase))
                return "0";
            ZaoJia_GC_Qfblb row = xm.gGcList
                .Select(gc => gc.dwgc_data == null || gc.dwgc_data.JjcxInfo == null ? null : gc.dwgc_data.JjcxInfo.gJjcxList)
                .Where(l => l != null).SelectMany(l => l).SelectMany(j => j.ListQfb)
                .FirstOrDefault(q => q.KEY_NAME == key);
            return row == null ? "0" : row.Num_Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
