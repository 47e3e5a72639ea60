/*
 * Trims a generated PDF down to the pages that carry annotation text while keeping its bookmarks
 * on the right pages, and also copies XML while emptying named elements. CopyPdfPagesAndBookmarks
 * keeps listed pages outright and sends every other page to CopyPageOrRecordBlank. That method
 * scans the page content stream for annotation markers and either adds the page or records its
 * number in listHaveRemove. Only after all pages are processed are the bookmarks exported to an
 * XML file, shifted by AdjustBookmarkPageNumbers and imported as the copy's outline. The source
 * PDF and the intermediate XML file are then deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Xml;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfBookmarks
{
    class PdfBookmarkProcessor
    {
        public static XmlDocument LoadFilteredXml(string strPath, List<string> listRemoveIdentify)
        {
            FileStream rStream = new FileStream(strPath, FileMode.Open, FileAccess.Read);
            return FilterXmlElements(rStream, listRemoveIdentify);
        }

        /// <summary>
        /// Rebuilds the XML by streaming only element starts, attributes and end tags into a memory
        /// buffer, so text, CDATA, comments and processing instructions are not carried over. An
        /// element whose name is listed keeps its attributes but loses its content: with "a"
        /// listed, &lt;a x="1"&gt;&lt;b/&gt;&lt;c&gt;t&lt;/c&gt;&lt;/a&gt; becomes &lt;a x="1"
        /// /&gt;. Names are compared exactly as the reader reports them, prefix included.
        /// </summary>
        public static XmlDocument FilterXmlElements(Stream stream, List<string> listRemoveIdentify)
        {
            XmlDocument xmldoc = new XmlDocument();
            using (XmlTextReader xtr = new XmlTextReader(stream))
            {
                xtr.WhitespaceHandling = WhitespaceHandling.Significant;
                // With no resolver, external DTDs and entities are not fetched while reading.
                xtr.XmlResolver = null;

                string strElementName = "";
                bool isRemove = false;
                // isRemove marks that the reader is inside a listed element. nNestedDepth counts
                // open non-empty descendants, so their end tags are skipped rather than taken as
                // the listed element's own end.
                int nNestedDepth = 0;

                MemoryStream memoryStream = new MemoryStream();
                // UTF8Encoding(false) writes no byte-order mark, so the decoded string handed to
                // LoadXml starts directly with the XML declaration.
                XmlTextWriter textWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
                textWriter.WriteStartDocument();

                while (xtr.Read())
                {
                    if (xtr.NodeType == XmlNodeType.Element)
                    {
                        strElementName = xtr.Name;
                        if (isRemove) { if (!xtr.IsEmptyElement) nNestedDepth++; continue; }//当前为嵌套节点1，跳过
                        if (listRemoveIdentify.Contains(strElementName))
                        {//嵌套1节点
                            isRemove = true;//当前节点要移除
                            // An empty listed element has no end tag to reset the flag, so the
                            // flag is reset here and the element is written as empty.
                            if (xtr.IsEmptyElement)
                                isRemove = false;
                        }
                        textWriter.WriteStartElement(strElementName);
                        // IsEmptyElement is read before MoveToAttribute because, once the reader
                        // sits on an attribute, the property no longer describes the element.
                        bool isEmptyElement = xtr.IsEmptyElement;
                        for (int i = 0; i < xtr.AttributeCount; i++)
                        {
                            xtr.MoveToAttribute(i);
                            textWriter.WriteAttributeString(xtr.Name, xtr.Value);
                        }
                        if (isEmptyElement) textWriter.WriteEndElement();
                    }
                    else if (xtr.NodeType == XmlNodeType.EndElement)
                    {
                        strElementName = xtr.Name;
                        // The end tag reached at depth 0 while removing belongs to the listed
                        // element itself; it clears the flag and is closed normally.
                        if (isRemove && nNestedDepth > 0) { nNestedDepth--; continue; }
                        if (listRemoveIdentify.Contains(strElementName))
                        {//是嵌套节点2节点
                            isRemove = false;
                        }
                        if (isRemove) continue;
                        textWriter.WriteEndElement();
                    }
                }
                textWriter.WriteEndDocument();
                textWriter.Close();
                string str = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                memoryStream.Close();
                xmldoc.LoadXml(str);
            }

            return xmldoc;
        }

        /// <summary>
        /// Page numbers are 1-based throughout. Pages in listAnnotationPageNumber are copied as
        /// they are. Every other page is kept only if its content stream holds non-blank annotation
        /// text, and skipped pages go into listHaveRemove in ascending order.
        /// </summary>
        public static void CopyPdfPagesAndBookmarks(string src, string dest, string strXmlSrc, List<int> listAnnotationPageNumber)
        {
            //读取pdf
            PdfReader reader = null;
            //打开要输出的文件
            iTextSharp.text.Document document = new iTextSharp.text.Document();

            //构建PdfImportedPage对象
            PdfImportedPage page = null;
            //构建copy导入流对象
            PdfCopy copy = null;
            //保存原文件的页数
            int n = 0;
            //保存要输出的文件的页数
            int q = 0;
            //保存原文件中第一页的目录中的子目录的项数
            int nChildCount = 0;
            //保存要输出的文件的一个目录
            List<System.util.INullValueDictionary<string, object>> outline = new List<System.util.INullValueDictionary<string, object>>();
            //读取文件
            reader = new PdfReader(src);
            // Turning named destinations into explicit ones lets the exported bookmarks carry page
            // numbers that can be rewritten later.
            reader.ConsolidateNamedDestinations();
            //得到pdf文件总页数
            n = reader.NumberOfPages;
            //取得原文档的目录
            var outlines = SimpleBookmark.GetBookmark(reader);
            // The output takes its page size and rotation from source page 1, and it is opened
            // only after PdfCopy is attached so that pages can be added.
            document = new Document(reader.GetPageSizeWithRotation(1));
            FileStream fs = new FileStream(dest, FileMode.Create);
            copy = new PdfCopy(document, fs);
            document.Open();
            // nChildCount is 0 here, so bookmarks keep their original page numbers; renumbering
            // happens later in the XML.
            SimpleBookmark.ShiftPageNumbers(outlines, nChildCount, null);
            nChildCount += n;
            if (outlines != null) outline.AddRange(outlines);
            q = n - 0;
            List<int> listHaveRemove = new List<int>();
            // The dictionary serves as a set, so duplicate entries in listAnnotationPageNumber
            // have no extra effect.
            Dictionary<int, bool> dic = new Dictionary<int, bool>();
            foreach (int number in listAnnotationPageNumber)
            {
                dic[number] = true;
            }
            for (int i = 1; i <= n; i++)
            {
                if (dic.ContainsKey(i))
                {//批注，保留
                    page = copy.GetImportedPage(reader, i);
                    copy.AddPage(page);
                }
                else
                {//不是批注，移除
                    CopyPageOrRecordBlank(reader, copy, i, listHaveRemove);
                }
            }
            //将原文档的目录写入到新生成的目录文件中
            reader.Close();
            // The outline is written to strXmlSrc and reloaded so the Page attributes can be
            // rewritten as text. listHaveRemove is complete at this point because every page has
            // been processed.
            StreamWriter writer = new StreamWriter(strXmlSrc);
            SimpleBookmark.ExportToXML(outline, writer, "utf-8", false);
            writer.Close();
            //修正目录
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strXmlSrc);
            XmlNode xn = xmldoc.SelectSingleNode("Bookmark");
            foreach (XmlNode x in xn.ChildNodes)
            {
                AdjustBookmarkPageNumbers(x, listHaveRemove);
            }
            xmldoc.Save(strXmlSrc);

            StreamReader readerBookmark = new StreamReader(strXmlSrc);
            {
                // Outlines must be assigned before copy.Close, since closing the copy finishes
                // writing the output file.
                outline = SimpleBookmark.ImportFromXML(readerBookmark);
                copy.Outlines = outline;
                copy.Close();
                fs.Close();

                //释放资源
                xmldoc.Clone();
                document.Close();
                readerBookmark.Close();
            }

            //删除上一步结果文件
            File.Delete(src);

            //删除中间文件
            File.Delete(strXmlSrc);
        }

        /// <summary>
        /// 记录要移除的页码
        /// </summary>
        /// <param name="listHaveRemove"></param>
        /// <param name="nPageIndex"></param>
        /// <param name="bIsContinuous"></param>
        public static void AddPageNumberRange(List<int> listHaveRemove, int nPageIndex, bool bIsContinuous)
        {
            // Without bIsContinuous, only nPageIndex is recorded. With it, every page from one
            // past the last recorded entry up to nPageIndex is added, so the list must be
            // non-empty: a last entry of 3 and nPageIndex 6 add 4, 5 and 6.
            if (!bIsContinuous)
                listHaveRemove.Add(nPageIndex);
            else
            {
                int nSearchBeginPage = listHaveRemove[listHaveRemove.Count - 1];
                for (int i = nSearchBeginPage + 1; i <= nPageIndex; i++)
                {
                    listHaveRemove.Add(i);
                }
            }
        }

        /// <summary>
        /// 在原始数据中查找当前页是否有批注页码，如果没有，则要移除此页
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="nPageIndex"></param>
        public static void CopyPageOrRecordBlank(PdfReader reader, PdfCopy copy, int nPageIndex, List<int> listHaveRemove)
        {
            //取出原始页数据
            PdfImportedPage page = copy.GetImportedPage(reader, nPageIndex);
            //获取原始数据
            byte[] orginalBtyes = reader.GetPageContent(nPageIndex);
            // Each byte maps to the char with the same code (0 to 255), giving a one-to-one string
            // of the raw content stream to search for markers.
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < orginalBtyes.Length; k++)
            {
                sb.Append(System.Convert.ToChar(orginalBtyes[k]));
            }

            string strSubject = sb.ToString();
            string strResult = "";
            int nBeginPosition = 0;
            int nEndPosition = 0;

            bool bIsContinuous = false;
            // The block form is chosen when both the YouJian begin marker and the end marker occur
            // and the first begin comes before the first end.
            if (strSubject.Contains(PDFOperation.strAnnotation_Begin_YouJian) &&
                strSubject.Contains(PDFOperation.strAnnotation_End) &&
                    (strSubject.IndexOf(PDFOperation.strAnnotation_Begin_YouJian) <
                strSubject.IndexOf(PDFOperation.strAnnotation_End))) //多个标记连续
                bIsContinuous = true;
            if (!bIsContinuous)
            {
                // Each pass finds the next value marker after the previous end position, then the
                // following end marker. The text between them counts once it is non-blank after
                // trimming; a blank pair is passed over and the scan moves on.
                while (nBeginPosition > -1)
                {
                    nBeginPosition = strSubject.IndexOf(PDFOperation.strAnnotation_Value, nEndPosition);
                    nEndPosition = strSubject.IndexOf(PDFOperation.strAnnotation_End, nBeginPosition + 1);
                    if (nBeginPosition == -1) break;
                    if (nEndPosition == -1) break;
                    if (strSubject.Substring(nBeginPosition + 1, nEndPosition - nBeginPosition - 1).Trim() != "")
                    {//只要出现一次可见注释，就认为当前页不要移除
                        strResult += strSubject.Substring(nBeginPosition + 1
                            , nEndPosition - nBeginPosition - 1) + "|";
                        break;//跳出当前循环
                    }
                }
                //处理页
                if (strResult == "")//找不到有内容的批注
                {
                    // No pair held text, so the page is only recorded and never added to the copy.
                    AddPageNumberRange(listHaveRemove, nPageIndex, false);
                    return;
                }
            }
            else
            {
                // Each begin-to-end block is cut out and searched for value-to-end pairs inside
                // it. The text of all pairs in one block is joined, and the first block with
                // non-blank text keeps the page.
                while (nBeginPosition > -1)
                {
                    //先获取批注文件头尾
                    nBeginPosition = strSubject.IndexOf(PDFOperation.strAnnotation_Begin_YouJian, nEndPosition);
                    nEndPosition = strSubject.IndexOf(PDFOperation.strAnnotation_End, nBeginPosition + 1);
                    if (nBeginPosition == -1) break;
                    if (nEndPosition == -1) break;

                    //批注头尾如果存在，再判断里面是否有批注内容，如果没有，则说明批注被删除，此页也需要移除
                    string strTemp = strSubject.Substring(nBeginPosition + 1, nEndPosition - nBeginPosition - 1);
                    int nTempBeiginPosition = 0;
                    int nTempEndPosition = 0;
                    string strTempResult = "";
                    while (nTempBeiginPosition > -1)
                    {//从批注数据中查找出批注内容
                        nTempBeiginPosition = strTemp.IndexOf(PDFOperation.strAnnotation_Value, nTempEndPosition);
                        nTempEndPosition = strTemp.IndexOf(PDFOperation.strAnnotation_End, nTempBeiginPosition + 1);

                        if (nTempBeiginPosition == -1) break;
                        if (nTempEndPosition == -1) break;
                        strTempResult += strTemp.Substring(nTempBeiginPosition + 1
                            , nTempEndPosition - nTempBeiginPosition - 1);
                    }
                    if (strTempResult.Trim() != "")
                    {//只要出现一次可见注释，就认为当前页不要移除
                        strResult += strTempResult + "|";
                        break;//跳出当前循环
                    }
                }
            }

            // Reached with an empty result only after the block search, since the other branch
            // returns. It repeats the simple value-to-end scan over the whole content before
            // recording the page for removal.
            if (strResult == "")
            {
                nBeginPosition = 0;
                nEndPosition = 0;
                while (nBeginPosition > -1)
                {
                    nBeginPosition = strSubject.IndexOf(PDFOperation.strAnnotation_Value, nEndPosition);
                    nEndPosition = strSubject.IndexOf(PDFOperation.strAnnotation_End, nBeginPosition + 1);
                    if (nBeginPosition == -1) break;
                    if (nEndPosition == -1) break;
                    if (strSubject.Substring(nBeginPosition + 1, nEndPosition - nBeginPosition - 1).Trim() != "")
                    {//只要出现一次可见注释，就认为当前页不要移除
                        strResult += strSubject.Substring(nBeginPosition + 1
                            , nEndPosition - nBeginPosition - 1) + "|";
                        break;//跳出当前循环
                    }
                }
                //处理页
                if (strResult == "")//找不到有内容的批注
                {
                    AddPageNumberRange(listHaveRemove, nPageIndex, false);
                    return;
                }
            }

            //如果不移除批注
            copy.AddPage(page);
        }

        /// <summary>
        /// 处理目录
        /// </summary>
        /// <param name="xmlNode"></param>
        public static void AdjustBookmarkPageNumbers(XmlNode xmlNode, List<int> listHaveRemove)
        {
            XmlElement xmlElement = xmlNode as XmlElement;

            string strPage = xmlElement.GetAttribute("Page");
            //strPage的格式是页码+Fit标记，Fit标记之前的部分即为页码
            int nFitPosition = strPage.IndexOf(PDFOperation.strFit);
            // Without the Fit marker, the page part is empty, TryParse leaves nNum at 0 and the
            // attribute stays unchanged.
            string strPageNumber = nFitPosition < 0 ? "" : strPage.Substring(0, nFitPosition);

            int nNum = 0;
            int.TryParse(strPageNumber, out nNum);
            if (nNum != 0)
            {
                // The new number is the old one minus the removed pages before it. With pages 2
                // and 4 removed, a bookmark to page 5 becomes 3. One to removed page 4 also
                // becomes 3, the place now taken by old page 5.
                int nValue = nNum - listHaveRemove.FindAll(delegate(int num)
                {
                    return num < nNum;
                }).Count;
                // The text from the Fit marker onward is appended unchanged after the new number.
                xmlElement.SetAttribute("Page", nValue.ToString() + strPage.Substring(strPageNumber.Length));//Page的格式一定是“从1开始”+strFit
            }

            if (xmlNode.ChildNodes.Count == 0) return;

            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                // Only child elements named as bookmarks are visited, so page numbers are adjusted
                // at every nesting level.
                if (child.LocalName == PDFOperation.strXML_Bookmark)
                    AdjustBookmarkPageNumbers(child, listHaveRemove);
            }
        }
    }
}
