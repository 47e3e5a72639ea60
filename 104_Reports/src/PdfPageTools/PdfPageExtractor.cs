/*
 * Rebuilds a PDF without its blank pages and keeps its bookmarks pointing at the right pages; it
 * also holds an XML copier that empties chosen elements. ExtractPages walks the source pages. It
 * copies the requested pages directly and hands the rest to AppendPageIfNotBlank, which records
 * each dropped page number in a shared list. AdjustBookmarkPages uses that list to renumber every
 * bookmark in a temporary XML file, which is then reimported as the output's outlines.
 * FilterXmlFile, FilterXml and AddPageRange are not called from the PDF path.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfPageTools
{
    internal class PdfPageExtractor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlDocument FilterXmlFile(string a, List<string> b)
        {
            return FilterXml(new FileStream(a, FileMode.Open, FileAccess.Read), b);
        }
        /// <summary>
        /// Copies only elements, their attributes and their end tags, so text, comments and other
        /// node kinds are never written. An element whose name is in b is kept with its attributes
        /// but emptied. y marks that its body is being skipped, and d counts the open non-empty
        /// descendants so the right end tag is found even when a nested element has the same name.
        /// Example: with b = ["p"], &lt;p a="1"&gt;&lt;p&gt;x&lt;/p&gt;&lt;/p&gt; becomes &lt;p
        /// a="1" /&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlDocument FilterXml(Stream a, List<string> b)
        {
            var o = new XmlDocument();
            using (XmlTextReader s = new XmlTextReader(a))
            {
                s.WhitespaceHandling = WhitespaceHandling.Significant;
                string x = "";
                var y = false;
                var d = 0;

                var ms = new MemoryStream();
                var xtw = new XmlTextWriter(ms, new UTF8Encoding(false));
                xtw.WriteStartDocument();

                while (s.Read())
                {
                    if (s.NodeType == XmlNodeType.Element)
                    {
                        x = s.Name;
                        if (y) { if (!s.IsEmptyElement) d++; continue; }

                        if (b.Contains(x))
                        {
                            y = true;
                            // An empty element from b has no body to skip, so the flag is cleared
                            // at once.
                            if (s.IsEmptyElement) y = false;
                        }
                        xtw.WriteStartElement(x);
                        // This is read while the reader is still on the element node, before the
                        // loop moves it onto the attributes.
                        var id = s.IsEmptyElement;
                        for (int i = 0; i < s.AttributeCount; i++)
                        {
                            s.MoveToAttribute(i);
                            xtw.WriteAttributeString(s.Name, s.Value);
                        }
                        if (id) xtw.WriteEndElement();
                    }
                    else if (s.NodeType == XmlNodeType.EndElement)
                    {
                        x = s.Name;
                        // Inside a skipped body, the end tags of nested descendants only unwind
                        // the depth counter.
                        if (y && d > 0) { d--; continue; }
                        if (b.Contains(x)) y = false;
                        if (y) continue;
                        xtw.WriteEndElement();
                    }
                }
                xtw.WriteEndDocument();
                xtw.Close();

                var xmlStr = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();

                o.LoadXml(xmlStr);
            }
            return o;
        }
        /// <summary>
        /// Writes PDF a to b, keeping every page listed in s and, of the other pages, only those
        /// with text, then repairs the bookmarks. Path o is a scratch file for the bookmark XML.
        /// Both a and o are deleted at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtractPages(string a, string b, string o, List<int> s)
        {
            //读取文件
            PdfReader x = null;
            iTextSharp.text.Document y = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfImportedPage @as = null;
            iTextSharp.text.pdf.PdfCopy by = null;
            int cb = 0;
            int cd = 0;
            int cj = 0;
            List<System.util.INullValueDictionary<string, object>> db = new List<System.util.INullValueDictionary<string, object>>();

            x = new PdfReader(a);
            x.ConsolidateNamedDestinations();
            cb = x.NumberOfPages;
            var dj = SimpleBookmark.GetBookmark(x);
            // The output document takes the size and rotation of page 1 only.
            y = new iTextSharp.text.Document(x.GetPageSizeWithRotation(1));
            FileStream @do = new FileStream(b, System.IO.FileMode.Create);
            by = new iTextSharp.text.pdf.PdfCopy(y, @do);
            y.Open();
            SimpleBookmark.ShiftPageNumbers(dj, cj, null);
            cj += cb;
            if (dj != null) db.AddRange(dj);
            cd = cb;
            List<int> dt = new List<int>();
            // Turns s into a lookup, so duplicates collapse and numbers outside 1 to the page
            // count have no effect.
            Dictionary<int, bool> dw = new Dictionary<int, bool>();
            foreach (int item in s)
            {
                dw[item] = true;
            }
            for (int i = 1; i <= cb; i++)
            {
                if (dw.ContainsKey(i))
                {
                    @as = by.GetImportedPage(x, i);
                    by.AddPage(@as);
                }
                else
                {
                    AppendPageIfNotBlank(x, by, i, dt);
                }
            }
            x.Close();
            // The bookmarks make a round trip through the XML file at o, so their Destination
            // attributes can be edited as text.
            var dy = new StreamWriter(o);
            SimpleBookmark.ExportToXML(db, dy, "UTF-8", false);
            dy.Close();
            var dz = new XmlDocument();
            dz.Load(o);
            var ea = dz.SelectSingleNode("/Outlines");
            foreach (XmlNode item in ea.ChildNodes)
            {
                // Only the top-level children of Outlines are visited here; AdjustBookmarkPages
                // recurses into the nested ones.
                AdjustBookmarkPages(item, dt);
            }
            dz.Save(o);
            var eb = new StreamReader(o);
            // The outlines are reimported from the saved, renumbered file and must be set before
            // the copy is closed.
            var ec = SimpleBookmark.ImportFromXML(eb);
            by.Outlines = ec;
            by.Close();
            @do.Close();

            dz.Clone();
            y.Close();
            eb.Close();
            File.Delete(a);
            File.Delete(o);
        }
        /// <summary>
        /// Appends b to a. When o is true, it instead appends every number from one past a's last
        /// element up to b. Example: a = [3], b = 6 and o = true adds 4, 5 and 6. With o true, a
        /// must not be empty, or the index a.Count - 1 throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddPageRange(List<int> a, int b, bool o)
        {
            if (!o) a.Add(b);
            else
            {
                var x = a[a.Count - 1];
                for (int y = x + 1; y <= b; y++) a.Add(y);
            }
        }
        /// <summary>
        /// Treats page o as blank unless its raw content stream holds a parenthesised string that
        /// is not whitespace. Strings inside BT ... ET text objects are tried first, then the whole
        /// stream. Blank pages are added to s and skipped; all other pages are appended to b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendPageIfNotBlank(PdfReader a, PdfCopy b, int o, List<int> s)
        {
            iTextSharp.text.pdf.PdfImportedPage x = b.GetImportedPage(a, o);
            byte[] y = a.GetPageContent(o);
            StringBuilder @as = new StringBuilder();
            // Each byte becomes the char with the same code, so string positions match byte
            // offsets.
            for (int i = 0; i < y.Length; i++)
            {
                //把每个字节都转换为ASCII字符,连接到一个字符串上
                @as.Append(Convert.ToChar(y[i]));
            }
            string by = @as.ToString();
            //说明有文字
            string cb = "";
            int cd = 0;
            int cj = 0;
            bool db = false;
            // Only the first BT and the first ET are compared, so a stream whose first ET comes
            // before its first BT takes the branch without text objects.
            if (by.Contains("BT") && (by.Contains("ET")) && (by.IndexOf("BT") < by.IndexOf("ET")))
            {
                db = true;
            }
            if (!db)
            {
                // Stops at the first string with visible content; empty pairs such as "( )" are
                // passed over, and the search resumes from the closing parenthesis.
                while (cd > -1)
                {
                    cd = by.IndexOf("(", cj);
                    cj = by.IndexOf(")", cd + 1);
                    if (cd == -1) break;
                    if (cj == -1) break;
                    if ((by.Substring(cd + 1, cj - (cd + 1)).Trim() != ""))
                    {
                        cb = cb + by.Substring(cd + 1, cj - (cd + 1)) + "\n";
                        break;
                    }
                }

                if ((string.IsNullOrEmpty(cb)))
                {
                    // No text was found, so the page number is recorded for bookmark renumbering
                    // and the page is not added.
                    s.Add(o);
                    return;
                }
            }
            else
            {
                while (cd > -1)
                {
                    // Each pass takes one BT ... ET span and joins all the parenthesised strings
                    // inside it. The first span whose joined text is not blank shows that the page
                    // has text.
                    cd = by.IndexOf("BT", cj);
                    cj = by.IndexOf("ET", cd + 1);
                    if (cd == -1) break;
                    if (cj == -1) break;
                    // Starting at cd + 1 drops the B but keeps the T, and the slice ends just
                    // before ET.
                    string temp = by.Substring(cd + 1, cj - (cd + 1));
                    int tempd = 0;
                    int tempj = 0;
                    string temp2 = "";
                    while (tempd > -1)
                    {
                        tempd = temp.IndexOf("(", tempj);
                        tempj = temp.IndexOf(")", tempd + 1);
                        if (tempd == -1) break;
                        if (tempj == -1) break;
                        temp2 += temp.Substring(tempd + 1, tempj - (tempd + 1));
                    }
                    if (temp2.Trim() != "")
                    {
                        cb = cb + temp2 + "\n";
                        break;
                    }
                }
                // The text objects held no usable string, so the whole stream is scanned again as
                // in the other branch.
                if (string.IsNullOrEmpty(cb))
                {
                    cd = 0;
                    cj = 0;
                    while (cd > -1)
                    {
                        cd = by.IndexOf("(", cj);
                        cj = by.IndexOf(")", cd + 1);
                        if (cd == -1) break;
                        if (cj == -1) break;
                        if ((by.Substring(cd + 1, cj - (cd + 1)).Trim() != ""))
                        {
                            cb = cb + by.Substring(cd + 1, cj - (cd + 1)) + "\n";
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(cb))
                    {
                        s.Add(o);
                        return;
                    }
                }
            }
            b.AddPage(x);
        }
        /// <summary>
        /// The page is the integer before the first "#" in Destination; a missing "#", a non-number
        /// or 0 leaves it as it is. It is lowered by the number of dropped pages before it. With b
        /// = [2, 5], page 7 becomes 5, and a bookmark on the dropped page 5 becomes 4, the page
        /// that followed it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustBookmarkPages(XmlNode a, List<int> b)
        {
            int o = 0;
            var s = a as XmlElement;
            string x = s.GetAttribute("Destination");
            int h = x.IndexOf("#");
            string y = h < 0 ? "" : x.Substring(0, h);
            int.TryParse(y, out o);
            if (o != 0)
            {
                int @as = o - b.FindAll((int i) => { return i < o; }).Count;
                // Only the page prefix changes; everything from the "#" onward is kept.
                s.SetAttribute("Destination", @as.ToString() + x.Substring(y.Length));
            }
            if (a.ChildNodes.Count == 0) return;
            foreach (XmlNode item in a.ChildNodes)
            {
                if (item.LocalName == "Outline")
                {
                    AdjustBookmarkPages(item, b);
                }
            }
        }
    }
}
