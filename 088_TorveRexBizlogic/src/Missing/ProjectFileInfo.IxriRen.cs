// ProjectFileInfo members that 061's IxriRen forms call, written from those callers.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The module type a node's display type is converted with. The areas' mapping files are
        /// not in the sources, so a display type maps to itself.</summary>
        public virtual string GetDisplayTypeConfig(string displayType)
        {
            return displayType;
        }
        /// <summary>The node's Word document is kept for the tech check (BasicDB.TechCheckNodeName names it).</summary>
        public virtual bool IsCheckTechFileNode(string RealName, string FileCatalog)
        {
            return BasicDB.Instance.ContainsTechCheckNodeName(RealName);
        }

        /// <summary>GetFile with only the rewrite choice (the callers name isMergeBak; round 0, type "0").</summary>
        public string GetFile(string RealName, string FileCatalog, bool isMergeBak)
        {
            return GetFile(RealName, FileCatalog, isMergeBak, 0);
        }
    }
}
