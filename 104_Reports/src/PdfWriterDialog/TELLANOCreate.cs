using System;

namespace PdfWriterDialog
{
    /// <summary>
    /// The PDF creation host the drivers and exporters report to: it takes their progress
    /// (percent, what is being written, detail) and hands it to whoever shows it through the
    /// Progress event. Several method names are the same progress call under the names the
    /// callers use.
    /// </summary>
    public class TELLANOCreate
    {
        /// <summary>Bookmark titles of the PDFs put into a bid document.</summary>
        public const string CHAP_SIGN_ZBS = "招标书";
        public const string CHAP_SIGN_HT = "合同";
        public const string CHAP_SIGN_GG = "规格";

        /// <summary>Bid document format versions.</summary>
        public const string PBVERSION_416 = "416";
        public const string PBVERSION_4 = "4";

        /// <summary>The bill address written when the data has none.</summary>
        public string QDAddCur = "";

        public event Action<int, string, string> Progress;

        public int LastPercent { get; private set; }
        public string LastMessage { get; private set; }

        public void ShowLbl(int percent, string message, string detail)
        {
            LastPercent = percent;
            LastMessage = message;
            if (Progress != null) Progress(percent, message, detail);
        }

        public void UpdateProgress(int percent, string message, string detail) { ShowLbl(percent, message, detail); }
        public void ReportProgress(int percent, string message, string detail) { ShowLbl(percent, message, detail); }
        public void ShowProgress(int percent, string message, string detail) { ShowLbl(percent, message, detail); }
        public void SetMyProgress(int percent, string message, string detail) { ShowLbl(percent, message, detail); }
        public void AdjustHostHeight(int percent, string message, string detail) { ShowLbl(percent, message, detail); }
        public void Call(int percent, string message, string detail) { ShowLbl(percent, message, detail); }

        /// <summary>
        /// Adds a borderless cell with <paramref name="text"/> to <paramref name="table"/>, aligned by
        /// <paramref name="hAlign"/> (Element.ALIGN_*), in the font the writers' PDFGenerate has set;
        /// <paramref name="tag"/> names the cell for the caller only.
        /// </summary>
        public iTextSharp.text.pdf.PdfPCell AddToCell2_NoBoard_new(iTextSharp.text.pdf.PdfPTable table, string text, int hAlign, string tag)
        {
            Alvorio.ZTB.Core.PDFGenerate pdf = Alvorio.ZTB.Core.PDFGenerate.Instance;
            iTextSharp.text.Font font = pdf != null ? pdf.font : new iTextSharp.text.Font(Alvorio.ZTB.Core.PDFGenerate.BF, 9f);
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(text ?? "", font));
            cell.HorizontalAlignment = hAlign;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(cell);
            return cell;
        }
    }
}

namespace ReportWriterDialog
{
    /// <summary>The same host under the name these writers use (see PdfWriterDialog.TELLANOCreate).</summary>
    public class TELLANOCreate : PdfWriterDialog.TELLANOCreate
    {
    }
}

namespace ElvaLio
{
    /// <summary>The host the ElvaLio drivers report to; a class of the PdfWriterDialog.TELLANOCreate chain so every writer accepts it.</summary>
    public partial class TELLANOCreate : ReportWriterDialog.TELLANOCreate
    {
    }

    /// <summary>Font names of the PDF host.</summary>
    public static class TELLANOCreater
    {
        public const string TimesFont = "c:/windows/fonts/times.ttf";
    }
}
