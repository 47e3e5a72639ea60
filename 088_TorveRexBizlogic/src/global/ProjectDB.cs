// Written for TorveRex.Bizlogic: ProjectDB, a project database opened by its file (080
// Program.GetProjectDQInfo, history projects in ProjectFileInfo.CopyProject, the area parts'
// "new ProjectDB(ProjectFile).GetProjectDB()"), and ProjectDB2<T>, whose rows carry a POCO entity
// (CommonDataRow2<T>). SQLite, as the project files are.
using System.Data;
using Alvorio.Data;

namespace TorveRex.Bizlogic.@global
{
    public class ProjectDB
    {
        public ProjectDB(string FilePath)
        {
            this.FilePath = FilePath;
        }

        public string FilePath { get; }

        /// <summary>The database object (Alvorio.Data.DB) of the file.</summary>
        public DB GetProjectDB()
        {
            return new DB(FilePath, "", ProviderType.Sqlite);
        }

        public DataView ExecuteDataView(string strSql, object param = null)
        {
            return GetProjectDB().ExecuteDataView(strSql, param);
        }

        public void ExecuteNonQuery(string strSql, object param = null)
        {
            GetProjectDB().ExecuteNonQuery(strSql, param);
        }
    }

    public class ProjectDB2<T> : ProjectDB where T : class, new()
    {
        public ProjectDB2(string FilePath) : base(FilePath)
        {
        }

        /// <summary>A row of the table with the given key; Init() reads it into POCO_Entity.</summary>
        public CommonDataRow2<T> GetCommonDataRow(string tableName, DataField keyField)
        {
            return new CommonDataRow2<T>(tableName, keyField, FilePath, "", ProviderType.Sqlite);
        }
    }
}
