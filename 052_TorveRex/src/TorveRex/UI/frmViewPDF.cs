// TorveRex.UI: the PDF view and signing window the area forms open
// (019 GenTouBiaoFile, 027 TBFileUploadSXF, 061 SignTouBiaoFile) and whose open instances 061's
// GlobalCAModule closes when the CA tool reports a finished signature. Written from those callers:
// it is LorroLin's viewer (FilePath, LabInfo, lblPrompt, lblCAhelp, the signing events) working on
// a copy of the file unless told otherwise, with the callback type the CA tool reported.
namespace TorveRex.UI
{
    public class frmViewPDF : LorroLin.frmViewPDF
    {
        public frmViewPDF()
        {
            IsCopyNew = true;
        }

        /// <summary>The callback type the CA tool reported when it finished signing this file (GlobalCAModule).</summary>
        public string callbackRequestType { get; set; }
    }
}
