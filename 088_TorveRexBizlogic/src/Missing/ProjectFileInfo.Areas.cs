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
