/*
 * Runs one PDF export. It loads the cached XML, opens a document at the cache's path and creates a
 * bookmarked chapter. It then passes the nodes it reads to TableWriter, which writes the body. The
 * writer and the stream are closed in a finally block, and success is reported to the creator as
 * 100 percent.
 */
using System.IO;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Drawing.Imaging;
using System.Data.OleDb;
using Microsoft.Win32;

namespace Reports.Pdf
{
    internal class PdfReportJob
    {

        /// <summary>
        /// The callback target that receives progress updates through ReportProgress.
        /// </summary>
        ElvaLio.TELLANOCreate pdfCreate;
        public PdfReportJob(ElvaLio.TELLANOCreate creator)
        {
            pdfCreate = null;
            pdfCreate = creator;
        }

        public void GeneratePdf(string reserved1, string reserved2, string reserved3, string reserved4, string reserved5, PDFGenerate generator, GlobalCache cache
            )
        {
            FileStream stream;
            stream =  null;
            cache.InitXML(cache.strXml);

            try
            {
                generator.Pdfwriter = generator.NewDocumentFor416(cache.strPath, out stream);
                // If no writer was created, the method returns early; the finally block still
                // runs, and no progress is reported.
                if ((generator.Pdfwriter == null))
                {
                    return;
                }
                generator.OpenPdf();
                cache.chap = generator.CreateChapter(StringResources.GetString(3278));
                cache.chap.BookmarkTitle = StringResources.GetString(3278);
                XmlNodeList nodes = cache.ReadNodes(StringResources.GetString(3290));
                TableWriter.WriteHWQD(nodes, generator, cache);
                generator.AddInChapter(cache.chap, true);
                // Processes pending Windows messages so the UI can repaint after the chapter is
                // added.
                Application.DoEvents();
            }
            catch (DocumentException exception)
            {
                DocumentException ex = exception;
                MessageBox.Show((ex.ToString()));
                // This returns before any progress is reported; the finally block still closes the PDF.
                return;
            }
            finally
            {
                // The writer is closed before the stream it writes to.
                if (generator.Pdfwriter != null)
                    generator.ClosePdf();
                if (stream != null)
                    stream.Close();
            }
            // This line is reached only when no early return or exception happened.
            ReportProgress(100, StringResources.GetString(3344), "");
        }

        void ReportProgress(int percent, string message, string detail)
        {
            pdfCreate.Call(percent, message, detail);
        }
    }
}
