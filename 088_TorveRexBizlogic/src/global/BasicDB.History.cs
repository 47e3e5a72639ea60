// Missing own code of TorveRex.Bizlogic: BasicDB.RecordOpenProjectInfo, which the areas' OpenProject
// (024, 030, 031, 034) call as a project opens ("最近打开工程"): the file goes into the home desks'
// recent-project list (ProHistory).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Records the project file opened (code GCBH) as the most recent one.</summary>
        public virtual void RecordOpenProjectInfo(string GCBH, string projectFile)
        {
            new Profile.ProHistory().InsertHistory(projectFile);
        }
    }
}
