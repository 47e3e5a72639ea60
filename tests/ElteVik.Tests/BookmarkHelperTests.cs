using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Tools.Word;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik.Tests
{
    [Collection("Word")]
    public class BookmarkHelperTests
    {
        private readonly WordHost host;
        public BookmarkHelperTests(WordHost host) { this.host = host; }

        /// <summary>Opens a local document holding the text and selects start..end in it.</summary>
        private Word.Document OpenAndSelect(string text, int start, int end)
        {
            Word.Document doc = host.App.Documents.Open("/tmp/ElteVik-local.doc", text);
            object s = start, e = end;
            doc.Range(ref s, ref e).Select();
            return doc;
        }

        private Microsoft.Office.Tools.Word.Document Vsto(Word.Document doc)
        {
            return Globals.Factory.GetVstoObject(doc);
        }

        [Fact]
        public void Field_marks_are_a_FB_FE_pair_around_the_selection()
        {
            Word.Document doc = OpenAndSelect("abcdef", 2, 4);
            BookmarkHelper.InsertFieldsBookmark();

            var marks = Vsto(doc).Controls.Cast<Bookmark>().ToList();
            Assert.Equal(2, marks.Count);
            Bookmark fb = marks.Single(b => b.Name.StartsWith("FB"));
            Bookmark fe = marks.Single(b => b.Name.StartsWith("FE"));
            Assert.Matches("^[0-9a-f]{32}$", fb.Name.Substring(2));
            Assert.Equal(fb.Name.Substring(2), fe.Name.Substring(2));
            Assert.Equal("ab ( cd ) ef", doc.Content.Text);
            Assert.Contains("Type='FieldBegin'", (string)fb.Tag);
            Assert.Contains("id='" + fe.Name + "'", (string)fe.Tag);
            Assert.Equal(Word.WdColorIndex.wdPink, fe.HighlightColorIndex);
        }

        [Fact]
        public void Deleting_either_field_mark_removes_both_and_their_text()
        {
            Word.Document doc = OpenAndSelect("abcdef", 2, 4);
            BookmarkHelper.InsertFieldsBookmark();
            var controls = Vsto(doc).Controls;
            Bookmark fe = controls.Cast<Bookmark>().Single(b => b.Name.StartsWith("FE"));

            BookmarkHelper.DeleteFieldSign(fe);

            Assert.Equal(0, controls.Count);
            Assert.Equal(0, doc.Bookmarks.Count);
            Assert.Equal("abcdef", doc.Content.Text);
        }

        [Fact]
        public void Page_break_mark_is_named_EB_and_its_tag_id_is_the_name()
        {
            Word.Document doc = OpenAndSelect("abcdef", 3, 3);
            BookmarkHelper.InsertPageBreak("第一章");

            Bookmark bm = Vsto(doc).Controls.Cast<Bookmark>().Single();
            Assert.StartsWith("EB", bm.Name);
            Assert.Equal(bm.Name, Regex.Match((string)bm.Tag, "id='([^']*)'").Groups[1].Value);
            Assert.Contains("Type='PageBreak' Name='第一章'", (string)bm.Tag);
            Assert.Equal("abc<--分页标记(第一章)-->def", doc.Content.Text);
            Assert.Equal(Word.WdColorIndex.wdYellow, bm.HighlightColorIndex);
            Assert.Equal(10f, bm.Font.Size);
            Assert.True(doc.Bookmarks.Exists(bm.Name));
        }

        [Fact]
        public void Control_bookmark_colour_follows_its_control_type()
        {
            Word.Document doc = OpenAndSelect("abcdef", 0, 0);
            BookmarkHelper.InsertBookmarkAndSelection("lab", "<Control id='EBlab' ControlType='Label' />", "[名称]");
            BookmarkHelper.InsertBookmarkAndSelection("txt", "<Control id='EBtxt' ControlType='TextBox' />", "[金额]");

            var controls = Vsto(doc).Controls;
            Bookmark lab = (Bookmark)controls["EBlab"];
            Bookmark txt = (Bookmark)controls["EBtxt"];
            Assert.Equal(Word.WdColorIndex.wdAuto, lab.Font.ColorIndex);
            Assert.Equal(Word.WdColorIndex.wdBlue, txt.Font.ColorIndex);
            Assert.Equal(Word.WdColorIndex.wdBrightGreen, txt.HighlightColorIndex);
        }

        [Fact]
        public void Deleting_a_field_set_mark_keeps_the_content_it_wraps()
        {
            Word.Document doc = OpenAndSelect("abcdef", 1, 5);
            BookmarkHelper.InsertMainFieldsBookmark("1", "第二章", "投标人");
            var controls = Vsto(doc).Controls;
            Bookmark em = controls.Cast<Bookmark>().Single();
            Assert.StartsWith("EM", em.Name);

            BookmarkHelper.DeleteMainSign(em);

            Assert.Equal(0, controls.Count);
            Assert.Equal("abcdef", doc.Content.Text);
            Assert.Equal(Word.WdColorIndex.wdWhite, em.HighlightColorIndex);
        }
    }
}
