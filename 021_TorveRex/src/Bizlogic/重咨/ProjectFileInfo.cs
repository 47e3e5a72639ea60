/*
 * Reopens the project through the base class and, once that succeeds, rewrites every TBFileForm
 * row with DisPlayType 4 to 26, so an opened project never keeps type 4; a failed base open
 * returns false with nothing changed.
 */
namespace TorveRex.Bizlogic.重咨
{
    public class ProjectFileInfo : TorveRex.Bizlogic.global.ProjectFileInfo
    {
        public override bool OpenProject(string FileName)
        {
            if (!base.OpenProject(FileName))
            {
                return false;
            }
            if (base.ExecuteToInt("select Count(*) from TBFileForm where DisPlayType=4") > 0)
            {
                string cmdText = "update TBFileForm set DisPlayType=26 where DisPlayType=4";
                base.ExecuteNonQuery(cmdText);
            }
            return true;
        }
    }
}
