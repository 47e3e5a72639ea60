using System.Windows.Forms;
using Alvorio.ZTB.Core;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;

namespace PdfReports
{
    /// <summary>
    /// 投标报价书PDF的生成。
    /// </summary>
    internal partial class PdfExporter
    {
        private TELLANOCreate tellaNoCreate;

        public PdfExporter(TELLANOCreate tellaNoCreate)
        {
            this.tellaNoCreate = tellaNoCreate;
        }

        private void SetMyProgress(int proValue, string progresslbl_Text, string progresslbl_Value)
        {
            tellaNoCreate.SetMyProgress(proValue, progresslbl_Text, progresslbl_Value);
        }

        /// <summary>
        /// 按投标报价书节点生成PDF
        /// </summary>
        /// <param name="zbfs"></param>
        /// <param name="gdwjm"></param>
        /// <param name="gdwj"></param>
        /// <param name="nbywbh"></param>
        /// <param name="zbwjh"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public void ReadOK(string zbfs, string gdwjm, string gdwj, string nbywbh, string zbwjh, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Both methods write to the same target: globalCache.strPath passed to
            // NewDocumentFor416. A later export replaces the file from an earlier one.
            string strSectionName416 = "投标文件";
            System.IO.FileStream objPDFStream416 = null;
            try
            {
                // A null writer means no document was opened. The method returns before OpenPdf,
                // and the progress display is not reset.
                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out objPDFStream416);
                if (pdfGenerate.Pdfwriter == null)
                {
                    return;
                }

                pdfGenerate.OpenPdf();

                // The chapter is stored in globalCache.chap because the section writers called
                // next read it from there and attach their sections to it.
                globalCache.chap = pdfGenerate.CreateChapter(strSectionName416);
                globalCache.chap.BookmarkTitle = strSectionName416;

                XmlNodeList nodeList416 = globalCache.ReadNodes("/投标人/投标报价书");
                TB.ChapterWriter.WriteHWQD(nodeList416, pdfGenerate, globalCache);

                //写入文件到Pdf文档
                pdfGenerate.AddInChapter(globalCache.chap, true);

                // This pumps the Windows message queue so the form can repaint during a long
                // export.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (DocumentException de)
            {
                // On a DocumentException the method returns after the finally block closes the
                // PDF, and the progress display is not reset. Only DocumentException is caught
                // here. Any other exception reaches the caller.
                System.Windows.Forms.MessageBox.Show(de.ToString());
                return;
            }
            finally
            {
                // The document must be closed before the stream. Closing the document flushes the
                // remaining PDF content into the stream.
                if (pdfGenerate.Pdfwriter != null)
                    pdfGenerate.ClosePdf();
                if (objPDFStream416 != null)
                    objPDFStream416.Close();
            }

            //还原进度条
            SetMyProgress(100, "", "");
        }

        /// <summary>
        /// 按新版样式生成PDF
        /// </summary>
        /// <param name="zbfs"></param>
        /// <param name="gdwjm"></param>
        /// <param name="gdwj"></param>
        /// <param name="nbywbh"></param>
        /// <param name="zbwjh"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public void ExportChapter(string zbfs, string gdwjm, string gdwj, string nbywbh, string zbwjh, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strSectionName = "投标文件";
            System.IO.FileStream objPDFStream = null;
            try
            {
                // This uses the same setup as ReadOK. The difference is that the new-style writer
                // reads its own nodes from globalCache instead of receiving a node list.
                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out objPDFStream);
                if (pdfGenerate.Pdfwriter == null)
                {
                    return;
                }

                pdfGenerate.OpenPdf();

                globalCache.chap = pdfGenerate.CreateChapter(strSectionName);
                globalCache.chap.BookmarkTitle = strSectionName;

                TB.ChapterWriterNew.WriteHWQD(pdfGenerate, globalCache);

                //写入文件到Pdf文档
                pdfGenerate.AddInChapter(globalCache.chap, true);

                System.Windows.Forms.Application.DoEvents();
            }
            catch (DocumentException de)
            {
                System.Windows.Forms.MessageBox.Show(de.ToString());
                return;
            }
            finally
            {
                if (pdfGenerate.Pdfwriter != null)
                    pdfGenerate.ClosePdf();
                if (objPDFStream != null)
                    objPDFStream.Close();
            }

            //还原进度条
            SetMyProgress(100, "", "");
        }
    }
}
