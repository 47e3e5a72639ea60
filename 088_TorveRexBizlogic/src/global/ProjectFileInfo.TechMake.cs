// Written for TorveRex.Bizlogic: ProjectFileInfo members that 022's bid-file builder (velderio
// BiaoShuManage) calls. Written from that caller: how the technical part of a node is made, by the
// node's display type (1 the plain technical bid, 37 the one made in the online editor: chosen, after
// the forms that the areas register for 1 and 37), and the order of the bid's nodes by catalog number.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>How the technical part of a node of display type DisplayType is made (others: BiaoShu, a plain document).</summary>
        public virtual TBContext.TechMakeType GetTechMakeType(string DisplayType)
        {
            switch (DisplayType)
            {
                case "1":
                    return TBContext.TechMakeType.中文通用技术标;
                case "37":
                    return TBContext.TechMakeType.诺云技术标;
                default:
                    return TBContext.TechMakeType.BiaoShu;
            }
        }

        /// <summary>The ORDER BY expression of TBFileForm by catalog number ("2" before "10", "4.1" after "4").</summary>
        public virtual string GetFileCatalogOrderStr()
        {
            return "cast(FileCatalog as real), FileCatalog";
        }
    }
}
