/*
 * Builds one PDF from XML data held in a GlobalCache, writing one chapter for each /ROOT/Table1
 * element through external table writers. The three public methods follow the same sequence. They
 * open a new document on _globalCache.strPath, load the XML into the cache, and copy the /ROOT
 * attributes WorkDesc and WorkCode into strDwgcMC and strDwgcBH. For each element they load it
 * into doc_temp, create a chapter, run the writers, add the chapter and start a new page. The _doc
 * label picks which writer set runs, and the cover and insert variants also add a cover or splice
 * in two existing PDFs. Progress goes through ReportProgress to the caller given to the
 * constructor, so that object must exist before any generate call.
 */
#pragma warning disable
using System;
using System.IO;
using System.Xml;
using ElvaLio;
using Alvorio.ZTB.Core;

namespace PdfReportGeneration
{
    partial class PdfReportBuilder
    {
        /// <summary>
        /// Receives every progress report through ReportProgress. It is set once in the constructor
        /// and never checked for null, so a null caller makes the first ReportProgress call throw a
        /// NullReferenceException partway through a document.
        /// </summary>
        private ElvaLio.TELLANOCreate caller;
        /// <summary>
        /// Set from the constructor's second argument and through SetIsEnabled. In this class it is
        /// read only by GetIsEnabled, and none of the generate methods look at it.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Stores the progress target and the initial flag value. The flag goes through
        /// SetIsEnabled, so the constructor and later callers set it the same way.
        /// </summary>
        public PdfReportBuilder(ElvaLio.TELLANOCreate _caller, bool _IsBusyCreating)
        {
            caller = null;
            isEnabled = false;

            caller = _caller;
            SetIsEnabled(_IsBusyCreating);
        }

        /// <summary>
        /// Returns the flag as last set by the constructor or SetIsEnabled.
        /// </summary>
        public bool GetIsEnabled()
        {
            return isEnabled;
        }

        /// <summary>
        /// Plain setter with no side effects; changing it does not alter what the generate methods
        /// produce.
        /// </summary>
        public void SetIsEnabled(bool value)
        {
            isEnabled = value;
        }

        /// <summary>
        /// Writes a chapter-only report to _globalCache.strPath, which is the file
        /// NewDocumentFor416 opens, rather than to any of the path arguments. Only _doc, _pdfCreate
        /// and _globalCache affect the output.
        /// </summary>
        public void GenerateChaptersReport(string _doc, string _strCreatePDFPath, string _strCoverSourcePDF, string _strCoverEndPDF, string _strChapPDF, PDFGenerate _pdfCreate, GlobalCache _globalCache, Stream _fileStream)
        {
           
            // Only the three labels below are handled. Any other _doc value creates no document,
            // opens no file, reports no progress and returns normally.
            switch (_doc)
            {
                case "施工":
                    {
                        // Declared outside the try so the finally block can close it. It stays
                        // null if NewDocumentFor416 throws before handing a stream back.
                        FileStream _pdfFileStream = null;
                        try
                        {
                            // NewDocumentFor416 returns the writer and passes back a FileStream
                            // through the out parameter. The writer is kept on _pdfCreate rather
                            // than in a local, and every later call here goes through that same
                            // _pdfCreate instance.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            // A null writer is turned into an exception at once. The finally block
                            // still runs, so ClosePdf is called even though OpenPdf never was.
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            // Opened before anything is written: XML loading, chapter creation and
                            // all writer calls come after this line.
                            _pdfCreate.OpenPdf();

                            // Inline XML in strXml takes priority. Only when it is null or empty
                            // is strXmlPath passed to InitXML instead, so a stale strXml left in
                            // the cache would hide the path.
                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            XmlNode node;
                            // The cast uses 'as', so a missing /ROOT node or a non-element result
                            // gives null and the GetAttribute call throws a
                            // NullReferenceException. A missing attribute gives an empty string,
                            // which then flows into the chapter title.
                            node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");

                            // Each matching element becomes one chapter. With no matches the loop
                            // body never runs, and the document is closed holding only what was
                            // written before the loop.
                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");

                            foreach (XmlElement xe in list)
                            {

                                // LoadXml replaces the whole content of doc_temp with just this
                                // element. Writers called after this line are handed a cache whose
                                // doc_temp holds one Table1 row at a time, and the next iteration
                                // overwrites it.
                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                // strDwgcBH and strDwgcMC are read once from /ROOT before the
                                // loop, so every chapter gets the same number and title. For
                                // example, WorkCode "A1" and WorkDesc "Road" give the bookmark
                                // "A1-Road工程" for each element.
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";

                                // The values 3, 6, 12 and 15 are fixed constants (Convert.ToInt32
                                // of 3.0 is 3), followed by 100 after the writers. They do not
                                // scale with the element count, so with two elements the caller
                                // sees 3, 6, 12, 15, 100 twice, then one more 100.
                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // This label mixes writers from two namespaces: the project
                                // summary comes from the TB set and the other three sections from
                                // the ZB set. The calls run in a fixed order into the open
                                // chapter.
                                CYNONEX.TB.ProjectSummaryWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.ZB.ItemListWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.ZB.ItemDetailWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.ZB.OtherItemWriter.WriteQtxm(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // The chapter is added only after all four writers have run.
                                // NewPage then makes the next element's chapter start on a fresh
                                // page.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            // Sent once after the loop, including when the list was empty.
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                         {
                            // Runs on success and on any failure. The document is closed first,
                            // then the stream returned through the out parameter is closed. The
                            // stream close is skipped when it is still null.
                            _pdfCreate.ClosePdf();
                             if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }

                // Same sequence as the first label, but every section writer comes from the TB
                // table-writer set.
                case "天八":
                    {
                        FileStream _pdfFileStream = null;
                        try
                        {
                            // A new document and stream are created per call. Nothing is shared
                            // with a previous call except what the two passed-in objects already
                            // hold.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");

                            _pdfCreate.OpenPdf();

                            // Uses the same choice between strXml and strXmlPath as the first
                            // label.
                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            XmlNode node;
                            node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");


                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");

                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";

                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // All four TB table writers receive the same _pdfCreate and
                                // _globalCache. They run after doc_temp and chap are set for this
                                // element.
                                CYNONEX.TB.ProjectSummaryTableWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListTableWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.TB.OtherItemTableWriter.WriteQtxm(_pdfCreate, _globalCache); 

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // The second argument to AddInChapter is true here as in every
                                // branch.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Uses the same close order as the first label: document first, then
                            // the stream if one was returned.
                            _pdfCreate.ClosePdf();
                            if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }
                // Writer calls are identical to the second label, so within this method these two
                // labels produce the same structure.
                case "政府":
                    {
                        FileStream _pdfFileStream = null;
                        try
                        {
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            _pdfCreate.OpenPdf();

                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            XmlNode node;
                            node = _globalCache.ReadNode("/ROOT");
                            // Attributes are again taken from /ROOT only, so per-element
                            // attributes do not reach the chapter titles.
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");


                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");


                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";


                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                CYNONEX.TB.ProjectSummaryTableWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListTableWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                // Last of the four sections for each element. The order summary,
                                // item list, detail, other matches the progress values that
                                // precede each call.
                                CYNONEX.TB.OtherItemTableWriter.WriteQtxm(_pdfCreate, _globalCache); 

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Runs on every exit from the try, including the rethrown exception.
                            _pdfCreate.ClosePdf();
                             if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Produces a report that starts with a generated cover, then the pages of _strChapPDF and
        /// _strCoverEndPDF, then one chapter per Table1 element. Unlike the other two methods it
        /// takes no Stream argument, and it always loads XML from strXml.
        /// </summary>
        public void GenerateCoverChaptersReport(string _doc, string _strCreatePDFPath, string _strCoverSourcePDF, string _strCoverEndPDF, string _strChapPDF, PDFGenerate _pdfCreate, GlobalCache _globalCache)
        {
            // Unknown labels fall through with no document created, as in the other generate
            // methods.
            switch (_doc)
            {
                case "施工":
                    {
                        // Holds the stream from NewDocumentFor416 so the finally block can close
                        // it.
                        FileStream fs = null;

                        try
                        {
                            // Opens the output at _globalCache.strPath, the same target as the
                            // other generate methods.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out fs);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            // The cover and inserted PDFs are written after this call.
                            _pdfCreate.OpenPdf();

                            // There is no fallback to strXmlPath here. If strXml is empty,
                            // whatever InitXML does with it decides the outcome.
                            _globalCache.InitXML(_globalCache.strXml);
                            // The attributes are read before the cover writer runs. The cover
                            // writer is handed the cache with strDwgcMC and strDwgcBH already set.
                            XmlNode node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");

                            // These three progress calls report 20, 60 and 100 before any chapter
                            // is written, and the loop then restarts from 6.
                            ReportProgress(20, "生成封面", "");
                            // The first label uses the ZB cover writer, while the other two labels
                            // use the TB one.
                            CYNONEX.ZB.Cover_HF.WriteCover(_pdfCreate, _globalCache);

                            ReportProgress(60, "合并封面", "");
                            // _strChapPDF is inserted before _strCoverEndPDF, and both come before
                            // the first chapter. The second string argument is passed to InsertPDF
                            // as it stands.
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            // The element list is read after the insertions. The XML was loaded
                            // earlier, so the order of these two steps does not change which
                            // elements are found.
                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");
                            foreach (XmlElement xe in list)
                            {

                                // Same per-element reload of doc_temp as in the other methods.
                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";



                                // For this label the loop has no project-summary step, so each
                                // element gets three sections and progress starts at 6. It uses
                                // the ZB alternate writers, the _HF variants for the item list and
                                // other items.
                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.ZB.ItemListAltWriter.WriteFbfx_HF(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                // Uses the plain WriteCsxm, since the detail writer has no _HF
                                // variant among these calls.
                                CYNONEX.ZB.ItemDetailAltWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.ZB.OtherItemAltWriter.WriteQtxm_HF(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // Adds the finished chapter after the three sections and starts a
                                // new page.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // The document is closed before the stream, on both success and
                            // failure.
                            _pdfCreate.ClosePdf();

                            if (fs != null) fs.Close();
                        }
                        break;
                    }
                // Uses the TB cover writer and the TB alternate table writers, with the _HF
                // variants of the summary, item list and other-items writers.
                case "天八":
                    {
                        FileStream fs = null;

                        try
                        {
                            // Same document setup as the first label of this method.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out fs);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            _pdfCreate.OpenPdf();

                            // This label likewise loads only strXml.
                            _globalCache.InitXML(_globalCache.strXml);
                            XmlNode node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");

                            ReportProgress(100, "生成封面", "");
                            // The cover is written through the TB cover writer before the two PDFs
                            // are inserted.
                            CYNONEX.TB.tCover_HF.WriteCover(_pdfCreate, _globalCache);

                            ReportProgress(60, "合并封面", "");
                            // The insert arguments and their order match the first label.
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");
                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";


                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // Unlike the first label of this method, this loop includes the
                                // project-summary section, so each element gets four sections.
                                CYNONEX.TB.ProjectSummaryAltTableWriter.WriteGcxmzjb_HF(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListAltTableWriter.WriteFbfx_HF(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailAltTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.TB.OtherItemAltTableWriter.WriteQtxm_HF(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // The chapter holds all four sections when it is added.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Follows the same close order as every other branch.
                            _pdfCreate.ClosePdf();

                            if (fs != null) fs.Close();
                        }
                        break;
                    }
                // Calls the same writers in the same order as the second label.
                case "政府":
                    {
                        FileStream fs = null;

                        try
                        {
                            // Opens a fresh document and stream for this call.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out fs);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            _pdfCreate.OpenPdf();

                            // This label also loads only strXml.
                            _globalCache.InitXML(_globalCache.strXml);
                            XmlNode node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");

                            ReportProgress(100, "生成封面", "");
                            // The TB cover writer is shared with the second label.
                            CYNONEX.TB.tCover_HF.WriteCover(_pdfCreate, _globalCache);

                            ReportProgress(60, "合并封面", "");
                            // The same two PDFs are inserted in the same order before the
                            // chapters.
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");
                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";


                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // Uses the _HF summary writer as in the second label of this
                                // method.
                                CYNONEX.TB.ProjectSummaryAltTableWriter.WriteGcxmzjb_HF(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListAltTableWriter.WriteFbfx_HF(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailAltTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.TB.OtherItemAltTableWriter.WriteQtxm_HF(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // Each chapter is added and followed by a page break, as in all
                                // branches.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Closes the document, then the stream if one was returned.
                            _pdfCreate.ClosePdf();

                            if (fs != null) fs.Close();
                        }

                        break;
                    }
            }
        }




        /// <summary>
        /// Like GenerateChaptersReport, but after opening the document and loading the XML it
        /// inserts _strChapPDF and then _strCoverEndPDF ahead of the chapters. No cover is
        /// generated, and all labels use alternate writers without the _HF suffix.
        /// </summary>
        public void GenerateInsertChaptersReport(string _doc, string _strCreatePDFPath, string _strCoverSourcePDF, string _strCoverEndPDF, string _strChapPDF, PDFGenerate _pdfCreate, GlobalCache _globalCache, Stream _fileStream)
        {

            // Only the three labels are handled, and any other value returns without output.
            switch (_doc)
            {
                case "施工":
                    {
                        // Kept outside the try for the finally block.
                        FileStream _pdfFileStream = null;
                        try
                        {
                            // Output goes to _globalCache.strPath as in the other methods.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            // Must come before the insertions below.
                            _pdfCreate.OpenPdf();

                            // Keeps the strXml-then-strXmlPath choice used by
                            // GenerateChaptersReport.
                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            // The insertions happen before /ROOT is read, so the inserted pages
                            // come first even if reading the attributes later fails.
                            ReportProgress(60, "合并封面", "");
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            // The second inserted file follows the first and precedes every
                            // chapter.
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            XmlNode node;
                            // The same 'as' cast applies here: a missing /ROOT throws once the
                            // inserted pages are already in the document, and the finally block
                            // closes it.
                            node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");

                            // One chapter per element, and none when the list is empty.
                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");

                            foreach (XmlElement xe in list)
                            {

                                // Narrows doc_temp to the current element before its writers run.
                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";

                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // The summary comes from a TB alternate writer, while the
                                // remaining three sections use ZB alternate writers.
                                CYNONEX.TB.ProjectSummaryAltWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.ZB.ItemListAltWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.ZB.ItemDetailAltWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.ZB.OtherItemAltWriter.WriteQtxm(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // The chapter is appended after its four sections, and then a new
                                // page is started.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            // Final progress report after all elements.
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Closes the document even when a writer threw.
                            _pdfCreate.ClosePdf();
                             if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }

                // Uses the TB alternate table writers for all four sections.
                case "天八":
                    {
                        FileStream _pdfFileStream = null;
                        try
                        {
                            // Creates the document and stream for this call.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");

                            _pdfCreate.OpenPdf();

                            // Applies the same XML source choice as the first label.
                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            ReportProgress(60, "合并封面", "");
                            // The same insertions in the same order as the first label.
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            XmlNode node;
                            node = _globalCache.ReadNode("/ROOT");
                            // The title fields are filled after the insertions but before the loop
                            // needs them.
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");


                            // The elements are read from the XML loaded above.
                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");

                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";

                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // The plain WriteGcxmzjb of the TB alternate summary writer, not
                                // its _HF variant.
                                CYNONEX.TB.ProjectSummaryAltTableWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListAltTableWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailAltTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.TB.OtherItemAltTableWriter.WriteQtxm(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // Adds the chapter, then starts a page for the next one.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Document first, then the stream.
                            _pdfCreate.ClosePdf();
                             if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }
                // The writer calls match the second label exactly.
                case "政府":
                    {
                        FileStream _pdfFileStream = null;
                        try
                        {
                            // New document on strPath.
                            _pdfCreate.Pdfwriter = _pdfCreate.NewDocumentFor416(_globalCache.strPath, out _pdfFileStream);
                            if (_pdfCreate.Pdfwriter == null)
                                throw new Exception("== pdfWriter is null == function NewDocument()");


                            _pdfCreate.OpenPdf();

                            // Same XML source rule.
                            if (!string.IsNullOrEmpty(_globalCache.strXml))
                                _globalCache.InitXML(_globalCache.strXml);
                            else
                                _globalCache.InitXML(_globalCache.strXmlPath);

                            ReportProgress(60, "合并封面", "");
                            // Inserted pages precede all chapters.
                            _pdfCreate.InsertPDF(_strChapPDF, "㎜");

                            ReportProgress(100, "合并封尾", "");
                            _pdfCreate.InsertPDF(_strCoverEndPDF, "封尾");

                            XmlNode node;
                            node = _globalCache.ReadNode("/ROOT");
                            _globalCache.strDwgcMC = (node as XmlElement).GetAttribute("WorkDesc");
                            _globalCache.strDwgcBH = (node as XmlElement).GetAttribute("WorkCode");


                            XmlNodeList list = _globalCache.ReadNodes("/ROOT/Table1");

                            foreach (XmlElement xe in list)
                            {

                                _globalCache.doc_temp.LoadXml(xe.OuterXml);
                                _globalCache.chap = _pdfCreate.CreateChapter(_globalCache.strDwgcBH);
                                _globalCache.chap.BookmarkTitle = _globalCache.strDwgcBH + "-" + _globalCache.strDwgcMC + "工程";


                                ReportProgress(Convert.ToInt32((double)3), _globalCache.strDwgcMC, "工程保秘资金拨付单");
                                // The sections follow the same order and writers as the second
                                // label.
                                CYNONEX.TB.ProjectSummaryAltTableWriter.WriteGcxmzjb(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)6), _globalCache.strDwgcMC, "副保费计费表");
                                CYNONEX.TB.ItemListAltTableWriter.WriteFbfx(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)12), _globalCache.strDwgcMC, "工料测算表");
                                CYNONEX.TB.ItemDetailAltTableWriter.WriteCsxm(_pdfCreate, _globalCache);

                                ReportProgress(Convert.ToInt32((double)15), _globalCache.strDwgcMC, "其它费用计费表");
                                CYNONEX.TB.OtherItemAltTableWriter.WriteQtxm(_pdfCreate, _globalCache);

                                ReportProgress(100, _globalCache.strDwgcMC, "生成PDF");
                                // Chapter added, then a page break.
                                _pdfCreate.AddInChapter(_globalCache.chap, true);
                                _pdfCreate.NewPage();
                            }
                            ReportProgress(100, "生成其他组成内容", "");
                        }
                        catch (Exception ex)
                        { throw (ex); }
                        finally
                        {
                            // Closes the document and then the stream, whether or not an exception
                            // was thrown.
                            _pdfCreate.ClosePdf();
                             if (_pdfFileStream != null) _pdfFileStream.Close();
                        }
                        break;
                    }
            }
        }

        //回调方法
        private void ReportProgress(int _Value, String _CurrentText, String _TotalText)
        {
            // Forwards the three values unchanged and synchronously to the caller. Values are not
            // clamped or ordered, so the caller receives sequences such as 100 followed by 60
            // exactly as the generate methods send them.
            caller.NewMethod(_Value, _CurrentText, _TotalText);
        }

    }
 }
