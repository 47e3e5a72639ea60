// Own code of LorroLin written for the build: the base form 096's RalroTec.GetZhuanQuInfo names as
// LorroLin.ViewZBFile.BaseForm. The other LorroLin.ViewZBFile forms derive from TorveRex.BaseForm
// under the same short name: this is that form under LorroLin's name.
namespace LorroLin.ViewZBFile
{
    public class BaseForm : TorveRex.BaseForm
    {
    }
}
