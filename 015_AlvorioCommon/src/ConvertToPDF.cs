// Alvorio.Common.ConvertToPDF (and HtmlPrintSetting), written from its callers
// (034 frmExcelQD, HtmlShowForm, HyZhiLiaoInfo; 080 Program reads its Office error by message).
// Word, Excel and Project files are converted by driving Microsoft Office, which is not here: those
// calls report that through logOutput and throw an error naming Office. HTML is laid out with
// iTextSharp's HtmlWorker.
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace Alvorio.Common
{
    /// <summary>Page settings for an HTML to PDF conversion.</summary>
    public class HtmlPrintSetting
    {
        /// <summary>Print the page in landscape orientation.</summary>
        public bool Landscape { get; set; }
    }

    public class ConvertToPDF : IConvertToPDF
    {
        public delegate void LogHandle(string message);

        /// <summary>Progress and error messages of a conversion.</summary>
        public event LogHandle logOutput;

        private void Log(string message)
        {
            if (logOutput != null)
            {
                logOutput(message);
            }
        }

        private void NeedOffice(string application, string file)
        {
            string message = "Microsoft Office " + application + " is not installed: cannot convert " + file;
            Log(message);
            throw new InvalidOperationException(message);
        }

        public void ConvertWord2PDF(string docPath, string OutPDFPath)
        {
            ConvertWord2PDF(docPath, OutPDFPath, null);
        }

        public void ConvertWord2PDF(string docPath, string OutPDFPath, string printerName)
        {
            NeedOffice("Word", docPath);
        }

        public void ConvertExcel2PDF(string xlsPath, string OutPDFPath, string printerName)
        {
            NeedOffice("Excel", xlsPath);
        }

        public void ConvertProject2PDF(string mppPath, string OutPDFPath, string printerName)
        {
            NeedOffice("Project", mppPath);
        }

        public void ConvertHtml2PDF(string HtmlPath, string OutPDFPath)
        {
            ConvertHtml2PDF(HtmlPath, OutPDFPath, new HtmlPrintSetting());
        }

        public void ConvertHtml2PDF(string HtmlPath, string OutPDFPath, HtmlPrintSetting setting)
        {
            Log("转换" + HtmlPath);
            Rectangle size = setting != null && setting.Landscape ? PageSize.A4.Rotate() : PageSize.A4;
            using (FileStream output = new FileStream(OutPDFPath, FileMode.Create, FileAccess.Write))
            {
                Document document = new Document(size);
                PdfWriter.GetInstance(document, output);
                document.Open();
                using (StreamReader reader = new StreamReader(HtmlPath, true))
                {
                    foreach (IElement element in HtmlWorker.ParseToList(reader, new StyleSheet()))
                    {
                        document.Add(element);
                    }
                }
                document.Close();
            }
        }
    }
}
