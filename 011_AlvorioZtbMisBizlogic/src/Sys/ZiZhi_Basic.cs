/*
 * Reads and builds trees from one hierarchical code table; the table is chosen by the type passed
 * to the constructor. Each level of the hierarchy appends two characters to its parent's code, so
 * the direct children of a code are found with LIKE code + "__". The tree loaders add the first
 * level and subscribe a populate handler that fetches deeper levels on demand. An item that has
 * grades gets one selectable node per grade, listed in its ZiZhiDengJi column, and that node's
 * value is the item code plus the grade code. The TextTreeView and TreeView paths mirror each
 * other; the TreeView path also adds client click scripts and throws when a code has no row. The
 * loaders set _BDSecondType as state shared across calls on the same instance.
 */
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class ZiZhi_Basic
    {
        /// <summary>
        /// Only "0" to "3" select a table. Any other value leaves TableName and ShowName empty.
        /// </summary>
        public ZiZhi_Basic(string ZiZhiType)
        {
            _ZhiZhiType = ZiZhiType;

            switch (ZiZhiType)
            {
                case "0":
                    this.TableName = "Jsgc_Qy_ZiZhi_Basic";
                    this.ShowName = "企业资质";
                    break;
                case "1":
                    this.TableName = "Jsgc_Ry_ZiZhi_Basic";
                    this.ShowName = "人员资质";
                    break;
                case "2":
                    this.TableName = "Jsgc_Zc_ZiZhi_Basic";
                    this.ShowName = "政府采购资质";
                    break;
                case "3":
                    this.TableName = "ShiGong_QuFei_DengJi";
                    this.ShowName = "取费等级";
                    break;
            }

            // Field initializers run before this body, so _CodeLen is already 2 here and _CodeLine
            // becomes "__". In a SQL LIKE each underscore matches exactly one character, so code +
            // "__" matches children exactly one level down.
            for (int i = 0; i < _CodeLen; i++)
            {
                _CodeLine += "_";
            }
        }

        private string _ZhiZhiType = "";

        public string TableName = "";
        public string ShowName = "";

        /// <summary>
        /// Number of characters each level adds to a code. It is also the length of a grade suffix.
        /// </summary>
        private int _CodeLen = 2;
        private string _CodeLine = "";

        /// <summary>
        /// Written by the tree loaders and read later by LoadZiZhiTreeViewAll and the grade
        /// drawing, so its value depends on which loader ran last on this instance.
        /// </summary>
        private string _BDSecondType = "";
        private string _CodeField = "Item_Code";
        private string _TextField = "Item_Text";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 选择下一个代码
        /// </summary>
        /// <param name="ParentCode"></param>
        /// <returns></returns>
        public string SelectNextCode(string ParentCode)
        {
            string code = "";
            // Selects all existing children of ParentCode: codes whose length is the parent's plus
            // 2 and which start with the parent. For example, parent "0103" gives len(...)=6 and
            // like '0103%'.
            string sql = "select * from " + TableName + " where len(" + _CodeField + ")=" + (ParentCode.Length + _CodeLen).ToString() + " and " + _CodeField + " like '" + SqlSafe(ParentCode) + "%'";
            System.Data.DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView(sql);
            // A descending sort puts the highest child code first. The child codes all have the
            // same length, so string order matches numeric order.
            dv.Sort = _CodeField + " desc";

            if (dv.Count == 0)
            {
                // With no child yet, the first child gets the suffix "01".
                code = ParentCode + "01";
            }
            else
            {
                // Otherwise the highest code is parsed as a number, increased by one, and
                // left-padded with zeros back to its length. For example, "010309" becomes 10310
                // and then "010310". Codes must be all digits, or Convert.ToInt64 throws.
                code = (System.Convert.ToInt64(dv[0][_CodeField]) + 1).ToString().PadLeft(dv[0][_CodeField].ToString().Length, '0');
            }

            return code;
        }

        /// <summary>
        /// 直接向下一级
        /// </summary>
        /// <param name="DataCode"></param>
        public System.Data.DataView GetNextView(string DataCode)
        {
            // Returns direct children only (one "__" level below DataCode), ordered by OrderNum
            // descending and then by code.
            return Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from " + TableName + " where " + _CodeField + " like '" + SqlSafe(DataCode) + _CodeLine + "' order by OrderNum desc, " + _CodeField);
        }

        public System.Data.DataView GetNextViewAll()
        {
            // Returns every row of the table, at every level, in no particular order.
            return Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from " + TableName);
        }

        /// <summary>
        /// 得到对应节点
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public System.Data.DataView GetCurrentView(string DataCode)
        {
            return Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from " + TableName + " where " + _CodeField + " = '" + SqlSafe(DataCode) + "' ");
        }

        /// <summary>
        /// 得到多个对应节点
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public System.Data.DataView GetCurrentView(params string[] DataCode)
        {
            // The "'&'" seed keeps the IN list non-empty when no codes are passed. For example,
            // ("01","02") produces in ('&','01','02').
            string sCode = "'&'"; //防止为空时报错
            foreach (string s in DataCode)
            {
                sCode += ",'" + SqlSafe(s) + "'";
            }
            return Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from " + TableName + " where " + _CodeField + " in (" + sCode + ")");
        }

        /// <summary>
        /// 得到依照代码对应的名字
        /// </summary>
        /// <param name="DataCode"></param>
        /// <returns></returns>
        public string GetText(string DataCode)
        {
            // Callers treat an empty result as meaning the code is not configured in this table.
            string strSQL = " select " + _TextField + " from " + TableName + " where " + _CodeField + " = '" + SqlSafe(DataCode) + "' ";
            return Alvorio.MisBizLogic2.DB.ExecuteToString(strSQL);
        }

        /// <summary>
        /// 企业资质下根据资质得到可以承担的业务代码
        /// 将资质代码拆分,自动处理前一段和后一段,并调用getDoYeWu来得到对应的返回值
        /// </summary>
        /// <param name="strZiZhiSelectValue"></param>
        /// <returns></returns>
        public string getDoYeWu_QY(string strZiZhiSelectValue)
        {
            // A value shorter than two characters cannot carry a grade suffix.
            if (strZiZhiSelectValue.Length < 2)
            {
                return "";
            }
            // The last two characters are the grade and the rest is the item code. For example,
            // "010302" splits into item "0103" and grade "02", which reverses the codes built by
            // the grade drawing methods.
            string strZiZhiItemCode = strZiZhiSelectValue.Substring(0, strZiZhiSelectValue.Length - 2);
            string strDengJi = strZiZhiSelectValue.Substring(strZiZhiSelectValue.Length - 2);
            return getDoYeWu_QY(strZiZhiItemCode, strDengJi);
        }

        /// <summary>
        /// 企业资质下根据资质和等级（已经拆分好）来得到可以承担的业务代码
        /// </summary>
        /// <param name="strZiZhiItemCode"></param>
        /// <param name="strDengJi"></param>
        /// <returns></returns>
        public string getDoYeWu_QY(string strZiZhiItemCode, string strDengJi)
        {
            // Wrapping the stored KeChengDanYeWu text in @★@ markers makes every segment,
            // including the first and last, begin and end with a marker. Each segment is expected
            // to be a two-character grade followed by its text. The marker is three characters
            // long, so +5 skips the marker plus the grade. For example, "01xx@★@02yy" with grade
            // "02" yields "yy". A grade with no segment returns "".
            string strTE = "@★@";
            string strKeCheng = strTE + Alvorio.MisBizLogic2.DB.ExecuteToString("select KeChengDanYeWu from JSGC_Qy_ZiZhi_Basic where Item_code='" + SqlSafe(strZiZhiItemCode) + "'") + strTE;
            if (strKeCheng.IndexOf(strTE + strDengJi) < 0)
            {
                return "";
            }
            int indSta = strKeCheng.IndexOf(strTE + strDengJi) + 5;
            int indEnd = strKeCheng.IndexOf(strTE, strKeCheng.IndexOf(strTE + strDengJi) + 5);
            strKeCheng = strKeCheng.Substring(indSta, indEnd - indSta);
            return strKeCheng;
        }

        /// <summary>
        /// 企业信息页面的资质树载入
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="BDSecondType"></param>
        public void LoadZiZhiTree(Alvorio.Web.UI.WebControls2X.TextTreeView tree, params string[] BDSecondType)
        {
            // Same as the main overload, but with no text box, so no client-side selection handler
            // is attached.
            LoadZiZhiTree(tree, null, BDSecondType);
        }

        public void LoadZiZhiTree(Alvorio.Web.UI.WebControls2X.TextTreeView tree, Alvorio.Web.UI.WebControls2X.TextBox txt, params string[] BDSecondType)
        {
            tree.AutoPostBack = false;

            if (txt != null)
            {
                // When a text box is supplied, selecting a node runs a client-side function that
                // receives the text box's client id and this instance's type.
                tree.ClientSideEvents4TextTreeView.OnSelected = "function(){bzb.ChengXin.GetZiZhiYeWu(this,'" + txt.ClientID + "','" + _ZhiZhiType + "');}";
            }

            // With no type codes, the method returns before adding any nodes or subscribing the
            // populate handler.
            if (BDSecondType.Length == 0) return;
            _BDSecondType = BDSecondType[0];

            // Nodes are built only when the tree is empty, so calling again does not duplicate
            // them. However, every call that reaches the end adds another populate subscription.
            if (tree.Nodes.Count == 0)
            {
                // With a single type code, its children become the top-level nodes and the root
                // shows that code's text. If the code has no children, its grade nodes are drawn
                // directly at the top level.
                if (BDSecondType.Length == 1)
                {
                    tree.RootNodeText = GetText(_BDSecondType);
                    System.Data.DataView dv = GetNextView(_BDSecondType);
                    foreach (System.Data.DataRowView dr in dv)
                    {
                        Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNode(dr[_CodeField].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                        if (node != null)
                        {
                            tree.Nodes.Add(node);
                        }
                    }
                    if (dv.Count == 0)
                    {
                        DrawRankNode(_BDSecondType, tree.Nodes);
                    }
                }
                else
                {
                    // With several codes, one non-selectable class node is created per code found,
                    // in the order the IN query returns them rather than the input order. Each
                    // class node gets its children, or its grades when it has no children.
                    tree.RootNodeText = "资质列表";
                    System.Data.DataView dv2 = GetCurrentView(BDSecondType);
                    foreach (System.Data.DataRowView drRoot in dv2)
                    {
                        Alvorio.Web.UI.WebControls2X.AlvorioTreeNode nodeClass = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(drRoot[_TextField].ToString(), drRoot[_CodeField].ToString());
                        nodeClass.ShowInputCtrl = false;
                        System.Data.DataView dv = GetNextView(drRoot[_CodeField].ToString());
                        foreach (System.Data.DataRowView dr in dv)
                        {
                            Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNode(dr[_CodeField].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                            if (node != null)
                            {
                                nodeClass.Nodes.Add(node);
                            }
                        }
                        if (dv.Count == 0)
                        {
                            DrawRankNode(drRoot[_CodeField].ToString(), nodeClass.Nodes);
                        }
                        tree.Nodes.Add(nodeClass);
                    }
                }
            }
            // Later expansions of on-demand nodes are served by this handler.
            tree.TreeNodePopulate += new Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventHandler(TextTreeView1_TreeNodePopulate);
        }

        /// <summary>
        /// 根据ItemCode和ItemText来得到TreeNode,并会判断是否能被选中,或是一个类目
        /// </summary>
        /// <param name="ItemCode"></param>
        /// <param name="ItemText"></param>
        /// <param name="IsItem"></param>
        /// <returns></returns>
        private Alvorio.Web.UI.WebControls2X.AlvorioTreeNode GetNode(string ItemCode, string ItemText, string IsItem, string HasDengJi)
        {
            Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = null;
            // This child probe runs for every node, even when the node turns out to be a
            // selectable leaf and the result is not used.
            System.Data.DataView childDataView = Alvorio.MisBizLogic2.DB.ExecuteDataView(" select * from " + TableName + " where Item_Code like '" + SqlSafe(ItemCode) + _CodeLine + "'");
            // An item without grades becomes a selectable leaf. A node with children or grades
            // becomes an expandable node that is filled on demand. Anything else returns null and
            // callers drop it. For example, IsItem "1" with HasDengJi "1" is expandable; when
            // expanded, it finds no children and shows its grade nodes.
            if (IsItem == "1" && HasDengJi != "1")
            {
                node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = false;
                node.ShowInputCtrl = true;
                node.ShowImage = false;
            }
            else if (childDataView.Count > 0 || HasDengJi == "1")
            {
                node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = true;
                node.ShowInputCtrl = false;
                node.ExpandOnCheckedChanged = false;
                node.ShowImage = true;
            }

            return node;
        }

        /// <summary>
        /// 得到节点
        /// </summary>
        /// <param name="ItemCode"></param>
        /// <param name="ItemText"></param>
        /// <param name="HasDengJi"></param>
        /// <returns></returns>
        private Alvorio.Web.UI.WebControls2X.AlvorioTreeNode GetNode(string ItemCode, string ItemText, string HasDengJi)
        {
            Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = null;
            System.Data.DataView childDataView = Alvorio.MisBizLogic2.DB.ExecuteDataView(" select * from " + TableName + " where Item_Code like '" + SqlSafe(ItemCode) + _CodeLine + "'");

            // This variant never produces a selectable leaf: the result is either an expandable
            // node or null.
            if (childDataView.Count > 0 || HasDengJi == "1")
            {
                node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = true;
                node.ShowInputCtrl = false;
                node.ExpandOnCheckedChanged = false;
                node.ShowImage = true;
            }
            return node;
        }

        /// <summary>
        /// 企业信息页面的延伸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextTreeView1_TreeNodePopulate(object sender, Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventArgs e)
        {
            // On expand, the node's children are added; when it has none, its grade nodes are
            // added instead.
            System.Data.DataView dv = GetNextView(e.Node.Value);
            if (dv.Count > 0)
            {
                foreach (System.Data.DataRowView dr in dv)
                {
                    //创建孩子节点
                    Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNode(dr[_CodeField].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                    if (node != null)
                    {
                        e.Node.ChildNodes.Add(node);
                    }
                }
            }
            else
            {
                DrawRankNode(e.Node.Value, e.Node.ChildNodes);
            }
        }

        /// <summary>
        /// 画等级的节点
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="code"></param>
        private void DrawRankNode(string code, Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeCollection nodes)
        {
            // A code missing from the table draws nothing here, whereas the TreeView variant
            // throws.
            System.Data.DataView dv = GetCurrentView(code);
            if (dv.Count < 1)
            {
                return;
            }

            //类目节点需要求选择节点
            string[] Ranks = dv[0]["ZiZhiDengJi"].ToString().Split(';');
            // The grade codes come from ZiZhiDengJi separated by ';'. Blank entries, such as the
            // one after a trailing ';', are skipped.
            Alvorio.MisBizLogic2.BL.CodeMain codeMain = new Alvorio.MisBizLogic2.BL.CodeMain();
            foreach (string s in Ranks)
            {
                if (s.Trim().Length == 0)
                {
                    continue;
                }
                // Looks up the grade's display name in the "资质全部等级" code list, then lets
                // GetAnotherTextField choose the final label.
                string DengJiName = codeMain.GetCodeText_FromHash("资质全部等级", s);
                string TextName = GetAnotherTextField(dv, DengJiName);
                // The node value is the item code plus the grade code. For example, "0103" + "02"
                // gives "010302".
                string strCode = dv[0][_CodeField].ToString() + s;
                Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(TextName, strCode);
                node.PopulateOnDemand = false;
                node.ShowInputCtrl = true;
                node.ShowImage = false;
                nodes.Add(node);
            }
        }

        /// <summary>
        /// 企业资质登记页面
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="BDSecondType"></param>
        public void LoadZiZhiTreeView(Alvorio.Web.UI.WebControls2X.TreeView tree, string BDSecondType)
        {
            if (tree.Nodes.Count == 0)
            {
                _BDSecondType = BDSecondType;

                string guanliguocheng = AlvorioBid_Constant.Enums.JSGC_ClsEnum.Get_Jsgc_BDSecondType(AlvorioBid_Constant.Enums.JSGC_ClsEnum.Jsgc_BDSecondType.工程建设施工管理过程);
                // A special case applies when the requested type is 工程与施工单项业务 and the 工程建设施工管理过程
                // type has a row: both are shown as two expandable roots instead of listing the
                // requested type's children.
                if (_BDSecondType == AlvorioBid_Constant.Enums.JSGC_ClsEnum.Get_Jsgc_BDSecondType(AlvorioBid_Constant.Enums.JSGC_ClsEnum.Jsgc_BDSecondType.工程与施工单项业务) && GetText(guanliguocheng) != "")
                {
                    Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(GetText(_BDSecondType), _BDSecondType);
                    node.PopulateOnDemand = true;
                    node.ShowInputCtrl = false;
                    node.ExpandOnCheckedChanged = false;
                    node.ShowImage = true;
                    tree.Nodes.Add(node);
                    node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(GetText(guanliguocheng), guanliguocheng);
                    node.PopulateOnDemand = true;
                    node.ShowInputCtrl = false;
                    node.ExpandOnCheckedChanged = false;
                    node.ShowImage = true;
                    tree.Nodes.Add(node);
                }
                else
                {
                    // In every other case, the type's children (or its grades) become the
                    // top-level nodes, as in LoadZiZhiTree.
                    System.Data.DataView dv = GetNextView(_BDSecondType);
                    foreach (System.Data.DataRowView dr in dv)
                    {
                        Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNodeTreeView(dr[_CodeField].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                        if (node != null)
                        {
                            tree.Nodes.Add(node);
                        }
                    }
                    if (dv.Count == 0)
                    {
                        DrawRankTreeViewNode(_BDSecondType, tree.Nodes);
                    }
                }
            }
            tree.TreeNodePopulate += new Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventHandler(TreeView1_TreeNodePopulate);
            // Runs on every call. On a call where the tree already had nodes, _BDSecondType was
            // not updated, so the root text comes from whatever value this instance held before.
            tree.RootNodeText = GetText(_BDSecondType);
        }

        /// <summary>
        /// 与TextView通用
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="BiaoDuanGuids"></param>
        /// <param name="ConcatBiaoDuanTypes"></param>
        public void LoadZiZhiTreeView_ShowAll(Alvorio.Web.UI.WebControls2X.TreeView tree, string BiaoDuanGuids, params System.Collections.Generic.KeyValuePair<string, string>[] ConcatBiaoDuanTypes)
        {
            if (tree.Nodes.Count == 0)
            {
                tree.RootNodeText = "资质选择";

                // CmdSwitch receives two dialect forms of one query, FOR XML PATH('') for SQL
                // Server and wm_concat for Oracle. Both join the distinct types of the given
                // sections into a comma-separated string. The comma-separated guids are turned
                // into an IN list, for example a,b becomes IN('a','b').
                string sqlBDSecondType = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(
                    "SELECT DISTINCT BDSecondType+',' FROM JSGC_BiaoDuanType WHERE BiaoDuanGuid IN('" + SqlSafe(BiaoDuanGuids).Replace(",", "','") + "') FOR XML PATH('')",
                    "SELECT to_char(wmsys.wm_concat(DISTINCT to_char(BDSecondType))) FROM JSGC_BiaoDuanType WHERE BiaoDuanGuid IN('" + SqlSafe(BiaoDuanGuids).Replace(",", "','") + "') GROUP BY BDSecondType");
                // Trim(',') removes the trailing comma from the concatenated form, for example
                // "A,B," becomes ["A","B"].
                string[] BDSecondTypes = Alvorio.MisBizLogic2.DB.ExecuteToString(sqlBDSecondType).Trim(',').Split(',');//各标段的类型
                //需要额外增加的业务类型
                System.Collections.Generic.List<string> ListBDSecondTypesPlus = new System.Collections.Generic.List<string>(BDSecondTypes);
                System.Collections.Generic.List<string> NewAddBDSecondTypes = new System.Collections.Generic.List<string>();
                // For each (Key, Value) pair, Value is added when Key is among the sections' types
                // and Value is not. New types are collected separately and appended only after the
                // loop, so each check sees the original list. For example, with types [A] and
                // pairs (A,B),(B,C), B is added but C is not.
                foreach (System.Collections.Generic.KeyValuePair<string, string> ConcatBiaoDuanType in ConcatBiaoDuanTypes)
                {
                    if (ListBDSecondTypesPlus.FindIndex(delegate(string bd) { return bd.Equals(ConcatBiaoDuanType.Key); }) > -1
                        && ListBDSecondTypesPlus.FindIndex(delegate(string bd) { return bd.Equals(ConcatBiaoDuanType.Value); }) < 0)
                    {
                        NewAddBDSecondTypes.Add(ConcatBiaoDuanType.Value);
                    }
                }
                ListBDSecondTypesPlus.AddRange(NewAddBDSecondTypes);
                foreach (string bdts in ListBDSecondTypesPlus)
                {
                    _BDSecondType = bdts;
                    // Types that have no row in this table are skipped.
                    if (GetText(_BDSecondType) == "")
                    {
                        continue;
                    }

                    // The 工程与施工单项业务 root is left out when 工程建设施工管理过程 is also in the list and
                    // configured. This matches the pairing in LoadZiZhiTreeView, except that here
                    // only one root remains.
                    if (_BDSecondType == AlvorioBid_Constant.Enums.JSGC_ClsEnum.Get_Jsgc_BDSecondType(AlvorioBid_Constant.Enums.JSGC_ClsEnum.Jsgc_BDSecondType.工程与施工单项业务))
                    {
                        string _BDSecondType2 = AlvorioBid_Constant.Enums.JSGC_ClsEnum.Get_Jsgc_BDSecondType(AlvorioBid_Constant.Enums.JSGC_ClsEnum.Jsgc_BDSecondType.工程建设施工管理过程);
                        if (ListBDSecondTypesPlus.Contains(_BDSecondType2) && GetText(_BDSecondType2) != "")
                        {
                            continue;
                        }
                    }

                    // Each type becomes a non-selectable root, with its children or grades below
                    // it.
                    Alvorio.Web.UI.WebControls2X.AlvorioTreeNode nodeRoot = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(GetText(_BDSecondType), _BDSecondType);
                    nodeRoot.ShowInputCtrl = false;
                    tree.Nodes.Add(nodeRoot);
                    System.Data.DataView dv = GetNextView(_BDSecondType);
                    foreach (System.Data.DataRowView dr in dv)
                    {
                        Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNodeTreeView(dr["Item_Code"].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                        if (node != null)
                        {
                            nodeRoot.ChildNodes.Add(node);
                        }
                    }
                    if (dv.Count == 0)
                    {
                        DrawRankTreeViewNode(_BDSecondType, nodeRoot.ChildNodes);
                    }
                }
            }
            tree.TreeNodePopulate += new Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventHandler(TreeView1_TreeNodePopulate);
        }

        public void LoadZiZhiTreeViewAll(Alvorio.Web.UI.WebControls2X.TreeView tree)
        {
            if (tree.Nodes.Count == 0)
            {
                tree.RootNodeText = "要求选择";
                // Every row of the table, at every depth, becomes a top-level node. Each
                // non-selectable one can still expand to its own children.
                System.Data.DataView dv = GetNextViewAll();
                foreach (System.Data.DataRowView dr in dv)
                {
                    Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNodeTreeView(dr["Item_Code"].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                    if (node != null)
                    {
                        tree.Nodes.Add(node);
                    }
                }
                // Only an empty table reaches this line. The grade drawing then uses _BDSecondType
                // as left by an earlier loader, and throws if that code has no row.
                if (dv.Count == 0)
                {
                    DrawRankTreeViewNode(_BDSecondType, tree.Nodes);
                }
            }
            tree.TreeNodePopulate += new Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventHandler(TreeView1_TreeNodePopulate);
        }

        /// <summary>
        /// 企业资质登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TreeView1_TreeNodePopulate(object sender, Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeEventArgs e)
        {
            System.Data.DataView dv = GetNextView(e.Node.Value);
            if (dv.Count > 0)
            {
                foreach (System.Data.DataRowView dr in dv)
                {
                    //创建孩子节点
                    Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = GetNodeTreeView(dr[_CodeField].ToString(), dr[_TextField].ToString(), dr["IsItem"].ToString(), dr["HasDengJi"].ToString());
                    if (node != null)
                    {
                        e.Node.ChildNodes.Add(node);
                    }
                }
            }
            else
            {
                DrawRankTreeViewNode(e.Node.Value, e.Node.ChildNodes);
            }
        }

        /// <summary>
        /// TreeView多了点击事件
        /// </summary>
        /// <param name="ItemCode"></param>
        /// <param name="ItemText"></param>
        /// <param name="IsItem"></param>
        /// <param name="HasDengJi"></param>
        /// <returns></returns>
        private Alvorio.Web.UI.WebControls2X.AlvorioTreeNode GetNodeTreeView(string ItemCode, string ItemText, string IsItem, string HasDengJi)
        {
            Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = null;
            System.Data.DataView childDataView = Alvorio.MisBizLogic2.DB.ExecuteDataView(" select * from " + TableName + " where Item_Code like '" + SqlSafe(ItemCode) + _CodeLine + "'");
            if (IsItem == "1" && HasDengJi != "1")
            {
                node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = false;
                node.ShowInputCtrl = true;
                node.ShowImage = false;
                // A selectable leaf's click calls the page's SelectItem script with its text and
                // code.
                node.CtrlClickFunction = "javascript:SelectItem(this,'" + ItemText + "', '" + ItemCode + "');";
            }
            else if (childDataView.Count > 0 || HasDengJi == "1")
            {
                node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(ItemText, ItemCode);
                node.PopulateOnDemand = true;
                node.ShowInputCtrl = false;
                node.ExpandOnCheckedChanged = false;
                node.ShowImage = true;
            }

            return node;
        }

        /// <summary>
        /// 企业登记画节点
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="code"></param>
        private void DrawRankTreeViewNode(string code, Alvorio.Web.UI.WebControls2X.AlvorioTreeNodeCollection nodes)
        {
            System.Data.DataView dv = GetCurrentView(code);
            if (dv.Count < 1)
            {
                // The TreeView path treats an unconfigured code as an error instead of drawing
                // nothing.
                throw new System.Exception("系统尚未配置此类型资质要求，请联系系统管理员！");
            }

            //类目节点需要求选择节点
            string[] Ranks = dv[0]["ZiZhiDengJi"].ToString().Split(';');
            Alvorio.MisBizLogic2.BL.CodeMain codeMain = new Alvorio.MisBizLogic2.BL.CodeMain();
            foreach (string s in Ranks)
            {
                if (s.Trim().Length == 0)
                {
                    continue;
                }
                string DengJiName = codeMain.GetCodeText_FromHash("资质全部等级", s);
                string TextName = GetAnotherTextField(dv, DengJiName);
                string strCode = dv[0][_CodeField].ToString() + s;
                Alvorio.Web.UI.WebControls2X.AlvorioTreeNode node = new Alvorio.Web.UI.WebControls2X.AlvorioTreeNode(TextName, strCode);
                node.PopulateOnDemand = false;
                node.ShowInputCtrl = true;
                node.ShowImage = false;
                // Each grade node's click passes its label and its combined item-plus-grade code
                // to SelectItem.
                node.CtrlClickFunction = "javascript:SelectItem(this,'" + TextName + "', '" + strCode + "');";
                nodes.Add(node);
            }
        }

        public bool IsTopInGroup(string ZiZhiCode)
        {
            // The last two characters of ZiZhiCode are taken as the grade and the rest as the
            // item, whose configured grades are then read. A code shorter than two characters
            // makes Substring throw.
            string Rank = Alvorio.MisBizLogic2.DB.ExecuteToString("Select ZiZhiDengJi From " + TableName + " Where " + _CodeField + " = '" + SqlSafe(ZiZhiCode.Substring(0, ZiZhiCode.Length - _CodeLen)) + "'");
            if (Rank != "")
            {
                string ZiZhiRank = ZiZhiCode.Substring(ZiZhiCode.Length - _CodeLen, _CodeLen);

                // Returns false as soon as any configured grade sorts before the given grade, so
                // true means no configured grade is lower. For example, grades "01;02;03;" with
                // code "010302" gives false, because "01" < "02", while code "010301" gives true.
                // An item with no grades also gives true.
                string[] ranks = Rank.Trim(';').Split(';');
                foreach (string r in ranks)
                {
                    if (string.Compare(r, ZiZhiRank) < 0) return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        public string GetAnotherTextField(System.Data.DataView dv_NodeInfo, string sText)
        {
            // The default label is the item's text followed by the grade name. AnotherText can
            // override it with ';'-separated "gradeName:label" entries; for example,
            // "G1:Alt;G2:Other" with sText "G2" gives "Other". Entries that do not have exactly
            // one ':' are ignored, the last matching entry wins, and only the first row of the
            // view is read.
            string retTextName = dv_NodeInfo[0][_TextField].ToString() + sText;
            string[] sSplictSplit = dv_NodeInfo[0]["AnotherText"].ToString().Split(';');
            foreach (string ipStr in sSplictSplit)
            {
                if (ipStr.Split(':').Length == 2 && ipStr.Split(':')[0] == sText)
                {
                    retTextName = ipStr.Split(':')[1];
                }
                else
                {
                    continue;
                }
            }
            return retTextName;
        }
    }
}
