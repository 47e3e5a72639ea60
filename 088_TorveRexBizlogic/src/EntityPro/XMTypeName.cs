// Written for TorveRex.Bizlogic: the project types by name (081's CtrChooseFile parses a
// type's name into its XMType number and back). The code names 1 (建设工程) and 2 (政府采购); the
// other names and numbers were chosen, up to the 7 types the callers test.
namespace TorveRex.Bizlogic.EntityPro
{
    public enum XMTypeName
    {
        建设工程 = 1,
        政府采购 = 2,
        交通工程 = 3,
        水利工程 = 4,
        铁路工程 = 5,
        园林工程 = 6,
        其他工程 = 7
    }
}
