/*
 * Reads and extends the HuiYuan_City table of six-character area codes, and builds TextTreeView
 * trees from it. A code is read as three two-character segments, and a zero tail marks its level.
 * CodeGrade, the LIKE patterns and the RowFilter expressions all derive parents and children from
 * shared prefixes and trailing "00" pairs. The tree loaders fill the top level once and attach a
 * TreeNodePopulate handler, which queries a node's children when it is expanded. Most SQL is built
 * by concatenation, with SqlText doubling quotes, while GetXiaQuNameByAreaCode uses a
 * parameterized command against Sys_XiaQu.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Alvorio.MisBizLogic2;
using Alvorio.Web.UI.WebControls2X;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Data.Common;
using Alvorio.Frame.Bizlogic;
using Alvorio.ZtbMis.Bizlogic.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_AreaInfo_Ope
    {
        /// <summary>
        /// TableName and ShowName are public settings, but the queries in this class name
        /// HuiYuan_City directly and never read them.
        /// </summary>
        public string TableName = "HuiYuan_City";
        public string ShowName = "";

        /// <summary>
        /// SelectNextCode reads this column to find the highest sibling code.
        /// </summary>
        private string sCodeField = "CityCode";
        public DB_AreaInfo_Ope()
        {
        }

        /// <summary>
        /// Single quotes are doubled so a value can sit inside a '...' SQL literal. A null value
        /// stays null, and string concatenation turns it into an empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The level comes from the code's segments. A null, blank or 000000 code gives 0; a
        /// non-zero first pair with a zero tail gives 1 (320000); a non-zero middle pair with a
        /// zero last pair gives 2 (320100); anything else gives 3 (320101). Non-blank codes need at
        /// least six characters, or Substring throws.
        /// </summary>
        public int CodeGrade(string ParentCode)
        {
            int g = -1;
            if (ParentCode == null || ParentCode.Trim().Equals("") || ParentCode.Trim().Equals("000000"))
                g = 0;
            else if (!ParentCode.Substring(0, 2).Equals("00") && ParentCode.Substring(2, 4).Equals("0000"))
                g = 1;
            else if (!ParentCode.Substring(2, 2).Equals("00") && ParentCode.Substring(4, 2).Equals("00"))
                g = 2;
            else
                g = 3;
            return g;
        }

        public int GetNextId()
        {
            int intGetNextId;
            // All rows are read sorted by id descending, and the first row is used; for example, a
            // highest id of 57 gives 58.
            string strsql = "select * from HuiYuan_City order by id desc";
            DataView dvCheck = DB.ExecuteDataView(strsql);
            // Any failure, such as an empty table with no row 0 or an id that cannot be converted,
            // returns -1 instead of throwing.
            try
            {
                intGetNextId = dvCheck[0]["id"] == null ? 1 : Convert.ToInt32(dvCheck[0]["id"]) + 1;
            }
            catch
            {
                return -1;
            }
            return intGetNextId;
        }

        public bool IsCityCodeExist(string CityCode)
        {
            string sql;
            bool bln;

            // CityCode is trimmed before the comparison and must not be null; any matching row
            // counts as existing.
            sql = "select * from HuiYuan_City where CityCode ='" + SqlText(CityCode.Trim()) + "'";
            DataView dv = DB.ExecuteDataView(sql);
            if (dv.Count > 0) bln = true;
            else bln = false;
            return bln;
        }

        public bool IsChildCityCody(string ChildCode, string ParentCode)
        { 
            
            bool bln = true;

            //ParentCode为空代表系统准备加最上级根（全国、省市）
            if (string.IsNullOrEmpty(ParentCode))
            {

                // With no parent, the child only has to share its first two characters with the
                // configured province code.
                if(ChildCode.Substring(0,2)==(Frame_Config.GetConfigValue("系统所在省辖区")).Substring(0,2))
                    bln = true;
                else
                    bln = false;
            }

            else
            {//列“110000”属于孩子
                //如果由“110000”添加节点，则要判断加的节点是否属于110000开头的，如果不是那么不符合条件

                if ((ParentCode.Substring(2).Trim(new Char[] { '0' })).Equals(string.Empty))
                {
                    // This branch is reached when everything after the parent's first two
                    // characters is zeros. The child must share the first pair and either end in
                    // 00 or have the tail 0001. With parent 320000, the codes 320100 and 320001
                    // pass, and 320101 fails.
                    return (ChildCode.Substring(0, 2).Equals(ParentCode.Substring(0, 2)) && (ChildCode.Substring(4, 2) == "00" || ChildCode.Substring(2) == "0001"));       
                }

                // Any other parent only requires the first four characters to match; for example,
                // parent 320100 accepts 320105.
                if (ChildCode.Substring(0, 4) == ParentCode.Substring(0, 4))
                    bln = true;
                else
                    bln = false;
            }
            return bln;
        }

        /// <summary>
        /// 生成下一个Code,输入父数据域值
        /// </summary>
        /// <param name="ParentCode"></param>
        /// <returns></returns>
        public string SelectNextCode(string ParentCode)
        {
            //加和父id同级的
            string CodeString;
            int grade;
            // The grade picks a LIKE pattern covering the level under the parent, where '_'
            // matches one character. A grade 3 parent gets an empty pattern.
            grade = this.CodeGrade(ParentCode);
            string sqlColumn = "";
            switch (grade)
            {
                case 0:
                    sqlColumn = "__0000";
                    break;
                case 1:
                    sqlColumn = ParentCode.Substring(0, 2) + "__00";
                    break;
                case 2:
                    sqlColumn = ParentCode.Substring(0, 4) + "__";
                    break;
            }
            string sql = "select * from HuiYuan_City where CityCode like '" + SqlText(sqlColumn) + "'";
            DataView dv = DB.ExecuteDataView(sql);
            // Sorting descending puts the highest matching code in row 0.
            dv.Sort = " CityCode desc";
            // With no matching rows, only a ParentCode of "" gets the fixed first code. Any other
            // ParentCode then fails at dv[0], and a null one fails already at Equals.
            if (dv.Count == 0 && ParentCode.Equals(""))
            {
                CodeString = "010000";
            }
            else
            {
                int CodeNum = 0;
                switch (grade)
                {
                    case 0:
                        CodeNum = 10000;
                        break;
                    case 1:
                        CodeNum = 100;
                        break;
                    case 2:
                        CodeNum = 1;
                        break;
                    default:
                        CodeNum = 0;
                        break;
                }
                // The step for the parent's level is added to the highest code, and the result is
                // padded back to that code's length. For parent 320000 (grade 1) the pattern
                // 32__00 also matches 320000 itself: a highest code of 320500 gives 320600, and
                // with no children 320000 gives 320100. At grade 0, 010000 becomes 20000 and is
                // padded to 020000.
                int MaxCode = Convert.ToInt32(dv[0][sCodeField]) + CodeNum;
                CodeString = MaxCode.ToString().PadLeft(dv[0][sCodeField].ToString().Length, '0');
            }
            return CodeString;
        }

        public DataView GetNextView(string DataCode)
        {
            string sqlColumn = "";
            int grade;
            // The level patterns are the same as in SelectNextCode; grade 3 codes have no
            // children, so null is returned.
            grade = this.CodeGrade(DataCode);
            switch (grade)
            {
                case 0:
                    sqlColumn = "__0000";
                    break;
                case 1:
                    sqlColumn = DataCode.Substring(0, 2) + "__00";
                    break;
                case 2:
                    sqlColumn = DataCode.Substring(0, 4) + "__";
                    break;
                default:
                    return null;
            }
            // Blank codes are grade 0, and they are replaced before being placed in the
            // self-exclusion clause.
            if (string.IsNullOrEmpty(DataCode))
            {
                DataCode = "###";
            }
            // The pattern also matches the code itself (32__00 matches 320000), so the <> clause
            // removes it and only the children remain, in ascending code order.
            string sql = "select * from HuiYuan_City where CityCode<>'" + SqlText(DataCode) + "' and CityCode like '" + SqlText(sqlColumn) + "' order by citycode asc";//并且省略掉自身

            return DB.ExecuteDataView(sql);
        }

        public DataView GetCurrentView(string DataCode)
        {
            string sql = "select * from HuiYuan_City where CityCode = '" + SqlText(DataCode) + "' ";
            return DB.ExecuteDataView(sql);
        }

        public string GetText(string DataCode)
        {
            string sql = " select CityName from HuiYuan_City where CityCode = '" + SqlText(DataCode) + "' ";
            return DB.ExecuteToString(sql);
        }

        public string GetXiaQuCodeByAreaCode(string AreaCode)
        {
            // There is no lookup here: the first four characters are kept and 01 is appended, so
            // 320105 becomes 320101. The code needs at least four characters.
            return  AreaCode.Substring(0, 4) + "01";
        }

        public string GetXiaQuNameByAreaCode(string AreaCode)
        {
            // Unlike GetXiaQuCodeByAreaCode, this uses the suffix 00 (320105 becomes 320100) and
            // reads the name from Sys_XiaQu, not HuiYuan_City.
            string xiaquCode = AreaCode.Substring(0, 4) + "00";
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch chooses between the @ and : parameter syntaxes, and both texts bind the
            // same parameter name, CityCode.
            string sqlCommand = DatabaseSettings.CmdSwitch("SELECT  CityName FROM Sys_XiaQu WHERE  CityCode=@CityCode ", "SELECT CityName FROM Sys_XiaQu WHERE  CityCode=:CityCode ");

            DbCommand command = db.GetSqlStringCommand(@sqlCommand);
            db.AddInParameter(command, "CityCode", System.Data.DbType.String, xiaquCode);
            object temp =  db.ExecuteScalar(command);
            // When no row is found, ExecuteScalar returns null and an empty string is returned.
            if (temp == null) { return "";}
            else{return temp.ToString();}
        }


            public void LoadAreaTextTree(TextTreeView tree, string BDCode)
        {
            // Top-level nodes are added only while the tree is empty, so a tree that already holds
            // nodes keeps them.
            if (tree.Nodes.Count == 0)
            {
                tree.RootNodeText = GetText(BDCode);
                DataView dv = GetNextView(BDCode);
                foreach (DataRowView dr in dv)
                {
                    AlvorioTreeNode item = GetNode(dr["CityCode"].ToString(), dr["CityName"].ToString());

                    tree.Nodes.Add(item);
                }
            }
            // The handler is attached on every call, even when no nodes were added, because event
            // subscriptions are not kept between requests. Each call adds one subscription to this
            // tree.
            tree.TreeNodePopulate += new AlvorioTreeNodeEventHandler(TreeNodePopulate);
        }

        public void TreeNodePopulate(object sender, AlvorioTreeNodeEventArgs e)
        {
            // Children come from GetNextView for the expanded node's code. GetNode builds grade 3
            // leaves without on-demand population, so they do not normally reach this handler.
            DataView dv = GetNextView(e.Node.Value);
            for (int i = 0; i < dv.Count; i++)
            {
                AlvorioTreeNode item = GetNode(dv[i]["CityCode"].ToString(), dv[i]["CityName"].ToString());

                e.Node.ChildNodes.Add(item);
            }
        }

        private AlvorioTreeNode GetNode(string ItemCode, string ItemText)
        {
            AlvorioTreeNode item;
            int grade;
            // The pattern matches the node's children; for grade 3 it is the code itself.
            grade = this.CodeGrade(ItemCode);
            String sqlColumn = "";
            switch (grade)
            {
                case 0:
                    sqlColumn = "__0000";
                    break;
                case 1:
                    sqlColumn = ItemCode.Substring(0, 2) + "__00";
                    break;
                case 2:
                    sqlColumn = ItemCode.Substring(0, 4) + "__";
                    break;
                default:
                    sqlColumn = ItemCode;
                    break;
            }
            // The query selects the node itself or its children, so more than one row means at
            // least one child exists. For example, 320100 uses 3201__, which matches 320100 and
            // 320101; that gives 2 rows and an expandable node. 320101 matches only itself and
            // becomes a selectable leaf.
            string sql = " select * from HuiYuan_City where CityCode = '" + SqlText(ItemCode) + "' or CityCode like '" + SqlText(sqlColumn) + "' ";
            DataView dv = DB.ExecuteDataView(sql);
            if (dv.Count > 1)
            {
                item = new AlvorioTreeNode(ItemText, ItemCode);
                item.PopulateOnDemand = true;
                item.ShowInputCtrl = false;
                item.ExpandOnCheckedChanged = false;
                item.ShowImage = true;
            }
            else//如果是第四级则有显示选择按钮
            {
                item = new AlvorioTreeNode(ItemText, ItemCode);
                item.PopulateOnDemand = false;
                item.ShowInputCtrl = true;
                item.ShowImage = false;
            }
            return item;
        }

        /// <summary>
        /// Nodes are built by exactly the same rules as in GetNode.
        /// </summary>
        private AlvorioTreeNode GetNodeTreeView(string ItemCode, string ItemText)
        {
            AlvorioTreeNode item;
            int grade;
            grade = this.CodeGrade(ItemCode);
            String sqlColumn = "";
            switch (grade)
            {
                case 0:
                    sqlColumn = "__0000";
                    break;
                case 1:
                    sqlColumn = ItemCode.Substring(0, 2) + "__00";
                    break;
                case 2:
                    sqlColumn = ItemCode.Substring(0, 4) + "__";
                    break;
                default:
                    sqlColumn = ItemCode;
                    break;
            }
            string sql = " select * from HuiYuan_City where CityCode = '" + SqlText(ItemCode) + "' or CityCode like '" + SqlText(sqlColumn) + "' ";
            DataView dv = DB.ExecuteDataView(sql);
            if (dv.Count > 1)
            {
                item = new AlvorioTreeNode(ItemText, ItemCode);
                item.PopulateOnDemand = true;
                item.ShowInputCtrl = false;
                item.ExpandOnCheckedChanged = false;
                item.ShowImage = true;
            }
            else//如果是第四级则有显示选择按钮
            {
                item = new AlvorioTreeNode(ItemText, ItemCode);
                item.PopulateOnDemand = false;
                item.ShowInputCtrl = true;
                item.ShowImage = false;
            }
            return item;
        }

        /// <summary>
        /// 初始化城市数节点
        /// </summary>
        /// <param name="TextTreeView"></param>
        /// <param name="Grade"></param>
        /// <param name="XiaQuCode"></param>
        public void InitCityTree(TextTreeView TextTreeView, int Grade, String XiaQuCode)
        {
            if (TextTreeView.Nodes.Count == 0)
            {
                AlvorioTreeNode item = new AlvorioTreeNode();
                DataView dv = new DataView();
                DataView dv1 = new DataView();
                // dv holds the nodes to show, and dv1 is an unfiltered copy of the same rows used
                // to test for children. RowFilter substring is 1-based, so substring(CityCode,3,4)
                // covers characters 3 to 6.
                switch (Grade)
                {
                    case 0:
                        // Grade 0 reads every row and shows the codes whose last four characters
                        // are 0000.
                        dv = DB.ExecuteDataView("select * from HuiYuan_City order by CityCode");
                        dv1 = dv.Table.Copy().DefaultView;
                        dv.RowFilter = "substring(CityCode,3,4)='0000'";
                        break;

                    case 1:
                        // Grade 1 reads the rows sharing XiaQuCode's first two characters, except
                        // the top-level one, and shows those ending in 00.
                        dv = DB.ExecuteDataView("select * from HuiYuan_City where LEFT(CityCode,2) = '" + SqlText(XiaQuCode.Substring(0, 2)) + "' and Right(CityCode,4) != '0000' order by CityCode");
                        dv1 = dv.Table.Copy().DefaultView;
                        dv.RowFilter = "substring(CityCode,5,2)='00'";
                        break;

                    case 2:
                        // Grade 2 does not fill dv1.
                        dv = DB.ExecuteDataView("select * from HuiYuan_City where LEFT(CityCode,2) = '" + SqlText(XiaQuCode.Substring(0, 2)) + "' and Right(CityCode,4) != '0000' and Right(CityCode,2) = '00' order by CityCode");
                        break;

                    case 3:
                        // Grade 3 reads the rows sharing the first four characters and shows those
                        // ending in 00; expandable nodes also start expanded.
                        dv = DB.ExecuteDataView("select * from HuiYuan_City where LEFT(CityCode,4) = '" + SqlText(XiaQuCode.Substring(0, 4)) + "' order by CityCode");
                        dv1 = dv.Table.Copy().DefaultView;
                        dv.RowFilter = "substring(CityCode,5,2)='00'";
                        break;

                    case 4:
                        // Grade 4 compares the whole XiaQuCode with the first two characters of
                        // each code, and shows the top-level codes of the remaining rows.
                        dv = DB.ExecuteDataView("select * from HuiYuan_City where LEFT(CityCode,2) <> '" + SqlText(XiaQuCode) + "' order by CityCode");
                        dv1 = dv.Table.Copy().DefaultView;
                        dv.RowFilter = "substring(CityCode,3,4)='0000'";
                        break;
                }
                foreach (DataRowView dr in dv)
                {
                    item = new AlvorioTreeNode(dr["CityName"].ToString(), dr["CityCode"].ToString());
                    // Children are counted among the rows sharing the node's first two characters.
                    // More than one row (the node plus another) makes the node expandable;
                    // otherwise it gets an input control. For example, at grade 0 the rows 320000
                    // and 320100 make 320000 expandable.
                    dv1.RowFilter = " substring(CityCode,1,2)='" + dr["CityCode"].ToString().Substring(0, 2) + "'";
                    if (dv1.Count > 1)
                    {
                        if (Grade == 3) { item.Expanded = true; }
                        item.PopulateOnDemand = true;
                        item.ShowInputCtrl = false;
                        item.ExpandOnCheckedChanged = false;
                        item.ShowImage = true;
                    }
                    else//如果是第四级则有显示选择按钮
                    {
                        item.PopulateOnDemand = false;
                        item.ShowInputCtrl = true;
                        item.ShowImage = false;
                        item.ShowImage = false;
                    }
                    TextTreeView.Nodes.Add(item);
                }
            }
            TextTreeView.TreeNodePopulate += new AlvorioTreeNodeEventHandler(TextTreeView_TreeNodePopulate);
        }

        protected void TextTreeView_TreeNodePopulate(object sender, AlvorioTreeNodeEventArgs e)
        {
            AlvorioTreeNode curNode = e.Node;
            AlvorioTreeNode item;
            string xiaqucode = "";
            DataView dv,dv1;
            int i = 0;
            // A node ending in 0000 gets the codes ending in 00 under its first two characters,
            // excluding itself.
            if (curNode.Value.EndsWith("0000"))
            {
                xiaqucode = curNode.Value.Substring(0, 2);
                dv = DB.ExecuteDataView("select * from HuiYuan_City where  right(CityCode,2)='00' and left(CityCode,2)='" + SqlText(xiaqucode) + "' and CityCode <>'" + SqlText(curNode.Value) + "' order by id");
                dv1 = DB.ExecuteDataView("select * from HuiYuan_City ");
                for (i = 0; i <= dv.Count - 1; i++)
                {
                    // dv1 holds the whole table and is filtered to rows below each child within
                    // its first four characters. A child with no such rows becomes a checkable
                    // leaf, checked when its code equals the tree's Value; otherwise it is
                    // expandable.
                    dv1.RowFilter = "SUBSTRING(CityCode,5,2)<>'00' and SUBSTRING(CityCode,1,4)='" + DB_Common.Left(dv[i]["CityCode"].ToString(), 4) + "'";
                    if (dv1.Count == 0)
                    {
                        item = new AlvorioTreeNode(dv[i]["CityName"].ToString(), dv[i]["CityCode"].ToString());
                        item.ExpandOnCheckedChanged = true;
                        item.ShowInputCtrl = true;
                        if (item.Value == (((TextTreeView)sender)).Value)
                        {
                            item.Checked = true;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                        item.RunClickEvtOnInit = true;
                        item.PopulateOnDemand = false;
                        item.ShowImage = false;
                        item.ReturnFullPath = true;
                    }
                    else
                    {
                        item = new AlvorioTreeNode(dv[i]["CityName"].ToString(), dv[i]["CityCode"].ToString());
                        item.ExpandOnCheckedChanged = true;
                        item.Checked = false;
                        item.ShowInputCtrl = false;
                        item.RunClickEvtOnInit = true;
                        item.PopulateOnDemand = true;
                        item.ReturnFullPath = true;
                        item.ShowImage = true;
                    }
                    curNode.ChildNodes.Add(item);
                }
            }
            // This is not an else branch: a code ending in 0000 also ends in 00. So a node like
            // 320000 first gets its 320100-style children, and then any 3200xx codes not ending in
            // 00, such as 320001.
            if (curNode.Value.EndsWith("00"))
            {
                xiaqucode = curNode.Value.Substring(0, 4);
                dv = DB.ExecuteDataView("select * from HuiYuan_City where   right(CityCode,2)<>'00' and left(CityCode,4)='" + SqlText(xiaqucode) + "' order by id");
                for (i = 0; i <= dv.Count - 1; i++)
                {
                    item = new AlvorioTreeNode(dv[i]["CityName"].ToString(), dv[i]["CityCode"].ToString());
                    item.ExpandOnCheckedChanged = true;
                    item.ShowInputCtrl = true;
                    if (item.Value == (((TextTreeView)sender)).Value)
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                    item.RunClickEvtOnInit = true;
                    item.PopulateOnDemand = false;
                    item.ShowImage = false;
                    item.ReturnFullPath = true;
                    curNode.ChildNodes.Add(item);
                }
            }
        }

        public void InitHyAreaTree(TextTreeView tree, string OUCode)
        {
            // With system level 省, the configured province OU gets the full tree (grade 0), and
            // any other OU gets a grade 3 tree limited to its first four characters. Every other
            // system level gets the full tree. Expansion is handled by the handler InitCityTree
            // attaches, not by HyAreaTree_TreeNodePopulate.
            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AlvorioBid_系统级别") == "省")
            {
                if (OUCode == Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("系统所在省辖区"))
                {
                    this.InitCityTree(tree, 0, "");
                }
                else
                {
                    this.InitCityTree(tree, 3, OUCode);
                }
            }
            else
            {
                this.InitCityTree(tree, 0, "");
            }
        }

        public void HyAreaTree_TreeNodePopulate(object sender, AlvorioTreeNodeEventArgs e)
        {
            AlvorioTreeNode curNode = e.Node;
            AlvorioTreeNode item;
            string xiaqucode = "";
            DataView dv;
            int i = 0;
            // Unlike TextTreeView_TreeNodePopulate, the two levels are exclusive here.
            // Second-level children are always made expandable, without checking for deeper rows.
            if (curNode.Value.EndsWith("0000"))
            {
                xiaqucode = curNode.Value.Substring(0, 2);
                dv = DB.ExecuteDataView("select * from HuiYuan_City where  right(CityCode,2)='00' and left(CityCode,2)='" + SqlText(xiaqucode) + "' and CityCode <>'" + SqlText(curNode.Value) + "' order by id");
                for (i = 0; i <= dv.Count - 1; i++)
                {
                    item = new AlvorioTreeNode(dv[i]["CityName"].ToString(), dv[i]["CityCode"].ToString());
                    item.ExpandOnCheckedChanged = true;
                    item.Checked = false;
                    item.ShowInputCtrl = false;
                    item.RunClickEvtOnInit = true;
                    item.PopulateOnDemand = true;
                    item.ReturnFullPath = true;
                    item.ShowImage = true;
                    curNode.ChildNodes.Add(item);
                }
            }
            else
            {
                if (curNode.Value.EndsWith("00"))
                {
                    xiaqucode = curNode.Value.Substring(0, 4);
                    dv = DB.ExecuteDataView("select * from HuiYuan_City where  right(CityCode,2)<>'00' and left(CityCode,4)='" + SqlText(xiaqucode) + "' order by id");
                    for (i = 0; i <= dv.Count - 1; i++)
                    {
                        item = new AlvorioTreeNode(dv[i]["CityName"].ToString(), dv[i]["CityCode"].ToString());
                        item.ExpandOnCheckedChanged = true;
                        item.ShowInputCtrl = true;
                        item.RunClickEvtOnInit = true;
                        item.PopulateOnDemand = false;
                        item.ShowImage = false;
                        // A leaf is preselected when the node's Owner exists and its ValueField
                        // equals the leaf's code.
                        item.Selected = curNode.Owner != null && curNode.Owner.ValueField == item.Value;
                        item.ReturnFullPath = true;
                        curNode.ChildNodes.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// 由AreaCode得到所在XiaQu的信息
        /// </summary>
        /// <param name="AreaCode"></param>
        /// <param name="AreaName"></param>
        /// <returns></returns>
        public string[] GetXiaQuInfoByAreaInfo(string AreaCode,string AreaName)
        {
            // When the current OU is the configured province and the area starts with a different
            // first pair, the province code and its name from GetText are returned. Otherwise the
            // area's first four characters plus 01 are returned with the given name; for example,
            // AreaCode 320105 gives {320101, AreaName}.
            string strXiaQuCode= Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("系统所在省辖区");
            //如果当前是市级用户，区域编号为省级
            if (ContextHelper.GetOUCode() == strXiaQuCode && AreaCode.Substring(0,2)!=strXiaQuCode.Substring(0,2))
                return new string[] { strXiaQuCode, GetText(strXiaQuCode)};
            else
                return new string[] { AreaCode.Substring(0,4)+"01", AreaName };
        }

        public string GetAreaType(string XiaQuCode)
        {
            // The result is always "1"; XiaQuCode is never read.
            return "1";
        }
    }
}
