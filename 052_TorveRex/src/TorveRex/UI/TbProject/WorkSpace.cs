// TorveRex.UI: the work-space viewer the area plug-ins open (061 Document: the
// operating guide PDF). Written from its caller: it is LorroLin.frmViewPDF (FilePath) under this name.
namespace TorveRex.UI.TbProject.WorkSpace
{
    /// <summary>Shows one document (PDF) in a dialog.</summary>
    public class frmViewDocument : LorroLin.frmViewPDF
    {
    }
}
