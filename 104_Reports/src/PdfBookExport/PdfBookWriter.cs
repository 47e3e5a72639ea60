/*
 * Builds a PDF book from XML held in a shared cache. Each public method opens a document through a
 * PDFGenerate object and reads two attributes of a header element into the cache. It then writes
 * one chapter per matched XML element by calling a fixed sequence of section writers. The three
 * entry points differ in whether a cover page and two inserted PDF files come before the chapters,
 * and in which set of section writers they call; each picks one of three branches by comparing a
 * kind string with table strings. The cache is the shared state: the loop stores the current
 * element's XML and chapter there for the writers to use, and progress goes to the owning creator
 * through NotifyProgress.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.IO;

namespace PdfBookExport
{
    /// <summary>
    /// Holds only the progress target and a flag, so one instance can run any of the generate
    /// methods. The PDF state lives in the PDFGenerate and cache objects the caller passes in.
    /// </summary>
    internal class PdfBookWriter
    {
        /// <summary>
        /// Receives every progress report through NotifyProgress; it is set only by the
        /// constructor. If it is null, the first progress call inside a generate method throws a
        /// NullReferenceException, and that exception passes through the method's finally block,
        /// which closes the PDF.
        /// </summary>
        private ElvaLio.TELLANOCreate creator = null;

        /// <summary>
        /// Set from the constructor argument and through SetReportProgress, and returned by
        /// GetReportProgress.
        /// </summary>
        private bool reportProgress = false;

        /// <summary>
        /// Stores the owner first and then routes the flag through the setter, so any later logic
        /// added to SetReportProgress also applies at construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PdfBookWriter(ElvaLio.TELLANOCreate owner, bool showProgress)
        {
            this.creator = owner;
            this.SetReportProgress(showProgress);
        }

        /// <summary>
        /// Returns the value last stored by the constructor or by SetReportProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetReportProgress()
        {
            return this.reportProgress;
        }

        /// <summary>
        /// Overwrites the flag. Within this class, NotifyProgress does not read the flag, so
        /// changing it does not affect the calls made to the creator here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetReportProgress(bool value)
        {
            this.reportProgress = value;
        }

        /// <summary>
        /// Writes the chapter-only book into the file named by cache.strPath; there is no cover and
        /// no inserted PDFs. The first branch writes the later three sections with ZoneBlocks
        /// writers. The second and third branches use the TextBlocks writers whose names start with
        /// t, and they are identical to each other. If kind matches none of the three table
        /// strings, the method returns without creating a document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateBookWithStream(string kind, string extra1, string extra2, string secondInsertPath, string firstInsertPath, PDFGenerate generator, ElvaLio.GlobalCache cache, Stream output)
        {
            // Plain string equality is used for the comparison, so kind must match the table
            // string exactly, including case; a null kind matches none of the branches.
            if (kind == StringDecoder.StringTable.Get(133766))
            {
                // Declared outside the try block so the finally block can close whatever stream
                // NewDocumentFor416 handed back through its out parameter, even when a later step
                // throws.
                FileStream fileStream = null;
                try
                {
                    // The new writer is stored on the generator, so every later generator call in
                    // this branch (OpenPdf, CreateChapter, AddInChapter, NewPage, ClosePdf) works
                    // on this document.
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream);
                    if (generator.Pdfwriter == null)
                    {
                        // A null writer ends the branch with an exception before anything is
                        // written, but the finally block still calls ClosePdf and closes the
                        // stream if one was returned.
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    // The document must be opened before any chapter or page is added to it.
                    generator.OpenPdf();
                    // In-memory XML takes precedence; only when strXml is null or empty is InitXML
                    // given strXmlPath instead. Both cases go through the same InitXML call, so
                    // the rest of the branch reads the cache in the same way.
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    // The header node is cast straight to XmlElement. If ReadNode finds nothing,
                    // the GetAttribute call below throws a NullReferenceException; if it finds a
                    // non-element node, the cast throws an InvalidCastException.
                    XmlNode xmlNode = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    // XmlElement.GetAttribute returns an empty string for a missing attribute, so
                    // a header without it leaves strDwgcMC empty rather than null.
                    cache.strDwgcMC = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15396));
                    // Read once, before the loop, so every chapter below gets the same strDwgcBH
                    // for its number and bookmark.
                    cache.strDwgcBH = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15656));
                    // Each node in this list becomes one chapter. An empty list still produces an
                    // opened and closed document that has no chapters.
                    XmlNodeList xmlNodeList = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    // The foreach casts every node to XmlElement, so a non-element node in the
                    // list (text or comment) throws an InvalidCastException and ends the branch.
                    foreach (XmlElement xmlElement in xmlNodeList)
                    {
                        // doc_temp is overwritten with only the current element, so the section
                        // writers below see one element at a time. Nothing from the previous
                        // iteration remains apart from what is already in the PDF.
                        cache.doc_temp.LoadXml(xmlElement.OuterXml);
                        // The chapter is stored on the cache because the section writers receive
                        // only the generator and the cache, and they add their content to
                        // cache.chap.
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        // The bookmark text is strDwgcBH, then a table separator, then strDwgcMC,
                        // then a table suffix. Since both values come from the header, all
                        // chapters share one bookmark title.
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        // Percentages restart for each element: with two elements the creator sees
                        // 3, 6, 12, 15, 100 and then 3 again. Converting a whole double literal
                        // gives the same integer.
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // The section order here fixes the order of content inside the chapter:
                        // the Gcxmzjb section, then Fbfx, Csxm and Qtxm.
                        ReportSections.TextBlocks.Gcxmzjb_20.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.ZoneBlocks.Fbfx_20.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.ZoneBlocks.Csxm_20.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.ZoneBlocks.Qtxm_20.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // Called only after all four writers have run, so the chapter is added to
                        // the document with its full content. NewPage then makes the next
                        // element's chapter start on a fresh page.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    // The final report uses an empty step text instead of a unit name, which marks
                    // the whole book as done rather than one element.
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    // Returning from inside the try still runs the finally block, so the document
                    // is closed on success as well as on failure.
                    return;
                }
                catch (Exception ex)
                {
                    // The exception goes back to the caller; before it leaves the method, the
                    // finally block closes the PDF and the stream.
                    throw ex;
                }
                finally
                {
                    // ClosePdf runs first and the returned file stream is closed after it. This
                    // happens on every exit from the branch, including the null-writer exception.
                    generator.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            // Same steps as the first branch. The only difference is that the four sections are
            // written by the TextBlocks writers ending in _20 whose names start with t.
            if (kind == StringDecoder.StringTable.Get(133904))
            {
                // Each branch has its own stream variable, and only the branch that matches kind
                // assigns and closes one.
                FileStream fileStream2 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream2);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    XmlNode xmlNode2 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15656));
                    XmlNodeList xmlNodeList2 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    // As in the first branch, each element gets its own chapter and doc_temp holds
                    // only that element while its sections are written.
                    foreach (XmlElement xmlElement2 in xmlNodeList2)
                    {
                        cache.doc_temp.LoadXml(xmlElement2.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // The t-prefixed writers take the same arguments as the ZoneBlocks
                        // writers, so switching between the two sets does not change the flow
                        // around them.
                        ReportSections.TextBlocks.tGcxmzjb_20.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_20.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_20.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_20.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // The chapter is added after its four sections are written, then a page
                        // break separates it from the next one.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream2 != null)
                    {
                        fileStream2.Close();
                    }
                }
            }
            // In the shown code this branch repeats the second one step for step, with the same
            // writers, progress values and table strings.
            if (kind == StringDecoder.StringTable.Get(133912))
            {
                FileStream fileStream3 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream3);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    XmlNode xmlNode3 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15656));
                    XmlNodeList xmlNodeList3 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    // One chapter per matching element, written in the same order as in the other
                    // two branches.
                    foreach (XmlElement xmlElement3 in xmlNodeList3)
                    {
                        cache.doc_temp.LoadXml(xmlElement3.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        ReportSections.TextBlocks.tGcxmzjb_20.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_20.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_20.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_20.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // The chapter is added and the page broken for every element, so the book
                        // ends with a page break after the last chapter.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex3)
                {
                    throw ex3;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream3 != null)
                    {
                        fileStream3.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a cover, then two external PDFs, then one chapter per element. It takes no output
        /// stream and always initializes from strXml, with no fallback to strXmlPath. The first
        /// branch uses the ZoneBlocks cover and _BB writers and has no Gcxmzjb section in the loop.
        /// The second and third branches use tCover_HF and the TextBlocks _BB writers, and they
        /// include that section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateBookWithCover(string kind, string extra1, string extra2, string secondInsertPath, string firstInsertPath, PDFGenerate generator, ElvaLio.GlobalCache cache)
        {
            if (kind == StringDecoder.StringTable.Get(133766))
            {
                FileStream fileStream = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    // Unlike the other two methods, this one never falls back to strXmlPath;
                    // InitXML always receives strXml, even when it is empty.
                    cache.InitXML(cache.strXml);
                    // The header is read before the cover is written, so strDwgcMC and strDwgcBH
                    // are already in the cache when the cover writer runs.
                    XmlNode xmlNode = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15656));
                    // Before the chapters, progress goes 20 before the cover, 60 before the first
                    // insert and 100 before the second insert, each with an empty step text.
                    NotifyProgress(20, StringDecoder.StringTable.Get(133792), "");
                    // The cover is written before any inserted PDF, so it comes first in the book.
                    ReportSections.ZoneBlocks.Cover_HF.WriteCover(generator, cache);
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    // firstInsertPath is inserted before secondInsertPath, although the parameter
                    // list names the second one first; each insert is passed its own table string.
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    // The element list is read only after both inserts, so the chapters follow the
                    // inserted pages.
                    XmlNodeList xmlNodeList = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement in xmlNodeList)
                    {
                        cache.doc_temp.LoadXml(xmlElement.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        // This branch has no Gcxmzjb section, so per-element progress starts at 6
                        // instead of 3.
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        // The Fbfx and Qtxm writers here are the _HF variants; Csxm uses the same
                        // WriteCsxm name as in the other methods.
                        ReportSections.ZoneBlocks.Fbfx_BB.WriteFbfx_HF(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.ZoneBlocks.Csxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.ZoneBlocks.Qtxm_BB.WriteQtxm_HF(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // Each chapter is added after its three sections, followed by a page
                        // break.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            // Same layout as the first branch, but the cover and the four sections come from
            // TextBlocks writers whose names start with t, with _HF variants for Gcxmzjb, Fbfx and
            // Qtxm.
            if (kind == StringDecoder.StringTable.Get(133904))
            {
                FileStream fileStream2 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream2);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    cache.InitXML(cache.strXml);
                    XmlNode xmlNode2 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15656));
                    // In this branch the report before the cover is 100 with a different table
                    // string; the reports that follow are 60 and 100 around the inserts.
                    NotifyProgress(100, StringDecoder.StringTable.Get(1256), "");
                    ReportSections.TextBlocks.tCover_HF.WriteCover(generator, cache);
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    // Both inserts come after the cover and before the element loop, as in the
                    // first branch.
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    XmlNodeList xmlNodeList2 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement2 in xmlNodeList2)
                    {
                        cache.doc_temp.LoadXml(xmlElement2.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        // Unlike the first branch of this method, the Gcxmzjb section is written
                        // here, so each element's progress begins at 3.
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        ReportSections.TextBlocks.tGcxmzjb_BB.WriteGcxmzjb_HF(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_BB.WriteFbfx_HF(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_BB.WriteQtxm_HF(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // The chapter is added to the document only after all four _BB writers
                        // have filled it.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream2 != null)
                    {
                        fileStream2.Close();
                    }
                }
            }
            // In the shown code this branch repeats the second branch of this method exactly.
            if (kind == StringDecoder.StringTable.Get(133912))
            {
                FileStream fileStream3 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream3);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    cache.InitXML(cache.strXml);
                    XmlNode xmlNode3 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15656));
                    // Reports 100 with the same table string as the second branch before the cover
                    // is written.
                    NotifyProgress(100, StringDecoder.StringTable.Get(1256), "");
                    ReportSections.TextBlocks.tCover_HF.WriteCover(generator, cache);
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    // Inserts the first PDF after the cover, then the second, with the same table
                    // strings as the other branches.
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    XmlNodeList xmlNodeList3 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement3 in xmlNodeList3)
                    {
                        cache.doc_temp.LoadXml(xmlElement3.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // Same four TextBlocks _BB writers and _HF variants as the second branch,
                        // in the same order.
                        ReportSections.TextBlocks.tGcxmzjb_BB.WriteGcxmzjb_HF(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_BB.WriteFbfx_HF(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_BB.WriteQtxm_HF(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex3)
                {
                    throw ex3;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream3 != null)
                    {
                        fileStream3.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the two external PDFs first, then one chapter per element, with no cover page. It
        /// uses the strXml/strXmlPath fallback. The first branch mixes TextBlocks Gcxmzjb_BB with
        /// the non-_HF ZoneBlocks _BB writers. The second and third branches use the non-_HF
        /// t-prefixed TextBlocks _BB writers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateBookWithInserts(string kind, string extra1, string extra2, string secondInsertPath, string firstInsertPath, PDFGenerate generator, ElvaLio.GlobalCache cache, Stream output)
        {
            if (kind == StringDecoder.StringTable.Get(133766))
            {
                FileStream fileStream = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    // As in GenerateBookWithStream, a null or empty strXml makes InitXML load from
                    // strXmlPath instead.
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    // Here the inserts come right after the XML is loaded and before the header
                    // attributes are read, so they are placed ahead of every chapter and do not
                    // depend on strDwgcMC or strDwgcBH.
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    // firstInsertPath goes in before secondInsertPath, with the same table strings
                    // used by GenerateBookWithCover.
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    // The header is read after the inserts; a missing header still throws, but
                    // only after both PDFs have been inserted.
                    XmlNode xmlNode = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode).GetAttribute(StringDecoder.StringTable.Get(15656));
                    XmlNodeList xmlNodeList = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement in xmlNodeList)
                    {
                        // doc_temp is replaced with the current element before its chapter is
                        // created, so every writer in this iteration reads that element.
                        cache.doc_temp.LoadXml(xmlElement.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // This branch takes the Gcxmzjb section from TextBlocks and the other
                        // three from ZoneBlocks, all in their non-_HF form.
                        ReportSections.TextBlocks.Gcxmzjb_BB.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.ZoneBlocks.Fbfx_BB.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.ZoneBlocks.Csxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.ZoneBlocks.Qtxm_BB.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        // The chapter is added once all four sections are written, followed by a
                        // page break.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            // Same steps as the first branch, but all four sections come from the TextBlocks
            // writers whose names start with t, without the _HF variants used by
            // GenerateBookWithCover.
            if (kind == StringDecoder.StringTable.Get(133904))
            {
                FileStream fileStream2 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream2);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    // Progress reports 60 and then 100 around the two inserts, before any
                    // per-element progress.
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    XmlNode xmlNode2 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode2).GetAttribute(StringDecoder.StringTable.Get(15656));
                    XmlNodeList xmlNodeList2 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement2 in xmlNodeList2)
                    {
                        cache.doc_temp.LoadXml(xmlElement2.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // The t-prefixed _BB writers are called in the same order as in every
                        // other branch: Gcxmzjb, Fbfx, Csxm, Qtxm.
                        ReportSections.TextBlocks.tGcxmzjb_BB.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_BB.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_BB.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
                finally
                {
                    generator.ClosePdf();
                    if (fileStream2 != null)
                    {
                        fileStream2.Close();
                    }
                }
            }
            // In the shown code this branch repeats the second branch of this method exactly.
            if (kind == StringDecoder.StringTable.Get(133912))
            {
                FileStream fileStream3 = null;
                try
                {
                    generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out fileStream3);
                    if (generator.Pdfwriter == null)
                    {
                        throw new Exception(StringDecoder.StringTable.Get(133774));
                    }
                    generator.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml))
                    {
                        cache.InitXML(cache.strXml);
                    }
                    else
                    {
                        cache.InitXML(cache.strXmlPath);
                    }
                    // As in the other branches of this method, both inserts are placed before the
                    // header read and the chapter loop.
                    NotifyProgress(60, StringDecoder.StringTable.Get(133808), "");
                    generator.InsertPDF(firstInsertPath, StringDecoder.StringTable.Get(133824));
                    NotifyProgress(100, StringDecoder.StringTable.Get(133848), "");
                    generator.InsertPDF(secondInsertPath, StringDecoder.StringTable.Get(26940));
                    XmlNode xmlNode3 = cache.ReadNode(StringDecoder.StringTable.Get(920));
                    cache.strDwgcMC = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15396));
                    cache.strDwgcBH = ((XmlElement)xmlNode3).GetAttribute(StringDecoder.StringTable.Get(15656));
                    XmlNodeList xmlNodeList3 = cache.ReadNodes(StringDecoder.StringTable.Get(130418));
                    foreach (XmlElement xmlElement3 in xmlNodeList3)
                    {
                        cache.doc_temp.LoadXml(xmlElement3.OuterXml);
                        cache.chap = generator.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + StringDecoder.StringTable.Get(21018) + cache.strDwgcMC + StringDecoder.StringTable.Get(21512);
                        NotifyProgress(Convert.ToInt32((double)3), cache.strDwgcMC, StringDecoder.StringTable.Get(17066));
                        // Same writer set as the second branch, so the second and third kinds
                        // produce the same layout here.
                        ReportSections.TextBlocks.tGcxmzjb_BB.WriteGcxmzjb(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)6), cache.strDwgcMC, StringDecoder.StringTable.Get(16572));
                        ReportSections.TextBlocks.tFbfx_BB.WriteFbfx(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)12), cache.strDwgcMC, StringDecoder.StringTable.Get(16192));
                        ReportSections.TextBlocks.tCsxm_BB.WriteCsxm(generator, cache);
                        NotifyProgress(Convert.ToInt32((double)15), cache.strDwgcMC, StringDecoder.StringTable.Get(14232));
                        ReportSections.TextBlocks.tQtxm_BB.WriteQtxm(generator, cache);
                        NotifyProgress(100, cache.strDwgcMC, StringDecoder.StringTable.Get(133872));
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }
                    NotifyProgress(100, StringDecoder.StringTable.Get(133892), "");
                    return;
                }
                catch (Exception ex3)
                {
                    throw ex3;
                }
                finally
                {
                    // ClosePdf and the stream close run on every exit from this branch, whether
                    // the loop finished or threw.
                    generator.ClosePdf();
                    if (fileStream3 != null)
                    {
                        fileStream3.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The single route for progress: every report from the generate methods passes the
        /// percentage, unit name and step text unchanged to the creator's ReportProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyProgress(int percent, string unitName, string stepText)
        {
            creator.ReportProgress(percent, unitName, stepText);
        }
    }
}
