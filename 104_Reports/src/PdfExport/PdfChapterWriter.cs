/*
 * Exports a PDF holding a single cover chapter, built from the nodes under one XML path and
 * written by NodeWriter. The cache loads the XML, the document is opened at the cache's path, and
 * the chapter is filled, added and closed; only a run that reaches the end reports completion
 * through the creator.
 */
using ElvaLio;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using TB;
namespace PdfExport
{
    internal class PdfChapterWriter
    {
        /// <summary>
        /// Receives the progress and status text through ShowLbl.
        /// </summary>
        private TELLANOCreate creator;

        public PdfChapterWriter(TELLANOCreate creator)
        {
            this.creator = null;
            this.creator = creator;
        }

        private void ReportProgress(int progress, string message, string detail)
        {
            creator.ShowLbl(progress, message, detail);
        }

        public void WriteChapter(string path, string projname, string ztbsegname, string fbdlr, string lxdh, PDFGenerate pdf, GlobalCache gc)
        {
            FileStream fs = null;
            // The XML has to be loaded before ReadNodes queries it below.
            gc.InitXML(gc.strXml);
            try
            {
                // The stream comes back through out so that the finally block can close it.
                pdf.Pdfwriter = pdf.NewDocumentFor416(gc.strPath, out fs);
                if (pdf.Pdfwriter == null)
                {
                    // A null writer ends the export silently: the PDF is not closed, and no progress
                    // report goes to the dialog.
                    return;
                }
                pdf.OpenPdf();
                //封面
                gc.chap = pdf.CreateChapter("拦标价封面");
                gc.chap.BookmarkTitle = "填写拦标价";
                XmlNodeList nl = gc.ReadNodes("/BiaoTongDaYa/PingMing/填写拦标价");
                NodeWriter.WriteHWQD(nl, pdf, gc);
                pdf.AddInChapter(gc.chap, true);
                // Lets the form repaint during a long export.
                Application.DoEvents();
            }
            catch (DocumentException de)
            {
                MessageBox.Show(de.ToString());
                // Returning here skips the final progress report; the finally block still closes.
                return;
            }
            finally
            {
                // The PDF is closed before its stream so that the document's last output reaches
                // the file.
                if (pdf.Pdfwriter != null)
                    pdf.ClosePdf();
                if (fs != null)
                    fs.Close();
            }
            this.ReportProgress(100, "制作PDF完成", "");
        }
    }
}
