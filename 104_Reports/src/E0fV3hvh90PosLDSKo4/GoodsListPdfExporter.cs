/*
 * Exports a PDF to globalCache.strPath containing one cover chapter. Each method reloads the XML
 * from globalCache.strXml, opens the writer and stream, and lets a tHWQD writer fill the chapter.
 * It then adds the chapter and closes whatever was opened in a finally block. ExportFull passes
 * the tXMQD nodes to WriteHWQD, while ExportBrief calls WriteHWQD_WH with only the generator and
 * cache. Progress 100 reaches the owner only when the try block completes.
 */
namespace E0fV3hvh90PosLDSKo4 {
    using System.IO;
    using System.Runtime.CompilerServices;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using App.Reports2;

    internal class GoodsListPdfExporter {
        /// <summary>
        /// The owner that receives progress through ReportProgress; it is set in the constructor.
        /// </summary>
        private ElvaLio.TELLANOCreate creator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GoodsListPdfExporter(ElvaLio.TELLANOCreate owner) {
            creator = null;
            creator = owner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportFull(string reservedA, string reservedB, string reservedC, string reservedD, string strFile, PDFGenerate pdfGenerate, GlobalCache globalCache) {
            FileStream fs = null;
            // Runs before the try block, so a failure here propagates with no PDF state to close.
            globalCache.InitXML(globalCache.strXml);
            try {
                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                // If no writer could be created, the method returns without closing the PDF or
                // reporting progress.
                if (pdfGenerate.Pdfwriter == null) {
                    return;
                }
                pdfGenerate.OpenPdf();
                // Kept on globalCache because section writers such as WriteLxxm_WH create their
                // sections under globalCache.chap.
                globalCache.chap = pdfGenerate.CreateChapter("封面");
                globalCache.chap.BookmarkTitle = "封面";
                var nodes = globalCache.ReadNodes("/Business/tXMQD_LIST/tXMQD");
                tHWQD.WriteHWQD(nodes, pdfGenerate, globalCache);
                pdfGenerate.AddInChapter(globalCache.chap, true);
                // Lets the Windows Forms message loop handle pending messages before cleanup.
                System.Windows.Forms.Application.DoEvents();
            } catch (DocumentException ex) {
                // On a document error the message is shown and the method returns, after the
                // finally block closes the PDF and stream, without reporting progress.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return;
            } finally {
                // Only DocumentException is caught; other exceptions still run this cleanup and
                // then propagate. The writer and the stream are closed separately, so a stream
                // opened without a writer is still closed.
                if (pdfGenerate.Pdfwriter != null)
                    pdfGenerate.ClosePdf();
                if (fs != null)
                    fs.Close();
            }
            ReportProgress(100, "邀请投标单位", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportBrief(string reservedA, string reservedB, string reservedC, string reservedD, string strFile, PDFGenerate pdfGenerate, GlobalCache globalCache) {
            FileStream fs = null;
            globalCache.InitXML(globalCache.strXml);
            try {
                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                // Same early exit as in ExportFull; the finally block still closes fs if it was
                // opened.
                if (pdfGenerate.Pdfwriter == null) {
                    return;
                }
                pdfGenerate.OpenPdf();
                globalCache.chap = pdfGenerate.CreateChapter("封面");
                globalCache.chap.BookmarkTitle = "封面";
                tHWQD.WriteHWQD_WH(pdfGenerate, globalCache);
                pdfGenerate.AddInChapter(globalCache.chap, true);
                System.Windows.Forms.Application.DoEvents();
            } catch (DocumentException ex) {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return;
            } finally {
                if (pdfGenerate.Pdfwriter != null)
                    pdfGenerate.ClosePdf();
                if (fs != null)
                    fs.Close();
            }
            ReportProgress(100, "邀请投标单位", "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportProgress(int number, string message, string detail) {
            creator.ShowLbl(number, message, detail);
        }
    }
}
