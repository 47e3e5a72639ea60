/*
 * Reads the ZHGL_ReportTypeManage hierarchy and shows it as a TextTreeView that fills itself on
 * demand. Each row points at its parent through ParentReportTypeGuid, and rows with an empty
 * parent form the top level. LoadZiZhiTree adds the first level once and hooks
 * TextTreeView1_TreeNodePopulate, which adds a node's children only when that node is expanded.
 * GetNode runs one child query per row to make each node either a leaf with an input control or an
 * expandable branch. The other methods return counts and names, delete children, and count the
 * JSGC_BiaoDuanInfo rows bound to a report type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlTypes;
using Alvorio.MisBizLogic2;
using Alvorio.Web.UI.WebControls2X;
using Alvorio.MisBizLogic2.BL;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// DB_ReportType 的摘要说明。
    /// </summary>
    public class DB_ReportType
    {
        public DB_ReportType()
        {
		}

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through as null, and string concatenation then turns it
        /// into an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据源表码得到子表码View
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public DataView GetNextView(string DataCode)
        {
            return DB.ExecuteDataView("select * from ZHGL_ReportTypeManage Where ParentReportTypeGuid='" + EscapeSql(DataCode) + "' Order By OrderNum");
        }

        /// <summary>
        /// 根据表码删除子项
        /// </summary>
        /// <param name="DataCode"></param>
        public void DeleteView(string DataCode)
        {
            // Deletes only rows whose parent is DataCode, which is one level down; the row whose
            // ReportTypeGuid is DataCode is not touched.
            string ssql = " delete from ZHGL_ReportTypeManage where ParentReportTypeGuid = '" + EscapeSql(DataCode) + "' ";
            DB.ExecuteNonQuery(ssql);
        }
        /// <summary>
        /// 得到顶层表码View
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataView GetNextViewAll(DateTime dt)
        {
            // Always returns the top-level rows, those with an empty parent guid, sorted by
            // OrderNum; dt plays no part in the query.
            return DB.ExecuteDataView("select * from ZHGL_ReportTypeManage Where ParentReportTypeGuid='' Order By OrderNum");
        }

        /// <summary>
        /// 是否含有子项
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public bool IsHasChild(string DataCode)
        {
            // Counts the direct children only, so a row with one child returns true.
            int count = DB.ExecuteToInt("select Count(1) from ZHGL_ReportTypeManage Where ParentReportTypeGuid='" + EscapeSql(DataCode) + "' ");
            if (count > 0) return true;
            else
                return false;
        }
        /// <summary>
        /// 得到文本
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public string GetText(string DataCode)
        {

            string ssql = " select ReportTypeName from ZHGL_ReportTypeManage where ReportTypeGuid = '" + EscapeSql(DataCode) + "' ";
            return DB.ExecuteToString(ssql);

        }

        /// <summary>
        /// The Nodes.Count check stops a tree that already holds nodes from being filled a second
        /// time. The root text is taken from the row whose ReportTypeGuid is empty, and one node is
        /// added per top-level row in OrderNum order.
        /// </summary>
        public void LoadZiZhiTree(TextTreeView tree)
        {
            tree.AutoPostBack = false;
            if (tree.Nodes.Count == 0)
            {

                tree.RootNodeText = GetText(""); ;
                DataView view = GetNextView("");

                foreach (DataRowView row in view)
                {
                    AlvorioTreeNode node = GetNode(row["ReportTypeGuid"].ToString(), row["ReportTypeName"].ToString());
                    if (node != null)
                    {
                        tree.Nodes.Add(node);
                    }
                }
            }
            // The populate handler is attached even when the first level was already present,
            // because on-demand nodes get their children only through it.
            tree.TreeNodePopulate += TextTreeView1_TreeNodePopulate;
        }

        /// <summary>
        /// 得到Node
        /// </summary>
        /// <param name="ItemCode"></param>
        /// <param name="ItemText"></param>
        /// <returns></returns>
        private AlvorioTreeNode GetNode(string ItemCode, string ItemText)
        {
            AlvorioTreeNode node = null; 
            DataView view = DB.ExecuteDataView(" select * from ZHGL_ReportTypeManage where ParentReportTypeGuid = '" + EscapeSql(ItemCode) + "'");
            // A row with no children becomes a leaf: no on-demand loading, an input control and no
            // image. A row with children becomes an expandable node with an image and no input
            // control, and it is filled later by TextTreeView1_TreeNodePopulate. The else-if
            // condition always holds when it is reached, so node is never null here.
            if (view.Count <= 0)
            {
                node = new AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = false;
                node.ShowInputCtrl = true;
                node.ShowImage = false;
                
            }
            else if (view.Count > 0)
            {
                node = new AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = true;
                node.ShowInputCtrl = false;
                node.ExpandOnCheckedChanged = false;
                node.ShowImage = true;
            }
            return node;
        }

        public void TextTreeView1_TreeNodePopulate(object sender, AlvorioTreeNodeEventArgs e)
        {
            // e.Node.Value holds the ReportTypeGuid that GetNode used as the node value, so this
            // loads exactly that node's children in OrderNum order, and GetNode classifies each of
            // them again.
            DataView view = GetNextView(e.Node.Value);
            if (view.Count > 0)
            {
                foreach (DataRowView row in view)
                {
                    AlvorioTreeNode node = GetNode(row["ReportTypeGuid"].ToString(), row["ReportTypeName"].ToString());
                    if (node != null)
                    {
                        e.Node.ChildNodes.Add(node);
                    }
                }
            }
        }


        /// <summary>
        /// 报表模板所绑定的标段数量
        /// </summary>
        public int GetBiaoDuanCountByReportTypeGuid(string ReportTypeGuid)
        {
            // Returns 0 when no section row carries this report type.
            string sql = "SELECT Count(*) FROM JSGC_BiaoDuanInfo WHERE ReportTypeGuid='" + EscapeSql(ReportTypeGuid) + "'";
            return DB.ExecuteToInt(sql);
        }
       
	}
}
