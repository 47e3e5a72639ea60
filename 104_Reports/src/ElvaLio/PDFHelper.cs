/*
 * Post-processes a generated PDF by copying its pages into a new file and dropping pages whose
 * content stream shows no text, unless they are in a given list. It then rewrites the bookmark
 * page numbers to match the pages that remain. MergePdfFilesWithBookMark drives this; RemoveBlank
 * and HasHexText decide blankness and record each dropped page number in a shared list. ChangePage
 * then uses that list to shift every bookmark. AddPinJieNum builds the list of pages copied
 * without the check, and GetXmlDoc_Xm loads XML while keeping only the start of named elements,
 * not their contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace ElvaLio
{
    class PDFHelper
    {
        /// <summary>
        /// Reads sourcePdfs, writes outputPdf and uses outxml_save as a scratch file for the
        /// bookmarks; sourcePdfs and outxml_save are both deleted at the end. Pages whose numbers
        /// are in PinJeNum are always copied, and every other page passes through RemoveBlank.
        /// </summary>
        public static void MergePdfFilesWithBookMark(string sourcePdfs, string outputPdf, string outxml_save, List<int> PinJeNum)
        {
            PdfReader input = null;
            Document document = new Document();
            PdfImportedPage page = null;
            PdfCopy PdfCpy = null;
            int PageCount = 0;
            int j = 0;
            int BookmarkPageCount = 0;
            List<System.util.INullValueDictionary<string, object>> bookmarks = new List<System.util.INullValueDictionary<string, object>>();

            input = new PdfReader(sourcePdfs);
            input.ConsolidateNamedDestinations();
            PageCount = input.NumberOfPages;

            var listBookmarks = SimpleBookmark.GetBookmark(input);
            // The output page size comes from page 1, rotation included, and is used for the whole
            // document.
            document = new Document(input.GetPageSizeWithRotation(1));

            FileStream fs = new FileStream(outputPdf, FileMode.Create);
            PdfCpy = new PdfCopy(document, fs);
            document.Open();

            // BookmarkPageCount is still 0 here, so the shift leaves the bookmark page numbers as
            // they are.
            SimpleBookmark.ShiftPageNumbers(listBookmarks, BookmarkPageCount, null);
            BookmarkPageCount += PageCount;
            if (listBookmarks != null)
                bookmarks.AddRange(listBookmarks);
            j = PageCount;
            //新增 消除裁切框
            List<int> listPage = new List<int>();
            // The dictionary gives a quick membership test; duplicate page numbers in PinJeNum
            // collapse into one key.
            Dictionary<int, bool> dict = new Dictionary<int, bool>();
            foreach (var page2 in PinJeNum)
            {
                dict[page2] = true;
            }
            // listPage fills in ascending page order as blank pages are dropped, and it must be
            // complete before the bookmark pass below uses it.
            for (int i = 1; i <= PageCount; i++)
            {
                if (dict.ContainsKey(i))
                {
                    page = PdfCpy.GetImportedPage(input, i);
                    PdfCpy.AddPage(page);
                }
                else
                {
                    RemoveBlank(input, PdfCpy, i, listPage);
                }
            }
            //end
            input.Close();

            // The bookmarks still hold the source page numbers from before any page was dropped.
            // They go through an XML round trip so the page numbers can be edited as attributes.
            StreamWriter stwObj = new StreamWriter(outxml_save);
            SimpleBookmark.ExportToXML(bookmarks, stwObj, "utf-8", false);
            stwObj.Close();

            //修改页码
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(outxml_save);
            // ExportToXML writes a Bookmark root whose Title children carry the Page attributes
            // that ChangePage rewrites.
            XmlNode bookMarks = xdoc.SelectSingleNode("Bookmark");
            foreach (XmlNode nodeCj in bookMarks.ChildNodes)
            {
                ChangePage(nodeCj, listPage);
            }
            xdoc.Save(outxml_save);

            StreamReader stObj = new System.IO.StreamReader(outxml_save);
            var listBook = SimpleBookmark.ImportFromXML(stObj);
            // Outlines has to be set before PdfCpy.Close, since closing the copy writes the file.
            PdfCpy.Outlines = listBook;
            PdfCpy.Close();
            fs.Close();
            xdoc.Clone();
            document.Close();
            stObj.Close();
            // Both files are deleted only after the PdfReader and the StreamReader on them have
            // been closed.
            File.Delete(sourcePdfs);
            File.Delete(outxml_save);
        }

        /// <summary>
        /// Adds to the list of pages copied without the blank check. With isend false it appends
        /// pagenum; with isend true it fills the range after the last entry up to pagenum, so [4]
        /// with pagenum 7 becomes [4, 5, 6, 7]. If pagenum is not above the last entry nothing is
        /// added, and an empty list with isend true throws ArgumentOutOfRangeException.
        /// </summary>
        public static void AddPinJieNum(List<int> list, int pagenum, bool isend)
        {
            if (!isend)
                list.Add(pagenum);
            else
            {
                int start = list[list.Count - 1];
                for (int i = start + 1; i <= pagenum; i++)
                    list.Add(i);
            }
        }

        //消除裁切框
        public static void RemoveBlank(PdfReader reader, PdfCopy pdfCpy, int j, List<int> listPage)
        {
            // Decides from the raw content stream whether page j has any shown text. A blank page
            // goes into listPage and is not copied. Bytes map one-to-one to chars, so this looks
            // at literal strings in parentheses, either bare or inside [] arrays, and at hex strings.
            PdfImportedPage newPage = pdfCpy.GetImportedPage(reader, j);//读取第j页的文档
            byte[] bys = reader.GetPageContent(j);
            StringBuilder pageString = new StringBuilder();
            for (int i = 0; i < bys.Length; i++)
            {
                pageString.Append(System.Convert.ToChar(bys[i]));
            }
            string pageString1 = pageString.ToString();
            string pageNumStr = "";
            int currIndex = 0;
            int lastIndex = 0;
            bool isOk = false;
            // isOk picks the array scan when the first [ comes before the first ]; this holds for
            // any array operand, not only a text array.
            if (pageString1.Contains("[") && pageString1.Contains("]") && pageString1.IndexOf("[") < pageString1.IndexOf("]"))
            {
                isOk = true;
            }
            if (!isOk)
            {
                // Looks for the first (...) literal whose contents are not all whitespace, so BT (
                // ) Tj ET counts as blank and BT (1) Tj ET does not. Each new search starts at the
                // last ), so pairs are taken in order and never overlap.
                while (currIndex > -1)
                {
                    currIndex = pageString1.IndexOf("(", lastIndex);
                    lastIndex = pageString1.IndexOf(")", currIndex + 1);
                    if (currIndex == -1)
                    {
                        break;
                    }
                    if (lastIndex == -1)
                    {
                        break;
                    }
                    if (pageString1.Substring(currIndex + 1, lastIndex - currIndex - 1).Trim() != "")
                    {
                        pageNumStr += pageString1.Substring(currIndex + 1, lastIndex - currIndex - 1) + "\r\n";
                        break;
                    }
                }
                // With no literal text, a page still counts as having text if it holds a non-empty
                // hex string.
                if (pageNumStr == "" && !HasHexText(pageString1))
                {
                    listPage.Add(j);
                    return;
                }
            }
            else
            {
                // Walks each [...] in turn and joins the contents of every (...) inside it; the
                // first array with non-whitespace text ends the search.
                while (currIndex > -1)
                {
                    currIndex = pageString1.IndexOf("[", lastIndex);
                    lastIndex = pageString1.IndexOf("]", currIndex + 1);
                    if (currIndex == -1)
                    {
                        break;
                    }
                    if (lastIndex == -1)
                    {
                        break;
                    }
                    string tempStr = pageString1.Substring(currIndex + 1, lastIndex - currIndex - 1);

                    int tempCurrIndex = 0;
                    int tempLastIndex = 0;
                    string tempPageNumStr = "";
                    while (tempCurrIndex > -1)
                    {
                        tempCurrIndex = tempStr.IndexOf("(", tempLastIndex);
                        tempLastIndex = tempStr.IndexOf(")", tempCurrIndex + 1);
                        if (tempCurrIndex == -1)
                        {
                            break;
                        }
                        if (tempLastIndex == -1)
                        {
                            break;
                        }
                        tempPageNumStr += tempStr.Substring(tempCurrIndex + 1, tempLastIndex - tempCurrIndex - 1);
                    }
                    if (tempPageNumStr.Trim() != "")
                    {
                        pageNumStr += tempPageNumStr + "\r\n";
                        break;
                    }
                }
                // When no array held text, for example when the only brackets are a dash pattern
                // such as [3 2] 0 d, the whole stream gets the same literal and hex scan as the
                // other branch.
                if (pageNumStr == "")
                {
                    currIndex = 0;
                    lastIndex = 0;
                    while (currIndex > -1)
                    {
                        currIndex = pageString1.IndexOf("(", lastIndex);
                        lastIndex = pageString1.IndexOf(")", currIndex + 1);
                        if (currIndex == -1)
                        {
                            break;
                        }
                        if (lastIndex == -1)
                        {
                            break;
                        }
                        if (pageString1.Substring(currIndex + 1, lastIndex - currIndex - 1).Trim() != "")
                        {
                            pageNumStr += pageString1.Substring(currIndex + 1, lastIndex - currIndex - 1) + "\r\n";
                            break;
                        }
                    }
                    if (pageNumStr == "" && !HasHexText(pageString1))
                    {
                        listPage.Add(j);
                        return;
                    }
                }
            }
            // Only pages found to have text reach this copy; a blank page returned early and was
            // never added.
            pdfCpy.AddPage(newPage);//将第j页写入新的文档中
        }

        /// <summary>
        /// Returns true if the text holds a &lt;...&gt; hex string with non-whitespace contents. A
        /// &lt;&lt; dictionary opener is skipped by stepping past both characters, so &lt;&lt;/Type
        /// /Page&gt;&gt; gives false while &lt;0041&gt; gives true. An unclosed &lt; ends the scan
        /// with false, and after each hex string the scan resumes past its &gt;.
        /// </summary>
        private static bool HasHexText(string s)
        {
            for (int i = 0; i < s.Length - 1; i++)
            {
                if (s[i] != '<') continue;
                if (s[i + 1] == '<') { i++; continue; }
                int end = s.IndexOf('>', i + 1);
                if (end == -1) return false;
                if (s.Substring(i + 1, end - i - 1).Trim() != "") return true;
                i = end;
            }
            return false;
        }

        /// <summary>
        /// Page holds "N ..." with a space after the number. N is lowered by the count of dropped
        /// pages before it: with listPage [3, 5], page 7 becomes 5. A value with no space is read
        /// whole. A non-number or 0 is left as is. Nested Title children are handled
        /// recursively.
        /// </summary>
        public static void ChangePage(XmlNode node, List<int> listPage)
        {
            // GetAttribute gives an empty string when there is no Page attribute; that parses to 0
            // and leaves this node unchanged.
            XmlElement ele = node as XmlElement;
            string pageStr = ele.GetAttribute("Page");
            string pageNumStr = pageStr.IndexOf(" ") < 0 ? pageStr : pageStr.Substring(0, pageStr.IndexOf(" "));
            int pageNum = 0;
            int.TryParse(pageNumStr, out pageNum);
            if (pageNum != 0)
            {
                // A bookmark on a page that was itself dropped takes the number of the next kept
                // page: with listPage [3, 5], page 5 becomes 4, which is the new number of old
                // page 6.
                int newPageNum = pageNum - listPage.FindAll(o => o < pageNum).Count;
                // Only the leading number changes; whatever follows it, space included, is kept as
                // it was.
                ele.SetAttribute("Page", newPageNum + pageStr.Substring(pageNumStr.Length));
            }
            if (node.ChildNodes.Count == 0)
                return;
            foreach (XmlNode newNode in node.ChildNodes)
            {
                // Only Title elements are followed, so other child nodes are not rewritten.
                if (newNode.LocalName == "Title")
                {
                    ChangePage(newNode, listPage);
                }
            }
        }

        /// <summary>
        /// Opens the file read-only and passes the stream to the Stream overload.
        /// </summary>
        public static XmlDocument GetXmlDoc_Xm(string path, List<string> eleNames)
        {
            return GetXmlDoc_Xm(new FileStream(path, FileMode.Open, FileAccess.Read), eleNames);
        }

        /// <summary>
        /// Rebuilds the document element by element, copying each element with its attributes. An
        /// element whose name is in eleNames keeps only its attributes and loses all its
        /// descendants, and text, comments and other non-element nodes are not copied at all. With
        /// eleNames [B], &lt;A x="1"&gt;&lt;B y="2"&gt;&lt;C/&gt;&lt;/B&gt;&lt;D/&gt;&lt;/A&gt;
        /// becomes &lt;A x="1"&gt;&lt;B y="2" /&gt;&lt;D /&gt;&lt;/A&gt;.
        /// </summary>
        public static XmlDocument GetXmlDoc_Xm(Stream path, List<string> eleNames)
        {
            XmlDocument retDoc = new XmlDocument();
            using (XmlTextReader xmlReader = new XmlTextReader(path))
            {
                xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
                // With no resolver, external DTDs and entities are not fetched.
                xmlReader.XmlResolver = null;
                string nodeName = "";
                bool hasContained = false;
                // hasContained is true while inside a named element. nestedDepth counts its open
                // non-empty descendants, so only the named element's own end tag ends the skip,
                // even when a descendant has the same name.
                int nestedDepth = 0;

                MemoryStream stream = new MemoryStream();
                // UTF8Encoding(false) writes no byte-order mark, so the decoded string starts at
                // the XML declaration that LoadXml parses.
                XmlTextWriter textWriter = new XmlTextWriter(stream, new UTF8Encoding(false));
                textWriter.WriteStartDocument();
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        nodeName = xmlReader.Name;
                        if (hasContained)
                        {
                            if (!xmlReader.IsEmptyElement) nestedDepth++;
                            continue;
                        }
                        if (eleNames.Contains(nodeName))
                        {
                            hasContained = true;
                            // An empty named element has no end tag to clear the flag, so it is
                            // cleared at once.
                            if (xmlReader.IsEmptyElement)
                            {
                                hasContained = false;
                            }
                        }
                        textWriter.WriteStartElement(nodeName);
                        // IsEmptyElement is read before MoveToAttribute, because once the reader
                        // sits on an attribute it no longer reports on the element.
                        bool bEmpty1 = xmlReader.IsEmptyElement;
                        for (int i = 0; i < xmlReader.AttributeCount; i++)
                        {
                            xmlReader.MoveToAttribute(i);
                            textWriter.WriteAttributeString(xmlReader.Name, xmlReader.Value);
                        }
                        if (bEmpty1)
                            textWriter.WriteEndElement();
                    }
                    else if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        nodeName = xmlReader.Name;
                        // End tags of skipped descendants are consumed here by counting
                        // nestedDepth down.
                        if (hasContained && nestedDepth > 0) { nestedDepth--; continue; }
                        if (eleNames.Contains(nodeName))
                        {
                            hasContained = false;
                        }
                        if (hasContained)
                        {
                            continue;
                        }
                        textWriter.WriteEndElement();
                    }
                }
                textWriter.WriteEndDocument();
                textWriter.Close();
                string resultXml = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();

                retDoc.LoadXml(resultXml);
            }
            return retDoc;
        }
    }
}
