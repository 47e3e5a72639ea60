/*
 * Writes one chapter of a PDF report from XML held in the GlobalCache and then reports completion
 * to the owning TELLANOCreate. WritePdf reloads the cache's XML, opens a PDF at the cache's path,
 * and stores a new chapter in cache.chap. ReportTools.ChapterWriter.WriteHWQD then fills that
 * chapter from nodes read from the cache, and the chapter is added to the document. This order
 * matters: the chapter must exist before WriteHWQD runs and is added only after it returns.
 */
namespace PdfExport {
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportTables;
    using PdfWriterDialog;

    internal class PdfExportJob {
        private TELLANOCreate owner;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PdfExportJob(TELLANOCreate owner) {
            this.owner = null;
            this.owner = owner;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void WritePdf(string value1, string value2, string value3, string value4, string value5, PDFGenerate pdf, GlobalCache cache) {
            // Declared outside the try so the finally block can close whatever stream
            // NewDocumentFor416 handed back, even when an exception is thrown.
            FileStream stream = null;
            cache.InitXML(cache.strXml);
            try {
                pdf.Pdfwriter = pdf.NewDocumentFor416(cache.strPath, out stream);
                if (pdf.Pdfwriter == null) {
                    // Leaving here skips the 100% progress report; the finally block still runs,
                    // closing the stream if one was returned.
                    return;
                }
                pdf.OpenPdf();
                cache.chap = pdf.CreateChapter(StringResources.GetString(3786));
                cache.chap.BookmarkTitle = StringResources.GetString(3786);
                XmlNodeList nodes = cache.ReadNodes(StringResources.GetString(3798));
                ReportTools.ChapterWriter.WriteHWQD(nodes, pdf, cache);
                pdf.AddInChapter(cache.chap, true);
                // Lets the Windows Forms message loop handle pending events while the export runs.
                System.Windows.Forms.Application.DoEvents();
            } catch (DocumentException ex) {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                // A DocumentException is only shown to the user, and returning skips the
                // completion report below.
                return;
            } finally {
                if (pdf.Pdfwriter != null)
                    pdf.ClosePdf();
                if (stream != null)
                    stream.Close();
            }
            // Reached only when the document was written without an early return or a
            // DocumentException.
            this.ReportProgress(100, StringResources.GetString(3852), "");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ReportProgress(int percent, string message, string detail) {
            this.owner.UpdateProgress(percent, message, detail);
        }
    }
}
