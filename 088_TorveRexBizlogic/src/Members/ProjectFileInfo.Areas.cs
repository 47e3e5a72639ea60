// Written for TorveRex.Bizlogic: ProjectFileInfo members the area plug-ins call (020's bill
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

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// Drops the steps of the catalog FileCatalog ("" all) from the open project's step menu (TBContext.ucStepMenu),
        /// as after a clarification import, which changes the nodes; the menu is built again when the project opens.
        /// </summary>
        public virtual void DeleteStepMenu(string FileCatalog)
        {
            TalreNex.Controls.StepMenu menu = context.ucStepMenu;
            if (menu == null || menu.Steps == null)
            {
                return;
            }
            menu.Steps.RemoveAll(step => string.IsNullOrEmpty(FileCatalog) || step.NaviStepDisplayType == FileCatalog);
            menu.RefreshStepPanel(menu.Steps);
        }
    }
}
