// Missing own code of TorveRex.UI: the work-space viewer the area plug-ins open (061 Document: the
// operating guide PDF). Written from its caller: it is LorroLin.frmViewPDF with the file given as FilePath.
namespace TorveRex.UI.TbProject.WorkSpace
{
    /// <summary>Shows one document (PDF) in a dialog.</summary>
    public class frmViewDocument : LorroLin.frmViewPDF
    {
        /// <summary>The document shown.</summary>
        public string FilePath
        {
            get { return PDFPath; }
            set { PDFPath = value; }
        }
    }
}
