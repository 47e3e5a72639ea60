/*
 * Reads the Sys_XiaQu table of region codes and turns it into a detail object, drop-down lists,
 * tree nodes, name lookups and code-prefix checks. The code treats each CityCode as a layered
 * string. The first two characters are compared for out-of-province checks, the first four group a
 * city with the codes under it, and a '00' ending marks a top-level entry that may have children.
 * Several members branch on configuration values read through ApplicationOperate, mainly a
 * system-level setting compared with "省" and a configured region code whose first two or four
 * characters serve as prefixes. InitCityTree_DisplayInYeWu builds the first level of a tree and
 * hooks tree_TreeNodePopulate, which loads the child codes when an expandable node is opened.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Alvorio.MisBizLogic2;
using Alvorio.Web.UI.WebControls2X;
using System.Data.Common;
using Alvorio.Frame.Common;
using Alvorio.Frame.Bizlogic;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// DB_Sys_XiaQu 的摘要说明
    /// </summary>
    public class DB_Sys_XiaQu
    {
        /// <summary>
        /// 根据主键获取详细信息
        /// </summary>
        public Detail_Sys_XiaQu Detail_ByCityCode(string CityCode)
        {
            Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            // CmdSwitch chooses between two spellings of the same query, one with an @ parameter
            // prefix and one with a : prefix. The parameter is added by the bare name m_CityCode,
            // so it fits either form.
            string sql = DatabaseSettings.CmdSwitch("SELECT * FROM Sys_XiaQu WHERE  CityCode=@m_CityCode", "SELECT * FROM Sys_XiaQu WHERE  CityCode=:m_CityCode");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "m_CityCode", DbType.String, CityCode);
            // The result is buffered in a DataSet and read through CreateDataReader, so the reader
            // walks rows that are already in memory.
            IDataReader reader = db.ExecuteDataSet(sql_cmd).CreateDataReader();
            // The object is created before the read, so callers always get one back. With no
            // matching row, every field keeps its default: null strings, Row_ID 0 and OperateDate
            // DateTime.MinValue. If several rows match, only the first is read.
            Detail_Sys_XiaQu m_Sys_XiaQu = new Detail_Sys_XiaQu();
            if (reader.Read())
            {
                // Each column is copied only when it is not DBNull, and the field keeps its
                // default otherwise. This also keeps Convert.ToDateTime and Convert.ToInt32 from
                // throwing on DBNull for the OperateDate and Row_ID columns.
                if (!Convert.IsDBNull(reader["BelongXiaQuCode"]))
                {
                    m_Sys_XiaQu.BelongXiaQuCode = Convert.ToString(reader["BelongXiaQuCode"]);
                }
                if (!Convert.IsDBNull(reader["OperateUserName"]))
                {
                    m_Sys_XiaQu.OperateUserName = Convert.ToString(reader["OperateUserName"]);
                }
                if (!Convert.IsDBNull(reader["OperateDate"]))
                {
                    m_Sys_XiaQu.OperateDate = Convert.ToDateTime(reader["OperateDate"]);
                }
                if (!Convert.IsDBNull(reader["Row_ID"]))
                {
                    m_Sys_XiaQu.Row_ID = Convert.ToInt32(reader["Row_ID"]);
                }
                if (!Convert.IsDBNull(reader["YearFlag"]))
                {
                    m_Sys_XiaQu.YearFlag = Convert.ToString(reader["YearFlag"]);
                }
                if (!Convert.IsDBNull(reader["RowGuid"]))
                {
                    m_Sys_XiaQu.RowGuid = Convert.ToString(reader["RowGuid"]);
                }
                if (!Convert.IsDBNull(reader["CityCode"]))
                {
                    m_Sys_XiaQu.CityCode = Convert.ToString(reader["CityCode"]);
                }
                if (!Convert.IsDBNull(reader["CityName"]))
                {
                    m_Sys_XiaQu.CityName = Convert.ToString(reader["CityName"]);
                }
                if (!Convert.IsDBNull(reader["Org"]))
                {
                    m_Sys_XiaQu.Org = Convert.ToString(reader["Org"]);
                }
                if (!Convert.IsDBNull(reader["XiaQuNO"]))
                {
                    m_Sys_XiaQu.XiaQuNO = Convert.ToString(reader["XiaQuNO"]);
                }
            }
            reader.Close();
            sql_cmd.Dispose();
            return m_Sys_XiaQu;
        }

        /// <summary>
        /// 辖区管理详细信息
        /// </summary>
        public class Detail_Sys_XiaQu
        {
            /// <summary>
            /// 隶属辖区
            /// </summary>
            public string BelongXiaQuCode;
            /// <summary>
            /// 作者(最近修改人)
            /// </summary>
            public string OperateUserName;
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime OperateDate;
            /// <summary>
            /// 系统编码
            /// </summary>
            public int Row_ID;
            /// <summary>
            /// 年份标识
            /// </summary>
            public string YearFlag;
            /// <summary>
            /// 行标识
            /// </summary>
            public string RowGuid;
            /// <summary>
            /// 辖区代码
            /// </summary>
            public string CityCode;
            /// <summary>
            /// 辖区名称
            /// </summary>
            public string CityName;
            /// <summary>
            /// 是否显示在业务窗口
            /// </summary>
            public string Org;
            /// <summary>
            /// 辖区序号
            /// </summary>
            public string XiaQuNO;
        }

        /// <summary>
        /// 绑定DDL
        /// </summary>
        public void BindDDL(DropDownTextBox DDL)
        {
            // Lists only entries whose code ends in '00', ordered by code, showing CityName and
            // storing CityCode as the item value. For example, 320100 would be listed and 320102
            // would not.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' order by CityCode ";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
        }

        /// <summary>
        /// 绑定DDL：选中某项
        /// </summary>
        public void BindDDL(DropDownTextBox DDL, string SelectedXiaQu)
        {
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00'  order by CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            // The selection is matched on item value, so SelectedXiaQu must be a full CityCode as
            // bound above.
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        /// <summary>
        /// 绑定DDL：包括全部和省外
        /// </summary>
        public void BindDDL_AddAll_AddOutProvince(DropDownTextBox DDL)
        {
            // In province-level mode (the setting equals "省") the list holds codes ending '01'
            // whose first four characters differ from those of the configured region code, which
            // must be at least four characters or Substring throws. In any other mode no query
            // runs and the list gets only the "所有" item with value "0".
            if (ApplicationOperate.GetConfigValueByName("AlvorioBid_系统级别").Equals("省"))
            {
                string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '01'  and Left(CityCode,4) != '" + ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 4) + "' ORDER BY CityCode";
                DDL.DataSource = DB.ExecuteDataView(sql);
                DDL.DataTextField = "CityName";
                DDL.DataValueField = "CityCode";
                DDL.DataBind();
                // Added after DataBind, so the fixed items sit around the bound rows: "所有" (value
                // "0") first and "省外" (value "-1") last.
                DDL.Items.Insert(0, new DropDownItem("所有", "0"));
                DDL.Items.Add(new DropDownItem("省外", "-1"));
            }
            else
            {
                DDL.Items.Add(new DropDownItem("所有", "0"));
            }
        }

        /// <summary>
        /// 绑定DDL：包括全部
        /// </summary>
        public void BindDDL_AddAll(DropDownTextBox DDL)
        {
            // Same query as the province-level branch above, but it runs whatever the system level
            // is, and only the "所有" item is prepended.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '01'  and Left(CityCode,4) != '" + ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 4) + "' ORDER BY CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            DDL.Items.Insert(0, new DropDownItem("所有", "0"));
        }

        /// <summary>
        /// 绑定DDL：包含所有:选中某项，包括全部和省外
        /// </summary>
        public void BindDDL_AddAll_AddOutProvince(DropDownTextBox DDL, string SelectedXiaQu)
        {
            // Runs without checking the system level, unlike the one-argument overload.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '01' and Left(CityCode,4) != '" + ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 4) + "' ORDER BY CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            DDL.Items.Insert(0, new DropDownItem("所有", "0"));
            // Here the "省外" item's value is the configured region code itself rather than "-1", so
            // the two overloads give that item different values.
            DDL.Items.Add(new DropDownItem("省外", ApplicationOperate.GetConfigValueByName("系统所在省辖区")));
            // Selection happens after both fixed items are added, so passing "0" selects "所有".
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        /// <summary>
        /// 辖区树初始化
        /// </summary>
        /// <param name="TextTreeView1">树控件</param>
        /// <param name="OnlyBigCity">是否只加载大市</param>
        public void InitCityTree(TextTreeView TextTreeView1, bool OnlyBigCity)
        {
            // Existing nodes are cleared, so each call rebuilds the tree from scratch.
            TextTreeView1.Nodes.Clear();
            AlvorioTreeNode proNode = new AlvorioTreeNode();
            // The root entry is the first row whose code ends in '0001' and is a leaf with an
            // input control. If there is no such row, the tree starts directly with the city
            // nodes.
            DataView dtProvince = DB.ExecuteDataView("select CityName,CityCode from Sys_XiaQu where Right(CityCode,4)='0001'");
            if (dtProvince.Count > 0)
            {
                proNode = new AlvorioTreeNode(dtProvince[0]["CityName"].ToString(), dtProvince[0]["CityCode"].ToString());

                proNode.PopulateOnDemand = false;
                proNode.ShowInputCtrl = true;
                proNode.ShowImage = false;
                TextTreeView1.Nodes.Add(proNode);
            }
            string sql = "";
            if (OnlyBigCity)
            {
                sql = "select * from Sys_XiaQu where Right(CityCode,2)='00'  order by CityCode";
            }
            else
            {
                sql = "select * from Sys_XiaQu order by CityCode";
            }
            DataView dtCity = DB.ExecuteDataView(sql);//先查出地市
            // An independent copy is used so that its RowFilter can change for each city without
            // touching dtCity's filter, while still seeing every row the query returned.
            DataView dtCounty = dtCity.Table.Copy().DefaultView;
            // The SUBSTRING in a DataView filter is 1-based, so this keeps codes whose fifth and
            // sixth characters are '00'. For example, it keeps 320100 but not 320102 or 320001, so
            // the '0001' root row is not repeated here.
            dtCity.RowFilter = "substring(CityCode,5,2)='00'";
            for (int i = 0; i < dtCity.Count; i++)
            {
                proNode = new AlvorioTreeNode(dtCity[i]["CityName"].ToString(), dtCity[i]["CityCode"].ToString());
                // Filters the copy down to every code that starts with this city's first four
                // characters; the city itself is always one of them.
                dtCounty.RowFilter = " substring(CityCode,1,4)='" + dtCity[i]["CityCode"].ToString().Substring(0, 4) + "'";
                // More than one match means another code shares the prefix, e.g. 320100 with
                // 320101, so the city becomes an expandable node populated on demand with no input
                // control. A count of one makes it a selectable leaf. With OnlyBigCity true, only
                // '00' codes are loaded, so a city gets a second match only if its code appears
                // twice.
                if (dtCounty.Count > 1)
                {
                    proNode.PopulateOnDemand = true;
                    proNode.ShowInputCtrl = false;
                    proNode.ExpandOnCheckedChanged = false;
                    proNode.ShowImage = true;
                }
                else
                {
                    proNode.PopulateOnDemand = false;
                    proNode.ShowInputCtrl = true;
                    proNode.ShowImage = false;
                }
                TextTreeView1.Nodes.Add(proNode);
            }
        }

        public void InitCityTree_DisplayInYeWu(TextTreeView tree, bool OnlyBigCity)
        {
            // Nodes are built only when the tree is empty, so a tree that already holds nodes
            // keeps them as they are.
            if (tree.Nodes.Count == 0)
            {
                AlvorioTreeNode proNode = new AlvorioTreeNode();
                // Same layout as InitCityTree, except every query also requires IsDisplayInYeWu =
                // '1'. This drops hidden entries from the root and the city level, and the count
                // test below counts only displayed codes.
                DataView dtProvince = DB.ExecuteDataView("select CityName,CityCode from Sys_XiaQu where Right(CityCode,4)='0001' and IsDisplayInYeWu = '1'");
                if (dtProvince.Count > 0)
                {
                    proNode = new AlvorioTreeNode(dtProvince[0]["CityName"].ToString(), dtProvince[0]["CityCode"].ToString());

                    proNode.PopulateOnDemand = false;
                    proNode.ShowInputCtrl = true;
                    proNode.ShowImage = false;
                    tree.Nodes.Add(proNode);
                }
                string sql = "";
                if (OnlyBigCity)
                {
                    sql = "select CityName,CityCode from Sys_XiaQu where Right(CityCode,2)='00' and IsDisplayInYeWu = '1'  order by CityCode";
                }
                else
                {
                    sql = "select CityName,CityCode from Sys_XiaQu where IsDisplayInYeWu = '1' order by CityCode";
                }
                DataView dtCity = DB.ExecuteDataView(sql);//先查出地市
                DataView dtCounty = dtCity.Table.Copy().DefaultView;
                dtCity.RowFilter = "substring(CityCode,5,2)='00'";
                for (int i = 0; i < dtCity.Count; i++)
                {
                    proNode = new AlvorioTreeNode(dtCity[i]["CityName"].ToString(), dtCity[i]["CityCode"].ToString());
                    dtCounty.RowFilter = " substring(CityCode,1,4)='" + dtCity[i]["CityCode"].ToString().Substring(0, 4) + "'";
                    if (dtCounty.Count > 1)
                    {
                        // Expandable cities in this tree also start expanded.
                        proNode.Expanded = true;
                        proNode.PopulateOnDemand = true;
                        proNode.ShowInputCtrl = false;
                        proNode.ExpandOnCheckedChanged = false;
                        proNode.ShowImage = true;

                    }
                    else
                    {
                        proNode.PopulateOnDemand = false;
                        proNode.ShowInputCtrl = true;
                        proNode.ShowImage = false;
                    }
                    tree.Nodes.Add(proNode);
                }
            }
            // The handler is attached outside the empty check, so it is registered on every call
            // whether or not nodes were built. Each call adds one more subscription to the same
            // tree object.
            tree.TreeNodePopulate += new AlvorioTreeNodeEventHandler(tree_TreeNodePopulate);
        }

        /// <summary>
        /// Supplies the children of an expandable node when the tree requests them. The children
        /// are county-level codes under the node's four-character prefix.
        /// </summary>
        void tree_TreeNodePopulate(object sender, AlvorioTreeNodeEventArgs e)
        {
            // Only nodes whose value ends in '00' get children; any other node returns with
            // nothing added.
            if (DB_Common.Right(e.Node.Value, 2) != "00") return;
            // For a node value of 320100, the prefix is 3201.
            string subCityCode = DB_Common.Left(e.Node.Value, 4);//查出该城市的县
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            // Children are displayed codes with that prefix that do not end in '00', so the parent
            // itself is excluded. The prefix is passed as a parameter in both SQL forms.
            string sql = DatabaseSettings.CmdSwitch("select CityName,CityCode from Sys_XiaQu where  right(CityCode,2)<>'00' and IsDisplayInYeWu = '1' and left(CityCode,4)=@SubCityCode order by CityCode", "select CityName,CityCode from Sys_XiaQu where  right(CityCode,2)<>'00' and IsDisplayInYeWu = '1' and left(CityCode,4)=:SubCityCode order by CityCode");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "SubCityCode", DbType.String, subCityCode);
            DataView dtCounty = db.ExecuteDataView(sql_cmd);
            foreach (DataRowView drv in dtCounty)
            {
                AlvorioTreeNode editnode = new AlvorioTreeNode(drv["CityName"].ToString(), drv["CityCode"].ToString());
                editnode.ExpandOnCheckedChanged = true;
                editnode.ShowInputCtrl = true;
                // A child starts checked when its code equals the tree's current Value, so the
                // chosen region shows as checked once its city is expanded.
                editnode.Checked = (editnode.Value == ((Alvorio.Web.UI.WebControls2X.TextTreeView)sender).Value);
                editnode.RunClickEvtOnInit = true;
                editnode.PopulateOnDemand = false;
                editnode.ShowImage = false;
                editnode.ReturnFullPath = true;
                e.Node.ChildNodes.Add(editnode);
            }
        }

        /// <summary>
        /// 获取会员可审核的
        /// </summary>
        public string[] GetHuiYuanShenHeXiaQu(string AreaCode)
        {
            // The result is a pair: index 0 holds a region code and index 1 the text that
            // DB_AreaInfo_Ope gives for a related code. It starts as two empty strings, and every
            // branch overwrites both.
            string[] s = new string[2] { "", "" };
            if (Frame_Config.GetConfigValue("AlvorioBid_系统级别") == "省")
            {
                // Province-level mode compares two-character prefixes and other modes compare
                // four-character ones, so AreaCode needs at least four characters. Example with
                // configured code 320001 and AreaCode 320105: in province mode "32" matches,
                // giving {"320101", text for "320100"}. In other modes "3201" differs from "3200",
                // giving {"320001", text for "320001"}.
                if (AreaCode.Substring(0, 2) != ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 2))
                {
                    s[0] = ApplicationOperate.GetConfigValueByName("系统所在省辖区");//本省省会
                    s[1] = new DB_AreaInfo_Ope().GetText(s[0]);
                }
                else
                {
                    // Within the same prefix, the code is the area's four-character prefix plus
                    // "01", while the name is looked up for that prefix plus "00".
                    s[0] = AreaCode.Substring(0, 4) + "01";
                    s[1] = new DB_AreaInfo_Ope().GetText(AreaCode.Substring(0, 4) + "00");
                }
            }
            else
            {
                if (AreaCode.Substring(0, 4) != ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 4))
                {
                    s[0] = ApplicationOperate.GetConfigValueByName("系统所在省辖区");
                    s[1] = new DB_AreaInfo_Ope().GetText(s[0]);
                }
                else
                {
                    s[0] = AreaCode.Substring(0, 4) + "01";
                    s[1] = new DB_AreaInfo_Ope().GetText(AreaCode.Substring(0, 4) + "00");
                }
            }
            return s;
        }

        /// <summary>
        /// 获取辖区名称
        /// </summary>
        public static string GetXiaQuName(string XiaQuCode)
        {
            // The method is static, so it opens its own Database. Convert.ToString turns both a
            // missing row (null) and a null name (DBNull) into an empty string.
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("Select CityName From Sys_XiaQu where CityCode = @XiaQuCode", "Select CityName From Sys_XiaQu where CityCode = :XiaQuCode");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "XiaQuCode", DbType.String, XiaQuCode);
            return Convert.ToString(db.ExecuteScalar(sql_cmd));
        }


        /// <summary>
        /// 获取顶层辖区
        /// </summary>
        public DataView GetTopLevelXiaQu()
        {
            // An empty setting falls back to "省".
            string toplevel = ApplicationOperate.GetConfigValueByName("交易平台_顶层辖区级别");
            toplevel = toplevel == "" ? "省" : toplevel;
            string sqlprovince = "";
            string sqlshi = "";
            if (toplevel == "省")
            {
                // In that mode, only codes ending in '00' are listed.
                sqlprovince = " and Right(CityCode,2)='00'";
            }
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            // hasChild is computed in SQL as 1 for codes ending in '00' and 0 otherwise, marking
            // which rows can have sub-regions.
            string sql = DatabaseSettings.CmdSwitch("SELECT RowGuid,CityCode,CityName,Org,case when right(cityCode,2)='00' then 1 else 0 end as hasChild FROM Sys_XiaQu WHERE  1=1 " + sqlprovince + " order by CityCode", "SELECT RowGuid,CityCode,CityName,Org,case when right(cityCode,2)='00' then 1 else 0 end as hasChild FROM Sys_XiaQu WHERE  1=1 " + sqlshi + " order by CityCode");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            return db.ExecuteDataView(sql_cmd);
        }

        /// <summary>
        /// 获取指定地区的子地区
        /// </summary>
        public DataView GetSubXiaQu(string ParentCityCode, int ParentCodeLen)
        {
            string sqlprovince = "";
            string sqlshi = "";
            // Builds a prefix filter from the first ParentCodeLen characters of ParentCityCode,
            // doubles any single quotes, and drops codes ending in '00'. With ("320100", 4) it
            // matches 320101 and 320102 but not 320100. A ParentCityCode shorter than
            // ParentCodeLen makes Substring throw.
            sqlprovince = " and left(CityCode," + ParentCodeLen.ToString() + ")='" + ParentCityCode.Substring(0, ParentCodeLen).Replace("'", "''") + "' and Right(CityCode,2)<>'00'";
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("SELECT RowGuid,CityCode,CityName,Org,case when right(cityCode,2)='00' then 1 else 0 end as hasChild FROM Sys_XiaQu WHERE  1=1 " + sqlprovince + " order by CityCode", "SELECT RowGuid,CityCode,CityName,Org,case when right(cityCode,2)='00' then 1 else 0 end as hasChild FROM Sys_XiaQu WHERE  1=1 " + sqlshi + " order by CityCode");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            return db.ExecuteDataView(sql_cmd);
        }

        /// <summary>
        /// 绑定某级辖区下级地区
        /// </summary>
        public void BindSubXiaQu(DropDownTextBox DDL, string ParentXiaQu)
        {
            // A four-character prefix is used, so the list holds the non-'00' codes under the
            // parent's city prefix.
            DDL.DataSource = GetSubXiaQu(ParentXiaQu, 4);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            // The parent value is selected only if it is among those children, which means it does
            // not end in '00'.
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(ParentXiaQu));
        }

        /// <summary>
        /// 绑定DDL：顶层辖区
        /// </summary>
        public void BindDDL_TopLevelXiaQu(DropDownTextBox DDL)
        {
            // Same rows as BindDDL's query, bound without any extra items.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' order by CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
        }

        /// <summary>
        /// 绑定DDL：顶层辖区
        /// </summary>
        public static DataView GetDataView_TopLevelXiaQu()
        {
            // Same query, returned as rows instead of being bound.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' order by CityCode";
            return DB.ExecuteDataView(sql);
        }

        /// <summary>
        /// 是否为省外单位
        /// </summary>
        public static bool IsOutProvice(string AreaCode)
        {
            // True when the first two characters differ from those of the configured region code;
            // both strings need at least two characters. For example, 330100 against 320001 gives
            // true.
            return AreaCode.Substring(0, 2) != ApplicationOperate.GetConfigValueByName("系统所在省辖区").Substring(0, 2);
        }

        /// <summary>
        /// 是否为省级用户
        /// </summary>
        public static bool IsProvinceUser(string OUCode)
        {
            // This is a whole-string comparison, so only the configured code itself counts.
            return OUCode == ApplicationOperate.GetConfigValueByName("系统所在省辖区");
        }

        /// <summary>
        /// 绑定DDL：顶层辖区:非省级
        /// </summary>
        public void BindDDL_NoProvince(DropDownTextBox DDL, string SelectedXiaQu)
        {
            // Keeps codes ending in '00' except those ending in '0000'; for example, 320100 stays
            // and 320000 is dropped.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' and  Right(CityCode,4)<>'0000' order by CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        public void BindDDL_NoProvince_01(DropDownTextBox DDL, string SelectedXiaQu)
        {
            // Lists codes ending in '01' except the one code excluded by the literal in the query.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '01' and CityCode <> '210001' order by CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        /// <summary>
        /// 绑定DDL：顶层辖区:非省级:添加全部
        /// </summary>
        public void BindDDL_NoProvince_AddAll(DropDownTextBox DDL, string SelectedXiaQu)
        {
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' and  Right(CityCode,4)<>'0000' order by CityCode";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            // "所有" ("0") is inserted before the selection, so passing "0" selects it.
            DDL.Items.Insert(0, new DropDownItem("所有", "0"));
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        /// <summary>
        /// 获取DataView：顶层辖区:非省级
        /// </summary>
        public static DataView GetDataView_TopLevelXiaQuNoProvince()
        {
            // Same rows as BindDDL_NoProvince, returned unbound.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2) = '00' and  Right(CityCode,4)<>'0000' order by CityCode";
            return DB.ExecuteDataView(sql);
        }

        /// <summary>
        /// 绑定DDL：所有辖区
        /// </summary>
        public void BindDDL_AllXiaQu(DropDownTextBox DDL, string SelectedXiaQu)
        {
            // The complement of the top-level lists: every code not ending in '00', such as 320101
            // and 320001.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2)<>'00' order by CityCode ";
            DDL.DataSource = DB.ExecuteDataView(sql);
            DDL.DataTextField = "CityName";
            DDL.DataValueField = "CityCode";
            DDL.DataBind();
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(SelectedXiaQu));
        }

        /// <summary>
        /// 获取所有的辖区
        /// </summary>
        public DataView GetAllSubXiaQu()
        {
            // Same rows as BindDDL_AllXiaQu, returned unbound.
            string sql = "Select CityCode,CityName From Sys_XiaQu where Right(CityCode,2)<>'00' order by CityCode ";
            return DB.ExecuteDataView(sql);
        }

        /// <summary>
        /// 绑定DDL：所有辖区
        /// </summary>
        public static void InitUnitListXiaQu(DropDownTextBox DDL)
        {
            // Province-level mode binds the top-level codes that do not end in '0000' under a
            // "请选择" prompt with an empty value. Other modes show only a "全部" item with an empty
            // value and disable the control, leaving nothing to choose.
            if (ApplicationOperate.GetConfigValueByName("AlvorioBid_系统级别").Equals("省"))
            {
                DDL.DataSource = DB.ExecuteDataView("select CityCode,CityName From Sys_XiaQu Where right(CityCode,2)='00' AND Right(CityCode,4)<>'0000' ORDER BY CityCode"); ;
                DDL.DataTextField = "CityName";
                DDL.DataValueField = "CityCode";
                DDL.DataBind();
                DDL.Items.Insert(0, new DropDownItem("请选择", ""));
            }
            else
            {
                DDL.Items.Insert(0, new DropDownItem("全部", ""));
                DDL.Enabled = false;
            }
        }
    }
}
