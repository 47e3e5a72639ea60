/*
 * Writes a PDF through pg and reports progress to the TELLANOCreate object passed to the
 * constructor. Export loads gc's XML and opens a writer for gc.strPath. It creates the chapter in
 * gc.chap, where the section writers add their sections, and passes the /document nodes to
 * TB.ReportWriter.WriteHWQD. It then appends the chapter. The finally block closes the writer and
 * the stream on every path, but progress 100 is reported only when the try block finishes
 * normally.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json.Linq;

namespace Reports.Export
{
    /// <summary>
    /// pdf文件生成
    /// </summary>
    internal class PdfExporter
    {

        #region 默认方法
        private ElvaLio.TELLANOCreate creator;
        public PdfExporter(ElvaLio.TELLANOCreate a)
        {
            creator = null;
            creator = a;
        }
        #endregion

        #region 方法

        public void Export(string strPath, string strPdfname, string PrintMC, string Fourth, string fi, PDFGenerate pg, ElvaLio.GlobalCache gc)
        {

            FileStream fs = null;
            // The XML must be loaded before the try block, because gc.ReadNodes and the section
            // writers read from it.
            gc.InitXML(gc.strXml);


            try
            {

                // fs is set through the out parameter; when the writer comes back null, the method
                // returns before opening anything, and only fs is closed.
                pg.Pdfwriter = pg.NewDocumentFor416(gc.strPath, out fs);
                if (pg.Pdfwriter == null)
                {
                    return;
                }
                pg.OpenPdf();

                #region tag打印
                // gc.chap must be set before WriteHWQD runs, because the section writers create
                // their sections under gc.chap.
                gc.chap = pg.CreateChapter("措施项目清单报价表");
                ((Section)(gc.chap)).BookmarkTitle = "措施项目清单报价表"; ;
                XmlNodeList zxhtList = gc.ReadNodes("/document");

                TB.ReportWriter.WriteHWQD(zxhtList, pg, gc);

                pg.AddInChapter(gc.chap, true);

                // DoEvents lets the Windows Forms message loop process pending UI messages while
                // the thread is still busy.
                Application.DoEvents();
                #endregion

            }
            catch (DocumentException ex)
            {
                // On a DocumentException the PDF is closed below but no progress is reported.
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                // Closing the PDF document is what writes the file out. An exception other than
                // DocumentException still passes through here before it propagates.
                if (pg.Pdfwriter != null)
                    pg.ClosePdf();// 关闭document以后才能看到pdf文件
                if (fs != null)
                    fs.Close();
            }

            ReportProgress(100, "生成成功", "");

        }


        private void ReportProgress(int progress, string message, string detail)
        {
            creator.ShowLbl(progress, message, detail);
        }
        #endregion
    }

}
