/*
 * Trims and re-bookmarks PDFs with iTextSharp, and rebuilds XML documents from their elements and
 * attributes alone. ExtractPdfPages copies every listed page and passes each other page to
 * CopyPageIfNotEmpty, which either adds it to the copy or records its number. The recorded numbers
 * then drive AdjustBookmarkPages, which lowers each bookmark's page by the count of dropped pages
 * before it. Bookmarks pass through a temporary XML file between export and import, and that file
 * and the source PDF are both deleted at the end. FilterXml writes elements and attributes into a
 * new document, keeping an excluded element's tag and attributes but none of its contents.
 */
using System.IO;
using System.Xml;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using Finance;
using Alvorio.ZTB.Core;

namespace PdfTools
{
    class PdfPageTools
    {
        /// <summary>
        /// 解决XML中包含xml:space="preserve"报错的问题
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="exceptNode"></param>
        /// <returns></returns>
        public static XmlDocument FilterXmlFile(string filePath, List<string> exceptNode)
        {
            // Opens the file read-only and hands the stream to FilterXml, so files and streams go
            // through the same filtering.
            return FilterXml(new FileStream(filePath, FileMode.Open, FileAccess.Read), exceptNode);
        }
        /// <summary>
        /// 解决XML中包含xml:space="preserve"报错的问题
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="exceptNode"></param>
        /// <returns></returns>
        public static XmlDocument FilterXml(Stream stream, List<string> exceptNode)
        {
            XmlDocument retDoc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                //*************目的：解决xml含有xml:space="preserve"报错的问题**************
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                //*************************************************************************
                reader.XmlResolver = null;

                string name = "";//当前节点名
                bool isExceptNode = false;//当前节点是否是要排除的节点
                int nestedDepth = 0;//open child elements inside the excluded node

                //创建memerystream对象
                MemoryStream memStream = new MemoryStream();
                //与memerystream对象关联的xml输出对象
                XmlTextWriter w = new XmlTextWriter(memStream, new UTF8Encoding(false)); // utf-8 without leading BOM
                // WriteStartDocument emits the XML declaration; the output is built in memory and
                // parsed again at the end, so the returned document holds only what this writer
                // produced.
                w.WriteStartDocument();

                // Only Element and EndElement nodes are copied; text, CDATA, comments and
                // processing instructions are never written, so the result keeps structure and
                // attributes only.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        name = reader.Name;
                        //if a parent node is exceptional, all child nodes are also exceptional
                        if (isExceptNode) { if (!reader.IsEmptyElement) nestedDepth++; continue; }
                        // Reached only outside an excluded subtree. An excluded element's own
                        // start tag and attributes are still written below, and only its
                        // descendants are dropped. An empty excluded element clears the flag at
                        // once, because no end tag will follow it.
                        if (exceptNode.Contains(name))
                        {
                            isExceptNode = true;//需要排除的节点
                            if (reader.IsEmptyElement)//如果是空标签，还原为非需要排除节点状态
                            {
                                isExceptNode = false;
                            }
                        }
                        w.WriteStartElement(name);
                        // Captured before the attribute loop, because MoveToAttribute leaves the
                        // reader on an attribute node, whose IsEmptyElement is false.
                        bool isEmpty = reader.IsEmptyElement;
                        //写入attribute
                        for (int i = 0; i < reader.AttributeCount; i++)
                        {
                            reader.MoveToAttribute(i);
                            w.WriteAttributeString(reader.Name, reader.Value);
                        }
                        // An empty tag yields no EndElement node from the reader, so it is closed
                        // here.
                        if (isEmpty) w.WriteEndElement();
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        name = reader.Name;
                        // Each end tag of a non-empty descendant inside an excluded element is
                        // dropped, matching the count raised at its start tag. Example with "a"
                        // excluded and <a><b><c/></b></a>: a is written and sets the flag, b
                        // raises the depth to 1, c is empty and ignored, </b> brings it back to 0,
                        // and </a> clears the flag and closes a, giving <a />.
                        if (isExceptNode && nestedDepth > 0) { nestedDepth--; continue; }
                        // Past the nested end tags above, an end tag met while the flag is set is
                        // the excluded element's own; the flag is cleared and its end tag is
                        // written to match its start tag.
                        if (exceptNode.Contains(name))
                        {
                            isExceptNode = false;
                        }
                        w.WriteEndElement();
                    }
                }
                // WriteEndDocument closes any element still open, and closing the writer flushes
                // it into memStream before its bytes are read.
                w.WriteEndDocument();
                w.Close();

                // Decoded as UTF-8 text for LoadXml; since the writer emitted no byte order mark,
                // the string begins directly with the declaration.
                string xmlStr = Encoding.UTF8.GetString(memStream.ToArray());
                memStream.Close();
                retDoc.LoadXml(xmlStr);
            }
            return retDoc;
        }
        /// <summary>
        /// 从PDF中提取指定页到新PDF
        /// </summary>
        /// <param name="oldPdfPath">原始PDF路径</param>
        /// <param name="newPdfPath">新PDF路径</param>
        /// <param name="bookMarkFilePath">书签临时文件路径</param>
        /// <param name="bookMarkPageNums">必须保留的页码</param>
        public static void ExtractPdfPages(string oldPdfPath, string newPdfPath, string bookMarkFilePath, List<int> bookMarkPageNums)
        {

            PdfReader reader = null;
            Document doc = new Document();
            PdfImportedPage page;
            PdfCopy copy = null;
            int notSaveNum = 0;//不打印书签的页数
            int totalPages = 0;//总页数
            int pageOffset = 0;//偏移量
            List<System.util.INullValueDictionary<string, object>> array = new List<System.util.INullValueDictionary<string, object>>();
            reader = new PdfReader(oldPdfPath);
            // Named destinations are turned into explicit page references, so the bookmarks read
            // next carry page numbers that AdjustBookmarkPages can rewrite.
            reader.ConsolidateNamedDestinations();//整理命名书签
            totalPages = reader.NumberOfPages;
            var outlines = SimpleBookmark.GetBookmark(reader);//获取书签
            // The output document takes the size and rotation of the first source page.
            doc = new Document(reader.GetPageSizeWithRotation(1));
            FileStream fs = new FileStream(newPdfPath, FileMode.Create);
            copy = new PdfCopy(doc, fs);
            doc.Open();
            // pageOffset is 0 at this point, so the shift leaves the bookmark pages as they are.
            SimpleBookmark.ShiftPageNumbers(outlines, pageOffset, null);
            pageOffset += totalPages;
            if (outlines != null) array.AddRange(outlines);

            int addPageNum = totalPages;
            List<int> oldPageNumList = new List<int>();
            // Used as a set of pages that are always copied; repeated numbers collapse, and
            // numbers beyond totalPages are never matched.
            Dictionary<int, bool> bookMarkPageHT = new Dictionary<int, bool>();
            foreach (int i in bookMarkPageNums)
            {
                bookMarkPageHT[i] = true;
            }

            #region 循环所有页面
            // Pages are visited in order from 1 to totalPages, so oldPageNumList ends up ascending
            // and holds the source number of every page left out.
            for (var currentPage = 1; currentPage <= totalPages; currentPage++)
            {
                //循环所有页面
                if (bookMarkPageHT.ContainsKey(currentPage))
                {
                    page = copy.GetImportedPage(reader, currentPage);//（注：第一个参数：原始PDF；第二个参数：指定页码）
                    copy.AddPage(page);
                }
                else
                {
                    // An unlisted page is kept only if CopyPageIfNotEmpty finds marker text;
                    // otherwise its source number goes into oldPageNumList.
                    CopyPageIfNotEmpty(reader, copy, currentPage, oldPageNumList);
                }
            }
            #endregion
            reader.Close();
            //书签
            StreamWriter sw = new StreamWriter(bookMarkFilePath);
            //将iTextSharp.text.Document ObjArray中的书签信息转换为XML格式  
            SimpleBookmark.ExportToXML(array, sw, "UTF-8", false);
            sw.Close();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(bookMarkFilePath);
            // The exported file has a Bookmark root whose children are the top-level bookmarks;
            // nested ones are reached by recursion in AdjustBookmarkPages.
            XmlNode ChildNode = xmlDoc.SelectSingleNode("Bookmark");
            foreach (XmlNode iNode in ChildNode.ChildNodes)
            {
                AdjustBookmarkPages(iNode, oldPageNumList);
            }
            // The rewritten pages are saved back to the same file and read again through
            // ImportFromXML to rebuild the outline objects.
            xmlDoc.Save(bookMarkFilePath);

            StreamReader sr = new StreamReader(bookMarkFilePath);
            //将XML形式的书签转换回类型为ArrayList的书签,写入复制的文档  
            var arrayNew = SimpleBookmark.ImportFromXML(sr);
            // Outlines are assigned before copy.Close, which finishes writing newPdfPath.
            copy.Outlines = arrayNew;
            copy.Close();
            fs.Close();
            xmlDoc.Clone();
            doc.Close();
            sr.Close();

            // The source PDF and the temporary bookmark file are both deleted, so the input is
            // gone once this returns; the reader and both text streams were closed before this.
            File.Delete(oldPdfPath);
            File.Delete(bookMarkFilePath);
        }

        /// <summary>
        /// 增加页码：跳过指定页码
        /// </summary>
        /// <param name="pdfPages"></param>
        /// <param name="skipPages"></param>
        /// <param name="IsReaminLast"></param>
        public static void AddPageRange(List<int> pdfPages, int skipPages, bool IsReaminLast)
        {

            // With IsReaminLast false, skipPages is appended as a single page number. Otherwise
            // every number after the list's last entry up to skipPages is appended: [1, 2, 5] with
            // skipPages 8 becomes [1, 2, 5, 6, 7, 8], and nothing is added when skipPages is not
            // greater than the last entry.
            if (IsReaminLast == false)
            {
                pdfPages.Add(skipPages);
            }
            else
            {
                // Needs a non-empty list; an empty one makes the index -1, and List throws
                // ArgumentOutOfRangeException.
                int lastPage = pdfPages[pdfPages.Count - 1];
                for (var i = lastPage + 1; i <= skipPages; i++)
                    pdfPages.Add(i);
            }
        }

        /// <summary>
        /// 页面含有文本时复制到新PDF，否则记录该页码
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="copy"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageNums"></param>
        public static void CopyPageIfNotEmpty(PdfReader reader, PdfCopy copy, int pageNum, List<int> pageNums)
        {
            // The page is imported before the check but only added at the end, once some marker
            // text is found.
            PdfImportedPage page = copy.GetImportedPage(reader, pageNum);
            byte[] pageCon = reader.GetPageContent(pageNum);

            StringBuilder sb = new StringBuilder();
            //循环
            for (var i = 0; i < pageCon.Length; i++)
            {
                // Each byte becomes one char with the same code, so the string searches below run
                // over the raw content stream bytes.
                sb.Append(Convert.ToChar(pageCon[i]));
            }

            string s = sb.ToString();
            string temp = "";
            int star = 0;
            int end = 0;

            bool isHasSubTextSign = false;//是否是搜索满足条件“<TJ>-1949.27092623<Tj>”，若不满足，则是搜索<TJ>到<Tj>之间内容

            // The nested search is chosen when both markers occur and the first "<TJ>" comes
            // before the first "<Tj>". Otherwise the simple scan runs, and a page lacking either
            // marker breaks out at once and is recorded.
            if (s.Contains("<TJ>") && s.Contains("<Tj>") && s.IndexOf("<TJ>") < s.IndexOf("<Tj>"))
            {
                isHasSubTextSign = true;
            }

            if (isHasSubTextSign == false)
            {
                //循环(注意：不是所有的电子签章pdf都有<TJ>文本...<Tj>这种格式)
                while (star > -1)
                {
                    // Scans pairs from a "<TJ>" to the next "<Tj>" after it, resuming at the
                    // previous end; the first pair whose slice is not blank marks the page as
                    // having text and stops the loop.
                    star = s.IndexOf("<TJ>", end);
                    end = s.IndexOf("<Tj>", star + 1);
                    if (star == -1)
                    {
                        break;
                    }
                    if (end == -1)
                    {
                        break;
                    }
                    if (s.Substring(star + 1, end - star - 1).Trim() != "")
                    {
                        temp = temp + s.Substring(star + 1, end - star - 1) + " ";
                        break;
                    }
                }
                if (temp == "")
                {
                    // No qualifying pair was found: the page number is recorded for bookmark
                    // adjustment and the page is not added.
                    pageNums.Add(pageNum);
                    return;
                }
            }
            else
            {
                //循环(注意：不是所有的电子签章pdf都有<TJ>文本...<Tj>这种格式)
                while (star > -1)
                {
                    star = s.IndexOf("<TJ>", end);
                    end = s.IndexOf("<Tj>", star + 1);
                    if (star == -1)
                    {
                        break;
                    }
                    if (end == -1)
                    {
                        break;
                    }
                    // Within each outer pair, all inner marker pairs in the slice are joined; if
                    // the joined text is not blank, the page is kept.
                    string subStr = s.Substring(star + 1, end - star - 1);
                    int subStar = 0;
                    int subEnd = 0;
                    string subTemp = "";
                    while (subStar > -1)
                    {
                        subStar = subStr.IndexOf("<TJ>", subEnd);
                        subEnd = subStr.IndexOf("<Tj>", subStar + 1);
                        if (subStar == -1)
                        {
                            break;
                        }
                        if (subEnd == -1)
                        {
                            break;
                        }
                        else
                        {
                            subTemp += subStr.Substring(subStar + 1, subEnd - subStar - 1);
                        }
                    }
                    if (subTemp.Trim() != "")
                    {
                        temp = temp + subTemp + " ";
                        break;
                    }
                }
                // When no outer pair held non-blank inner text, the same simple scan as the other
                // branch decides before the page is recorded as dropped.
                if (temp == "")
                {
                    star = 0;
                    end = 0;
                    //循环
                    while (star > -1)
                    {
                        star = s.IndexOf("<TJ>", end);
                        end = s.IndexOf("<Tj>", star + 1);
                        if (star == -1)
                        {
                            break;
                        }
                        if (end == -1)
                        {
                            break;
                        }
                        if (s.Substring(star + 1, end - star - 1).Trim() != "")
                        {
                            temp = temp + s.Substring(star + 1, end - star - 1) + " ";
                            break;
                        }
                    }
                    if (temp == "")
                    {
                        pageNums.Add(pageNum);
                        return;
                    }
                }
            }


            // Reached only when temp holds text.
            copy.AddPage(page);
        }

        /// <summary>
        /// Rewrites a bookmark's Page attribute by subtracting how many dropped source pages come
        /// before it, then recurses into Title children; beforeBuildNodeMarks holds the dropped
        /// numbers. Example with dropped [2, 4]: Page "5 Fit" becomes "3 Fit", and Page "4 Fit"
        /// also becomes "3 Fit", which is old page 5, the next kept page.
        /// </summary>
        public static void AdjustBookmarkPages(XmlNode currentNode, List<int> beforeBuildNodeMarks)
        {
            int thisPageNo = 0;
            XmlElement element = currentNode as XmlElement;
            string pageStr = element.GetAttribute("Page");
            int spaceIndex = pageStr.IndexOf(" ");
            // Only the text before the first space is the page number; the remainder is appended
            // unchanged after the new number.
            string pageNoStr = spaceIndex >= 0 ? pageStr.Substring(0, spaceIndex) : pageStr;
            thisPageNo = 0;
            // A missing Page attribute gives an empty string and an unparseable one fails
            // TryParse; both leave 0, so the attribute is left alone.
            int.TryParse(pageNoStr, out thisPageNo);
            //处理当前元素
            if (thisPageNo != 0)
            {
                int newPageNo = thisPageNo - beforeBuildNodeMarks.FindAll(p => p < thisPageNo).Count;
                element.SetAttribute("Page", newPageNo.ToString() + pageStr.Substring(pageNoStr.Length));
            }
            //处理节点的child
            if (currentNode.ChildNodes.Count == 0) return;
            foreach (XmlNode childNode in currentNode.ChildNodes)
            {
                // Only child elements named Title are treated as nested bookmarks; other children
                // are left as they are.
                if (childNode.LocalName == "Title")//如果当前节点是TITLE是节点，则继续下个节点的操作
                {
                    AdjustBookmarkPages(childNode, beforeBuildNodeMarks);
                }

            }

        }

        /// <summary>
        /// Adds to the chapter a blank paragraph, a two-column table of equal widths labeled with
        /// the project category and the expert representative name, and a second blank paragraph,
        /// in font 宋体 at size 9.
        /// </summary>
        public static void AddChapterHeader(string ggTypeName, string jobjectname, PDFGenerate pdfGen, Chapter chapter)
        {
            pdfGen.SetFont("宋体", 9f, 0);

            float[] width = { 1f, 1f };
            PdfPTable table = pdfGen.CreatePDFTable(2, width);
            pdfGen.AddInChapter(pdfGen.CreateParagraph(0, " "), chapter);
            // The two label calls take no table argument and come between CreatePDFTable and
            // adding the table, in that order.
            pdfGen.AddToCell2_NoBoard_Left("工程项目类别：" + ggTypeName);
            pdfGen.AddToCell2_NoBoard_Left("抽取专家代表名称：" + jobjectname);
            // Chapter derives from Section in iTextSharp, so the table goes in through
            // AddInSection.
            pdfGen.AddInSection(table, chapter);
            pdfGen.AddInChapter(pdfGen.CreateParagraph(0, " "), chapter);
        }

        /// <summary>
        /// Same layout as AddChapterHeader for a Section, with every item added through
        /// AddInSection.
        /// </summary>
        public static void AddSectionHeader(string ggTypeName, string jobjectname, PDFGenerate pdfGen, Section chapter)
        {
            pdfGen.SetFont("宋体", 9f, 0);

            float[] width = { 1f, 1f };
            PdfPTable table = pdfGen.CreatePDFTable(2, width);
            pdfGen.AddInSection(pdfGen.CreateParagraph(0, " "), chapter);
            pdfGen.AddToCell2_NoBoard_Left("工程项目类别：" + ggTypeName);
            pdfGen.AddToCell2_NoBoard_Left("抽取专家代表名称：" + jobjectname);
            pdfGen.AddInSection(table, chapter);
            pdfGen.AddInSection(pdfGen.CreateParagraph(0, " "), chapter);
        }
    }
}
