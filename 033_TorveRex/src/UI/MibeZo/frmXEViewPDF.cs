// frmXEViewPDF, the area's preview window of the bid file, which 033's
// TBFileUpload opens. Written from that caller: the PDF view window (FilePath, LabInfo) whose viewer
// opens the file in the control type the project's setting names (PDFType/BZTPDFType; none given,
// the viewer's own).
namespace TorveRex.UI.MibeZo
{
    public class frmXEViewPDF : TorveRex.UI.frmViewPDF
    {
        /// <summary>The PDF viewer type the file is opened in ("" keeps the viewer's own).</summary>
        public string ControlType
        {
            get { return fileShowCtl1.ControlType; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    fileShowCtl1.ControlType = value;
                }
            }
        }
    }
}
