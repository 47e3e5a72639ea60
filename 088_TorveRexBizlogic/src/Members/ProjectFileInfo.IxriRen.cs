// ProjectFileInfo members that 061's IxriRen forms call, written from those callers.
using System;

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
        /// <summary>The node's Word document is kept for the tech check (BasicDB.TechCheckNodeName names it).</summary>
        public virtual bool IsCheckTechFileNode(string RealName, string FileCatalog)
        {
            return BasicDB.Instance.ContainsTechCheckNodeName(RealName);
        }

        /// <summary>GetFile with only the rewrite choice (the callers name isMergeBak; round 0, type "0").</summary>
        public string GetFile(string RealName, string FileCatalog, bool isMergeBak)
        {
            return GetFile(RealName, FileCatalog, isMergeBak, 0);
        }

        /// <summary>Records how many records of the member table a credential node's page shows (TableName with
        /// the page's condition tblwhere), kept as the project key "NetZiLiaoState|catalog|node".</summary>
        public virtual void UpdateNetZiLiaoState(string TableName, string tblwhere, string nodeName, string fileCatalog)
        {
            if (string.IsNullOrEmpty(TableName))
            {
                return;
            }
            SaveProjectExInfor("NetZiLiaoState|" + fileCatalog + "|" + nodeName, TableName + "|" + tblwhere + "|" + CountNetZiLiao(TableName, tblwhere));
        }

        /// <summary>The records the node's page showed last time are all still in the member table (true when
        /// nothing was recorded yet).</summary>
        public virtual bool CheckNetZiLiaoState(string nodeName, string fileCatalog)
        {
            string state = GetProjectInforEx("NetZiLiaoState|" + fileCatalog + "|" + nodeName);
            if (string.IsNullOrEmpty(state))
            {
                return true;
            }
            string[] parts = state.Split('|');
            int recorded;
            if (parts.Length < 3 || !int.TryParse(parts[parts.Length - 1], out recorded))
            {
                return true;
            }
            string where = string.Join("|", parts, 1, parts.Length - 2);
            return CountNetZiLiao(parts[0], where) >= recorded;
        }

        int CountNetZiLiao(string tableName, string tblwhere)
        {
            try
            {
                return ExecuteToInt("select count(*) from " + tableName + " where 1=1 " + tblwhere);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>The folder of the project's member-material files (ends with "\\").</summary>
        public virtual string CLFileFolder
        {
            get { return context.TemplatePath + "CLFile\\"; }
        }
    }
}
