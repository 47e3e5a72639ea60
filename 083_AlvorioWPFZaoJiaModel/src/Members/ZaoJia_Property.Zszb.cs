// Own code written for the build: what 065's XmSetZszbViewModel_Hun (the index-setting view model) reads of the
// project, its fee tree and fee items. No part holds them; written from that caller, with only the members it calls.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The row that the index settings load (the row itself, taken as a unit or as its project record; the
        /// parent is not needed here).</summary>
        public static ZszbLoaded JiaZaiXt(ZaoJia_Property row, ZaoJia_Property parent) { return new ZszbLoaded(row); }
        /// <summary>The property rows of a project or unit (its fee-tree children; a project record's rows are those
        /// whose FXPID is its ID among the rows loaded for it).</summary>
        public static List<ZaoJia_Property> JiaZaiXtGs(object row, ZaoJia_Property parent)
        {
            var p = row as ZaoJia_Property;
            if (p != null) return p.ListGs;
            var xm = row as XmProject_Data;
            return xm == null ? new List<ZaoJia_Property>() : xm.ZszbRows.FindAll(r => r.FXPID == xm.ID);
        }
        /// <summary>The project's building-work unit.</summary>
        public ZaoJia_Property FX_Cljzgc { get; set; }
        /// <summary>The project record the row belongs to.</summary>
        public XmProject_Data ZszbProject { get; set; }
        public string GCLX { get; set; }
        public string PROPERTY { get; set; }
        public int FXPID { get; set; }
        public int SSGCID { get; set; }
        public string TreeIndex { get; set; }
        public object Target { get; set; }
        public object TreeDinge { get; set; }
        public bool IsFbfxfy { get; set; }
        public List<ZaoJia_Property> ListGs { get; set; } = new List<ZaoJia_Property>();
        public List<ZszbFeeItem> ListFy { get; set; } = new List<ZszbFeeItem>();
        /// <summary>Makes the detail rows ready before a calculation.</summary>
        public void InitMx() { if (ListGs == null) ListGs = new List<ZaoJia_Property>(); }
        /// <summary>Recalculates the row's fees.</summary>
        public void TryExeFx() { foreach (var f in ListFy) f.TryExeFx(); }
    }

    /// <summary>A loaded row: used as the unit row itself or as the project record it stands for.</summary>
    public class ZszbLoaded
    {
        public ZszbLoaded(ZaoJia_Property row) { Row = row; }
        public ZaoJia_Property Row { get; }

        public static implicit operator ZaoJia_Property(ZszbLoaded loaded) { return loaded == null ? null : loaded.Row; }

        public static implicit operator XmProject_Data(ZszbLoaded loaded)
        {
            if (loaded == null || loaded.Row == null) return null;
            var xm = loaded.Row.ZszbProject ?? new XmProject_Data();
            xm.ID = loaded.Row.ID;
            xm.GCLX = loaded.Row.GCLX;
            return xm;
        }
    }

    public partial class XmProject_Data
    {
        public int ID { get; set; }
        public string GCLX { get; set; }
        /// <summary>The property rows loaded for the project.</summary>
        public List<ZaoJia_Property> ZszbRows { get; set; } = new List<ZaoJia_Property>();
    }

    public partial class _Property
    {
        public string Name { get; set; }
        /// <summary>The loaded copy of a row's target (the target itself).</summary>
        public static object JiaZai(object target) { return target; }
    }

    public partial class CostItem3
    {
        /// <summary>The fee column expression.</summary>
        public string FYCOL { get; set; }
    }

    /// <summary>A fee item of a unit as the index settings clear it.</summary>
    [System.Serializable]
    public class ZszbFeeItem : ModelBase
    {
        public bool 分部工程费用标记 { get; private set; }
        public void Set分部工程费用标记(bool value) { 分部工程费用标记 = value; }
        public bool 是否定额计算专业 { get; set; }
        public bool 是否结算值有效专业 { get; set; }
        public string FYSX { get; set; }
        public decimal B费率 { get; set; }
        public bool IsSelected { get; set; }
        public decimal Jsz { get; set; }
        public decimal Jg { get; set; }
        public void CheckedChanged() { OnPropertyChanged(nameof(IsSelected)); }
        public void InitJsz() { Jsz = 0; }
        public void InitJg() { Jg = 0; }
        /// <summary>The fee at its rate (a rate item: its calculated value times the rate in percent).</summary>
        public void TryExeFx() { Jg = Jsz * B费率 / 100m; }
    }
}
