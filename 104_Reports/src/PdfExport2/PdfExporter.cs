/*
 * Writes a single-chapter PDF from cached XML data and reports completion to the object that
 * created the exporter. The constructor runs application startup and keeps the creator.
 * GenerateContent opens the writer and document, fills one chapter through one of two content
 * writers, and adds the chapter. It then closes whatever was opened before reporting 100 percent.
 */
using System;
using System.Text;
using System.IO;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Xml;

namespace PdfExport2
{
    class PdfExporter
    {
        /// <summary>
        /// Receives progress updates through ReportProgress and is set by the constructor.
        /// </summary>
        ElvaLio.TELLANOCreate owner;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PdfExporter(ElvaLio.TELLANOCreate creator)
        {
            AppInitializer.Startup.Initialize();
            owner = null;
            owner = creator;
        }
        #region 内容生成方式二
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GenerateContent(string arg1, string arg2, string arg3, string arg4, string arg5, Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            FileStream stream = null;
            // Loads the XML held in strXml so that the later ReadNodes call and the content
            // writers can read it.
            cache.InitXML(cache.strXml);
            try
            {
                pdf.Pdfwriter = pdf.NewDocumentFor416(cache.strPath, out stream);
                // If no writer is created, the method stops here. The finally block still closes
                // the stream if one was opened, but no progress is reported.
                if (pdf.Pdfwriter == null)
                    return;
                pdf.OpenPdf();
                cache.chap = pdf.CreateChapter(StringResources.StringTable.GetString(95484));
                cache.chap.BookmarkTitle = StringResources.StringTable.GetString(95484);

                
                // Only the cached side is lowercased, so the resource string is compared exactly
                // as stored.
                if (cache.DQInfo.ToLower() == StringResources.StringTable.GetString(95496))
                {
                    TB.PdfContentWriter.WriteHWQD_SY(pdf,cache);
                }
                else
                {
                    XmlNodeList nodes = cache.ReadNodes(StringResources.StringTable.GetString(10470));

                    TB.PdfContentWriter.WriteHWQD(nodes, pdf, cache);
                }
                // Adds the filled chapter to the document before the finally block closes it.
                pdf.AddInChapter(cache.chap, true);
                Application.DoEvents();
            }
            catch (DocumentException ex)
            {
                // A DocumentException is shown to the user and ends the method without the 100
                // percent report. Other exceptions propagate after the finally block runs.
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                if (pdf.Pdfwriter != null)
                    pdf.ClosePdf();
                if (stream != null)
                    stream.Close();
            }
            ReportProgress(100, StringResources.StringTable.GetString(95508), string.Empty);
        }
     
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportProgress(int percent, string message, string detail)
        {
            owner.UpdateProgress(percent, message, detail);
        }
    }
}
