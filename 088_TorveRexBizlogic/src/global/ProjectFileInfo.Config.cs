// Written for TorveRex.Bizlogic: ProjectFileInfo's message look-up (088 ZiLiaoHelper, 029
// GenTouBiaoFile, 061 PreviewBSFile call MsgBoxConfig with a message key). The area message tables
// are not in the sources: the key is the text shown, as with the suite's hidden-string classes.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The message text of key for the project's area (the key itself: the tables are not in the sources).</summary>
        public virtual string MsgBoxConfig(string key)
        {
            return key;
        }
    }
}
