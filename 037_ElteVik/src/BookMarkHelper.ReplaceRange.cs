// The part of BookmarkHelper that holds BookMarkReplaceRange, called by
// SetBookMarkValue but missing from the first commit. Written from its caller.
using System;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik
{
    public partial class BookmarkHelper
    {
        /// <summary>Replaces the text of a Word bookmark and sets the bookmark again over the new text.</summary>
        private void BookMarkReplaceRange(string BookMarkName, object BookMarkValue)
        {
            Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Range range = doc.Bookmarks[BookMarkName].Range;
            range.Text = Convert.ToString(BookMarkValue);
            object rng = range;
            doc.Bookmarks.Add(BookMarkName, ref rng);
        }
    }
}
