// Stands in for Microsoft.Office.Interop.Word.Application (the Word host) and its event interface
// ApplicationEvents4_Event. No Word runs: documents are held in memory; Documents.Open raises
// DocumentOpen and WindowActivate.
using System;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
    public delegate void ApplicationEvents4_WindowActivateEventHandler(Document Doc, Window Wn);

    public interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
        event ApplicationEvents4_WindowActivateEventHandler WindowActivate;
    }

    public class Application : ApplicationEvents4_Event
    {
        public Application()
        {
            Documents = new Documents(this);
            UserAddress = "";
        }

        public Documents Documents { get; private set; }
        public Document ActiveDocument { get; internal set; }
        public string UserAddress { get; set; }

        /// <summary>The selection of the active document (its start when nothing was selected).</summary>
        public Selection Selection
        {
            get
            {
                if (ActiveDocument == null) return null;
                if (ActiveDocument.selection == null) ActiveDocument.selection = new Selection(ActiveDocument.Range(0, 0));
                return ActiveDocument.selection;
            }
        }

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
        public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;

        internal void OnOpened(Document doc)
        {
            ActiveDocument = doc;
            var h = DocumentOpen;
            if (h != null) h(doc);
            var w = WindowActivate;
            if (w != null) w(doc, doc.ActiveWindow);
        }
    }

    public class Documents : System.Collections.Generic.IEnumerable<Document>
    {
        private readonly Application app;
        private readonly System.Collections.Generic.List<Document> list = new System.Collections.Generic.List<Document>();
        internal Documents(Application app) { this.app = app; }

        public int Count { get { return list.Count; } }

        /// <summary>Opens a document by name (a path or the server address it was served from) holding
        /// the given text and bookmarks ("name", start, end), and raises DocumentOpen.</summary>
        public Document Open(string FileName, string text = "", params Tuple<string, int, int>[] bookmarks)
        {
            var doc = new Document(FileName, text);
            foreach (var b in bookmarks) doc.Bookmarks.Add(b.Item1, doc.Range(b.Item2, b.Item3));
            list.Add(doc);
            app.OnOpened(doc);
            return doc;
        }

        public System.Collections.Generic.IEnumerator<Document> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A document window (one per document here).</summary>
    public class Window
    {
    }
}
