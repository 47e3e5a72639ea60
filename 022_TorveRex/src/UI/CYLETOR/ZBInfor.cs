// The tender-info page frmViewZBFile.InitZBInfor puts in its panel (the
// other areas ship one as <UI>.ZBInfor : LorroLin.ViewZBFile.ZBInfor; this one holds no overrides: none
// are in the sources).
namespace TorveRex.UI.CYLETOR
{
    public class ZBInfor : LorroLin.ViewZBFile.ZBInfor
    {
    }
}
