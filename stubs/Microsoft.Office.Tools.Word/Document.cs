// Stands in for Microsoft.Office.Tools.Word.Document (the VSTO wrapper of a Word document), its
// ControlCollection, the Bookmark host control (BookmarkImpl, the runtime's class name, which callers
// test by name) and SelectionEventHandler/SelectionEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using W = global::Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Tools.Word
{
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SelectionEventArgs : EventArgs
    {
    }

    public class Document
    {
        internal Document(W.Document inner)
        {
            Controls = new ControlCollection(inner);
        }

        public ControlCollection Controls { get; private set; }
    }

    /// <summary>The host controls of one document, by name (names are unique, ignoring case).</summary>
    public class ControlCollection : IEnumerable
    {
        private readonly W.Document doc;
        private readonly List<object> controls = new List<object>();
        internal ControlCollection(W.Document doc) { this.doc = doc; }

        public int Count { get { return controls.Count; } }

        public object this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentOutOfRangeException("name", "No control named " + name);
                return controls[i];
            }
        }

        /// <summary>Adds a bookmark host control over the range; the Word bookmark of that name is made
        /// (or moved) too.</summary>
        public Bookmark AddBookmark(W.Range range, string name)
        {
            if (range == null) throw new ArgumentNullException("range");
            if (IndexOf(name) >= 0) throw new ArgumentException("A control named " + name + " already exists.", "name");
            object r = range;
            var bm = new BookmarkImpl(doc.Bookmarks.Add(name, ref r), name);
            controls.Add(bm);
            return bm;
        }

        public bool Contains(object control) { return controls.Contains(control); }

        public bool Contains(string name) { return IndexOf(name) >= 0; }

        /// <summary>Removes a host control; for a bookmark the Word bookmark goes too (its text stays).</summary>
        public bool Remove(object control)
        {
            if (!controls.Remove(control)) return false;
            var bm = control as BookmarkImpl;
            if (bm != null) bm.Delete();
            return true;
        }

        private int IndexOf(string name)
        {
            return controls.FindIndex(c => c is Bookmark && string.Equals(((Bookmark)c).Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator() { return controls.ToArray().GetEnumerator(); }
    }

    public interface Bookmark
    {
        string Name { get; }
        object Tag { get; set; }
        string Text { get; set; }
        W.Range Range { get; }
        W.Font Font { get; }
        W.WdColorIndex HighlightColorIndex { get; set; }
        event SelectionEventHandler Selected;
    }

    public class BookmarkImpl : Bookmark, ISupportInitialize, IDisposable
    {
        private readonly W.Bookmark inner;

        internal BookmarkImpl(W.Bookmark inner, string name)
        {
            this.inner = inner;
            Name = name;
        }

        public string Name { get; private set; }
        public object Tag { get; set; }
        public W.Range Range { get { return inner.Range; } }
        public W.Font Font { get { return inner.Range.Font; } }

        /// <summary>The text inside the bookmark; setting it keeps the bookmark around the new text.</summary>
        public string Text
        {
            get { return inner.Range.Text; }
            set { inner.Range.Text = value; }
        }

        public W.WdColorIndex HighlightColorIndex
        {
            get { return inner.Range.HighlightColorIndex; }
            set { inner.Range.HighlightColorIndex = value; }
        }

        /// <summary>Raised by the runtime when the Word selection enters the bookmark; the stand-in host has no selection.</summary>
        public event SelectionEventHandler Selected;

        internal void Delete() { inner.Delete(); }

        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}
