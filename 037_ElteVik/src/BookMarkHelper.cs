/*
 * Adds and removes Word bookmarks that mark template regions and fields in the active document,
 * using the VSTO bookmark wrappers. Each marker bookmark gets a name built from a prefix plus a
 * hyphen-free GUID, and an XML Tag that repeats that name as its id and records a Type. Field
 * markers come as an FB/FE pair sharing one id, and the delete methods rebuild a partner's name
 * from that shared id. The insert methods also set colour and highlight, and they hook the
 * bookmark's Selected event to handlers that pass the bookmark on to the add-in.
 */
using System;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using Bookmark = Microsoft.Office.Tools.Word.Bookmark;
using Document = Microsoft.Office.Tools.Word.Document;

namespace ElteVik
{
    public partial class BookmarkHelper
    {
        #region 删除书签
        /// <summary>
        /// Acts only when the bookmark belongs to the active document's control collection.
        /// Clearing Text removes the marker text from the document before the control is dropped,
        /// so nothing of the marker is left behind.
        /// </summary>
        public static void DeleteBookmark(Bookmark bm)
        {
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            if (doc.Controls.Contains(bm))
            {
                bm.Tag = null;
                bm.Text = "";
                doc.Controls.Remove(bm);
            }
        }
        #endregion
        #region 删除域标记
        /// <summary>
        /// Field markers are stored as two bookmarks, FB&lt;id&gt; and FE&lt;id&gt;, so deleting
        /// either one removes both.
        /// </summary>
        public static void DeleteFieldSign(Bookmark bm)
        {
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            if (doc.Controls.Contains(bm))
            {
                string name = bm.Name;
                if (!name.StartsWith("FB") && !name.StartsWith("FE"))
                {
                    MessageBox.Show("不是域标记！");
                    return;
                }
                string otherValue = "";
                // Builds the partner's name by swapping the two-letter prefix. For example,
                // "FB1a2b" gives "FE1a2b" and "FE1a2b" gives "FB1a2b".
                if (name.StartsWith("FB"))
                {
                    otherValue = "FE" + name.Substring(2);
                }
                else if (name.StartsWith("FE"))
                {
                    otherValue = "FB" + name.Substring(2);
                }
                Bookmark otherbm = (Bookmark)doc.Controls[otherValue];

                bm.Tag = null;
                bm.Text = "";
                doc.Controls.Remove(bm);

                otherbm.Tag = null;
                otherbm.Text = "";
                doc.Controls.Remove(otherbm);

            }
        }
        #endregion
        #region 删除信息集标记
        /// <summary>
        /// Recognises a main field mark by "FieldMain" in its XML tag, not by its name. Unlike the
        /// other deletions it keeps the text and only resets the highlight to white before removing
        /// the bookmark.
        /// </summary>
        public static void DeleteMainSign(Bookmark bm)
        {
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            if (doc.Controls.Contains(bm))
            {
                string tmpTag = bm.Tag.ToString();
                if (!tmpTag.Contains("FieldMain"))
                {
                    MessageBox.Show("不是域标记！");
                    return;
                }


                bm.Tag = null;
                bm.HighlightColorIndex = WdColorIndex.wdWhite;
                doc.Controls.Remove(bm);

            }
        }
        #endregion

        #region 插入域标记
        /// <summary>
        /// Wraps the current selection in a field pair. Two bookmarks are created, each at one edge
        /// of the selection, and they are given the texts " ( " and " ) ", so the selected content
        /// sits between the brackets.
        /// </summary>
        public static void InsertFieldsBookmark()
        {
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Selection s = Globals.ThisAddIn.Application.Selection;
            object fieldBegin = s.Range.Start;//开始位置定位
            object fieldEnd = s.Range.End;//结束位置定位

            // Passing the same position twice makes each range zero-length, so the selected
            // content belongs to neither bookmark.
            Microsoft.Office.Interop.Word.Range fb = Globals.ThisAddIn.Application.ActiveDocument.Range(ref fieldBegin, ref fieldBegin);
            Microsoft.Office.Interop.Word.Range fe = Globals.ThisAddIn.Application.ActiveDocument.Range(ref fieldEnd, ref fieldEnd);


            // The GUID without hyphens is 32 hex characters. The FB/FE pair shares it, and
            // DeleteFieldSign relies on this to find a partner.
            string id = System.Guid.NewGuid().ToString().Replace("-", "");


            Bookmark bmFB = doc.Controls.AddBookmark(fb, "FB" + id);
            Bookmark bmFE = doc.Controls.AddBookmark(fe, "FE" + id);


            bmFB.Text = " ( ";
            // The id attribute repeats the bookmark's own name, which ties the tag back to the
            // bookmark.
            bmFB.Tag = "<Field id='FB" + id + "' Type='FieldBegin' RelateBMName='' HideNeedContent='' />";
            bmFB.HighlightColorIndex = WdColorIndex.wdPink;

            bmFE.Text = " ) ";
            bmFE.Tag = "<Field id='FE" + id + "' Type='FieldEnd' RelateBMName='' HideNeedContent='' />";
            bmFE.HighlightColorIndex = WdColorIndex.wdPink;

            bmFB.Selected += new SelectionEventHandler(Field_Selected);
            bmFE.Selected += new SelectionEventHandler(Field_Selected);
            
        }
        #endregion

        #region 插入书签和选区
        /// <summary>
        /// Creates a bookmark named "EB"+name over the selection, then replaces the selected
        /// content with the given marker text. The font colour comes from the XML tag, and the
        /// highlight comes from which marker pattern the text matches.
        /// </summary>
        public static void InsertBookmarkAndSelection(string name, string tag, string text)
        {
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Selection s = Globals.ThisAddIn.Application.Selection;
            Bookmark bm = doc.Controls.AddBookmark(s.Range, "EB" + name);
            bm.Tag = tag;
            bm.Text = text;
            string strXml = tag;
            XmlDocument doc1 = new XmlDocument();
            // The tag must be well-formed XML, because LoadXml throws on anything else and the
            // bookmark already exists by then.
            doc1.LoadXml(strXml);
            // The tags built in this class have no XML declaration, so the first child node is the
            // root element.
            XmlElement xmlThd = (XmlElement)doc1.ChildNodes[0];
            // A root element named "Control" gets automatic colour for a Label and blue for
            // anything else. Any other root, such as the Select tags built below, gets dark blue.
            if (xmlThd.Name == "Control")
            {
                if (xmlThd.GetAttribute("ControlType") == "Label")
                {
                    bm.Font.ColorIndex = WdColorIndex.wdAuto;
                }
                else
                    bm.Font.ColorIndex = WdColorIndex.wdBlue;
            }
            else
            {
                bm.Font.ColorIndex = WdColorIndex.wdDarkBlue;
            }

            // The patterns are lazy and unanchored, so they match a marker anywhere in the text.
            Regex regex1 = new Regex(@"<--分页标记([\S\s]*?)-->");
            Regex regex2 = new Regex(@"<--内容选取开始标记([\S\s]*?)-->");
            Regex regex3 = new Regex(@"<--内容选取结束标记([\S\s]*?)-->");
            Regex regex4 = new Regex(@"<--内容替换标记([\S\s]*?)-->");
            Regex regex5 = new Regex(@"<--内容条件选择开始标记([\S\s]*?)-->");
            Regex regex6 = new Regex(@"<--内容条件选择结束标记([\S\s]*?)-->");
            Regex regex7 = new Regex(@"<显始([\S\s]*?)>");
            Regex regex8 = new Regex(@"<显终([\S\s]*?)>");
            // Checks run in order and the first match wins. For example, InsertPageBreak("T1")
            // produces text matched by the first pattern, so it is highlighted yellow at 10 pt.
            if (regex1.IsMatch(text))
            {
                bm.HighlightColorIndex = WdColorIndex.wdYellow;
                bm.Font.Size = 10;
            }
            else if (regex2.IsMatch(text) || regex3.IsMatch(text))
            {
                bm.HighlightColorIndex = WdColorIndex.wdTurquoise;
                bm.Font.Size = 10;
            }
            else if (regex4.IsMatch(text))
            {
                bm.HighlightColorIndex = WdColorIndex.wdRed;
                bm.Font.Size = 10;
            }
            else if (regex5.IsMatch(text) || regex6.IsMatch(text))
            {
                bm.HighlightColorIndex = WdColorIndex.wdPink;
                bm.Font.Size = 10;
            }
            else if (regex7.IsMatch(text) || regex8.IsMatch(text))
            {
                bm.HighlightColorIndex = WdColorIndex.wdTeal;
                bm.Font.Size = 10;
            }
            else
            {
                // Text that matches no marker pattern is highlighted bright green and keeps its
                // font size.
                bm.HighlightColorIndex = WdColorIndex.wdBrightGreen;
            }
           
            bm.Selected += new SelectionEventHandler(bookmark_Selected);           
        }

        #endregion
        #region 插入分页标记
        /// <summary>
        /// 分页标记
        /// </summary>
        public static void InsertPageBreak(string TabName)
        {
            // Like every Insert* marker method, this makes a fresh id and writes a Select tag
            // whose id equals the bookmark name "EB"+id. It then passes the marker text containing
            // TabName to InsertBookmarkAndSelection, which sets the highlight.
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            string tag = "<Select id='EB" + name + "' Type='PageBreak' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<--分页标记(" + @TabName + ")-->");
        }
        #endregion
        #region 插入内容选取开始结束标记
        /// <summary>
        /// 内容选取开始标记
        /// </summary>
        public static void InsertSelectBegin(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // The begin and end markers are separate bookmarks with unrelated ids. Both texts
            // match the turquoise patterns.
            string tag = "<Select id='EB" + name + "' Type='SelectBegin' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容选取开始标记(" + @TabName + ")-->");
        }

        /// <summary>
        /// 内容选取结束标记
        /// </summary>
        public static void InsertSelectEnd(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            string tag = "<Select id='EB" + name + "' Type='SelectEnd' Name='" + TabName + "'  />";
            InsertBookmarkAndSelection(name, tag, "<--内容选取结束标记(" + @TabName + ")-->");
        }
        #endregion
        #region 插入内容条件选择开始结束标记
        /// <summary>
        /// 插入内容条件选择开始标记
        /// </summary>
        public static void InsertConditionSelBegin(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // The Type value is written as 'ConditonSelBegin'. The begin and end markers both get
            // the pink highlight.
            string tag = "<Select id='EB" + name + "' Type='ConditonSelBegin' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容条件选择开始标记(" + @TabName + ")-->");
        }
        /// <summary>
        /// 插入内容条件选择结束标记
        /// </summary>
        public static void InsertConditionSelEnd(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            string tag = "<Select id='EB" + name + "' Type='ConditonSelEnd' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容条件选择结束标记(" + @TabName + ")-->");

        }
        #endregion
        #region 插入显隐选择开始结束标记
        public static void InsertSelShowBegin(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // Show/hide markers use the short bracket form of the text, which the teal patterns
            // match.
            string tag = "<Select id='EB" + name + "' Type='SelShowBegin' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<显始(" + @TabName + ")>");
        }
        /// <summary>
        /// 插入显隐选择结束标记
        /// </summary>
        public static void InsertSelShowEnd(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            string tag = "<Select id='EB" + name + "' Type='SelShowEnd' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<显终(" + @TabName + ")>");
        }
        #endregion

        #region 插入替换区域
        /// <summary>
        /// 内容替换标记
        /// </summary>
        public static void InsertReplace(string TabName)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // Replace markers get a red highlight.
            string tag = "<Select id='EB" + name + "' Type='ReplaceBegin' Name='" + TabName + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容替换标记(" + @TabName + ")-->");
        }
        #endregion

        /// <summary>
        /// Selects the bookmark's whole range and then passes the bookmark to the add-in.
        /// </summary>
        public static void bookmark_Selected(object sender, SelectionEventArgs e)
        {
            Bookmark bm = (Bookmark)sender;
            bm.Range.Select();
            Globals.ThisAddIn.SelectAlvorioBookmark(bm);
        }

        /// <summary>
        /// Same as bookmark_Selected but for field bookmarks, which are passed to the add-in's
        /// field-set handler.
        /// </summary>
        public static void Field_Selected(object sender, SelectionEventArgs e)
        {
            Bookmark bm = (Bookmark)sender;
            bm.Range.Select();
            Globals.ThisAddIn.SelectAlvorioFieldSet(bm);
        }

        /// <summary>
        /// 设置书签的值，如果没有找到书签 则不设置
        /// </summary>
        /// <param name="BookMarkName">书签的名称</param>
        /// <param name="BookMarkValue">书签值</param>
        public void SetBookMarkValue(string BookMarkName, object BookMarkValue)
        {
            try
            {      
                Object bk = null;
                bk = BookMarkName;
                // Looks the name up in Word's own Bookmarks collection. If the bookmark is absent,
                // the method silently does nothing.
                if (Globals.ThisAddIn.Application.ActiveDocument.Bookmarks.Exists(BookMarkName) == true)
                {
                    BookMarkReplaceRange(BookMarkName, BookMarkValue);
                }
            }
            catch(Exception e)
            {
                // Any failure, including one from BookMarkReplaceRange, is rethrown as a plain
                // Exception that keeps only the original message text.
                throw new Exception("方法:SetBookMarkValue(string BookMarkName, object BookMarkValue)"
                                    + "原因:未知原因" 
                                    + "\n\n系统提示:" + e.Message + "\n");
            }
        }		

        public static void InsertPbbfReplace(string TabName, string PbbfTemplateCode)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // Same marker as InsertReplace plus a PbbfTemplateCode attribute. The text is
            // identical, so it is highlighted red as well.
            string tag = "<Select id='EB" + name + "' Type='ReplaceBegin' Name='" + TabName + "' PbbfTemplateCode='" + PbbfTemplateCode + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容替换标记(" + @TabName + ")-->");
        }
        /// <summary>
        /// 插入内容条件选择开始标记
        /// </summary>
        public static void InsertConditionSelPbbfBegin(string TabName, string PbbfCode)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // Adds a PbbfCode attribute to the condition-select begin tag. The text and highlight
            // are the same as InsertConditionSelBegin.
            string tag = "<Select id='EB" + name + "' Type='ConditonSelBegin' Name='" + TabName + "' PbbfCode='" + PbbfCode + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容条件选择开始标记(" + @TabName + ")-->");
        }
        /// <summary>
        /// 插入内容条件选择结束标记
        /// </summary>
        public static void InsertConditionSelPbbfEnd(string TabName, string PbbfCode)
        {
            string name = System.Guid.NewGuid().ToString().Replace("-", "");
            // The end counterpart of InsertConditionSelPbbfBegin, with the same extra PbbfCode
            // attribute.
            string tag = "<Select id='EB" + name + "' Type='ConditonSelEnd' Name='" + TabName + "' PbbfCode='" + PbbfCode + "' />";
            InsertBookmarkAndSelection(name, tag, "<--内容条件选择结束标记(" + @TabName + ")-->");

        }

        /// <summary>
        /// 插入信息集域标记
        /// </summary>
        public static void InsertMainFieldsBookmark(string strMainXH, string strMainChap, string strMainName)
        {
            // Unlike InsertFieldsBookmark, this makes one bookmark spanning the whole selection
            // and keeps its text. The "EM" prefix and Type 'FieldMain' are what DeleteMainSign
            // checks for.
            Document doc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Selection s = Globals.ThisAddIn.Application.Selection;
            object fieldBegin = s.Range.Start;//开始位置定位
            object fieldEnd = s.Range.End;//结束位置定位

            Microsoft.Office.Interop.Word.Range fb = Globals.ThisAddIn.Application.ActiveDocument.Range(ref fieldBegin, ref fieldEnd);

            string id = System.Guid.NewGuid().ToString().Replace("-", "");


            Bookmark bmFM = doc.Controls.AddBookmark(fb, "EM" + id);
            bmFM.Tag = "<Field id='EM" + id + "' Type='FieldMain' RelateBMXH='" + strMainXH + "' RelateBMChap='" + strMainChap + "'  RelateBMName='" +strMainName + "' HideNeedContent='' />";
            bmFM.HighlightColorIndex = WdColorIndex.wdYellow;
            bmFM.Selected += new SelectionEventHandler(Field_Selected);
           
        }

    }
}
