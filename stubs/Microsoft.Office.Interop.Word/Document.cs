// Stands in for Microsoft.Office.Interop.Word.Document, Range, Selection, Bookmarks, Bookmark and Font:
// the document text in memory, ranges that follow edits, named bookmarks over ranges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        private readonly StringBuilder text;
        private readonly List<Range> ranges = new List<Range>();
        internal Selection selection;

        internal Document(string fullName, string content)
        {
            FullName = fullName;
            text = new StringBuilder(content ?? "");
            Bookmarks = new Bookmarks(this);
            ActiveWindow = new Window();
            Saved = true;
        }

        public string FullName { get; private set; }
        public Window ActiveWindow { get; private set; }
        public Bookmarks Bookmarks { get; private set; }
        public bool Saved { get; set; }

        /// <summary>The whole text of the document.</summary>
        public Range Content { get { return Range(0, text.Length); } }

        public Range Range(ref object Start, ref object End)
        {
            return Range(Convert.ToInt32(Start), Convert.ToInt32(End));
        }

        internal Range Range(int start, int end)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            end = Math.Max(start, Math.Min(end, text.Length));
            var r = new Range(this, start, end);
            ranges.Add(r);
            return r;
        }

        internal string GetText(int start, int end) { return text.ToString(start, end - start); }

        /// <summary>Replaces the text of a range; every other range keeps its place in the text.</summary>
        internal void SetText(Range r, string value)
        {
            value = value ?? "";
            int start = r.Start, oldEnd = r.End, delta = value.Length - (oldEnd - start);
            text.Remove(start, oldEnd - start).Insert(start, value);
            foreach (var o in ranges)
            {
                if (o == r) continue;
                o.Start = Move(o.Start, start, oldEnd, delta);
                o.End = Math.Max(o.Start, Move(o.End, start, oldEnd, delta));
            }
            r.End = start + value.Length;
            Saved = false;
        }

        private static int Move(int p, int start, int oldEnd, int delta)
        {
            if (p >= oldEnd) return p + delta;
            return p > start ? start : p;
        }

        internal void Select(Range r) { selection = new Selection(Range(r.Start, r.End)); }

        /// <summary>Saves the text under a new name (the stand-in writes the document's text as UTF-8).</summary>
        public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks,
            ref object CompatibilityMode)
        {
            File.WriteAllText(FileName.ToString(), text.ToString(), System.Text.Encoding.UTF8);
            FullName = Path.GetFullPath(FileName.ToString());
            Saved = true;
        }
    }

    public class Range
    {
        private readonly Document doc;
        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            Start = start;
            End = end;
            Font = new Font();
        }

        public int Start { get; set; }
        public int End { get; set; }
        public Document Document { get { return doc; } }
        public string Text
        {
            get { return doc.GetText(Start, End); }
            set { doc.SetText(this, value); }
        }
        public Font Font { get; private set; }
        public WdColorIndex HighlightColorIndex { get; set; }
        public void Select() { doc.Select(this); }
    }

    public class Selection
    {
        private readonly Range range;
        internal Selection(Range range) { this.range = range; }
        /// <summary>A new Range over the selected text (as in Word, each call gives its own object).</summary>
        public Range Range { get { return range.Document.Range(range.Start, range.End); } }
        public string Text { get { return range.Text; } set { range.Text = value; } }
    }

    public class Font
    {
        public WdColorIndex ColorIndex { get; set; }
        public float Size { get; set; }
    }

    public class Bookmark
    {
        private readonly Bookmarks owner;
        internal Bookmark(Bookmarks owner, string name, Range range)
        {
            this.owner = owner;
            Name = name;
            Range = range;
        }
        public string Name { get; private set; }
        public Range Range { get; private set; }
        public void Delete() { owner.Remove(this); }
    }

    public class Bookmarks : IEnumerable
    {
        private readonly Document doc;
        private readonly List<Bookmark> list = new List<Bookmark>();
        internal Bookmarks(Document doc) { this.doc = doc; }

        public int Count { get { return list.Count; } }

        public bool Exists(string Name)
        {
            return list.Exists(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public Bookmark this[string name]
        {
            get { return list.Find(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Adds a bookmark over the range, replacing one of the same name (as Word does).</summary>
        public Bookmark Add(string Name, ref object Range)
        {
            return Add(Name, (Range)Range);
        }

        internal Bookmark Add(string name, Range range)
        {
            var old = this[name];
            if (old != null) list.Remove(old);
            var b = new Bookmark(this, name, doc.Range(range.Start, range.End));
            list.Add(b);
            return b;
        }

        internal void Remove(Bookmark b) { list.Remove(b); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public enum WdColorIndex
    {
        wdAuto = 0,
        wdBlue = 2,
        wdTurquoise = 3,
        wdBrightGreen = 4,
        wdPink = 5,
        wdRed = 6,
        wdYellow = 7,
        wdWhite = 8,
        wdDarkBlue = 9,
        wdTeal = 10
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0
    }
}
