/*
 * Builds a report PDF in a single pass. It opens a new document through the supplied PDFGenerate,
 * loads the cache's XML and inserts an existing PDF. It then copies one node's attributes into the
 * cache, creates a bookmarked chapter, and passes control to ReportBodyWriter and then
 * ReportChapterBuilder to write the content. Progress is reported at 0, 50 and 99 percent through
 * the TELLANOCreate given to the constructor. The PDF and its output stream are closed in finally,
 * whether or not a step throws.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ElvaLio;
using PdfReports;

namespace PdfGeneration
{
    class PdfGenerator
    {
        /// <summary>
        /// Receives every progress report from this class; it is set only in the constructor.
        /// </summary>
        private TELLANOCreate creator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PdfGenerator(TELLANOCreate o)
        {
            creator = null;
            creator = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GeneratePdf(string strDocPath, string sAtummetype, string Dwgc, string tempPDF, string xmbh, Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            FileStream fileStream = null;
            try
            {
                // Opens the output at cache.strPath and returns the stream so that finally can
                // close it. If Pdfwriter is still null afterwards, the method stops before any
                // content is written.
                pdf.NewDocumentFor416(cache.strPath, out fileStream);
                if (pdf.Pdfwriter == null)
                    throw new Exception(ResourceLookup.StringTable.GetString(2566));
                pdf.OpenPdf();
                // Must run before ReadNode below and before both writers, because they read from
                // the loaded XML.
                cache.InitXML(cache.strXml);
                ReportProgress(0, ResourceLookup.StringTable.GetString(2608), "");
                pdf.InsertPDF(tempPDF, ResourceLookup.StringTable.GetString(2632));
                pdf.NewPage();
                System.Xml.XmlNode node = cache.ReadNode(ResourceLookup.StringTable.GetString(2922));
                // The cast assumes the node is an XmlElement; strXMMC and strDwgcMC are read with
                // the same attribute key.
                cache.strXMMC = ((System.Xml.XmlElement)node).GetAttribute(ResourceLookup.StringTable.GetString(2962));
                cache.strDwgcBH = ((System.Xml.XmlElement)node).GetAttribute(ResourceLookup.StringTable.GetString(2948));
                cache.strDwgcMC = ((System.Xml.XmlElement)node).GetAttribute(ResourceLookup.StringTable.GetString(2962));
                cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                cache.chap.BookmarkTitle = cache.strDwgcMC + ResourceLookup.StringTable.GetString(2426) + cache.strDwgcBH + ResourceLookup.StringTable.GetString(2432);
                ReportProgress(50, cache.strDwgcMC + ResourceLookup.StringTable.GetString(57230), "");
                ReportBodyWriter.Write(pdf, cache);
                ReportProgress(99, cache.strDwgcMC + ResourceLookup.StringTable.GetString(57256), "");
                ReportChapterBuilder.BuildChapter(pdf, cache);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after a failure too, so a partly written document is still closed before
                // the stream is released.
                pdf.ClosePdf();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportProgress(int bfb, string remark, string sFileName)
        {
            creator.ReportProgress(bfb, remark, sFileName);
        }
    }
}
