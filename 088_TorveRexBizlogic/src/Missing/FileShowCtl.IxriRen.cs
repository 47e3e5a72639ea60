// FileShowCtl constructor that 061's IxriRen.SignTouBiaoFile calls (a second pane in another PDF viewer), written from that caller.
namespace TorveRex.Bizlogic.Component
{
    public partial class FileShowCtl
    {
        /// <summary>The PDF viewer kind this pane was made for (BasicDB's PdfOpenType codes).</summary>
        public string PdfOpenType { get; set; } = string.Empty;

        /// <summary>A pane with its tools (showTools "1": the signing tools), showing fileName when given, in viewer pdfOpenType.</summary>
        public FileShowCtl(string showTools, string fileName, string pdfOpenType) : this()
        {
            InitSubCtl(showTools);
            PdfOpenType = pdfOpenType ?? string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                ShowFile(fileName);
            }
        }
    }
}
