/*
 * Builds PDF books from a bid-document XML, using a shared GlobalCache for parsed data and current
 * chapter state, and a PDFGenerate for the output. ExportDocument writes one chapter straight to
 * cache.strPath. ExportByKind and ExportByKindAlt choose a branch from the kind string
 * ("YZTZCLAUSE", "YZCLAUSE" or "YCCLAUSE"), write into a temporary "tmp.pdf" beside the output,
 * and then call MergePdfWithBookmarks to copy it into the output file. The per-kind writers stream
 * the source XML with XmlTextReader and pass each AttachFile or Clause element to a fixed sequence
 * of report writers, which all share cache.chap, the name fields and the open PDFGenerate. Pages
 * recorded by RecordPageRange are always copied; every other page goes through CopyPageIfNotBlank,
 * and each page it drops lowers later bookmark targets through AdjustBookmarkPageNumbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfBookExport {
    /// <summary>
    /// Keeps only the owner used for progress messages; all document state lives in the PDFGenerate
    /// and GlobalCache passed to each call, and each export overwrites cache.chap and the name
    /// fields on that cache.
    /// </summary>
    internal class PdfExporter {
        /// <summary>
        /// Receives every progress update through ReportProgress; it is the only state the exporter
        /// holds.
        /// </summary>
        private ElvaLio.TELLANOCreate creator;

        /// <summary>
        /// A null owner is stored without a check, and the first ReportProgress call then throws
        /// NullReferenceException.
        /// </summary>
        public PdfExporter(ElvaLio.TELLANOCreate owner) {
            creator = null;
            creator = owner;
        }

        /// <summary>
        /// Writes a single-chapter PDF straight to cache.strPath: the prebuilt cover PDF first,
        /// then one chapter whose number and title come from the Construction element, filled by
        /// the ProjectCover and BuildingCost writers. Unlike ExportByKind it keeps no page list and
        /// never calls MergePdfWithBookmarks, so no page is checked for blankness and no temporary
        /// files are made.
        /// </summary>
        public void ExportDocument(string kind, string source, string outputPath, string coverPdf, string catalogPdf, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            FileStream stream = null;
            try {
                // NewDocumentFor416 hands back the file stream through out; the finally block
                // closes it only after ClosePdf, so the document is finished before its file is
                // closed.
                pdf.NewDocumentFor416(cache.strPath,out stream);
                // The return value of NewDocumentFor416 is discarded here, unlike in ExportByKind,
                // so this check passes only if that call leaves a writer in pdf.Pdfwriter itself.
                if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                pdf.OpenPdf();
                cache.InitXML(cache.strXml);

                // 进度等级 0
                ReportProgress(0, "生成封面...", "");
                // coverPdf goes in ahead of everything else, and NewPage then starts a fresh page
                // for the chapter content.
                pdf.InsertPDF(coverPdf, "封面");

                pdf.NewPage();

                // ReadNode's result is cast straight to XmlElement; a missing node gives null, and
                // the first GetAttribute throws NullReferenceException, which reaches the caller
                // after finally closes the PDF. Caption fills both strXMMC and strDwgcMC, and
                // SectionVII_Caption becomes the chapter number text.
                XmlNode node = cache.ReadNode("NewGsBidbook/ShenjiZhongbiaohetong/Construction");
                cache.strXMMC = ((XmlElement)node).GetAttribute("Caption");
                cache.strDwgcBH = ((XmlElement)node).GetAttribute("SectionVII_Caption");
                cache.strDwgcMC = ((XmlElement)node).GetAttribute("Caption");
                
                // #bookmark
                cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                // Example: strDwgcMC "Road" and strDwgcBH "VII" give the bookmark title
                // "Road(VII)".
                cache.chap.BookmarkTitle = cache.strDwgcMC + "(" + cache.strDwgcBH + ")";

                ReportProgress(50, cache.strDwgcMC+"工程预算书", "");

                // Both writers receive only pdf and cache; the chapter they share is cache.chap,
                // which is added to the document once both have run.
                ProjectCover.ProjectCoverWriter.WriteCover(pdf, cache);

                ReportProgress(99, cache.strDwgcMC + "工程建筑工程费", "");

                BuildingCost.BuildingCostWriter.WriteCover(pdf, cache);

                pdf.AddInChapter(cache.chap, true);

            } catch (Exception ex) {
                // Rethrows to the caller; the finally block still closes the document and its
                // stream first.
                throw ex;
            } finally {
                // Runs on success and on failure alike, closing the document before its file
                // stream.
                pdf.ClosePdf();
                stream.Close();
            }
        }

        /// <summary>
        /// 通过XmlTextReader去掉指定xml节点
        /// </summary>
        private XmlDocument StripAttachFiles(string xmlPath) {
            // Copies the XML at xmlPath, element by element, into a new in-memory document. Every
            // element and attribute is kept except the content of an AttachFile, whose start and
            // end tags are still written. Only Element and EndElement nodes are copied, so text,
            // CDATA, comments and processing instructions are not carried into the result. The
            // file is read again from disk, not taken from the cache.
            var document = new XmlDocument();
            using (var reader = new XmlTextReader(xmlPath)) {
                // A null resolver stops the reader from fetching external DTDs or entities while
                // it parses.
                reader.XmlResolver = null;
                // Significant whitespace is still reported, but it is dropped anyway, because only
                // element nodes are copied.
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                String name = "";
                // skipping is true from an AttachFile start tag until its matching end tag.
                // nestedDepth counts the non-empty descendants still open inside it, so their end
                // tags can be told apart from the AttachFile end tag.
                bool skipping = false;
                int nestedDepth = 0;
                MemoryStream buffer = new MemoryStream();
                // UTF8Encoding(false) writes no byte-order mark, so the string decoded from the
                // buffer begins with the XML declaration that LoadXml parses.
                XmlTextWriter writer = new XmlTextWriter(buffer, new UTF8Encoding(false));
                writer.WriteStartDocument();

                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        name = reader.Name;
                        // Inside an AttachFile, descendants are dropped. Only non-empty ones raise
                        // the depth, because an empty element has no end tag that could lower it
                        // again.
                        if (skipping) {
                            if (!reader.IsEmptyElement) nestedDepth++;
                            continue;
                        } else if (name == "AttachFile") {
                            skipping = true;
                            if (reader.IsEmptyElement) {
                                skipping = false;
                            }
                        }
                        writer.WriteStartElement(name);
                        // IsEmptyElement is read before moving to the attributes, because once the
                        // reader sits on an attribute the property no longer describes the
                        // element.
                        bool isEmpty = reader.IsEmptyElement;
                        for (int i = 0; i < reader.AttributeCount; i++) {
                            reader.MoveToAttribute(i);
                            writer.WriteAttributeString(reader.Name, reader.Value);
                        }
                        if (isEmpty) writer.WriteEndElement();
                    } else if (reader.NodeType == XmlNodeType.EndElement) {
                        name = reader.Name;
                        // Example: <AttachFile><A><B/></A></AttachFile> writes the AttachFile
                        // start tag. A raises the depth to 1, B is empty and leaves it alone, and
                        // </A> lowers it to 0 and is skipped. </AttachFile> then passes this check
                        // and is written, leaving an empty AttachFile element.
                        if (skipping && nestedDepth > 0) { nestedDepth--; continue; }
                        // The flag is cleared before the check below, so the AttachFile end tag
                        // itself is written. That closes the shell opened earlier.
                        if (name == "AttachFile") {
                            skipping = false;
                        }
                        if (skipping) {
                            continue;
                        }
                        writer.WriteEndElement();
                    }
                }
                // WriteEndDocument closes any elements still open, and Close flushes the writer
                // into the buffer before its bytes are read.
                writer.WriteEndDocument();
                writer.Close();
                string xml = Encoding.UTF8.GetString(buffer.ToArray());
                buffer.Close();

                // A malformed source surfaces from reader.Read or from this LoadXml, and the
                // exception propagates to the caller.
                document.LoadXml(xml);
            }
            // The caller stores this in cache.xmlDoc; WriteAttachments still reads the full file
            // from disk to get the attachment contents.
            return document;
        }

        /// <summary>
        /// Streams the full file at xmlPath and hands each AttachFile element, at any depth, to the
        /// writer that matches kind: YZCLAUSE goes to WriteTenderAttachment and YCCLAUSE to
        /// WriteBidAttachment. Any other kind reads the attachments and discards them. Each
        /// attachment is read as its own standalone node, so only that one subtree is built at a
        /// time.
        /// </summary>
        private void WriteAttachments(string xmlPath, PDFGenerate pdf, ElvaLio.GlobalCache cache, string kind) {
            // document only creates nodes through ReadNode and never gets them inserted, so it
            // stays empty.
            XmlDocument document = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(xmlPath)) {
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                string name = "";
                // The loop tests EOF instead of calling Read. The reader starts with NodeType
                // None, so the first pass falls through to Read. After ReadNode the reader already
                // sits on the node that follows the AttachFile, so the loop continues without
                // another Read, which would skip that node.
                while (!reader.EOF) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        name = reader.Name;
                        // An AttachFile nested inside another is consumed along with its parent by
                        // ReadNode and never reaches this test on its own.
                        if (name == "AttachFile") {
                            XmlNode attachment = document.ReadNode(reader);
                            // kind is compared exactly and case-sensitively.
                            if (kind == "YZCLAUSE") {
                                WriteTenderAttachment((XmlElement)attachment, pdf, cache);
                            } else if (kind == "YCCLAUSE") {
                                WriteBidAttachment((XmlElement)attachment, pdf, cache);
                            }
                            continue;
                        }
                    }
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Writes one attachment as its own chapter. A fresh chapter replaces cache.chap, each
        /// report writer gets the attachment element, and the chapter is added to the document
        /// after all of them have run. The chapter number and title come from cache fields that
        /// this method does not set.
        /// </summary>
        private void WriteTenderAttachment(XmlElement attachment, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            // Example: strDwgcBH "3" and strDwgcMC "Bridge" give "3   Bridge   预算表", with three
            // spaces on each side of the name.
            cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

            // SelectNodes with a bare name matches only the direct ctAttributeMatrix children of
            // the attachment. They are keyed by their END attribute; when two share a key, the
            // first in document order is kept and later ones are ignored.
            XmlNodeList matrices = attachment.SelectNodes("ctAttributeMatrix");
            Dictionary<string, XmlNode> matrixMap = new Dictionary<string, XmlNode>();
            foreach (XmlNode matrixNode in matrices) {
                XmlElement matrix = (XmlElement)matrixNode;
                if (!matrixMap.ContainsKey(matrix.GetAttribute("END"))) matrixMap.Add(matrix.GetAttribute("END"), matrixNode);
            }

            // 针对不同的表单定义进度
            ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, "概况表");
            // The writers run in the fixed order below, each given the same attachment element.
            // The five that also take matrixMap receive the END-keyed matrices built above.
            PdfReports.KS_Gcxmzjb.WriteGcxmzjb(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(6.0), cache.strDwgcMC, "单项工程费用");
            PdfReports.KS_tQdxm.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(9.0), cache.strDwgcMC, "单项工程费用");
            PdfReports.KS_tQdxm1.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, "草根预算书封面");
            PdfReports.KS_tCsxm.WriteCsxm1(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, "总价");
            PdfReports.KS_tQtxm.WriteZlje(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "建设单位");
            PdfReports.KS_tLxgz.WriteJrg(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(21.0), cache.strDwgcMC, "建设单位");
            PdfReports.KS_tCsxmfj.WriteCsxmfj(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(24.0), cache.strDwgcMC, "单位工程费");
            PdfReports.KS_tQdhz.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "单位工程费");
            PdfReports.KS_tQdhz1.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(33.0), cache.strDwgcMC, "建安项目");
            PdfReports.KS_tQcfl.WriteQcfl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(30.0), cache.strDwgcMC, "设备及安装项目");
            PdfReports.KS_tSbfl.WriteSbfl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "总包费用");
            PdfReports.KS_tPbzc.WritePbzc(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, "子单位工程材料");
            PdfReports.KS_tZbgycl.WriteFbrCl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(42.0), cache.strDwgcMC, "子单位工程机械");
            PdfReports.KS_tZbgyjx.WriteZbgyjx(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "子目工程材料");
            PdfReports.KS_tTbgycl.WriteTbgycl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(48.0), cache.strDwgcMC, "子目工程机械");
            PdfReports.KS_tTbgyjx.WriteTbgyjx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(51.0), cache.strDwgcMC, "子单位工程费用");
            PdfReports.KS_tZjfj.WriteZjfj(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            PdfReports.KS_tJzgcdj.WriteJzgcdj(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            PdfReports.KS_tJzgcdj12.WriteJzgcdj12(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            PdfReports.KS_tAzgcdj.WriteAzgcdj(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            PdfReports.KS_tAzgcdj12.WriteAzgcdj12(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(60.0), cache.strDwgcMC, "人工及耗材表");
            PdfReports.KS_tRgfdjhz.WriteRgfdjhz(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "市政编码表");
            PdfReports.KS_tHnthz.WriteHnthz(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "主要材料、机械及工程设备表");
            PdfReports.KS_tZyclhrg.WriteZyclhrg(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "安全文明措施费表");
            PdfReports.KS_tAqwmcsfjb.WriteAqwmcsfjb(pdf, cache, attachment);

            ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

            // The chapter joins the document only after every section writer has run, and NewPage
            // makes the next attachment start on a fresh page.
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// The body matches WriteTenderAttachment step for step, with the same writers and the same
        /// progress values. The two are separate copies, so a change to the section sequence must
        /// be made in both for the YZCLAUSE and YCCLAUSE kinds to stay alike.
        /// </summary>
        private void WriteBidAttachment(XmlElement attachment, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

            // Same END-keyed map as in WriteTenderAttachment, where the first of any duplicate
            // keys wins.
            XmlNodeList matrices = attachment.SelectNodes("ctAttributeMatrix");
            Dictionary<string, XmlNode> matrixMap = new Dictionary<string, XmlNode>();
            foreach (XmlNode matrixNode in matrices) {
                XmlElement matrix = (XmlElement)matrixNode;
                if (!matrixMap.ContainsKey(matrix.GetAttribute("END"))) matrixMap.Add(matrix.GetAttribute("END"), matrixNode);
            }

            // 针对不同的表单定义进度
            ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, "概况表");
            PdfReports.KS_Gcxmzjb.WriteGcxmzjb(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(6.0), cache.strDwgcMC, "单项工程费用");
            PdfReports.KS_tQdxm.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(9.0), cache.strDwgcMC, "单项工程费用");
            PdfReports.KS_tQdxm1.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, "草根预算书封面");
            PdfReports.KS_tCsxm.WriteCsxm1(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, "总价");
            PdfReports.KS_tQtxm.WriteZlje(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "建设单位");
            PdfReports.KS_tLxgz.WriteJrg(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(21.0), cache.strDwgcMC, "建设单位");
            PdfReports.KS_tCsxmfj.WriteCsxmfj(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(24.0), cache.strDwgcMC, "单位工程费");
            PdfReports.KS_tQdhz.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "单位工程费");
            PdfReports.KS_tQdhz1.WriteFbfx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(33.0), cache.strDwgcMC, "建安项目");
            PdfReports.KS_tQcfl.WriteQcfl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(30.0), cache.strDwgcMC, "设备及安装项目");
            PdfReports.KS_tSbfl.WriteSbfl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "总包费用");
            PdfReports.KS_tPbzc.WritePbzc(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, "子单位工程材料");
            PdfReports.KS_tZbgycl.WriteFbrCl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(42.0), cache.strDwgcMC, "子单位工程机械");
            PdfReports.KS_tZbgyjx.WriteZbgyjx(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "子目工程材料");
            PdfReports.KS_tTbgycl.WriteTbgycl(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(48.0), cache.strDwgcMC, "子目工程机械");
            PdfReports.KS_tTbgyjx.WriteTbgyjx(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(51.0), cache.strDwgcMC, "子单位工程费用");
            PdfReports.KS_tZjfj.WriteZjfj(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            PdfReports.KS_tJzgcdj.WriteJzgcdj(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            PdfReports.KS_tJzgcdj12.WriteJzgcdj12(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            PdfReports.KS_tAzgcdj.WriteAzgcdj(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            PdfReports.KS_tAzgcdj12.WriteAzgcdj12(pdf, cache, attachment, matrixMap);

            ReportProgress(Convert.ToInt32(60.0), cache.strDwgcMC, "人工及耗材表");
            PdfReports.KS_tRgfdjhz.WriteRgfdjhz(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "市政编码表");
            PdfReports.KS_tHnthz.WriteHnthz(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "主要材料、机械及工程设备表");
            PdfReports.KS_tZyclhrg.WriteZyclhrg(pdf, cache, attachment);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "安全文明措施费表");
            PdfReports.KS_tAqwmcsfjb.WriteAqwmcsfjb(pdf, cache, attachment);

            ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Performs the same streaming copy as StripAttachFiles, except that the contents of
        /// RELATEFILES elements are dropped. The rule that only elements and attributes survive,
        /// and that the emptied RELATEFILES tags are still written, carries over unchanged.
        /// ExportByKindAlt uses the result to fill cache.xmlDoc.
        /// </summary>
        private XmlDocument StripRelateFiles(string xmlPath) {
            XmlDocument document = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(xmlPath)) {
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                String name = "";
                bool skipping = false;
                int nestedDepth = 0;
                MemoryStream buffer = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(buffer, new UTF8Encoding(false));
                writer.WriteStartDocument();

                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        name = reader.Name;
                        if (skipping) {
                            if (!reader.IsEmptyElement) nestedDepth++;
                            continue;
                        } else if (name == "RELATEFILES") {
                            skipping = true;
                            if (reader.IsEmptyElement) {
                                skipping = false;
                            }
                        }
                        writer.WriteStartElement(name);
                        bool isEmpty = reader.IsEmptyElement;
                        for (int i = 0; i < reader.AttributeCount; i++) {
                            reader.MoveToAttribute(i);
                            writer.WriteAttributeString(reader.Name, reader.Value);
                        }
                        if (isEmpty) writer.WriteEndElement();
                    } else if (reader.NodeType == XmlNodeType.EndElement) {
                        name = reader.Name;
                        // Example: in <RELATEFILES><F/><G></G></RELATEFILES>, F is empty and
                        // leaves the depth at 0, G raises it to 1, and </G> drops it back. Only
                        // </RELATEFILES> then clears the flag and is written.
                        if (skipping && nestedDepth > 0) { nestedDepth--; continue; }
                        if (name == "RELATEFILES") {
                            skipping = false;
                        }
                        if (skipping) {
                            continue;
                        }
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndDocument();
                writer.Close();
                string xml = Encoding.UTF8.GetString(buffer.ToArray());
                buffer.Close();

                document.LoadXml(xml);
            }
            return document;
        }

        /// <summary>
        /// Streams the full file and passes each Clause element, at any depth, to the writer for
        /// kind: YZTZCLAUSE goes to WriteNoticeClause, YZCLAUSE to WriteTenderClause and YCCLAUSE
        /// to WriteBidClause. Traversal works as in WriteAttachments: ReadNode consumes the whole
        /// Clause and leaves the reader on the following node, so the loop continues without
        /// calling Read.
        /// </summary>
        private void WriteClauses(string xmlPath, PDFGenerate pdf, ElvaLio.GlobalCache cache, string kind) {
            XmlDocument document = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(xmlPath)) {
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                string name = "";
                while (!reader.EOF) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        name = reader.Name;
                        if (name == "Clause") {
                            XmlNode clause = document.ReadNode(reader);
                            if (kind == "YZTZCLAUSE") {
                                WriteNoticeClause((XmlElement)clause, pdf, cache);
                            } else if (kind == "YZCLAUSE") {
                                WriteTenderClause((XmlElement)clause, pdf, cache);
                            } else if (kind == "YCCLAUSE") {
                                WriteBidClause((XmlElement)clause, pdf, cache);
                            }
                            continue;
                        }
                    }
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Makes one chapter per clause. The clause is copied into cache.doc_temp, and its
        /// ClauseName and ClauseNo set the chapter title and number. The Reporting.Pdf writers
        /// after the cover receive only pdf and cache, so the clause reaches them only through
        /// these cache fields.
        /// </summary>
        private void WriteNoticeClause(XmlElement clause, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            // LoadXml replaces whatever doc_temp held for the previous clause, so it holds only
            // this clause while its writers run.
            cache.doc_temp.LoadXml(clause.OuterXml);
            cache.strDwgcMC = clause.GetAttribute("ClauseName");
            cache.strDwgcBH = clause.GetAttribute("ClauseNo");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

            // 针对不同的表单定义进度
            ReportProgress(20, "生成封面...", "");
            // The cover writer is the only writer in this method that also gets the clause element
            // directly.
            Reporting.Pdf.YZ_Cover.WriteCover(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "公告表");
            Reporting.Pdf.FbfxReportWriter.WriteFbfx(pdf, cache);

            ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "投标人须知(前附表)");
            Reporting.Pdf.ItemTreeReport.WriteFbfx(pdf, cache);

            ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "投标人资格审查表(资格后审或资格复审适用)");
            Reporting.Pdf.ItemListWriter.WriteCsxm1(pdf, cache);

            ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "投标人应提交的文件表");
            Reporting.Pdf.SimpleListReport.WriteQtxm(pdf, cache);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "供应商须知表");
            Reporting.Pdf.ListReport.WriteJrg(pdf, cache);

            ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "开标评标定标表");
            Reporting.Pdf.ElementListSection.WriteFbrCl(pdf, cache);

            ReportProgress(Convert.ToInt32(72.0), cache.strDwgcMC, "评分细则");
            Reporting.Pdf.SignatureListSection.WriteFbrCl(pdf, cache);

            ReportProgress(Convert.ToInt32(81.0), cache.strDwgcMC, "评分表(综合评分法)");
            Reporting.Pdf.ItemListSection.WriteFbrCl(pdf, cache);

            ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

            // The chapter is added after the last writer, and NewPage makes the next clause begin
            // on a fresh page.
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Works like WriteNoticeClause, but the Reports.Tables writers also receive the clause
        /// element, and three of them also get projectMap. doc_temp must be loaded before the
        /// SelectNodes below, which searches it.
        /// </summary>
        private void WriteTenderClause(XmlElement clause, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            cache.doc_temp.LoadXml(clause.OuterXml);
            cache.strDwgcMC = clause.GetAttribute("ClauseName");
            cache.strDwgcBH = clause.GetAttribute("ClauseNo");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

            // The // path finds Unit_Project_List under any ExecExamStrategyTable inside this
            // clause. Entries are keyed by END, and the first of any duplicates is kept.
            XmlNodeList projects = cache.doc_temp.SelectNodes("//ExecExamStrategyTable/Unit_Project_List");
            Dictionary<string, XmlNode> projectMap = new Dictionary<string, XmlNode>();
            foreach (XmlNode projectNode in projects) {
                XmlElement project = (XmlElement)projectNode;
                if (!projectMap.ContainsKey(project.GetAttribute("END")))
                    projectMap.Add(project.GetAttribute("END"), projectNode);
            }

            // 针对不同的表单定义进度
            ReportProgress(100, "封面", "");
            // Two cover writers run before the numbered sections, and both report 100 before
            // progress restarts at 3.
            Reports.Tables.YZ_tCover.WriteCover(pdf, cache, clause);

            ReportProgress(100, "生成总价...", "");
            Reports.Tables.TotalCoverWriter.WriteCover(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, "概况表");
            Reports.Tables.CostSectionWriter.WriteCostSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(6.0), cache.strDwgcMC, "单项工程费用");
            Reports.Tables.BudgetReportWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(9.0), cache.strDwgcMC, "单项工程费用");
            Reports.Tables.BillSectionWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, "草根预算书封面");
            Reports.Tables.ItemTableWriter.WriteCsxm1(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, "总价");
            Reports.Tables.ItemTotalSectionWriter.WriteZlje(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "建设单位");
            Reports.Tables.DrawingSummarySection.WriteJrg(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(21.0), cache.strDwgcMC, "建设单位");
            Reports.Tables.DrawingListWriter.WriteDrawingList(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(24.0), cache.strDwgcMC, "单位工程费");
            Reports.Tables.FbfxSection.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "单位工程费");
            Reports.Tables.FbfxReportWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(33.0), cache.strDwgcMC, "建安项目");
            Reports.Tables.QcflSection.WriteQcfl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(30.0), cache.strDwgcMC, "设备及安装项目");
            Reports.Tables.NumberedItemSectionWriter.WriteSbfl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "总包费用");
            Reports.Tables.ChapterPdfWriter.WritePbzc(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, "子单位工程材料");
            Reports.Tables.DrawingInfoSection.WriteFbrCl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(42.0), cache.strDwgcMC, "子单位工程机械");
            // CostDetailSection, ProjectCostReportWriter and BudgetStatementWriter are the three
            // writers that take projectMap.
            Reports.Tables.CostDetailSection.WriteCostDetail(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "子目工程材料");
            Reports.Tables.TableSectionWriter.WriteTbgycl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(48.0), cache.strDwgcMC, "子目工程机械");
            Reports.Tables.CostScheduleReport.WriteTbgyjx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(51.0), cache.strDwgcMC, "子单位工程费用");
            Reports.Tables.ItemSectionWriter.WriteSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            Reports.Tables.ProjectCostReportWriter.WriteProjectCostSection(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            Reports.Tables.BudgetStatementWriter.WriteBudgetSection(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(60.0), cache.strDwgcMC, "人工及耗材表");
            Reports.Tables.DetailSectionWriter2.WriteDetailSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "市政编码表");
            Reports.Tables.SummaryWriter.WriteHnthz(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "主要材料、机械及工程设备表");
            Reports.Tables.EstimateSectionWriter.WriteZyclhrg(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "安全文明措施费表");
            Reports.Tables.DetailSectionWriter.WriteDetailSection(pdf, cache, clause);

            ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Same as WriteTenderClause except for the two cover writers, which come from
        /// CYNONEX.CoverVariants. Every section writer after them is the same Reports.Tables call,
        /// with the same progress value.
        /// </summary>
        private void WriteBidClause(XmlElement clause, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            cache.doc_temp.LoadXml(clause.OuterXml);
            cache.strDwgcMC = clause.GetAttribute("ClauseName");
            cache.strDwgcBH = clause.GetAttribute("ClauseNo");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

            XmlNodeList projects = cache.doc_temp.SelectNodes("//ExecExamStrategyTable/Unit_Project_List");
            Dictionary<string, XmlNode> projectMap = new Dictionary<string, XmlNode>();
            foreach (XmlNode projectNode in projects) {
                XmlElement project = (XmlElement)projectNode;
                if (!projectMap.ContainsKey(project.GetAttribute("END")))
                    projectMap.Add(project.GetAttribute("END"), projectNode);
            }

            // 针对不同的表单定义进度
            ReportProgress(100, "封面", "");
            CYNONEX.CoverVariants.BDYZ_tCover.WriteCover(pdf, cache, clause);

            ReportProgress(100, "生成总价...", "");
            CYNONEX.CoverVariants.BidTotalCoverWriter.WriteCover(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, "概况表");
            Reports.Tables.CostSectionWriter.WriteCostSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(6.0), cache.strDwgcMC, "单项工程费用");
            Reports.Tables.BudgetReportWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(9.0), cache.strDwgcMC, "单项工程费用");
            Reports.Tables.BillSectionWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, "草根预算书封面");
            Reports.Tables.ItemTableWriter.WriteCsxm1(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, "总价");
            Reports.Tables.ItemTotalSectionWriter.WriteZlje(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "建设单位");
            Reports.Tables.DrawingSummarySection.WriteJrg(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(21.0), cache.strDwgcMC, "建设单位");
            Reports.Tables.DrawingListWriter.WriteDrawingList(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(24.0), cache.strDwgcMC, "单位工程费");
            Reports.Tables.FbfxSection.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "单位工程费");
            Reports.Tables.FbfxReportWriter.WriteFbfx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(33.0), cache.strDwgcMC, "建安项目");
            Reports.Tables.QcflSection.WriteQcfl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(30.0), cache.strDwgcMC, "设备及安装项目");
            Reports.Tables.NumberedItemSectionWriter.WriteSbfl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "总包费用");
            Reports.Tables.ChapterPdfWriter.WritePbzc(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, "子单位工程材料");
            Reports.Tables.DrawingInfoSection.WriteFbrCl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(42.0), cache.strDwgcMC, "子单位工程机械");
            Reports.Tables.CostDetailSection.WriteCostDetail(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "子目工程材料");
            Reports.Tables.TableSectionWriter.WriteTbgycl(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(48.0), cache.strDwgcMC, "子目工程机械");
            Reports.Tables.CostScheduleReport.WriteTbgyjx(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(51.0), cache.strDwgcMC, "子单位工程费用");
            Reports.Tables.ItemSectionWriter.WriteSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "建筑单价表");
            Reports.Tables.ProjectCostReportWriter.WriteProjectCostSection(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(57.0), cache.strDwgcMC, "安装单价表");
            Reports.Tables.BudgetStatementWriter.WriteBudgetSection(pdf, cache, clause, projectMap);

            ReportProgress(Convert.ToInt32(60.0), cache.strDwgcMC, "人工及耗材表");
            Reports.Tables.DetailSectionWriter2.WriteDetailSection(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "市政编码表");
            Reports.Tables.SummaryWriter.WriteHnthz(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "主要材料、机械及工程设备表");
            Reports.Tables.EstimateSectionWriter.WriteZyclhrg(pdf, cache, clause);

            ReportProgress(Convert.ToInt32(66.0), cache.strDwgcMC, "安全文明措施费表");
            Reports.Tables.DetailSectionWriter.WriteDetailSection(pdf, cache, clause);

            ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Writes a whole book into a temporary PDF beside outputPath. MergePdfWithBookmarks then
        /// copies it to outputPath, dropping pages that look blank except those recorded in
        /// keptPages. YZTZCLAUSE writes one chapter straight from the cache, while YZCLAUSE and
        /// YCCLAUSE write fixed covers and then one chapter per AttachFile in the source XML. Any
        /// other kind only computes folder and writes nothing.
        /// </summary>
        public void ExportByKind(string kind, string source, string outputPath, string coverPdf, string catalogPdf, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            string tempPdf = "";
            string bookmarkXml = "";

            string folder = cache.strPath;
            // Keeps the part of strPath before its last backslash, so "D:\work\book.pdf" becomes
            // "D:\work". A path with no backslash makes Substring throw
            // ArgumentOutOfRangeException.
            folder = folder.Substring(0, folder.LastIndexOf("\\"));

            if (kind == "YZTZCLAUSE") {
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    // Both file names replace the last four characters of outputPath, which
                    // assumes a four-character extension such as ".pdf". For example,
                    // "D:\out\bid.pdf" gives "D:\out\bidmd.pdf" for the bookmark XML and
                    // "D:\out\bidtmp.pdf" for the document being written. A path shorter than four
                    // characters throws. Both files are deleted at the end of a successful merge.
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    // Here the writer returned by NewDocumentFor416 is stored in pdf.Pdfwriter
                    // before the null check.
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    cache.InitXML(cache.strXml);


                    // Name2 becomes strXMMC, Name3 becomes the chapter title and ClauseNo the
                    // chapter number. A missing Construction node makes the cast yield null, and
                    // GetAttribute then throws.
                    XmlNode node = cache.ReadNode("NewGsBidbook/ShenjiZhongbiaohetong/Construction");
                    cache.strXMMC = ((XmlElement)node).GetAttribute("Name2");
                    cache.strDwgcMC = ((XmlElement)node).GetAttribute("Name3");
                    cache.strDwgcBH = ((XmlElement)node).GetAttribute("ClauseNo");


                    // DQInfo is compared with "n" without regard to case. RecordPageRange brackets
                    // the inserted PDFs: the page number before the insert opens the range and the
                    // number after it closes the range, so every page in between is copied by the
                    // merge even if it looks blank. Example: PageNumber 1 before and 5 after
                    // records pages 1, 2, 3, 4 and 5.
                    if (cache.DQInfo.ToLower() == "n") {
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(60, "生成目录...", "");
                        pdf.InsertPDF(catalogPdf, "目录");
                        ReportProgress(100, "生成封面...", "");
                        pdf.InsertPDF(coverPdf, "封面");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);
                    } else {
                        // 进度等级 0
                        ReportProgress(20, "生成封面...", "");
                        // In this branch the generated cover comes before the recorded range, so
                        // its pages still go through the blank-page check.
                        PdfReports2.KS_Cover.WriteCover(pdf, cache);

                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(100, "生成封面...", "");
                        pdf.InsertPDF(coverPdf, "封面");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);

                    }

                    // The chapter is created only after the preface pages. The eight PdfReports2
                    // writers below are given only pdf and cache.
                    cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                    cache.chap.BookmarkTitle = cache.strDwgcBH + "   " + cache.strDwgcMC + "   预算表";

                    ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, "公告表");
                    PdfReports2.KS_FBFX.WriteFbfx(pdf, cache);

                    ReportProgress(Convert.ToInt32(27.0), cache.strDwgcMC, "投标人须知(前附表)");
                    PdfReports2.KS_FBFX1.WriteFbfx(pdf, cache);

                    ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, "投标人资格审查表(资格后审或资格复审适用)");
                    PdfReports2.KS_Csxm1.WriteCsxm1(pdf, cache);

                    ReportProgress(Convert.ToInt32(45.0), cache.strDwgcMC, "投标人应提交的文件表");
                    PdfReports2.KS_Qtxm.WriteQtxm(pdf, cache);

                    ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, "供应商须知表");
                    PdfReports2.KS_Lxgz.WriteJrg(pdf, cache);

                    ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, "开标评标定标表");
                    PdfReports2.KS_Zbgycl.WriteFbrCl(pdf, cache);

                    ReportProgress(Convert.ToInt32(72.0), cache.strDwgcMC, "评分细则");
                    PdfReports2.KS_Zbgyjx.WriteFbrCl(pdf, cache);

                    ReportProgress(Convert.ToInt32(81.0), cache.strDwgcMC, "评分表(综合评分法)");
                    PdfReports2.KS_Zbgyss.WriteFbrCl(pdf, cache);

                    ReportProgress(100, cache.strDwgcMC, "生成单位工程完毕");

                    // The chapter is added after all the writers, and NewPage then ends its last
                    // page.
                    pdf.AddInChapter(cache.chap, true);
                    pdf.NewPage();

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    // The finally block closes the PDF and its stream before attempting the merge,
                    // so the temporary file is complete before it is read again. The merge runs on
                    // failure too, on whatever was written.
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            } else if (kind == "YZCLAUSE") {
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    // cache.xmlDoc gets the source with the AttachFile contents removed, so
                    // ReadNode and ReadNodes work on the smaller document. The attachments are
                    // streamed from the file later by WriteAttachments.
                    cache.xmlDoc = StripAttachFiles(cache.strXml);


                    XmlNode node = cache.ReadNode("NewGsBidbook/ShenjiZhongbiaohetong/Construction");
                    cache.strXMMC = ((XmlElement)node).GetAttribute("Caption");
                    cache.strDXGCMC = ((XmlElement)node).GetAttribute("Name2");
                    cache.strDwgcMC = ((XmlElement)node).GetAttribute("Name3");
                    cache.strDwgcBH = ((XmlElement)node).GetAttribute("ClauseNo");
                    // An empty Name2 falls back to the Caption value already held in strXMMC.
                    if (cache.strDXGCMC == "") {
                        cache.strDXGCMC = cache.strXMMC;
                    }

                    XmlNodeList attachFiles = cache.ReadNodes("NewGsBidbook/ShenjiZhongbiaohetong/Construction/AttachFile");


                    // With DQInfo "n", the catalog comes before coverPdf. Otherwise coverPdf is
                    // inserted under the 附件 label before the catalog. Both orders are bracketed as
                    // kept pages.
                    if (cache.DQInfo.ToLower() == "n") {
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(60, "生成目录...", "");
                        pdf.InsertPDF(catalogPdf, "目录");
                        ReportProgress(100, "生成封面...", "");
                        pdf.InsertPDF(coverPdf, "封面");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);
                    } else {
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(100, "附件", "");
                        pdf.InsertPDF(coverPdf, "附件");
                        ReportProgress(60, "目录", "");
                        pdf.InsertPDF(catalogPdf, "目录");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);
                    }

                    ReportProgress(100, "封面", "");
                    // These two cover writers run outside the kept range, so their pages are
                    // checked for blankness during the merge.
                    PdfReports.KS_tCover.WriteCover(pdf, cache);

                    ReportProgress(100, "生成总价...", "");
                    PdfReports.KS_Zongjia.WriteCover(pdf, cache);


                    // 分化XML文件
                    GC.Collect();
                    // Reads strXml again from disk rather than the stripped cache.xmlDoc, so each
                    // attachment arrives whole. Each one becomes a chapter placed after the
                    // covers.
                    WriteAttachments(cache.strXml, pdf, cache, kind);

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            } else if (kind == "YCCLAUSE") {
                // Same as the YZCLAUSE branch, except that the total page comes from
                // BD.BDKS_Zongjia and WriteAttachments routes to WriteBidAttachment.
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    cache.xmlDoc = StripAttachFiles(cache.strXml);


                    XmlNode node = cache.ReadNode("NewGsBidbook/ShenjiZhongbiaohetong/Construction");
                    cache.strXMMC = ((XmlElement)node).GetAttribute("Caption");
                    cache.strDXGCMC = ((XmlElement)node).GetAttribute("Name2");
                    cache.strDwgcMC = ((XmlElement)node).GetAttribute("Name3");
                    cache.strDwgcBH = ((XmlElement)node).GetAttribute("ClauseNo");
                    if (cache.strDXGCMC == "") {
                        cache.strDXGCMC = cache.strXMMC;
                    }

                    XmlNodeList attachFiles = cache.ReadNodes("NewGsBidbook/ShenjiZhongbiaohetong/Construction/AttachFile");


                    if (cache.DQInfo.ToLower() == "n") {
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(60, "生成目录...", "");
                        pdf.InsertPDF(catalogPdf, "目录");
                        ReportProgress(100, "生成封面...", "");
                        pdf.InsertPDF(coverPdf, "封面");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);
                    } else {
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(100, "附件", "");
                        pdf.InsertPDF(coverPdf, "附件");
                        ReportProgress(60, "目录", "");
                        pdf.InsertPDF(catalogPdf, "目录");
                        RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);
                    }

                    ReportProgress(100, "封面", "");
                    PdfReports.KS_tCover.WriteCover(pdf, cache);

                    ReportProgress(100, "生成总价...", "");
                    BD.BDKS_Zongjia.WriteCover(pdf, cache);


                    // 分化XML文件
                    GC.Collect();
                    WriteAttachments(cache.strXml, pdf, cache, kind);

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            }
        }

        /// <summary>
        /// A clause-based variant of ExportByKind. cache.xmlDoc is filled by StripRelateFiles, no
        /// Construction node is read, and every Clause in the source becomes a chapter through
        /// WriteClauses, whose writers set the chapter number and title for each clause. Only the
        /// preface PDFs are recorded as kept pages, and the same temporary and bookmark files are
        /// made and removed by the merge.
        /// </summary>
        public void ExportByKindAlt(string kind, string source, string outputPath, string coverPdf, string catalogPdf, PDFGenerate pdf, ElvaLio.GlobalCache cache) {
            string tempPdf = "";
            string bookmarkXml = "";

            string folder = cache.strPath;
            folder = folder.Substring(0, folder.LastIndexOf("\\"));

            if (kind == "YZTZCLAUSE") {
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    cache.xmlDoc = StripRelateFiles(cache.strXml);

                    // YZTZCLAUSE inserts only coverPdf; catalogPdf is not read in this branch.
                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                    ReportProgress(100, "生成封面...", "");
                    pdf.InsertPDF(coverPdf, "封面");
                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);

                    GC.Collect();
                    // Clauses are read whole from the file at strXml, so any RELATEFILES inside a
                    // clause is still present in the element passed to the writers.
                    WriteClauses(cache.strXml, pdf, cache, kind);

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            } else if (kind == "YZCLAUSE") {
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    cache.xmlDoc = StripRelateFiles(cache.strXml);

                    // YZCLAUSE and YCCLAUSE insert coverPdf under the 附件 label and then
                    // catalogPdf, and both are kept as one range.
                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                    ReportProgress(100, "附件", "");
                    pdf.InsertPDF(coverPdf, "附件");
                    ReportProgress(60, "目录", "");
                    pdf.InsertPDF(catalogPdf, "目录");
                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);

                    GC.Collect();
                    WriteClauses(cache.strXml, pdf, cache, kind);

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            } else if (kind == "YCCLAUSE") {
                List<int> keptPages = new List<int>();
                FileStream stream = null;
                try {
                    bookmarkXml = outputPath.Substring(0, outputPath.Length - 4) + "md.pdf";
                    tempPdf = outputPath.Substring(0, outputPath.Length - 4) + "tmp.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(tempPdf, out stream);
                    if (pdf.Pdfwriter == null) throw new Exception("PDF创建出现异常!");
                    pdf.OpenPdf();
                    cache.xmlDoc = StripRelateFiles(cache.strXml);

                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, false);
                    ReportProgress(100, "附件", "");
                    pdf.InsertPDF(coverPdf, "附件");
                    ReportProgress(60, "目录", "");
                    pdf.InsertPDF(catalogPdf, "目录");
                    RecordPageRange(keptPages, pdf.Pdfwriter.PageNumber, true);

                    GC.Collect();
                    WriteClauses(cache.strXml, pdf, cache, kind);

                    // 进度等级 1
                    ReportProgress(100, "删除造价数据", "");
                } catch (Exception ex) {
                    throw ex;
                } finally {
                    pdf.ClosePdf();
                    stream.Close();
                    MergePdfWithBookmarks(tempPdf, outputPath, bookmarkXml, keptPages);
                }
            }
        }

        /// <summary>
        /// Forwards to the owner's ShowProgress; every progress message in this class goes through
        /// here.
        /// </summary>
        private void ReportProgress(int percent, string title, string detail) {
            creator.ShowProgress(percent, title, detail);
        }

        //删除pdf文件中的空白页面
        public void MergePdfWithBookmarks(string tempPdf, string outputPdf, string bookmarkXml, List<int> keptPages) {
            // Copies the temporary PDF to outputPdf page by page. Pages listed in keptPages are
            // copied as they are, and every other page is copied only if CopyPageIfNotBlank finds
            // text on it. The bookmarks are then written as XML to bookmarkXml, their page numbers
            // are lowered by the count of removed pages before them, and they are read back and
            // attached to the output. Finally both temporary files are deleted.
            PdfReader reader = null;
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            PdfImportedPage importedPage = null;
            PdfCopy copy = null;
            int pageCount = 0; //原文档总页数
            int lastPage = 0;
            int pageOffset = 0; //总书签数
            ArrayList allBookmarks = new ArrayList(); //用于存放所有书签

            reader = new PdfReader(tempPdf);
            reader.ConsolidateNamedDestinations(); //将原文档目标页码转换，使得目标页码在新文档中依然有效
            pageCount = reader.NumberOfPages; //原文档总页数
            ArrayList bookmarks = SimpleBookmark.GetBookmark(reader); //原文档所有书签
            // The output document is opened with the size and rotation of the first source page.
            document = new iTextSharp.text.Document(reader.GetPageSizeWithRotation(1));
            FileStream output = new FileStream(outputPdf, FileMode.Create);
            copy = new PdfCopy(document, output);

            document.Open();
            // An offset of 0 leaves the bookmark page numbers unchanged, so they still refer to
            // pages of the temporary file until they are adjusted below.
            SimpleBookmark.ShiftPageNumbers(bookmarks, pageOffset, null);
            pageOffset += pageCount;

            // A PDF without bookmarks gives null, which leaves allBookmarks empty.
            if (bookmarks != null)
                allBookmarks.AddRange(bookmarks);
            lastPage = pageCount;

            List<int> removedPages = new List<int>(); //被删除的空白页码
            // Duplicate page numbers in keptPages collapse into a single entry.
            Dictionary<int, bool> keepSet = new Dictionary<int, bool>(); //存放直接保留的页码，不做空白页检测
            foreach (int page in keptPages) {
                keepSet[page] = true;
            }

            // Pages are visited in ascending order, so removedPages also fills in ascending order.
            for (int pageNumber = 1; pageNumber <= pageCount; pageNumber++) {
                if (keepSet.ContainsKey(pageNumber)) {
                    importedPage = copy.GetImportedPage(reader, pageNumber);
                    copy.AddPage(importedPage);
                } else {
                    CopyPageIfNotBlank(reader, copy, pageNumber, removedPages);
                }
            }
            reader.Close();

            // The bookmarks make a round trip through the XML file so that their page targets can
            // be edited as attributes.
            StreamWriter xmlWriter = new StreamWriter(bookmarkXml);
            SimpleBookmark.ExportToXML(allBookmarks, xmlWriter, "UTF-8", false);
            xmlWriter.Close();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(bookmarkXml);
            XmlNode root = xmlDoc.SelectSingleNode("Bookmark");

            // Only the root's direct children are passed in; AdjustBookmarkPageNumbers recurses
            // into nested Bookmark elements itself.
            foreach (XmlNode child in root.ChildNodes) {
                AdjustBookmarkPageNumbers(child, removedPages);
            }
            xmlDoc.Save(bookmarkXml);

            StreamReader xmlReader = new StreamReader(bookmarkXml);
            // The edited file is read back into the outline list that is attached to the copy.
            ArrayList outlines = SimpleBookmark.ImportFromXML(xmlReader); //重新载入书签 

            // Outlines must be set before copy.Close, which writes the finished file.
            copy.Outlines = outlines;
            copy.Close();
            output.Close();
            xmlDoc.Clone();
            document.Close();
            // The reader is closed before File.Delete so that the bookmark file is no longer held
            // open. If any earlier step throws, the method stops and neither temporary file is
            // deleted.
            xmlReader.Close();
            File.Delete(tempPdf);
            File.Delete(bookmarkXml);
        }

        /// <summary>
        /// With closeRange false, appends pageNumber as the start of a range. With true, appends
        /// every page after the last recorded one up to pageNumber. A closing call needs an earlier
        /// opening call, because on an empty list pages[pages.Count - 1] throws. Example: opening
        /// at 2 and closing at 4 gives 2, 3, 4; closing at 2 adds nothing and leaves just 2.
        /// </summary>
        public void RecordPageRange(List<int> pages, int pageNumber, bool closeRange) {
            if (!closeRange)
                pages.Add(pageNumber);
            else {
                int start = pages[pages.Count - 1];
                for (int page = start + 1; page <= pageNumber; page++)
                    pages.Add(page);
            }
        }

        /// <summary>
        /// Judges a page by its raw content stream. PDF text operands are written as strings in
        /// parentheses, so a page counts as non-blank once a parenthesised string with
        /// non-whitespace content is found; only parenthesised strings are considered. A blank page
        /// is added to removedPages and not copied, and any other page is appended to copy.
        /// </summary>
        private void CopyPageIfNotBlank(PdfReader reader, PdfCopy copy, int pageNumber, List<int> removedPages) {
            PdfImportedPage page = copy.GetImportedPage(reader, pageNumber);
            byte[] content = reader.GetPageContent(pageNumber);
            StringBuilder builder = new StringBuilder();
            // Each byte becomes the char with the same code, so the ASCII delimiters searched
            // below keep their byte positions.
            for (int i = 0; i < content.Length; i++) {
                builder.Append(Convert.ToChar(content[i]));
            }
            string text = builder.ToString();
            string found = "";
            int start = 0;
            int end = 0;

            bool hasMarkers = false;

            // Marker mode needs both GCGStart and GCGEnd, with the first GCGStart before the first
            // GCGEnd.
            if (text.Contains("GCGStart") && text.Contains("GCGEnd") && text.IndexOf("GCGStart") < text.IndexOf("GCGEnd")) {
                hasMarkers = true;
            }

            if (!hasMarkers) {
                // Pairs each "(" with the first ")" after it. An empty or whitespace-only pair
                // moves the search past it, and the first pair with content ends the loop.
                // Example: "BT ( ) Tj (Sum) Tj ET" skips the blank pair and finds "Sum", so the
                // page is kept.
                while (start > -1) {
                    start = text.IndexOf("(", end);
                    end = text.IndexOf(")", start + 1);
                    if (start == -1) {
                        break;
                    }
                    if (end == -1) {
                        break;
                    }
                    // 查括号中是否有内容
                    if (text.Substring(start + 1, end - start - 1).Trim() != "") {
                        found = found + text.Substring(start + 1, end - start - 1) + "\r\n";
                        break;
                    }
                }
                // If no pair anywhere holds text, the page is dropped and recorded for the
                // bookmark adjustment.
                if (found == "") {
                    removedPages.Add(pageNumber);
                    return;
                }
            } else {
                // Looks only inside the spans between GCGStart and GCGEnd, gathering every
                // parenthesised string in each span. The first span with non-blank text keeps the
                // page.
                while (start > -1) {
                    start = text.IndexOf("GCGStart", end);
                    end = text.IndexOf("GCGEnd", start + 1);
                    if (start == -1) {
                        break;
                    }
                    if (end == -1) {
                        break;
                    }

                    // 截取两字符之间的字符串，将其中的(***)收集起来
                    string segment = text.Substring(start + 1, end - start - 1);
                    int innerStart = 0;
                    int innerEnd = 0;
                    string collected = "";
                    while (innerStart > -1) {
                        innerStart = segment.IndexOf("(", innerEnd);
                        innerEnd = segment.IndexOf(")", innerStart + 1);
                        if (innerStart == -1) {
                            break;
                        }
                        if (innerEnd == -1) {
                            break;
                        }
                        collected += segment.Substring(innerStart + 1, innerEnd - innerStart - 1);
                    }

                    // 查括号中是否有内容
                    if (collected.Trim() != "") {
                        found = found + collected + "\r\n";
                        break;
                    }
                }
                // If the marked spans held no text, the whole page is searched as in the unmarked
                // case, so a page is dropped only when neither search finds anything.
                if (found == "") {
                    // 尝试常规搜索
                    start = 0;
                    end = 0;
                    while (start > -1) {
                        start = text.IndexOf("(", end);
                        end = text.IndexOf(")", start + 1);
                        if (start == -1) {
                            break;
                        }
                        if (end == -1) {
                            break;
                        }
                        // 查括号中是否有内容
                        if (text.Substring(start + 1, end - start - 1).Trim() != "") {
                            found = found + text.Substring(start + 1, end - start - 1) + "\r\n";
                            break;
                        }
                    }
                    if (found == "") {
                        removedPages.Add(pageNumber);
                        return;
                    }
                }
            }

            // Reached only when some text was found; dropped pages have already returned above.
            copy.AddPage(page); //复制将被保留的页至新文档
        }

        /// <summary>
        /// Carries a bookmark's page number so that FindAll in AdjustBookmarkPageNumbers can count
        /// the removed pages below it.
        /// </summary>
        private sealed class PageLimitFilter {
            public int PageLimit;

            /// <summary>
            /// The test is strictly less than, so a removed page equal to the bookmark's own page
            /// is not subtracted.
            /// </summary>
            internal bool IsBeforeLimit(int page) {
                return page < PageLimit;
            }
        }
        /// <summary>
        /// 调整书签页码，扣除其前面已删除的空白页数
        /// </summary>
        public void AdjustBookmarkPageNumbers(XmlNode node, List<int> removedPages) {
            // Rewrites one bookmark's ActionTag so that the page number before the first "@" drops
            // by the count of removed pages strictly below it, then repeats for each child
            // Bookmark element. Example: ActionTag "12@x" with removedPages 3, 7 and 15 becomes
            // "10@x".
            var filter = new PageLimitFilter();
            // Every node passed here must be an element. A non-element node gives null, and an
            // ActionTag without "@" is left unchanged.
            XmlElement element = node as XmlElement;
            string action = element.GetAttribute("ActionTag");

            int atPosition = action.IndexOf("@");
            string pageText = atPosition < 0 ? "" : action.Substring(0, atPosition);

            filter.PageLimit = 0;
            // TryParse leaves 0 on failure, so a non-numeric prefix, an empty one or a literal 0
            // leaves the tag unchanged.
            Int32.TryParse(pageText, out filter.PageLimit);
            if (filter.PageLimit != 0) {
                int newPage = filter.PageLimit - removedPages.FindAll(filter.IsBeforeLimit).Count;
                // The Substring from the prefix length keeps the "@" and everything after it.
                element.SetAttribute("ActionTag", newPage.ToString() + action.Substring(pageText.Length));
            }

            if (node.ChildNodes.Count == 0) return;
            foreach (XmlNode child in node.ChildNodes) {
                // Only child elements named Bookmark are followed; other children, such as text
                // nodes, are skipped.
                if (child.LocalName == "Bookmark") {
                    AdjustBookmarkPageNumbers(child, removedPages);
                }
            }
        }
    }
}
