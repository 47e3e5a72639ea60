/*
 * Builds report PDFs at cache.strPath through a PDFGenerate and reports progress to the owning
 * TELLANOCreate. Each Export method picks a branch by comparing mode with resource strings, opens
 * the document, writes a cover and/or existing PDFs as chapters, then unit chapters, and closes
 * the PDF and its stream in finally. GlobalCache carries the state that the section writers
 * receive along with the generator: project names, the current unit's XML in doc_temp and the open
 * chapter in chap. The watermarked exports load a pruned copy of dataFile and then stream its unit
 * elements one at a time. InsertPdfChapter copies the pages of an existing PDF and honours each
 * page's rotation.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;

namespace PdfReportExport
{ 
    /// <summary>
    /// Stores only the owner that receives progress and a stop flag. The generator, the cache and
    /// the file paths come in with each Export call and are not kept between calls.
    /// </summary>
    internal class PdfExportJob
    {
        
        /// <summary>
        /// Receives every ReportProgress call. Both constructors set it and nothing replaces it
        /// later, so a null owner makes the first progress report throw NullReferenceException.
        /// </summary>
        private TELLANOCreate pdfCreate;
        
        /// <summary>
        /// Starts false. Only the two-argument constructor and SetIsStopped change it, and
        /// GetIsStopped returns it.
        /// </summary>
        private bool isStopped;
        
        /// <summary>
        /// Builds a job for the given owner and sets the stop flag from stopped through
        /// SetIsStopped, the same path any later change takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PdfExportJob(TELLANOCreate owner, bool stopped)
        {
            pdfCreate = null;
            isStopped = false;
            pdfCreate = owner;
            SetIsStopped(stopped);
        }
        
        /// <summary>
        /// Builds a job for the given owner and leaves the stop flag false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PdfExportJob(TELLANOCreate owner)
        {
            pdfCreate = null;
            isStopped = false;
            pdfCreate = owner;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool GetIsStopped()
        {
            return isStopped;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SetIsStopped(bool value)
        {
            isStopped = value;
        }
        
        /// <summary>
        /// Writes a report PDF in one of two layouts, chosen by comparing mode with resource
        /// strings 98796 and 98922. Any other mode returns without creating a document. Project
        /// data comes from the XML file named by cache.strXml through cache.InitXML, not from
        /// dataFile. In the first layout, dataFile is only tested for its ending and is otherwise
        /// inserted as a finished PDF. Both branches close the PDF and its stream in finally, so a
        /// failure partway through still closes the output file.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void ExportPdf(string mode, string dataFile, string workDir, string secondPdf, string firstPdf, PDFGenerate pdf, GlobalCache cache)
        {
            // First layout: either splice three ready-made PDFs together, or build a cover plus
            // one chapter from the project XML.
            if (mode == StringTable.ResourceStrings.GetString(98796))
            {
                // Declared outside try so that finally can reach it. It stays null unless
                // NewDocumentFor416 assigns it, and ClosePdfAndStream then skips closing it.
                FileStream stream = null;
                try
                {
                    // Creates the document over a file stream for cache.strPath and hands the
                    // stream back, so this method closes it after ClosePdf runs.
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    // A null writer leaves the document unable to take content. Throwing here
                    // still runs finally, which calls ClosePdf and closes any stream that was
                    // handed back.
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    // The document is opened before any insert, cover or chapter call below adds
                    // content to it.
                    pdf.OpenPdf();
                    // When dataFile ends with the suffix in resource 98954, it is treated as a
                    // finished document. firstPdf, secondPdf and dataFile are inserted whole in
                    // that order, each under its own title, and no XML is read.
                    if (dataFile.EndsWith(StringTable.ResourceStrings.GetString(98954)))
                    {
                        // Progress goes 30, 60 and 100 just before each of the three inserts
                        // starts.
                        ReportProgress(30, StringTable.ResourceStrings.GetString(98838), "");
                        pdf.InsertPDF(firstPdf, StringTable.ResourceStrings.GetString(98854));
                        ReportProgress(60, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(secondPdf, StringTable.ResourceStrings.GetString(98902));
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(dataFile, StringTable.ResourceStrings.GetString(98966));
                    }
                    else
                    {
                        // Loads the XML named by cache.strXml into the cache before any node is
                        // looked up below.
                        cache.InitXML(cache.strXml);
                        // Resource 18 selects the project node. If ReadNode returns null, the cast
                        // gives null, the first GetAttribute throws NullReferenceException, and
                        // finally still closes the document.
                        XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                        // The three attributes are stored on the cache because the cover and
                        // section writers receive only pdf and cache. strDwgcBH titles the
                        // chapter, and strDwgcMC labels it and the progress messages. An absent
                        // attribute comes back as an empty string, which gives an empty label
                        // rather than an error.
                        cache.strXMMC = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(7544));
                        cache.strDwgcMC = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(6572));
                        cache.strDwgcBH = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(8662));
                        ReportProgress(20, StringTable.ResourceStrings.GetString(98822), "");
                        // The cover is written after the project fields are set and ahead of every
                        // chapter.
                        CYNONEX.ZB.Cover.WriteCover(pdf, cache);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                        // Each existing PDF becomes its own chapter. InsertPdfChapter returns
                        // quietly when the file does not exist, so an empty firstPdf or secondPdf
                        // path simply drops that chapter.
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                            pdf);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                        // One chapter holds all section output for the project and is titled
                        // strDwgcBH. Its bookmark joins strDwgcBH and strDwgcMC with resource
                        // 14936 and ends with resource 15270. It sits in cache.chap, where the
                        // writers below can reach it, and is only put into the document by
                        // AddInChapter after the last writer.
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                            StringTable.ResourceStrings.GetString(15270);
                        // Convert.ToInt32 rounds to the nearest integer, so 18d gives 18 and
                        // 44.99999999999999 two steps later gives 45.
                        ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(9850));
                        // The section writers run in this fixed order. Before each one, a progress
                        // report names the unit and that step's label.
                        CYNONEX.ZB.ZbFbfxWriter.WriteFbfx(pdf, cache);
                        ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11644));
                        CYNONEX.ZB.ZbCsxmWriter.WriteCsxm1(pdf, cache);
                        ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10446));
                        CYNONEX.ZB.ZbQtxmWriter.WriteQtxm(pdf, cache);
                        ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10166));
                        CYNONEX.ZB.ZbLxgzWriter.WriteJrg(pdf, cache);
                        ReportProgress(Convert.ToInt32(63d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10668));
                        CYNONEX.ZB.ZbZbgyclWriter.WriteFbrCl(pdf, cache);
                        ReportProgress(Convert.ToInt32(72d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10900));
                        CYNONEX.ZB.ZbZbgyjxWriter.WriteFbrCl(pdf, cache);
                        ReportProgress(Convert.ToInt32(81d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11106));
                        CYNONEX.ZB.ZbZbgyssWriter.WriteFbrCl(pdf, cache);
                        ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
                        // The chapter is added only after every writer has run. NewPage then
                        // begins a fresh page for whatever follows.
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    // The final 100 percent report is sent before finally closes the document.
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs on both success and failure. ClosePdf comes before the stream is
                    // closed, so the document finishes writing into a stream that is still open.
                    ClosePdfAndStream(pdf, stream);
                }
            }
            else if (mode == StringTable.ResourceStrings.GetString(98922))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.OpenPdf();
                    cache.InitXML(cache.strXml);
                    XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                    cache.strXMMC = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(7544));
                    cache.strDwgcMC = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(6572));
                    cache.strDwgcBH = ((XmlElement)projectNode).GetAttribute(StringTable.ResourceStrings.GetString(8662));
                    // An empty strDXGCMC falls back to the project name read just above. A value
                    // already set on the cache is kept.
                    if (cache.strDXGCMC == "")
                    {
                        cache.strDXGCMC = cache.strXMMC;
                    }
                    // All unit nodes are selected from the loaded document up front. The
                    // watermarked exports instead read units one by one from the file.
                    XmlNodeList unitNodes = cache.ReadNodes(StringTable.ResourceStrings.GetString(52412));
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                        pdf);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98902), secondPdf, pdf);
                    // For each unit, its XML goes into cache.doc_temp and a chapter is built and
                    // added as in the first layout. strDwgcMC and strDwgcBH are not changed inside
                    // this loop, so every unit's chapter gets the same title and bookmark text.
                    foreach (XmlElement unitNode in unitNodes)
                    {
                        // LoadXml replaces the previous unit's content, so doc_temp holds only the
                        // unit being written at that moment.
                        cache.doc_temp.LoadXml(unitNode.OuterXml);
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                            StringTable.ResourceStrings.GetString(15270);
                        // Percentages start low again for each unit. Convert.ToInt32 turns
                        // 32.99999999999999 further down into 33.
                        ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(640));
                        CYNONEX.TB.TbGcxmzjbWriter.WriteGcxmzjb(pdf, cache);
                        ReportProgress(Convert.ToInt32(6d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14826));
                        CYNONEX.TB.TbFbfxWriter.WriteFbfx(pdf, cache);
                        ReportProgress(Convert.ToInt32(12d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14548));
                        CYNONEX.TB.TbCsxmWriter.WriteCsxm1(pdf, cache);
                        ReportProgress(Convert.ToInt32(15d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17880));
                        CYNONEX.TB.TbQtxmWriter.WriteQtxm(pdf, cache);
                        ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16224));
                        CYNONEX.TB.TbLxgzWriter.WriteJrg(pdf, cache);
                        ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17374));
                        CYNONEX.TB.TbQdhzWriter.WriteFbfx(pdf, cache);
                        ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16880));
                        CYNONEX.TB.TbQcflWriter.WriteQcfl(pdf, cache);
                        ReportProgress(Convert.ToInt32(39d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19108));
                        CYNONEX.TB.TbZbgyclWriter.WriteFbrCl(pdf, cache);
                        ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19006));
                        CYNONEX.TB.TbTbrcgWriter.WriteTbrcg(pdf, cache);
                        ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    // Each attachment is a path on the cache. An empty string skips it; otherwise
                    // the file is inserted whole under the resource string that also labels its
                    // progress step. They come after all unit chapters, in this fixed order.
                    if (cache.TbrDFSS != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(18172), "");
                        pdf.InsertPDF(cache.TbrDFSS, StringTable.ResourceStrings.GetString(18172));
                    }
                    if (cache.TbrHNT != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(16534), "");
                        pdf.InsertPDF(cache.TbrHNT, StringTable.ResourceStrings.GetString(16534));
                    }
                    if (cache.ZbrTgsgJx != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(19224), "");
                        pdf.InsertPDF(cache.ZbrTgsgJx, StringTable.ResourceStrings.GetString(19224));
                    }
                    if (cache.TbrZbSgJx != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(18406), "");
                        pdf.InsertPDF(cache.TbrZbSgJx, StringTable.ResourceStrings.GetString(18406));
                    }
                    if (cache.ZjxmFl != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(19414), "");
                        pdf.InsertPDF(cache.ZjxmFl, StringTable.ResourceStrings.GetString(19414));
                    }
                    if (cache.Gcdjjs != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(15310), "");
                        pdf.InsertPDF(cache.Gcdjjs, StringTable.ResourceStrings.GetString(15310));
                    }
                    if (cache.RgfDjhzb != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(18012), "");
                        pdf.InsertPDF(cache.RgfDjhzb, StringTable.ResourceStrings.GetString(18012));
                    }
                    // QtExcel goes through InsertPdfChapter rather than InsertPDF, so it gets its
                    // own chapter and is skipped quietly when the file does not exist.
                    if (cache.QtExcel != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98930), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98930), cache.
                            QtExcel, pdf);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
        }
        
        /// <summary>
        /// Same outline as ExportPdf, with three differences. Every branch passes a resource image
        /// to AddWaterMark before OpenPdf. Project data comes from dataFile through LoadFilteredXml
        /// into cache.xmlDoc. Units are streamed from dataFile by WriteUnitProjectsNew, which uses
        /// the New writer set. A third mode, resource 98946, is accepted, and any other mode writes
        /// nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void ExportWatermarkedPdf(string mode, string dataFile, string workDir, string secondPdf, string firstPdf, PDFGenerate pdf, GlobalCache cache)
        {
            if (mode == StringTable.ResourceStrings.GetString(98796))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    // Same ready-made PDF shortcut as in ExportPdf: no XML is parsed, so neither
                    // cache.xmlDoc nor the unit pass is touched.
                    if (dataFile.EndsWith(StringTable.ResourceStrings.GetString(98954)))
                    {
                        ReportProgress(30, StringTable.ResourceStrings.GetString(98838), "");
                        pdf.InsertPDF(firstPdf, StringTable.ResourceStrings.GetString(98854));
                        ReportProgress(60, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(secondPdf, StringTable.ResourceStrings.GetString(98902));
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(dataFile, StringTable.ResourceStrings.GetString(98966));
                    }
                    else
                    {
                        // Stores dataFile on the cache with the contents of every element named by
                        // resource 99010 pruned and all text dropped. The unit chapters are later
                        // built from the unpruned file by a second pass over dataFile.
                        cache.xmlDoc = LoadFilteredXml(dataFile);
                        ReportProgress(20, StringTable.ResourceStrings.GetString(98822), "");
                        // The cover is written before strXMMC and strDwgcBH are refreshed below,
                        // so during the cover those fields still hold whatever the cache held on
                        // entry.
                        CYNONEX.ZB.Cover_New.WriteCover(pdf, cache);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                            pdf);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                        // The project lookup happens after both front chapters. strXMMC comes from
                        // attribute resource 44 here, where ExportPdf uses 7544. strDwgcBH is set
                        // once and titles every unit chapter built next.
                        XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                        XmlElement projectElement = (XmlElement)projectNode;
                        cache.strXMMC = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(44));
                        cache.strDwgcBH = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(8662));
                        System.GC.Collect();
                        // Reads dataFile again as a stream and writes one chapter per unit
                        // element. mode is passed on so that the reader loop can pick the writer
                        // set.
                        WriteUnitProjectsNew(dataFile, cache, pdf, mode);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
            else if (mode == StringTable.ResourceStrings.GetString(98922))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    cache.xmlDoc = LoadFilteredXml(dataFile);
                    XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                    XmlElement projectElement = (XmlElement)projectNode;
                    cache.strXMMC = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(44));
                    cache.strDwgcBH = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(8662));
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                        pdf);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                    System.GC.Collect();
                    // Unit chapters are titled with the strDwgcBH value read a few lines above.
                    WriteUnitProjectsNew(dataFile, cache, pdf, mode);
                    if (cache.QtExcel != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98930), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98930), cache.
                            QtExcel, pdf);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
            else if (mode == StringTable.ResourceStrings.GetString(98946))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    cache.xmlDoc = LoadFilteredXml(dataFile);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                        pdf);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                    System.GC.Collect();
                    WriteUnitProjectsNew(dataFile, cache, pdf, mode);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
        }
        
        /// <summary>
        /// Mirrors ExportWatermarkedPdf branch for branch, but uses the cover and unit writers with
        /// the 30 suffix through WriteUnitProjects30. The one difference in structure is that the
        /// third mode, resource 98946, also appends the QtExcel attachment after the units.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void ExportWatermarkedPdf30(string mode, string dataFile, string workDir, string secondPdf, string firstPdf, PDFGenerate pdf, GlobalCache cache)
        {
            if (mode == StringTable.ResourceStrings.GetString(98796))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    if (dataFile.EndsWith(StringTable.ResourceStrings.GetString(98954)))
                    {
                        ReportProgress(30, StringTable.ResourceStrings.GetString(98838), "");
                        pdf.InsertPDF(firstPdf, StringTable.ResourceStrings.GetString(98854));
                        ReportProgress(60, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(secondPdf, StringTable.ResourceStrings.GetString(98902));
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        pdf.InsertPDF(dataFile, StringTable.ResourceStrings.GetString(98966));
                    }
                    else
                    {
                        // Same pruned load as in ExportWatermarkedPdf, so cache.xmlDoc holds no
                        // text nodes and no children of elements named by resource 99010.
                        cache.xmlDoc = LoadFilteredXml(dataFile);
                        ReportProgress(20, StringTable.ResourceStrings.GetString(98822), "");
                        // Cover from the 30 writer set. Like the other watermarked cover, it runs
                        // before the project fields below are refreshed.
                        CYNONEX.ZB.ZbCoverWriter30.WriteCover(pdf, cache);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                            pdf);
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                        XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                        XmlElement projectElement = (XmlElement)projectNode;
                        cache.strXMMC = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(44));
                        cache.strDwgcBH = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(8662));
                        System.GC.Collect();
                        // Unit pass with the 30 writer set. strDwgcBH read just above titles each
                        // unit chapter.
                        WriteUnitProjects30(dataFile, cache, pdf, mode);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
            else if (mode == StringTable.ResourceStrings.GetString(98922))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    cache.xmlDoc = LoadFilteredXml(dataFile);
                    XmlNode projectNode = cache.ReadNode(StringTable.ResourceStrings.GetString(18));
                    XmlElement projectElement = (XmlElement)projectNode;
                    cache.strXMMC = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(44));
                    cache.strDwgcBH = projectElement.GetAttribute(StringTable.ResourceStrings.GetString(8662));
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                        pdf);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                    System.GC.Collect();
                    WriteUnitProjects30(dataFile, cache, pdf, mode);
                    if (cache.QtExcel != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98930), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98930), cache.
                            QtExcel, pdf);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
            else if (mode == StringTable.ResourceStrings.GetString(98946))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(StringTable.ResourceStrings.GetString(98804));
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    cache.xmlDoc = LoadFilteredXml(dataFile);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98838), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98854), firstPdf, 
                        pdf);
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98878), "");
                    InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98878), secondPdf, pdf);
                    System.GC.Collect();
                    WriteUnitProjects30(dataFile, cache, pdf, mode);
                    // Unlike the matching mode of ExportWatermarkedPdf, this branch appends the
                    // QtExcel chapter after the units.
                    if (cache.QtExcel != "")
                    {
                        ReportProgress(100, StringTable.ResourceStrings.GetString(98930), "");
                        InsertPdfChapter(workDir, StringTable.ResourceStrings.GetString(98930), cache.
                            QtExcel, pdf);
                    }
                    ReportProgress(100, StringTable.ResourceStrings.GetString(98766), "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ClosePdfAndStream(pdf, stream);
                }
            }
        }
        
        /// <summary>
        /// Closes the PDF before its output stream, so the document finishes writing into it. The
        /// stream is closed even when ClosePdf throws, and is skipped when it was never opened.
        /// </summary>
        private static void ClosePdfAndStream(PDFGenerate pdf, FileStream stream)
        {
            try
            {
                pdf.ClosePdf();
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Copies the XML file element by element into an in-memory UTF-8 buffer and parses the
        /// result. Everything inside elements named by resource 99010 is left out, but those
        /// elements themselves are kept with their attributes. Only start and end tags are copied,
        /// so text, CDATA, comments and processing instructions never reach the result, while every
        /// kept attribute is copied with its name and value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private XmlDocument LoadFilteredXml(string path)
        {
            XmlDocument result = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while reading.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                // skipping is true from the start tag of a filtered element to its own end tag.
                // nestedDepth counts open, non-empty descendants so that their end tags are
                // swallowed instead of ending the filtered element early. Example: a > k(x=1) > b
                // > c with k filtered. b raises the depth to 1, the empty c is not counted, b's
                // end brings it back to 0, and k's end is written, giving <a><k x="1" /></a>.
                string elementName = "";
                bool skipping = false;
                int nestedDepth = 0;
                // UTF8Encoding(false) writes no byte-order mark, so the decoded string starts with
                // the XML declaration that LoadXml can parse.
                MemoryStream buffer = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(buffer, new UTF8Encoding(false));
                writer.WriteStartDocument();
                string xmlText;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        elementName = reader.Name;
                        // While skipping, a start tag only raises the counter, and only when an
                        // end tag will follow. Empty elements have no end tag, so counting them
                        // would leave nestedDepth too high to ever return to zero.
                        if (skipping)
                        {
                            if (!reader.IsEmptyElement) nestedDepth++;
                            continue;
                        }
                        // A filtered element nested inside another one is caught by the skipping
                        // check above first, so only the outermost one turns skipping on.
                        if (elementName == StringTable.ResourceStrings.GetString(99010))
                        {
                            skipping = true;
                            // An empty filtered element has no end tag to clear the flag, so the
                            // flag is cleared at once and the element is written as an empty
                            // element below.
                            if (reader.IsEmptyElement)
                            {
                                skipping = false;
                            }
                        }
                        writer.WriteStartElement(elementName);
                        // IsEmptyElement is read before the attribute loop because the reader
                        // reports false once it is moved onto an attribute. A false value there
                        // would leave the element open and nest every later element inside it.
                        bool isEmpty = reader.IsEmptyElement;
                        for (int i = 0; i < reader.AttributeCount; i++)
                        {
                            // Moving onto each attribute by index gives its name and value. The
                            // next Read goes on from the element's following node.
                            reader.MoveToAttribute(i);
                            writer.WriteAttributeString(reader.Name, reader.Value);
                        }
                        if (isEmpty)
                            writer.WriteEndElement();
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        elementName = reader.Name;
                        // End tags of skipped descendants only unwind the counter. With the
                        // counter at zero, the end tag belongs to the filtered element itself: it
                        // clears skipping and is written so the element is closed in the output.
                        if (skipping && nestedDepth > 0) { nestedDepth--; continue; }
                        if (elementName == StringTable.ResourceStrings.GetString(99010))
                        {
                            skipping = false;
                        }
                        if (skipping)
                        {
                            continue;
                        }
                        writer.WriteEndElement();
                    }
                }
                // WriteEndDocument closes any elements still open, and Close flushes the writer
                // into the buffer before its bytes are read.
                writer.WriteEndDocument();
                writer.Close();
                xmlText = "";
                // The whole pruned document is decoded into one string and parsed again, so it is
                // held in memory both as text and as an XmlDocument until this method returns.
                xmlText = System.Text.Encoding.UTF8.GetString(buffer.ToArray());
                buffer.Close();
                result.LoadXml(xmlText);
                System.GC.Collect();
            }
            return result;
        }
        
        /// <summary>
        /// Reads the file as a stream and hands each element named by resource 99026 to the writer
        /// for mode, in document order. Only the current unit is held as a node at any time. If
        /// mode matches none of the three resource strings, the units are still read, but nothing
        /// is written for them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteUnitProjectsNew(string path, GlobalCache cache, PDFGenerate pdf, string mode)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                string name = "";
                // The loop begins before any Read, with NodeType at None, so the first pass falls
                // through to reader.Read().
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        name = reader.Name;
                        if (name == StringTable.ResourceStrings.GetString(99026))
                        {
                            // ReadNode consumes the unit's whole subtree and leaves the reader on
                            // the node after its end tag, so the loop continues without calling
                            // Read. An extra Read there would step past a unit that follows
                            // directly. A unit element nested inside another unit is consumed
                            // together with the outer one.
                            XmlNode unitNode = doc.ReadNode(reader);
                            if (mode == StringTable.ResourceStrings.GetString(98796))
                            {
                                WriteZbUnitNew((XmlElement)unitNode, cache, pdf);
                            }
                            else if (mode == StringTable.ResourceStrings.GetString(98922))
                            {
                                WriteTbUnitNew((XmlElement)unitNode, cache, pdf);
                            }
                            else if (mode == StringTable.ResourceStrings.GetString(98946))
                            {
                                WriteOtherUnitNew((XmlElement)unitNode, cache, pdf);
                            }
                            continue;
                        }
                    }
                    reader.Read();
                }
            }
        }
        
        /// <summary>
        /// Builds one chapter for one unit. The unit's XML goes into cache.doc_temp and its name,
        /// from attribute resource 29234, into strDwgcMC before any writer runs, since the writers
        /// receive only pdf and cache. The chapter is titled strDwgcBH and stays in cache.chap
        /// while the seven writers run. Only then is it added to the document, followed by a new
        /// page.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteZbUnitNew(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            // OuterXml is parsed into doc_temp, replacing the previous unit, so the writers work
            // on a copy separate from the streaming reader.
            cache.doc_temp.LoadXml(unit.OuterXml);
            // An absent attribute gives an empty string, and with it an empty unit name in the
            // bookmark and progress messages.
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(9850));
            CYNONEX.ZB.FBFX_New.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11644));
            CYNONEX.ZB.Csxm1_New.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10446));
            CYNONEX.ZB.ZbQtxmWriterNew.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10166));
            CYNONEX.ZB.ZbLxgzWriterNew.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(63d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10668));
            CYNONEX.ZB.ZbZbgyclWriterNew.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(72d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10900));
            CYNONEX.ZB.ZbZbgyjxWriterNew.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(81d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11106));
            CYNONEX.ZB.Zbgyss_New.WriteFbrCl(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Same chapter framing as WriteZbUnitNew, with seventeen writer calls from the New set.
        /// The Qdhz and Qcfl writers each run twice, once through a _GB method and once through a
        /// _SB method. Each call's percentage goes through Convert.ToInt32, so 44.99999999999999 is
        /// reported as 45.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteTbUnitNew(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unit.OuterXml);
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19414));
            CYNONEX.TB.TbZjfjWriterNew.WriteZjfj(pdf, cache);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(640));
            CYNONEX.TB.TbGcxmzjbWriterNew.WriteGcxmzjb(pdf, cache);
            ReportProgress(Convert.ToInt32(6d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14826));
            CYNONEX.TB.TbFbfxWriterNew.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(12d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14548));
            CYNONEX.TB.TbCsxmWriterNew.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(15d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17880));
            CYNONEX.TB.TbQtxmWriterNew.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16224));
            CYNONEX.TB.TbLxgzWriterNew.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17560));
            CYNONEX.TB.TbQdhzWriterNew.WriteFbfx_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17660));
            CYNONEX.TB.TbQdhzWriterNew.WriteFbfx_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117318));
            CYNONEX.TB.TbQcflWriterNew.WriteQcfl_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117354));
            CYNONEX.TB.TbQcflWriterNew.WriteQcfl_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18172));
            CYNONEX.TB.tTbgycl_New.WriteTbgycl(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16534));
            CYNONEX.TB.TbPbzcWriterNew.WritePbzc(pdf, cache);
            ReportProgress(Convert.ToInt32(39d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19108));
            CYNONEX.TB.TbZbgyclWriterNew.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19006));
            CYNONEX.TB.tTbrcg_New.WriteTbrcg(pdf, cache);
            ReportProgress(Convert.ToInt32(42d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19224));
            CYNONEX.TB.TbZbgyjxWriterNew.WriteZbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(48d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18406));
            CYNONEX.TB.TbTbgyjxWriterNew.WriteTbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(15310));
            CYNONEX.TB.tGcdj_New_De.Writegcdj(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Runs the same seventeen writer calls, in the same order and with the same progress
        /// reports, as WriteTbUnitNew. A change meant for both modes has to be made in both
        /// methods.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteOtherUnitNew(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unit.OuterXml);
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19414));
            CYNONEX.TB.TbZjfjWriterNew.WriteZjfj(pdf, cache);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(640));
            CYNONEX.TB.TbGcxmzjbWriterNew.WriteGcxmzjb(pdf, cache);
            ReportProgress(Convert.ToInt32(6d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14826));
            CYNONEX.TB.TbFbfxWriterNew.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(12d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14548));
            CYNONEX.TB.TbCsxmWriterNew.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(15d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17880));
            CYNONEX.TB.TbQtxmWriterNew.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16224));
            CYNONEX.TB.TbLxgzWriterNew.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17560));
            CYNONEX.TB.TbQdhzWriterNew.WriteFbfx_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17660));
            CYNONEX.TB.TbQdhzWriterNew.WriteFbfx_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117318));
            CYNONEX.TB.TbQcflWriterNew.WriteQcfl_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117354));
            CYNONEX.TB.TbQcflWriterNew.WriteQcfl_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18172));
            CYNONEX.TB.tTbgycl_New.WriteTbgycl(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16534));
            CYNONEX.TB.TbPbzcWriterNew.WritePbzc(pdf, cache);
            ReportProgress(Convert.ToInt32(39d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19108));
            CYNONEX.TB.TbZbgyclWriterNew.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19006));
            CYNONEX.TB.tTbrcg_New.WriteTbrcg(pdf, cache);
            ReportProgress(Convert.ToInt32(42d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19224));
            CYNONEX.TB.TbZbgyjxWriterNew.WriteZbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(48d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18406));
            CYNONEX.TB.TbTbgyjxWriterNew.WriteTbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(15310));
            CYNONEX.TB.tGcdj_New_De.Writegcdj(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Same streaming loop as WriteUnitProjectsNew, dispatching to the 30 writer methods. It
        /// relies in the same way on ReadNode leaving the reader on the node after each unit.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteUnitProjects30(string path, GlobalCache cache, PDFGenerate pdf, string mode)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                string name = "";
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        name = reader.Name;
                        if (name == StringTable.ResourceStrings.GetString(99026))
                        {
                            XmlNode unitNode = doc.ReadNode(reader);
                            if (mode == StringTable.ResourceStrings.GetString(98796))
                            {
                                WriteZbUnit30((XmlElement)unitNode, cache, pdf);
                            }
                            else if (mode == StringTable.ResourceStrings.GetString(98922))
                            {
                                WriteTbUnit30((XmlElement)unitNode, cache, pdf);
                            }
                            else if (mode == StringTable.ResourceStrings.GetString(98946))
                            {
                                WriteOtherUnit30((XmlElement)unitNode, cache, pdf);
                            }
                            continue;
                        }
                    }
                    reader.Read();
                }
            }
        }
        
        /// <summary>
        /// Chapter for one unit with the 30 writer set, framed exactly like WriteZbUnitNew:
        /// doc_temp and strDwgcMC are set first, and the chapter is added after the last writer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteZbUnit30(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unit.OuterXml);
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(9850));
            CYNONEX.ZB.ZbFbfxWriter30.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11644));
            CYNONEX.ZB.ZbCsxmWriter30.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10446));
            CYNONEX.ZB.ZbQtxmWriter30.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10166));
            CYNONEX.ZB.ZbLxgzWriter30.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(63d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10668));
            CYNONEX.ZB.ZbZbgyclWriter30.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(72d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(10900));
            CYNONEX.ZB.ZbZbgyjxWriter30.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(81d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(11106));
            CYNONEX.ZB.ZbZbgyssWriter30.WriteFbrCl(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Seventeen writer calls in the order used by WriteTbUnitNew, but with the 30 writers.
        /// Here the Fbfx step is announced with resource 9850 and 18 percent rather than 14826 and
        /// 6.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteTbUnit30(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unit.OuterXml);
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19414));
            CYNONEX.TB.TbZjfjWriter30.WriteZjfj(pdf, cache);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(640));
            CYNONEX.TB.TbGcxmzjbWriter30.WriteGcxmzjb(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(9850));
            CYNONEX.TB.TbFbfxWriter30.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(12d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14548));
            CYNONEX.TB.TbCsxmWriter30.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(15d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17880));
            CYNONEX.TB.TbQtxmWriter30.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16224));
            CYNONEX.TB.TbLxgzWriter30.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17560));
            CYNONEX.TB.TbQdhzWriter30.WriteFbfx_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17660));
            CYNONEX.TB.TbQdhzWriter30.WriteFbfx_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117318));
            CYNONEX.TB.TbQcflWriter30.WriteQcfl_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117354));
            CYNONEX.TB.TbQcflWriter30.WriteQcfl_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18172));
            CYNONEX.TB.TbTbgyclWriter30.WriteTbgycl(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16534));
            CYNONEX.TB.TbPbzcWriter30.WritePbzc(pdf, cache);
            ReportProgress(Convert.ToInt32(39d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19108));
            CYNONEX.TB.TbZbgyclWriter30.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19006));
            CYNONEX.TB.tTbrcg_30.WriteTbrcg(pdf, cache);
            ReportProgress(Convert.ToInt32(42d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19224));
            CYNONEX.TB.TbZbgyjxWriter30.WriteZbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(48d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18406));
            CYNONEX.TB.TbTbgyjxWriter30.WriteTbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(15310));
            CYNONEX.TB.TbGcdjWriter30.Writegcdj(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Repeats the call sequence of WriteTbUnit30 exactly, with the same progress labels and
        /// percentages.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void WriteOtherUnit30(XmlElement unit, GlobalCache cache, PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unit.OuterXml);
            cache.strDwgcMC = unit.GetAttribute(StringTable.ResourceStrings.GetString(29234));
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            ((Section)cache.chap).BookmarkTitle = cache.strDwgcBH + StringTable.ResourceStrings.GetString(14936) + cache.strDwgcMC + 
                StringTable.ResourceStrings.GetString(15270);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19414));
            CYNONEX.TB.TbZjfjWriter30.WriteZjfj(pdf, cache);
            ReportProgress(Convert.ToInt32(3d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(640));
            CYNONEX.TB.TbGcxmzjbWriter30.WriteGcxmzjb(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(9850));
            CYNONEX.TB.TbFbfxWriter30.WriteFbfx(pdf, cache);
            ReportProgress(Convert.ToInt32(12d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(14548));
            CYNONEX.TB.TbCsxmWriter30.WriteCsxm1(pdf, cache);
            ReportProgress(Convert.ToInt32(15d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17880));
            CYNONEX.TB.TbQtxmWriter30.WriteQtxm(pdf, cache);
            ReportProgress(Convert.ToInt32(18d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16224));
            CYNONEX.TB.TbLxgzWriter30.WriteJrg(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17560));
            CYNONEX.TB.TbQdhzWriter30.WriteFbfx_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(24d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(17660));
            CYNONEX.TB.TbQdhzWriter30.WriteFbfx_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117318));
            CYNONEX.TB.TbQcflWriter30.WriteQcfl_GB(pdf, cache);
            ReportProgress(Convert.ToInt32(32.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(117354));
            CYNONEX.TB.TbQcflWriter30.WriteQcfl_SB(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18172));
            CYNONEX.TB.TbTbgyclWriter30.WriteTbgycl(pdf, cache);
            ReportProgress(Convert.ToInt32(36d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(16534));
            CYNONEX.TB.TbPbzcWriter30.WritePbzc(pdf, cache);
            ReportProgress(Convert.ToInt32(39d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19108));
            CYNONEX.TB.TbZbgyclWriter30.WriteFbrCl(pdf, cache);
            ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19006));
            CYNONEX.TB.tTbrcg_30.WriteTbrcg(pdf, cache);
            ReportProgress(Convert.ToInt32(42d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(19224));
            CYNONEX.TB.TbZbgyjxWriter30.WriteZbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(48d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(18406));
            CYNONEX.TB.TbTbgyjxWriter30.WriteTbgyjx(pdf, cache);
            ReportProgress(Convert.ToInt32(54d), cache.strDwgcMC, StringTable.ResourceStrings.GetString(15310));
            CYNONEX.TB.TbGcdjWriter30.Writegcdj(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, StringTable.ResourceStrings.GetString(98990));
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }
        
        /// <summary>
        /// Appends every page of an existing PDF file to the generator's document inside a new
        /// chapter titled chapterTitle. Each page is drawn as an imported template on the writer's
        /// direct content. The call returns without error when the file does not exist. Output page
        /// sizes follow each source page, rotation included, so turned pages keep the orientation
        /// they are shown in.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void InsertPdfChapter(string workDir, string chapterTitle, string pdfFile, PDFGenerate generator)
        {
            try
            {
                if (!System.IO.File.Exists(pdfFile))
                {
                    return;
                }
                PdfReader reader = new PdfReader(pdfFile);
                // The first page's size is set before the chapter is added, so it is in effect for
                // the first imported page. A file with no pages leaves the size unchanged, and the
                // chapter is still added with nothing drawn in it.
                if (!(reader.NumberOfPages < 1))
                    generator.document.SetPageSize(reader.GetPageSizeWithRotation(1));
                // Fetched once and used for every page. Pages are drawn on it directly rather than
                // added to the document as elements.
                PdfContentByte content = generator.Pdfwriter.DirectContent;
                PdfImportedPage page;
                Chapter chapter = generator.CreateChapter(chapterTitle);
                generator.AddInChapter(chapter, true);
                int pageCount = reader.NumberOfPages;
                int pageNumber = 1;
                // PdfReader numbers pages from 1, so the loop runs from pageNumber 1 to pageCount
                // inclusive.
                while (!(pageNumber > pageCount))
                {
                    // Page 1 goes onto the page already in use for the chapter. Each later page
                    // first sets its own size and then starts a new page; the order matters
                    // because the size applies to the next page begun.
                    if (pageNumber > 1)
                    {
                        generator.document.SetPageSize(reader.GetPageSizeWithRotation(pageNumber));
                        generator.document.NewPage();
                    }
                    page = generator.Pdfwriter.GetImportedPage(reader, pageNumber);
                    // GetPageSizeWithRotation swaps width and height for 90 and 270, and the
                    // matrices below turn the unrotated content to fill that box. Example: a 595
                    // by 842 page with rotation 90 has a rotated size of 842 by 595. The 90 case
                    // maps (x, y) to (y, 595 - x), so the corner (595, 842) lands at (842, 0) and
                    // the page fills 0..842 by 0..595.
                    int rotation = reader.GetPageRotation(pageNumber);
                    if (rotation == 90)
                    {
                        content.AddTemplate(page, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(pageNumber).Height);
                    }
                    else if (rotation == 180)
                    {
                        // For 180, (x, y) goes to (W - x, H - y), which turns the page upside down
                        // within the same box.
                        content.AddTemplate(page, -1f, 0f, 0f, -1f, reader.GetPageSizeWithRotation(pageNumber).Width, reader.GetPageSizeWithRotation(pageNumber).Height);
                    }
                    else if (rotation == 270)
                    {
                        // For 270, (x, y) goes to (W - y, x), the opposite turn to the 90 case. In
                        // the same 842 by 595 box, the corner (595, 842) lands at (0, 595).
                        content.AddTemplate(page, 0f, 1f, -1f, 0f, reader.GetPageSizeWithRotation(pageNumber).Width, 0f);
                    }
                    else
                    {
                        // Any other rotation value, including 0, draws the page unchanged at the
                        // origin.
                        content.AddTemplate(page, 1f, 0f, 0f, 1f, 0f, 0f);
                    }
                    pageNumber = (pageNumber + 1);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Forwards the percentage, unit name and step label to the owner's UpdateProgress. Every
        /// progress report in this class passes through here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ReportProgress(int percent, string unitName, string step)
        {
            pdfCreate.UpdateProgress(percent, unitName, step);
        }
    }
}
