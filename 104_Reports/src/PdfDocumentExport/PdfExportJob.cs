/*
 * Writes a PDF through the supplied PDFGenerate and reports completion to the dialog held since
 * construction. It loads the cache's XML, opens a writer, creates a bookmarked chapter stored in
 * cac.chap, and passes the nodes it reads to TB.NodeWriter.WriteHWQD before adding the chapter.
 * The PDF is closed and 100 is reported only when no DocumentException occurs and a writer is
 * obtained.
 */
using System.IO;
using z3ZPTI8i06ludyn5aC;
namespace PdfDocumentExport {
    using static z3ZPTI8i06ludyn5aC.StringResolver;
    internal class PdfExportJob {
        ElvaLio.TELLANOCreate m_Dlg;
        public PdfExportJob(ElvaLio.TELLANOCreate o) {
            m_Dlg = null;
            m_Dlg = o;
        }
        public void GeneratePdf(string strXZQPath, string strHTCN, string strHTCNCode, string strWJMC, string strXlLx, Alvorio.ZTB.Core.PDFGenerate p, ElvaLio.GlobalCache cac) {
            System.IO.FileStream stream = null;
            // Loading the XML first lets the later ReadNodes call read from the current cache
            // content.
            cac.InitXML(cac.strXml);
            try {
                p.Pdfwriter = p.NewDocumentFor416(cac.strPath, out stream);
                // With no writer, the method returns before ClosePdf and before any progress is
                // reported.
                if (p.Pdfwriter == null) {
                    return;
                }
                p.OpenPdf();
                // The chapter is kept on the cache so that other writers, such as the table
                // section writer, can attach to it.
                cac.chap = (p.CreateChapter(RWZl32Mm4l(3786)));
                cac.chap.BookmarkTitle = (RWZl32Mm4l(3786));
                System.Xml.XmlNodeList nodeList = cac.ReadNodes(RWZl32Mm4l(3798));
                TB.NodeWriter.WriteHWQD(nodeList, p, cac);
                p.AddInChapter(cac.chap, true);
                System.Windows.Forms.Application.DoEvents();
            }
            catch (iTextSharp.text.DocumentException ex) {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return;
            }

            // The stream from NewDocumentFor416 is closed only after ClosePdf has run.
            p.ClosePdf();
            stream.Close();

            ReportProgress(100, RWZl32Mm4l(3852), "");
        }
        private void ReportProgress(int percent, string message, string detail) {
            m_Dlg.r5q1QpvRub(percent, message, detail);
        }
    }
}
