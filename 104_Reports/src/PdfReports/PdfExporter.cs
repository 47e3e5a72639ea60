/*
 * Drives PDF export of the bid quantity summary. GenerateDocument loads the cached XML, opens a
 * writer on cache.strPath, creates the report chapter and lets TableWriter.WriteHWQD fill it from
 * the workbook nodes before adding the chapter. The writer and stream are closed in finally.
 * Progress goes to the parent object through ReportProgress only after a successful run.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using PdfWriterDialog;

namespace PdfReports
{
    partial class PdfExporter
    {
        private TELLANOCreate Parent = null;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PdfExporter(TELLANOCreate parent)
        {
			Parent = null;
            Parent = parent;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GenerateDocument(string option1, string option2, string option3, string option4, string option5, PDFGenerate pdf, GlobalCache cache)
        {
            FileStream stream = null;
			// The XML is loaded before the try block so that ReadNodes below reads this document.
			cache.InitXML(cache.strXml);
            try
            {
                pdf.Pdfwriter = pdf.NewDocumentFor416(cache.strPath, out stream);
                // A null writer ends the method; finally still closes the stream if one was
                // opened, and no progress is reported.
                if (pdf.Pdfwriter == null)
                    return;
                pdf.OpenPdf();
				cache.chap = pdf.CreateChapter("序号、分项工程名称、计量单位、分项工程量、项目总价措施项目费、职工工资、办公用品费、机械使用费、技术措施项目费、职工工资、办公用品费、机械使用费、组织措施项目费、职工工资、办公用品费、机械使用费、按措施项目费、职工工资、办公用品费、机械使用费、其它项目费、规费、税金、单位估价表及安全文明措施费汇总表、金额（单位：元）、工程量单价合价人工费材料费机械使用费其中、/（%）");
				cache.chap.BookmarkTitle = "序号、分项工程名称、计量单位、分项工程量、项目总价措施项目费、职工工资、办公用品费、机械使用费、技术措施项目费、职工工资、办公用品费、机械使用费、组织措施项目费、职工工资、办公用品费、机械使用费、按措施项目费、职工工资、办公用品费、机械使用费、其它项目费、规费、税金、单位估价表及安全文明措施费汇总表、金额（单位：元）、工程量单价合价人工费材料费机械使用费其中、/（%）";
				XmlNodeList list = cache.ReadNodes("SolvaDorDataSource/Workbook[@name='标价工程量清单汇总表']");
                TableWriter.WriteHWQD(list, pdf, cache);
                pdf.AddInChapter(cache.chap, true);
                // Lets the UI message loop run after the long write.
                Application.DoEvents();
            }
            catch (DocumentException de)
            {
                // Only DocumentException is caught and shown; other exceptions propagate after
                // finally closes the files.
                MessageBox.Show(de.ToString());
                return;
            }
            finally
            {
                if (pdf.Pdfwriter != null)
                    pdf.ClosePdf();
                if (stream != null)
                    stream.Close();
            }
            // Reached only when a writer was created and no exception occurred.
            ReportProgress(100, "报表生成成功", "");
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReportProgress(int percent, string message, string detail)
        {
            Parent.BFr4GTiBB0(percent, message, detail);
        }
    }
}
