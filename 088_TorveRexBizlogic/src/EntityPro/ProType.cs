// Written for TorveRex.Bizlogic: the project type of the maker's own ("固化") projects, which
// 081's ucImportZBAndTB tests against a check's XMType and a tender file's ProjectType. Nothing gives
// its value: chosen, apart from the numbered XMTypeName types.
namespace TorveRex.Bizlogic.EntityPro
{
    public static class ProType
    {
        public const string Alvorio = "Alvorio";
    }
}
