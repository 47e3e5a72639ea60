/*
 * Caches member-menu rows and the page URLs each menu grants, both for all enabled menus and per
 * logged-in user, and builds SQL filters from menu rights. BuildMenuCach fills two static caches
 * shared by all requests. UserBuildMenuCach fills dictionaries keyed by user GUID, and the User*
 * properties read the session's UserGuid and build an entry on first access. Both builders split
 * each row's four URL columns into lowercase paths without query strings, each tagged with a menu
 * type code from 0 to 3. Cache building runs under the single lock object lck, while the two
 * instance methods query the database on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Alvorio.MisBizLogic2;
using Alvorio.ZtbMis.Bizlogic.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 会员菜单数据访问类,菜单及其页面权限缓存在静态字段中.
    /// </summary>
    public class DB_HuiYuan_Menu
    {

        #region 语句

        /// <summary>
        /// 生成系统菜单的缓存，因为每次会员每次展开菜单都要做大量数据请求
        /// </summary>
        public static void BuildMenuCach()
        {
            // Any exception is logged and swallowed, so callers get whatever the caches held; a
            // table or URLs stored before a failure remain in place.
            try
            {
                lock (lck)
                {
                    // The URL list, not the menu table, decides whether the cache is already
                    // built; when the query returns no menus the list stays empty and every later
                    // call queries again.
                    if (_HyUrlRight.Count > 0) return;
                    _HuiYuanMenus = MisBizLogic2.DB.ExecuteDataView(
                        "SELECT ViewMode,RowGuid,DanWeiType,CategoryName,CategoryNum,BigIconAddress,SmallIconAddress,ViewType, "
                        + " OrderNum,IsAccountAdmin,IsShenHe,HomePageUrl,HuiYuanAdminPageUrl,HuiYuanPageUrl,WangZhanPageUrl,CategorySite,"
                        + "SecondDanWeiType,  IsJinYong,OpenTarget FROM HuiYuan_Menu Where (IsNULL(IsJinYong,'') != '1' or IsJinYong is null) Order By OrderNum Desc").Table;
                    // Each pair maps a menu type code to the column holding that type's URLs;
                    // strArr.Length is 8 for this 4 by 2 array, so the loop below runs 4 times per
                    // row.
                    string[,] strArr ={{"0","HomePageUrl"},{"1","HuiYuanAdminPageUrl"},{"2","HuiYuanPageUrl"},{"3","WangZhanPageUrl"}};

                    _HyUrlRight.Clear();
                    foreach (DataRow row in _HuiYuanMenus.Rows)
                    {//解析菜单权限
                        for (int i = 0; i < strArr.Length / 2; i++)
                        {
                            // Each URL column holds a semicolon-separated list: "
                            // ../HuiYuan/Edit.aspx?id=1;List.aspx; " trims to two entries, which
                            // end up as huiyuan/edit.aspx and list.aspx.
                            foreach (string str in row[strArr[i, 1]].ToString().Trim().Trim(';').Split(';'))
                            {
                                string url = str.Replace("../", "");
                                // IndexOf returns -1 when there is no query string; only a
                                // positive index cuts it, so an entry starting with "?" keeps its
                                // query text.
                                int length = url.IndexOf("?");
                                if (length > 0)
                                    url = url.Substring(0, length);

                                // Blank entries come from empty columns or doubled semicolons and
                                // are skipped.
                                if (url == "") continue;

                                E_HyMenuUrls uu = new E_HyMenuUrls();
                                uu.DanWeiType = row["DanWeiType"].ToString();
                                uu.SecondDanWeiType = row["SecondDanWeiType"].ToString();
                                uu.MenuType = strArr[i, 0];//将会员菜单权限缓存在这里.
                                // One entry is stored per URL per menu row, so the same URL can
                                // appear several times with different DanWeiType values.
                                uu.Url = url.ToLower();
                                _HyUrlRight.Add(uu);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("DB_HuiYuan_Menu.BuildMenuCach error:", ex);
            }
        }
        /// <summary>
        /// 会员页面权限菜单
        /// </summary>
        public static DataTable HuiYuanMenus
        {
            // The getter reads the static table without taking lck, and triggers a build only when
            // the table has no rows.
            get
            {
                if (_HuiYuanMenus.Rows.Count == 0)
                {
                    BuildMenuCach();
                }
                return _HuiYuanMenus;
            }
        }

        public static List<E_HyMenuUrls> HyUrlRight
        {
            get
            {
                // Emptiness is judged from the menu table here, while BuildMenuCach itself returns
                // early on a non-empty URL list.
                if (_HuiYuanMenus.Rows.Count == 0)
                {
                    BuildMenuCach();
                }
                return _HyUrlRight;
            }
        }

        //根据登录用户权限得到菜单(一级)
        public DataView Select_LevelOne_YeWuMenus(string DanWeiType)
        {
            // Each call runs its own query; the static caches are not used here.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch chooses between two variants that differ in the parameter prefix (@ versus
            // :); both select menus for the unit type whose CategoryNum is two characters long and
            // whose IsShenHe is empty.
            string cmdText = DatabaseSettings.CmdSwitch("SELECT  * FROM HuiYuan_Menu WHERE  DanWeiType=@DanWeiType AND IsShenHe='' and len(CategoryNum)=2 Order By OrderNum Desc"
                , "SELECT * FROM HuiYuan_Menu WHERE  DanWeiType=:DanWeiType AND IsShenHe='' and len(CategoryNum)=2 Order By OrderNum Desc ");
            DbCommand dbCommand = db.GetSqlStringCommand(cmdText);
            db.AddInParameter(dbCommand, "DanWeiType", DbType.String, DanWeiType);          
            return db.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// (菜单项目必须是一级菜单，不需要会员审核，视图模式（WebMenu）为菜单形式)
        /// </summary>
        /// <param name="DanWeiType">会员类型</param>
        /// <returns>注册会员不需要审核直接能登录的此类型菜单</returns>
        public DataView Select_LevelOne_ChengXKMenus(string DanWeiType)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Only rows whose IsShenHe is exactly '1;', with the trailing semicolon, and whose
            // ViewType is '1' match; an IsShenHe of '1' alone is excluded.
            string cmdText = DatabaseSettings.CmdSwitch("SELECT  * FROM HuiYuan_Menu WHERE DanWeiType=@DanWeiType and  IsShenHe='1;' and ViewType = '1' and len(CategoryNum)=2"
                + "   Order By OrderNum Desc"
                , "SELECT * FROM HuiYuan_Menu WHERE DanWeiType=:DanWeiType and IsShenHe='1;' and ViewType = '1' and len(CategoryNum)=2 "
                + " Order By OrderNum Desc");
            DbCommand dbCommand = db.GetSqlStringCommand(cmdText);
            db.AddInParameter(dbCommand, "DanWeiType", DbType.String, DanWeiType);
            return db.ExecuteDataView(dbCommand);
        }
        #endregion
        #region 内部方法

        // <summary>
        // 是否需要给链接添加？WebSiteGuid=的参数
        // </summary>
        public static bool bNeedFormat(string strUrl)
        {
            if (strUrl.ToLower().IndexOf("http://") >= 0 || strUrl.ToLower().IndexOf("https://") >= 0) return false;
            else return true;
        }

        /// <summary>
        /// 转义拼接到SQL语句中的字符串值
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubling single quotes keeps a value such as O'Neil inside its SQL literal as
            // 'O''Neil'; null becomes an empty literal.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// Shared by every request and user; BuildMenuCach replaces the table and refills the list
        /// under lck.
        /// </summary>
        private static DataTable _HuiYuanMenus = new DataTable();
        private static List<E_HyMenuUrls> _HyUrlRight = new List<E_HyMenuUrls>();
        private static object lck = new object();
         /// <summary>
         /// 生成系统菜单的缓存，因为每次会员每次展开菜单都要做大量数据请求
         /// </summary>
         public static void UserBuildMenuCach(string UserGuid)
         {
             // Errors are logged and swallowed; if the build fails before the dictionaries are
             // updated, the user gets no entry.
             try
             {
                 // C# lock is reentrant, so the User* getters, which already hold lck, can call
                 // this method on the same thread without blocking.
                 lock (lck)
                 {
                    DataTable Users_HuiYuanMenus = new DataTable();
                    List<E_HyMenuUrls> Users_HyUrlRight = new List<E_HyMenuUrls>();

                    string sql = "SELECT ViewMode,RowGuid,DanWeiType,CategoryName,CategoryNum,BigIconAddress,SmallIconAddress,ViewType, "
                         + " OrderNum,IsAccountAdmin,IsShenHe,HomePageUrl,HuiYuanAdminPageUrl,HuiYuanPageUrl,WangZhanPageUrl,CategorySite,"
                         + "SecondDanWeiType,  IsJinYong,OpenTarget FROM HuiYuan_Menu Where (IsNULL(IsJinYong,'') != '1' or IsJinYong is null) ";
                    // The user's OU and IsInfoAdmin flag decide which menus the filter below
                    // admits.
                    DataView dv = MisBizLogic2.DB.ExecuteDataView("SELECT OUGuid,IsInfoAdmin FROM HuiYuan_User WHERE UserGuid = '" + SafeSql(UserGuid) + "'");
                    if (dv.Count > 0)
                    {
                        // A user who is an info admin gets all enabled menus with no MenuRight
                        // filter. A user not found in HuiYuan_User gets no menus.
                        if (dv[0]["IsInfoAdmin"].ToString() != "1")
                        {
                            // A grant matches when it is given to everyone, to the user directly,
                            // to the user's OU, or to a role held by the user or by the OU; both
                            // role sources also need AllowType 'Role'.
                            sql += " and RowGuid IN " +
                                    " (SELECT MenuGuid FROM HuiYuan_MenuRight WHERE AllowTo  = 'All' " +
                                    " OR (AllowTo = '" + SafeSql(UserGuid) + "' AND AllowType = 'User') " +
                                    " OR (AllowTo = '" + SafeSql(dv[0]["OUGuid"].ToString()) + "' AND AllowType = 'Ou') " +
                                    " OR (((AllowTo IN (SELECT RoleGuid FROM HuiYuan_UserRoleRelation WHERE UserGuid = '" + SafeSql(UserGuid) + "')) " +
                                    " OR (AllowTo IN (SELECT RoleGuid FROM HuiYuan_Role4OU WHERE OUGuid = '" + SafeSql(dv[0]["OUGuid"].ToString()) + "'))) " +
                                    " AND AllowType = 'Role')) ";
                        }
                    }
                    else
                    {
                        // This condition matches only rows whose RowGuid is an empty string.
                        sql += " and RowGuid IN ('') ";
                    }
                    sql += " Order By OrderNum Desc ";
                    Users_HuiYuanMenus = MisBizLogic2.DB.ExecuteDataView(sql).Table;
                    // An existing entry is kept, so a later call for the same user builds a fresh
                    // table but leaves the cached one in place; this class only ever adds entries.
                    if (!_UserHuiYuanMenus.ContainsKey(UserGuid))
                    {
                        _UserHuiYuanMenus.Add(UserGuid, Users_HuiYuanMenus);
                    }
                     string[,] strArr = { { "0", "HomePageUrl" }, { "1", "HuiYuanAdminPageUrl" }, { "2", "HuiYuanPageUrl" }, { "3", "WangZhanPageUrl" } };

                     Users_HyUrlRight.Clear();
                     foreach (DataRow row in Users_HuiYuanMenus.Rows)
                     {//解析菜单权限
                         for (int i = 0; i < strArr.Length / 2; i++)
                         {
                             // Same URL parsing as in BuildMenuCach, applied to the user's
                             // filtered rows.
                             foreach (string str in row[strArr[i, 1]].ToString().Trim().Trim(';').Split(';'))
                             {
                                 string url = str.Replace("../", "");
                                 int length = url.IndexOf("?");
                                 if (length > 0)
                                     url = url.Substring(0, length);

                                 if (url == "") continue;

                                 E_HyMenuUrls uu = new E_HyMenuUrls();
                                 uu.DanWeiType = row["DanWeiType"].ToString();
                                 uu.SecondDanWeiType = row["SecondDanWeiType"].ToString();
                                 uu.MenuType = strArr[i, 0];//将会员菜单权限缓存在这里.
                                 uu.Url = url.ToLower();
                                 Users_HyUrlRight.Add(uu);
                             }
                         }
                     }
                     // As with the menu table, an existing URL list for this user is not replaced.
                     if (!_UserHyUrlRight.ContainsKey(UserGuid))
                     {
                         _UserHyUrlRight.Add(UserGuid, Users_HyUrlRight);

                     }
                 }
             }
             catch (Exception ex)
             {
                 LogHelper.Error("DB_HuiYuan_Menu.UserBuildMenuCach error:", ex);
             }
         }
         /// <summary>
         /// 会员页面权限菜单
         /// </summary>
         public static DataTable UserHuiYuanMenus
         {
             get
             {
                 lock (lck)
                 {
                     // Session["UserGuid"] must be set for the current request; a missing cache
                     // entry for that user is built on first access.
                     if (!_UserHuiYuanMenus.ContainsKey(System.Web.HttpContext.Current.Session["UserGuid"].ToString()))
                     {
                         UserBuildMenuCach(System.Web.HttpContext.Current.Session["UserGuid"].ToString());
                     }
                     // If the build logged an error without adding an entry, this indexer throws
                     // KeyNotFoundException.
                     return _UserHuiYuanMenus[System.Web.HttpContext.Current.Session["UserGuid"].ToString()];
                 }
             }
         }

         /// <summary>
         /// Keyed by user GUID; entries stay for as long as the static field lives, since this
         /// class only adds to it.
         /// </summary>
         private static Dictionary<string, DataTable> _UserHuiYuanMenus = new Dictionary<string, DataTable>();
         public static List<E_HyMenuUrls> UserHyUrlRight
         {
             get
             {

                 lock (lck)
                 {
                     // The URL dictionary itself is checked, so it is rebuilt whenever its entry
                     // is missing.
                     if (!_UserHyUrlRight.ContainsKey(System.Web.HttpContext.Current.Session["UserGuid"].ToString()))
                     {
                         UserBuildMenuCach(System.Web.HttpContext.Current.Session["UserGuid"].ToString());
                     }
                     return _UserHyUrlRight[System.Web.HttpContext.Current.Session["UserGuid"].ToString()];
                 }
             }
         }
         private static Dictionary<string, List<E_HyMenuUrls>> _UserHyUrlRight = new Dictionary<string, List<E_HyMenuUrls>>();
         /// <summary>
         /// 会员菜单权限过滤
         /// </summary>
         public static string UserMenuRight()
         {
             // Both queries run on every call; unlike the User* properties, nothing is cached.
             string sql = "";
             string UserGuid = System.Web.HttpContext.Current.Session["UserGuid"].ToString();
             DataView dv = MisBizLogic2.DB.ExecuteDataView("SELECT OUGuid,IsInfoAdmin FROM HuiYuan_User WHERE UserGuid = '" + SafeSql(UserGuid) + "'");
             if (dv.Count > 0)
             {
                 if (dv[0]["IsInfoAdmin"].ToString() != "1")
                 {
                     // The list starts with '' so it is never empty: grants g1 and g2 give " and
                     // RowGuid IN ('','g1','g2')", and no grants give " and RowGuid IN ('')". The
                     // clause begins with " and", so it must follow an existing condition.
                     sql = " and RowGuid IN (''";
                     string strSQL = " SELECT MenuGuid FROM HuiYuan_MenuRight WHERE AllowTo  = 'All' " +
                         " OR (AllowTo = '" + SafeSql(UserGuid) + "' AND AllowType = 'User') " +
                         " OR (AllowTo = '" + SafeSql(dv[0]["OUGuid"].ToString()) + "' AND AllowType = 'Ou') " +
                         " OR (((AllowTo IN (SELECT RoleGuid FROM HuiYuan_UserRoleRelation WHERE UserGuid = '" + SafeSql(UserGuid) + "')) " +
                         " OR (AllowTo IN (SELECT RoleGuid FROM HuiYuan_Role4OU WHERE OUGuid = '" + SafeSql(dv[0]["OUGuid"].ToString()) + "'))) " +
                         " AND AllowType = 'Role') ";

                     DataView dv1 = MisBizLogic2.DB.ExecuteDataView(strSQL);
                     foreach (DataRowView drv in dv1)
                     {
                         // Each MenuGuid is escaped before it is inlined; a menu matched by
                         // several grants is appended once per match.
                         sql += ",'" + SafeSql(drv["MenuGuid"].ToString()) + "'";
                     }
                     sql += ")";
                 }
             }
             else
             {
                 // A user missing from HuiYuan_User gets the same clause as a user with no grants.
                 sql = " and RowGuid IN ('')";
             }
             // An empty string means no filter is applied: the user is an info admin.
             return sql;
         } 
    }

}
