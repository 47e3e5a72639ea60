// Written for TorveRex.Bizlogic: the members 032's (中铝) BiaoShuManage calls when it packs the bid,
// written from that caller: the file nodes of the project (TBFileForm) and the records chosen for the bid
// under a member company's category node of hyChoose.xml.
using System;
using System.Data;
using System.Xml;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The project's file nodes (TBFileForm) by catalogue; hide leaves out those the file list
        /// does not show (display types -1 and 24, as GetListData).</summary>
        public virtual DataView GetTBFileForm(bool hide = true)
        {
            return ExecuteDataView("select * from TBFileForm" + (hide ? " where DisplayType not in (-1,24)" : "") + " order by FileCatalog");
        }
    }

    public partial class BiaoShuManage
    {
        /// <summary>
        /// Adds to a company's category node (/ZhengType/Main, material code clbm) one Choose element (Guid, Type)
        /// per record of that category chosen for the bid (IsNode=0, IsChoose) that belongs to the company
        /// (DanWeiGuid before "★" equal to danWeiGuid; every chosen record when no company key is given).
        /// </summary>
        protected virtual void GetChooseNetFileInfo(XmlNode mainNode, string danWeiGuid, string clbm)
        {
            string table = new HyZhiLiaoManage().GetTableNameByCLBM(clbm);
            if (string.IsNullOrEmpty(table))
            {
                return;
            }
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + table + " where IsNode=0 and IsChoose=true");
            bool byCompany = !string.IsNullOrEmpty(danWeiGuid) && dv.Table.Columns.Contains("DanWeiGuid");
            foreach (DataRowView row in dv)
            {
                if (byCompany && Convert.ToString(row["DanWeiGuid"]).Split('★')[0] != danWeiGuid)
                {
                    continue;
                }
                XmlElement choose = mainNode.OwnerDocument.CreateElement("Choose");
                choose.SetAttribute("Guid", Convert.ToString(row["Guid"]));
                choose.SetAttribute("Type", clbm);
                mainNode.AppendChild(choose);
            }
        }
    }
}
