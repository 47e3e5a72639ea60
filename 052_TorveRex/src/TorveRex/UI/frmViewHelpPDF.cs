// TorveRex.UI: the help-guide window that 035's Document [M_Question] opens on
// StartupPath\<Area>\操作说明.pdf. Its callers set the same members as frmViewPDF's (FilePath,
// IsCopyNew, TBContext, lblPrompt, lblCAhelp), so it is that viewer under the help window's name.
namespace TorveRex.UI
{
    public class frmViewHelpPDF : frmViewPDF
    {
    }
}
