// The area's comparison of a further tender file, which its frmViewZBFile
// opens (TorveRex.UI.MIREVEX.ViewZBFile.ZBFileCompare). Its own rules are not in the sources: it compares
// as the base LorroLin.ViewZBFile.ZBFileCompare does.
namespace TorveRex.UI.MIREVEX.ViewZBFile
{
    public class ZBFileCompare : LorroLin.ViewZBFile.ZBFileCompare
    {
    }
}
