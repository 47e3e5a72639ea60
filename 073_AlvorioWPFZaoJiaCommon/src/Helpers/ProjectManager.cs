// Own code written for the build: the open project's place on disk (no part holds it). Its caller
// (083 DbDatas.GcxxAutoData) reads Instance.projectItem.DBPath, the folder of the project's ProjectInfo.db.
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public class ProjectManager
    {
        private static readonly ProjectManager instance = new ProjectManager();

        public static ProjectManager Instance { get { return instance; } }

        public ProjectItem projectItem = new ProjectItem();

        public class ProjectItem
        {
            /// <summary>The folder that holds the open project's databases.</summary>
            public string DBPath { get; set; }

            /// <summary>The open project's database file, ProjectInfo.db in that folder.</summary>
            public string ProjectDbFile { get { return string.Concat(DBPath, "/ProjectInfo.db"); } }
        }
    }
}
