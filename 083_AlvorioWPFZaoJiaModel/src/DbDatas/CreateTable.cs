// Own code written for the build: creates the open project's own tables in its ProjectInfo.db (no part holds
// it). Written from its caller, GcxxAutoData, which opens the same file and then brings the columns up to date.
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    public static class CreateTable
    {
        /// <summary>工程量自动办理表: one column per GcxxAutoItem property, made when the file lacks it.</summary>
        public static void CreatGcxxAutoMeasurement()
        {
            string path = ProjectManager.Instance.projectItem.ProjectDbFile;
            new DBHelper(path).CreateTable("[文GuidGuid]_工程信息_自动办理配置表", typeof(GcxxAutoItem));
        }
    }
}
