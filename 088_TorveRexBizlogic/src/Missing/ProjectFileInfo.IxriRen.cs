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
    }
}
