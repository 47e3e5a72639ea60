// Own code written for the build: what ZaoJia_Gc_Szdlgc (the municipal-road project overview grid) keeps and calls
// besides its fields: its own list of stored values, the program settings it asks whether they may be edited,
// the change set its setters record each edit in, and the property-changed call; no part holds them.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    /// <summary>Names of the tables the overview values' changes are recorded under.</summary>
    public static class mz
    {
        /// <summary>总概 市政工程概况 (value chosen: the name itself).</summary>
        public const string zonggai_rds_gc_szgcgl = "zonggai_rds_gc_szgcgl";
    }

    /// <summary>The program's settings as the grid models read them.</summary>
    public class ZaoJiaModelRoot
    {
        public static ZaoJiaModelRoot Instance { get; } = new ZaoJiaModelRoot();

        public ZaoJiaSettings Settings { get; } = new ZaoJiaSettings();
    }

    public class ZaoJiaSettings
    {
        /// <summary>清单定额管理 settings.</summary>
        public QdDeGljdSettings QdDeGljd { get; } = new QdDeGljdSettings();
    }

    public class QdDeGljdSettings
    {
        /// <summary>Whether the overview's extra values may be edited (default chosen: on).</summary>
        public bool MCYDeEdit { get; set; } = true;
    }

    /// <summary>One recorded edit of an overview value.</summary>
    public class ZSChange
    {
        public string Table { get; set; }
        public string Field { get; set; }
        public string NewValue { get; set; }
        /// <summary>The kind of value: 1 text or number, 5 date.</summary>
        public int Kind { get; set; }
        public string OldValue { get; set; }
    }

    public partial class ZaoJia_Gc_Szdlgc
    {
        public ZaoJiaModelRoot ModelRoot
        {
            get { return ZaoJiaModelRoot.Instance; }
        }

        /// <summary>The values stored by key and sheet code (GetValue/SetValue).</summary>
        public List<_Property> PropertySufixValue { get; } = new List<_Property>();

        /// <summary>The edits made through the grid, in order.</summary>
        public List<ZSChange> ZSChanges { get; } = new List<ZSChange>();

        public void ZSAddChanges(string table, string field, string newValue, int kind, string oldValue)
        {
            ZSChanges.Add(new ZSChange { Table = table, Field = field, NewValue = newValue, Kind = kind, OldValue = oldValue });
        }

        public void RaisePropertyChangedHandler(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
