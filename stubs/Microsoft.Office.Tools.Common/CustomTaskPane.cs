// Stands in for Microsoft.Office.Tools.CustomTaskPane and CustomTaskPaneCollection: a pane holds the
// add-in's UserControl for one document window. The stand-in host has no Word window to dock it in, so a
// pane only keeps its control, window and visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane : IDisposable
    {
        private bool visible;

        internal CustomTaskPane(UserControl control, object window)
        {
            Control = control;
            Window = window;
        }

        public UserControl Control { get; private set; }
        public object Window { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                var h = VisibleChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;

        public void Dispose() { Control.Dispose(); }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, ISupportInitialize, IDisposable
    {
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public int Count { get { return panes.Count; } }

        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            var pane = new CustomTaskPane(control, window);
            panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            if (!panes.Remove(customTaskPane)) return false;
            customTaskPane.Dispose();
            return true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Dispose()
        {
            foreach (var p in panes) p.Dispose();
            panes.Clear();
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() { return panes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return panes.GetEnumerator(); }
    }
}
