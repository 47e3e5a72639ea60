/*
 * Drives one PDF export run. It loads the cached XML, opens a document and a file stream at the
 * cached path, builds a single chapter from nodes read out of the cache, then closes the document
 * and stream and reports completion to the owning part. The chapter is kept in g_cache.chap so
 * that writers receiving the cache can attach their content to it.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;

using Alvorio.ZTB.Core;

using ElvaLio;


using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfExport.Jobs
{
    class PdfExportJob
    {
        /// <summary>
        /// Receives the progress reports; a null part makes ReportProgress throw a
        /// NullReferenceException.
        /// </summary>
        private TELLANOCreate m_part;



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PdfExportJob(TELLANOCreate part)
        {
            m_part = null;
            m_part = part;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GeneratePdf(string strSelProjectID
            , string strSelProjectBH
            , string strSelProjectMC
            , string strSelPackageName
            , string strSelPackageNo
            , PDFGenerate PDFGenerate1
            , GlobalCache g_cache)
        {

            FileStream fs = null;

            g_cache.InitXML(g_cache.strXml);
            try
            {


                PDFGenerate1.Pdfwriter = PDFGenerate1.NewDocumentFor416(g_cache.strPath, out fs);
                // If the writer comes back null, the early return skips both the chapter and the
                // final progress report. The finally block then closes nothing, because its check
                // requires a writer.
                if (PDFGenerate1.Pdfwriter == null)
                {
                    return;
                }

                PDFGenerate1.OpenPdf();

                // In iTextSharp, Chapter derives from Section, and the cast exposes BookmarkTitle
                // for the chapter's outline entry.
                g_cache.chap = PDFGenerate1.CreateChapter(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(94104));
                ((Section)g_cache.chap).BookmarkTitle = YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(94104);

                XmlNodeList redmarkNodes = g_cache.ReadNodes(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(73722));

                TB.ReportRowWriter.WriteHWQD(redmarkNodes, PDFGenerate1, g_cache);


                // The chapter is added to the document only after its rows have been written into
                // it. DoEvents then lets pending window messages run.
                PDFGenerate1.AddInChapter(g_cache.chap, true);
                Application.DoEvents();

            }
            catch (DocumentException doce)
            {
                // On a DocumentException the method returns without the 100% progress report.
                MessageBox.Show(doce.ToString());
                return;
            }
            finally
            {
                if (PDFGenerate1.Pdfwriter != null && fs != null)
                {
                    // The inner finally closes the stream even if ClosePdf throws.
                    try
                    {
                        PDFGenerate1.ClosePdf();      //关闭
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }

            ReportProgress(100, YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(94116), "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportProgress(int percent, string caption, string summary)
        {
            m_part.trwhzPWncd(percent, caption, summary);
        }
    }
}
