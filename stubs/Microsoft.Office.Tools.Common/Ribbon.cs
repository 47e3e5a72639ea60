// Stands in for the ribbon designer types of Microsoft.Office.Tools.Ribbon (RibbonBase, RibbonFactory,
// RibbonTab, RibbonGroup, RibbonButton, RibbonCollectionBase, the event args and handlers). There is no
// Office ribbon to draw on or press: the objects keep their properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs { }

    public enum RibbonControlIdType { Office = 1 }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    /// <summary>Creates the ribbon objects and keeps the ribbons loaded for one add-in.</summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        protected RibbonControl() { Visible = true; Enabled = true; }
        public string Label { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab() { ControlId = new RibbonControlId(); Groups = new List<RibbonGroup>(); Visible = true; }
        public RibbonControlId ControlId { get; private set; }
        public IList<RibbonGroup> Groups { get; private set; }
        public string Label { get; set; }
        public bool Visible { get; set; }
    }

    public class RibbonGroup : RibbonControl
    {
        internal RibbonGroup() { Items = new List<RibbonControl>(); }
        public IList<RibbonControl> Items { get; private set; }
    }

    public class RibbonButton : RibbonControl
    {
        internal RibbonButton() { }
        public RibbonControlSize ControlSize { get; set; }
        public string ControlText { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new List<RibbonTab>();
            if (factory != null) factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; private set; }
        public event RibbonUIEventHandler Load;

        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }

        /// <summary>Office loads the ribbon: raises Load.</summary>
        internal void OnLoad()
        {
            var h = Load;
            if (h != null) h(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }

        /// <summary>The loaded ribbon of type T; Office loads it (builds it and raises Load) on first use.</summary>
        protected T GetRibbon<T>() where T : RibbonBase
        {
            foreach (var r in factory.Ribbons)
                if (r is T) return (T)r;
            var ribbon = (T)Activator.CreateInstance(typeof(T), true);
            if (!factory.Ribbons.Contains(ribbon)) factory.Ribbons.Add(ribbon);
            ribbon.OnLoad();
            return ribbon;
        }
    }
}
