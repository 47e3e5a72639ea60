// Own code of TorveRex.Pro written for the build: Config's module types, by which AllFuncsByTypeForm lists the
// functions of its tab (the binding tab the new kind, the tool tab the old). No part gives their
// values (the platform's application types): each holds its name as text, chosen.
namespace TorveRex.Pro
{
    public static class Config
    {
        public const string MOUDLETYPENEW = "MOUDLETYPENEW";
        public const string MOUDLETYPEOLD = "MOUDLETYPEOLD";
    }
}
