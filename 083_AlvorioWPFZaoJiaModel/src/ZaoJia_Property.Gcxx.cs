// Own code written for the build: the project and unit-project views of a project-tree row that 077's
// ZaoJia_Gc_HA reads (Gcxx.单位工程数量 / 单位工程列表 / GCLB, Dwgcxx.单位工程编号 / 单位工程名称).
// Written from that caller: a unit project is a row of Lb 3, its code the row's GcGuid, its name Mc;
// the project type is the GCLB entry of the top row's project-information sheet.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The project this row belongs to (its top row), with the unit projects under it.</summary>
        public ProjectUnitsInfo Gcxx { get { return new ProjectUnitsInfo(this); } }

        /// <summary>This row taken as a unit project.</summary>
        public UnitProjectInfo Dwgcxx { get { return new UnitProjectInfo(this); } }
    }

    public class ProjectUnitsInfo
    {
        public ProjectUnitsInfo(ZaoJia_Property row)
        {
            var top = row;
            while (top.Parent != null) top = top.Parent;
            单位工程列表 = new List<ZaoJia_Property>();
            Collect(top, 单位工程列表);
            单位工程数量 = 单位工程列表.Count;
            List<_Property> sheet = null;
            top.DicProperty?.TryGetValue(Sheets.Gcxx, out sheet);
            GCLB = sheet?.Find(p => p.Bm == "GCLB")?.Value + "";
        }

        static void Collect(ZaoJia_Property row, List<ZaoJia_Property> units)
        {
            if (row.Lb == 3) units.Add(row);
            if (row.Items != null) foreach (var child in row.Items) Collect(child, units);
        }

        public int 单位工程数量 { get; }
        public List<ZaoJia_Property> 单位工程列表 { get; }
        public string GCLB { get; }
    }

    public class UnitProjectInfo
    {
        public UnitProjectInfo(ZaoJia_Property row)
        {
            单位工程编号 = row.GcGuid;
            单位工程名称 = row.Mc;
        }

        public string 单位工程编号 { get; }
        public string 单位工程名称 { get; }
    }
}
