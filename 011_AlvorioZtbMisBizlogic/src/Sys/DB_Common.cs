/*
 * Shared helpers for the business layer: trimming strings for display, building SQL fragments and
 * queries that run through DB, binding list and tree controls from code tables, running paged
 * queries through the DBPaging procedure, and a few request, session and config lookups. Values
 * placed inside quoted SQL literals go through EscapeSql. Table, column, condition and ordering
 * text is concatenated as given, so callers pass those pieces as SQL. The paging methods choose
 * their path from DBAccessBaseType: on SQL Server they call DBPaging themselves and read the total
 * from its output parameter, otherwise they hand the call to DBOperate. The company-type tree is
 * built from one dictionary, with Init_EconomicCategories adding root nodes and
 * ExpandChildNodes_EconomicCategories recursing below each of them.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Alvorio.Web.UI.WebControls2X;
using Alvorio.MisBizLogic2;
using System.Web;
using Alvorio.Frame.UserManage2;
using Alvorio.Frame.Bizlogic;
using System.Text;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_Common
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien. Null is returned as null, and because C# concatenates null as
        /// empty text, callers then end up with an empty literal ''.
        /// </summary>
        internal static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取从左边起若干字
        /// </summary>
        /// <param name="strOrg">原字符串</param>
        /// <param name="Num">字数</param>
        public static string Left(string strOrg, int Num)
        {
            // Returns strOrg unchanged when Num is zero or negative, when the string is empty, or
            // when Num is larger than its length; otherwise it returns the first Num characters,
            // e.g. Left("abcdef", 3) gives "abc". strOrg must not be null once Num is positive,
            // since its Length is read.
            if (!(Num > 0))
                return strOrg;
            else if (!(strOrg.Length > 0))
                return strOrg;
            else if (Num > strOrg.Length)
                return strOrg;
            else
                return strOrg.Substring(0, Num);
        }

        /// <summary>
        /// 获取从右边起若干字
        /// </summary>
        /// <param name="strOrg">原字符串</param>
        /// <param name="Num">字数</param>
        public static string Right(string strOrg, int Num)
        {
            // Uses the same guards as Left; otherwise it returns the last Num characters, taken
            // from index Length - Num.
            if (!(Num > 0))
                return strOrg;
            else if (!(strOrg.Length > 0))
                return strOrg;
            else if (Num > strOrg.Length)
                return strOrg;
            else
            {
                int l = strOrg.Length;
                // For "abcdef" and Num 2, l is 6, so Substring(4, 2) gives "ef".
                return strOrg.Substring(l - Num, Num);
            }
        }

        /// <summary>
        /// 显示指定字节长度内的字数
        /// </summary>
        /// <param name="sTitle">字符串内容</param>
        /// <param name="length">字数所需的字节长度</param>
        /// <returns>返回指定显示标题编码</returns>
        public static string getFixedLengthTopic(string sTitle, int length)
        {
            // The budget is counted in GB2312 bytes rather than characters, so a Chinese character
            // costs two bytes and an ASCII letter costs one.
            char[] ctitle = sTitle.ToCharArray();
            StringBuilder sTempTitle = new StringBuilder();
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
            int nCurrent = 0;
            // The loop never stops early. nCurrent keeps growing past the budget, so once one
            // character does not fit, no later one is appended, and the final total tells whether
            // anything was cut. Example with "ab中文" and length 4: the totals are 1, 2, 4, 6, so
            // "ab中" is kept, and since 6 > 4, "..." is added to give "ab中...".
            for (int i = 0; i < ctitle.Length; i++)
            {
                nCurrent += encoding.GetByteCount(ctitle, i, 1);
                if (nCurrent <= length)
                    sTempTitle.Append(ctitle[i]);
            }
            // The ellipsis is added on top of the byte budget, so the result can run past length
            // bytes.
            if (nCurrent > length)
                sTempTitle.Append("...");
            return sTempTitle.ToString();
        }

        /// <summary>
        /// True when at least one row of TableName has GuidName equal to GuidValue. Only GuidValue
        /// is escaped; the table and column names go in as written.
        /// </summary>
        public bool IsAgain_Guid(string TableName, string GuidName, string GuidValue)
        {
            return DB.ExecuteToInt(" select count(1) from " + TableName + " where " + GuidName + " = '" + EscapeSql(GuidValue) + "' ") > 0;
        }

        /// <summary>
        /// OtherCondition follows the equality test directly with no connector, so it must either
        /// start with one, such as " AND ...", or be empty.
        /// </summary>
        public bool IsAgain_Guid(string TableName, string GuidName, string GuidValue, string OtherCondition)
        {
            return DB.ExecuteToInt(" select count(1) from " + TableName + " where " + GuidName + " = '" + EscapeSql(GuidValue) + "' " + OtherCondition) > 0;
        }

        /// <summary>
        /// Builds a suffix for an existing WHERE clause: empty for administrators, so they see
        /// every area, and otherwise an AND filter on XiaQuCode.
        /// </summary>
        public static string GetShowXiaQuList(bool bIsAdmin, string strXiaQuCode)
        {
            if (bIsAdmin)
                return "";
            else
                return " AND XiaQuCode = '" + EscapeSql(strXiaQuCode) + "'";
        }

        /// <summary>
        /// Returns the administrator flag that SessionOperate holds for the current session.
        /// </summary>
        public static bool IsAdminGroup()
        {
            return SessionOperate.IsAdmin;
        }

        //绑定ListControl,DropDownList,注意返回的table要包括两列,ItemText,ItemValue
        public void BindListControl_Table(string strSql, ListControl LC)
        {
            // The view from DB.ExecuteDataView is bound directly, so items appear in the order the
            // query returns its rows.
            LC.DataSource = DB.ExecuteDataView(strSql);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();
        }

        /// <summary>
        /// BindListControl_Table
        /// </summary>
        /// <param name="strSql"></param>
        public void BindListControl_Table(string strSql, DropDownTextBox LC)
        {
            // Same binding as the ListControl overload, applied to a DropDownTextBox through the
            // same DataSource and field-name properties.
            LC.DataSource = DB.ExecuteDataView(strSql);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();
        }


        /// <summary>
        /// 显示当前系统名称appname
        /// </summary>
        /// <returns></returns>
        public static string GetSoftName()
        {
            // The config value is read as a code: "1" and "2" are replaced by fixed developer
            // names, and any other value, including null, is returned as it stands.
            string usercompany = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("系统开发商");
            if (usercompany == "1")
            {
                usercompany = "示例开发商甲";
            }
            else if (usercompany == "2")
            {
                usercompany = "示例开发商乙";
            }
            return usercompany;
        }


        /// <summary>
        /// 判断当前Url中是否包含特定的参数，如包含则认为是可接受的
        /// </summary>
        /// <param name="par"></param>
        public static void FormatUrl(params string[] par)
        {
            // HttpRequest.Params merges query string, form, cookie and server variables, so a name
            // counts as present if it arrives through any of them. This needs a current
            // HttpContext, so it only works while a request is being handled.
            HttpRequest Request = HttpContext.Current.Request;
            foreach (string p in par)
            {
                // Throws on the first missing name; when no names are passed, nothing is checked.
                if (Request.Params[p] == null)
                {
                    throw new Exception("URL格式不正确！");
                }
            }
        }

        /// <summary>
        /// 调用存储过程查询数据，返回一个Table
        /// </summary>
        /// <param name="RoleName">权限名称，可以为空</param>
        /// <param name="PageSize">一页容量</param>
        /// <param name="CurrPage">当前页码</param>
        /// <param name="TableName">检索的数据表或视图名</param>
        /// <param name="UniqueField">唯一标识字段</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序条件</param>
        /// <param name="TotalNum">检索结果总记录数</param>
        /// <returns></returns>
        public DataView GetData_Page(string RoleName, int PageSize, int CurrPage, string TableName, string UniqueField, string Where, string OrderBy, out int TotalNum)
        {
            // On SQL Server the DBPaging procedure is called here on the
            // AlvorioMis_ConnectionString connection. On other databases DBOperate does the
            // paging, and the default view of the table it returns is handed back.
            if (new Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));

                string changeCmd = "EXECUTE DBPaging @RoleName,@PageSize,@CurrPage,@TableName,@UniqueField,@Where,@OrderBy,@TotalNum output";
                // CmdSwitch receives both the @-marked command and a copy with every @ turned into
                // :, and its result becomes the command text.
                changeCmd = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(changeCmd, changeCmd.Replace("@", ":"));
                System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(changeCmd);

                // Parameters are added in the order of the EXECUTE list. TotalNum is the eighth
                // one, which is why it is later read as Parameters[7], so this order must not
                // change.
                db.AddInParameter(dbCommand, "RoleName", DbType.String, RoleName);
                db.AddInParameter(dbCommand, "PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "CurrPage", DbType.Int32, CurrPage);
                db.AddInParameter(dbCommand, "TableName", DbType.String, TableName);
                db.AddInParameter(dbCommand, "UniqueField", DbType.String, UniqueField);
                db.AddInParameter(dbCommand, "Where", DbType.String, Where);
                db.AddInParameter(dbCommand, "OrderBy", DbType.String, OrderBy);

                // Output parameter with size 10; its value is only filled in after the command has
                // run.
                db.AddOutParameter(dbCommand, "TotalNum", DbType.Int32, 10);

                DataView dv = db.ExecuteDataView(dbCommand);
                try
                {
                    // Read after ExecuteDataView has run the command. If the value is missing or
                    // cannot be converted (for example DBNull), the catch sets the total to 0
                    // instead of failing the page.
                    TotalNum = Convert.ToInt32(dbCommand.Parameters[7].Value);
                }
                catch
                {
                    TotalNum = 0;
                }
                return dv;
            }
            else
            {
                Microsoft.Practices.EnterpriseLibrary.Data.DBOperate dbOpt = new Microsoft.Practices.EnterpriseLibrary.Data.DBOperate();
                return dbOpt.GetData_Page(RoleName, PageSize, CurrPage, TableName, UniqueField, Where, OrderBy, out TotalNum).DefaultView;
            }


        }


        /// <summary>
        /// 调用存储过程查询数据，返回一个Table
        /// </summary>
        /// <param name="RoleName">权限名称，可以为空</param>
        /// <param name="PageSize">一页容量</param>
        /// <param name="CurrPage">当前页码</param>
        /// <param name="TableName">检索的数据表或视图名</param>
        /// <param name="UniqueField">唯一标识字段</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序条件</param>
        /// <param name="TotalNum">检索结果总记录数</param>
        /// <returns></returns>
        public DataTable GetData_Page_Table(string RoleName, int PageSize, int CurrPage, string TableName, string UniqueField, string Where, string OrderBy, out int TotalNum, string ConnectionStringName)
        {
            // Same DBPaging path as GetData_Page, but the connection string is resolved from
            // ConnectionStringName and the rows are loaded into a DataTable through a data
            // adapter.
            if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                DataTable dv = new DataTable();
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString(ConnectionStringName));

                string changeCmd = "EXECUTE DBPaging @RoleName,@PageSize,@CurrPage,@TableName,@UniqueField,@Where,@OrderBy,@TotalNum output";
                changeCmd = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(changeCmd, changeCmd.Replace("@", ":"));
                System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(changeCmd);
                // The command gets its own connection because the adapter fills from the command's
                // connection; Fill opens it when it is closed and closes it again afterwards.
                dbCommand.Connection = db.CreateConnection();

                db.AddInParameter(dbCommand, "RoleName", DbType.String, RoleName);
                db.AddInParameter(dbCommand, "PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "CurrPage", DbType.Int32, CurrPage);
                db.AddInParameter(dbCommand, "TableName", DbType.String, TableName);
                db.AddInParameter(dbCommand, "UniqueField", DbType.String, UniqueField);
                db.AddInParameter(dbCommand, "Where", DbType.String, Where);
                db.AddInParameter(dbCommand, "OrderBy", DbType.String, OrderBy);

                db.AddOutParameter(dbCommand, "TotalNum", DbType.Int32, 10);

                System.Data.Common.DbDataAdapter da = db.GetDataAdapter();
                da.SelectCommand = dbCommand;
                // Fill runs the procedure, and only after that is the TotalNum output available.
                da.Fill(dv);

                try
                {
                    // As in GetData_Page, a total that is missing or not numeric becomes 0.
                    TotalNum = Convert.ToInt32(dbCommand.Parameters[7].Value);
                }
                catch
                {
                    TotalNum = 0;
                }
                da = null;
                dbCommand = null;
                db = null;
                return dv;
            }
            else
            {
                Microsoft.Practices.EnterpriseLibrary.Data.DBOperate dbOpt = new Microsoft.Practices.EnterpriseLibrary.Data.DBOperate();
                DataTable dtResult = new DataTable();
                // DBOperate is pointed at the same named connection before paging.
                dbOpt.ConnectionStringName = ConnectionStringName;
                dtResult = dbOpt.GetData_Page(RoleName, PageSize, CurrPage, TableName, UniqueField, Where, OrderBy, out TotalNum);
                // DefaultView.ToTable() returns a new table copied from the default view, not
                // dtResult itself.
                return dtResult.DefaultView.ToTable();
            }


        }

        /// <summary>
        /// 调用存储过程查询数据，返回一个Table
        /// </summary>
        /// <param name="RoleName">权限名称，可以为空</param>
        /// <param name="PageSize">一页容量</param>
        /// <param name="CurrPage">当前页码</param>
        /// <param name="TableName">检索的数据表或视图名</param>
        /// <param name="UniqueField">唯一标识字段</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序条件</param>
        /// <param name="TotalNum">检索结果总记录数</param>
        /// <returns></returns>
        public DataTable GetData_Page_Table(string RoleName, int PageSize, int CurrPage, string TableName, string UniqueField, string Where, string OrderBy, out int TotalNum)
        {
            // Uses the default AlvorioMis_ConnectionString connection name.
            return GetData_Page_Table(RoleName, PageSize, CurrPage, TableName, UniqueField, Where, OrderBy, out TotalNum, "AlvorioMis_ConnectionString");
        }




        /// <summary>
        /// 调用存储过程查询数据，返回一个Table
        /// </summary>
        /// <param name="ConnectionStr">DB连接字符串</param>
        /// <param name="RoleName">权限名称，可以为空</param>
        /// <param name="PageSize">一页容量</param>
        /// <param name="CurrPage">当前页码</param>
        /// <param name="TableName">检索的数据表或视图名</param>
        /// <param name="UniqueField">唯一标识字段</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序条件</param>
        /// <param name="TotalNum">检索结果总记录数</param>
        /// <returns></returns>
        public DataView GetData_Page(string ConnectionStr, string RoleName, int PageSize, int CurrPage, string TableName, string UniqueField, string Where, string OrderBy, out int TotalNum)
        {
            // CreateDatabase takes ConnectionStr directly here, whereas the other overloads first
            // resolve a name through GetConnectionString.
            if (new Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(ConnectionStr);

                string changeCmd = "EXECUTE DBPaging @RoleName,@PageSize,@CurrPage,@TableName,@UniqueField,@Where,@OrderBy,@TotalNum output";
                changeCmd = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(changeCmd, changeCmd.Replace("@", ":"));
                System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(changeCmd);

                db.AddInParameter(dbCommand, "RoleName", DbType.String, RoleName);
                db.AddInParameter(dbCommand, "PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "CurrPage", DbType.Int32, CurrPage);
                db.AddInParameter(dbCommand, "TableName", DbType.String, TableName);
                db.AddInParameter(dbCommand, "UniqueField", DbType.String, UniqueField);
                db.AddInParameter(dbCommand, "Where", DbType.String, Where);
                db.AddInParameter(dbCommand, "OrderBy", DbType.String, OrderBy);

                db.AddOutParameter(dbCommand, "TotalNum", DbType.Int32, 10);

                DataView dv = db.ExecuteDataView(dbCommand);
                try
                {
                    // The output parameter at position 7 is read after execution and becomes 0
                    // when it cannot be read.
                    TotalNum = Convert.ToInt32(dbCommand.Parameters[7].Value);
                }
                catch
                {
                    TotalNum = 0;
                }
                return dv;
            }
            else
            {
                Microsoft.Practices.EnterpriseLibrary.Data.DBOperate dbOpt = new Microsoft.Practices.EnterpriseLibrary.Data.DBOperate();

                // Non-SQL Server databases go through DBOperate, and the default view of its table
                // is returned.
                return dbOpt.GetData_Page(RoleName, PageSize, CurrPage, TableName, UniqueField, Where, OrderBy, out TotalNum).DefaultView;

            }

        }



        public static string GetNameByGuid(string strColumn, string TableName, string strWhere, string OrderBy="")
        {
            // Builds SELECT strColumn FROM TableName WHERE strWhere with all three inserted as SQL
            // text, so strWhere must be a non-empty condition. An order-by clause is added only
            // when OrderBy is not empty, and the result is whatever DB.ExecuteToString returns for
            // that query.
            string strSql = "SELECT " + strColumn + " FROM " + TableName + " WHERE " + strWhere + (OrderBy == "" ? "" : "order by "+ OrderBy);
            return DB.ExecuteToString(strSql);
        }

        public static DataView GetDataView(string strColumn, string TableName, string strWhere)
        {
            // Same query shape as GetNameByGuid without ordering; it returns all matching rows as
            // a view.
            string strSql = "SELECT " + strColumn + " FROM " + TableName + " WHERE " + strWhere;
            return DB.ExecuteDataView(strSql);
        }

        /// <summary>
        /// 获取列的索引
        /// </summary>
        /// <param name="Datagrid1">将要展示的Datagrid控件</param>
        /// <param name="colHeaderText">列的标题</param>
        /// <returns></returns>
        public int Grid_GetColIndex(Alvorio.Web.UI.WebControls2X.DataGrid Datagrid1, string colHeaderText)
        {
            // Linear scan with an exact, case-sensitive header comparison. The first matching
            // column wins, and -1 means no match. E.g. with headers "Name", "Date", "Date", asking
            // for "Date" gives 1.
            int ret = -1;
            for (int i = 0; i < Datagrid1.Columns.Count; i++)
            {
                if (Datagrid1.Columns[i].HeaderText == colHeaderText)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        #region 获取中介网CBZ的token
        private const string CBZAppKey = "YOUR_APP_KEY";
        private const string CBZAppSecret = "YOUR_APP_SECRET";

        public string GetCBZToken()
        {
           // The secret is converted to UTF-8 bytes and paired with the app key to build the Mac
           // passed to CreateToken.
           AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(CBZAppKey, System.Text.Encoding.UTF8.GetBytes(CBZAppSecret));
           // A new token is created on every call, with 300 passed to CreateToken; this method
           // keeps no token between calls.
           string token= AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
           return token;
        }

        #endregion



        /// <summary>
        /// 初始化经济性质树
        /// </summary>
        /// <param name="_TextTreeView">树控件</param>
        /// <param name="DefaultValue">默认值</param>
        /// <param name="level">层级</param>
        public void Init_EconomicCategories(TextTreeView _TextTreeView, string DefaultValue = "", int level = 3)
        {
            // The code treats ItemValue as hierarchical: a significant prefix followed by zeros,
            // so that 100 is above 110, which is above 111.
            DataView dv = DB.ExecuteDataView("SELECT ItemText,ItemValue FROM VIEW_CodeMain_CodeItems WHERE CodeName='公司类型' ORDER BY OrderNo DESC,ItemValue");
            // Keyed by ItemValue, so two items with the same value make Dictionary.Add throw.
            System.Collections.Generic.Dictionary<string, string> dic_code = new System.Collections.Generic.Dictionary<string, string>(dv.Count);
            foreach (System.Data.DataRowView dr in dv)
            {
                dic_code.Add(dr["ItemValue"].ToString(), dr["ItemText"].ToString());
            }
            //查找层级为1的节点
            int zerolen = level - 1;
            // Roots are the codes that shrink to a single character once their trailing zeros are
            // removed, such as 100 or 200. zerolen, set to level - 1, is the number of trailing
            // zeros a root has at the default level of 3.
            var fistnode = from x in dic_code
                           where x.Key.TrimEnd('0').Length == 1
                           select x;
            foreach (var item in fistnode)
            {
                // The root is expanded only if some code extends its prefix, and when zerolen - 1
                // is above 0, that code must also end in zerolen - 1 zeros. At level 3 that is one
                // zero: for root 100 with codes 110 and 111, 110 qualifies and 111 does not, and a
                // single match is enough to recurse.
                AlvorioTreeNode tn = new AlvorioTreeNode(item.Value, item.Key);
                //如果存在子节点则递归添加
                if (dic_code.Count(
                    x => x.Key.StartsWith(item.Key.TrimEnd('0')) && x.Key.TrimEnd('0').Length > item.Key.TrimEnd('0').Length && ((zerolen - 1 > 0 && x.Key.EndsWith("".PadLeft(zerolen - 1, '0'))) || zerolen - 1 <= 0)
                    ) > 0)
                {
                    // The whole subtree is attached to tn before tn itself joins the tree.
                    ExpandChildNodes_EconomicCategories(_TextTreeView, tn, dic_code, DefaultValue, level);
                }
                _TextTreeView.Nodes.Add(tn);
                //如果默认值与当前值相同，则赋予控件值
                if (DefaultValue == item.Key)
                {
                    // A match on DefaultValue sets both the control's value and its displayed
                    // text; the recursive method does the same at every depth.
                    _TextTreeView.Value = DefaultValue;
                    _TextTreeView.Text = item.Value;
                }

            }
        }

        /// <summary>
        /// 递归添加子节点
        /// </summary>
        /// <param name="_TextTreeView">控件</param>
        /// <param name="parentNode">当前节点</param>
        /// <param name="dic_code">树节点全集</param>
        /// <param name="DefaultValue">默认值</param>
        /// <param name="level">层级</param>
        private void ExpandChildNodes_EconomicCategories(TextTreeView _TextTreeView, AlvorioTreeNode parentNode, System.Collections.Generic.Dictionary<string, string> dic_code, string DefaultValue, int level)
        {
            // zerolen is the parent's count of trailing zeros minus one, which is the number of
            // zeros a direct child keeps. For parent 100 it is 1, so children must end in a zero,
            // like 110 or 120, and codes such as 101 or 111 are excluded.
            int zerolen = parentNode.Value.Length - parentNode.Value.TrimEnd('0').Length - 1;
            // A child shares the parent's significant prefix and has a longer one of its own. When
            // zerolen is 0 or less there is no zero requirement: for parent 110 (zerolen 0), every
            // code that starts with 11 and is longer once stripped, such as 111 or 112, qualifies.
            var chidnode = from x in dic_code
                           where x.Key.StartsWith(parentNode.Value.TrimEnd('0')) && x.Key.TrimEnd('0').Length > parentNode.Value.TrimEnd('0').Length && ((zerolen > 0 && x.Key.EndsWith("".PadLeft(zerolen, '0'))) || zerolen <= 0)
                           select x;
            foreach (var item in chidnode)
            {
                // The look-ahead for grandchildren uses zerolen - 1. For a child 110 under 100
                // that is 0, so any longer code starting with 11 counts. For a child 111 under 110
                // it is -1, and with three-digit codes nothing longer exists, so the recursion
                // stops there.
                AlvorioTreeNode tn = new AlvorioTreeNode(item.Value, item.Key);
                //如果存在子节点则递归添加
                if (dic_code.Count(
                    x => x.Key.StartsWith(item.Key.TrimEnd('0')) && x.Key.TrimEnd('0').Length > item.Key.TrimEnd('0').Length && ((zerolen - 1 > 0 && x.Key.EndsWith("".PadLeft(zerolen - 1, '0'))) || zerolen - 1 <= 0)
                    ) > 0)
                {
                    // dic_code is shared by every level of the recursion and is only read, never
                    // changed.
                    ExpandChildNodes_EconomicCategories(_TextTreeView, tn, dic_code, DefaultValue, level);
                }
                // As in the root loop, the node's subtree is complete before the node joins its
                // parent.
                parentNode.ChildNodes.Add(tn);
                //如果默认值与当前值相同，则赋予控件值
                if (DefaultValue == item.Key)
                {
                    _TextTreeView.Value = DefaultValue;
                    _TextTreeView.Text = item.Value;
                }
            }
        }

        /// <summary>
        /// 获取加密后的单位guid
        /// </summary>
        /// <param name="DanWeiGuid">单位guid</param>
        /// <param name="BiaoDuanGuid">标段guid</param>
        /// <param name="ProjectType">类型</param>
        /// <returns></returns>
        public static string GetEncryDanWeiGuidSql(string DanWeiGuid, string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // The result is SQL text for the caller to embed. With the mask config on, it is a
            // query returning the masked unit's EDGuid rows followed by the plain DanWeiGuid;
            // otherwise it is a quoted two-value list of the encrypted guid and the plain guid.
            // Either form fits where a subquery or value list is expected, such as after IN.
            string strDanWei = "";
            if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("New_HuiYuan_DanWei_Mask").Equals("1"))
            {
                // GenenFixGuid turns DanWeiGuid into the value that is matched against MaskGuid in
                // HuiYuan_DanWei_Mask.
                string maskguid = Common.BranoViaEncrypt.Instance.GenenFixGuid(DanWeiGuid);
                // SQL Server accepts a SELECT of a literal with no FROM. The other branch selects
                // the N-prefixed literal FROM dual so the plain guid is still added as a row.
                if (Common.CommonFunction.IsDBSQLServer())
                {
                    strDanWei = "SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE MaskGuid='" + EscapeSql(maskguid) + "' UNION ALL SELECT '" + EscapeSql(DanWeiGuid) + "'";
                }
                else
                {
                    strDanWei = "SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE MaskGuid='" + EscapeSql(maskguid) + "' UNION ALL SELECT N'" + EscapeSql(DanWeiGuid) + "'  from dual";
                }
            }
            else
            {
                // Only this branch uses BiaoDuanGuid and ProjectType, passing them with DanWeiGuid
                // to EncryStr; the result has the shape 'encrypted','plain'.
                strDanWei = "'" + EscapeSql(Common.BranoViaEncrypt.Instance.EncryStr(DanWeiGuid, BiaoDuanGuid, ProjectType)) + "','" + EscapeSql(DanWeiGuid) + "'";
            }
            return strDanWei;


        }

    }
}
