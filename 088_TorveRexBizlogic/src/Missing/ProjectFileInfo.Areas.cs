// Missing own code of TorveRex.Bizlogic: ProjectFileInfo members the area plug-ins call (020's bill
// form reads the Excel-bill unit folder with the out form of ExecuteToString). Written from the callers.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The query's first value as text; false (and "") when the query fails, e.g. its table is not in this project.</summary>
        public virtual bool ExecuteToString(string strSql, out string value)
        {
            try
            {
                value = ExecuteToString(strSql) ?? "";
                return true;
            }
            catch
            {
                value = "";
                return false;
            }
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The content of the stored file of that name (RealName, else FileName; the latest round's); null when there is none.</summary>
        public virtual byte[] GetFileByFileName(string name)
        {
            System.Data.DataView dv = ExecuteDataView("select BinFile from TBFiles where RealName=@name or FileName=@name order by ZBDYTimes desc", new { name });
            return dv.Count == 0 ? null : dv[0]["BinFile"] as byte[];
        }
    }
}
