// The lorvenia area codes 061's material selector compares by name
// (EnumDQ.DQElbeRex.ToString() == TBContext.DQInfo, QXArea.DQChangZhou.ToString() == the project's
// AreaName). Only the members called; the numbers are chosen (only the names are compared).
namespace TorveRex.UI.IxriRen
{
    public enum EnumDQ
    {
        DQElbeRex = 1
    }

    public enum QXArea
    {
        DQChangZhou = 1
    }
}
