/*
 * Decides, per request, which list columns, buttons and toolbar commands a user may see, and
 * builds the area filter for list queries. Every check starts from the current HttpContext
 * session: a session without DanWeiGuid marks a ZBB user, a role lookup by the session's UserGuid
 * grants add, edit or delete, and application config values turn the role checks and the filter
 * source on. The CheckHYAllowTo overloads also read the raw URL to choose a mode, while the
 * CheckYWAllowTo overloads only narrow what is already visible. GetFilterByXiaQu returns either an
 * empty string or a SQL fragment starting with " And", and may take it from a filter object that
 * is loaded once and kept in a static field.
 */
using System;
using Alvorio.Frame.Common;
using Alvorio.Web.UI.WebControls2X;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Reflection;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// All members are static, so no instance is needed; the only mutable value shared between
    /// requests is the cached filter.
    /// </summary>
    public class DB_AllowTo
    {

        /// <summary>
        /// These are the role names that the HY checks look up; the add, edit and del tags map to
        /// these three in that order.
        /// </summary>
        private static string ROLE_HY_ADD = "会员新增";
        private static string ROLE_HY_EDIT = "会员编辑";
        private static string ROLE_HY_DEL = "会员删除";

        /// <summary>
        /// These are the role names that both CheckYWAllowTo overloads look up for the add, edit
        /// and del tags.
        /// </summary>
        private static string ROLE_YW_ADD = "业务新增";
        private static string ROLE_YW_EDIT = "业务编辑";
        private static string ROLE_YW_DEL = "业务删除";

        /// <summary>
        /// This is the attribute key read from each button. Its value (add, edit or del, in any
        /// letter case) chooses the role rule, and buttons without the attribute are skipped.
        /// </summary>
        public static string VISITROLE = "BtnVisitRole";

        /// <summary>
        /// GetFilterByXiaQu creates this by reflection on its first call and reuses it on every
        /// later call in the application domain. A change to the configured type has no effect
        /// while this field holds an instance.
        /// </summary>
        private static IListFilter filter = null;


        /// <summary>
        /// 是否是招标办用户
        /// </summary>
        public static bool IsZBB()
        {
            // A missing context, session or DanWeiGuid all count as ZBB. Code running outside a
            // request, with no HttpContext, is therefore treated as ZBB too.
            if (null == System.Web.HttpContext.Current ||
                    null == System.Web.HttpContext.Current.Session ||
                    null == System.Web.HttpContext.Current.Session["DanWeiGuid"])
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 是否是监督平台用户
        /// </summary>
        public static bool IsJianDu()
        {
            // The session must exist and have no DanWeiGuid, which is the same condition under
            // which IsZBB is true with a session present. Only then is the role consulted, so a
            // true result here implies IsZBB is true.
            if (null == System.Web.HttpContext.Current ||
                    null == System.Web.HttpContext.Current.Session ||
                    null != System.Web.HttpContext.Current.Session["DanWeiGuid"])
            {
                return false;
            }
            else if(IsCurrentUserInRole("监督平台")){
                return true;
            }else
            {
                return false;
            }
        }

        /// <summary>
        ///  监督平台启用编辑中按钮
        /// </summary>
        public static bool EnableEditRadioButton4JianDu()
        {
            // The config string is compared to "1" exactly. When the setting is absent the default
            // "0" is used and the result is false.
            return Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("监督平台启用编辑中按钮", "0") == "1";
        }


        /// <summary>
        /// 按指定用户判断是否是招标办用户,是:返回true,否则返回false
        /// </summary>
        /// <param name="UserGuid">用户GUID</param>
        /// <returns></returns>
        public static bool IsZBB(string UserGuid)
        {
            // The user is looked up only when the current session itself counts as ZBB; otherwise
            // false is returned without checking the given user.
            if (!IsZBB())
                return false;

            Alvorio.Frame.UserManage2.User2 user = new Alvorio.Frame.UserManage2.User2();
            // The result is true exactly when a user record is found; nothing else about the
            // record is examined.
            Alvorio.Frame.UserManage2.Entity.E_Frame_User obj = user.GetDetailByUserGuid(UserGuid);
            //not found user
            if (null == obj)
                return false;
            return true;
        }

        /// <summary>
        /// 按指定用户判断是至属于指定的OU角色
        /// </summary>
        /// <param name="UserGuid">用户GUID</param>
        /// <param name="OuName">部门名称</param>
        /// <returns></returns>
        public static bool IsUserInOU(string UserGuid, string OuName)
        {
            Alvorio.Frame.UserManage2.User2 user = new Alvorio.Frame.UserManage2.User2();
            Alvorio.Frame.UserManage2.Entity.E_Frame_User obj = user.GetDetailByUserGuid(UserGuid);

            // This is an exact, case-sensitive comparison on the OU name, not on a code or GUID.
            return obj.OUName == OuName;

        }

        /// <summary>
        /// 按指定用户判断是否属于指定的权限角色
        /// </summary>
        /// <param name="UserGuid">用户ID</param>
        /// <param name="RoleName">角色名称</param>
        /// <returns></returns>
        public static bool IsUserInRole(object UserGuid, string RoleName)
        {
            Alvorio.Frame.UserManage2.UserRoleRelation2 userRoleRelation = new Alvorio.Frame.UserManage2.UserRoleRelation2();
            // UserGuid is converted with ToString, so it must not be null; IsCurrentUserInRole
            // checks the session value before passing it here.
            return userRoleRelation.IsExit_User_RoleName(UserGuid.ToString(), RoleName);
        }

        /// <summary>
        /// 判断当前用户是否属于指定的权限角色
        /// </summary>
        /// <param name="RoleName">角色名称</param>
        /// <returns></returns>
        public static bool IsCurrentUserInRole(string RoleName)
        {
            // A missing context, session or UserGuid yields false instead of reaching
            // IsUserInRole.
            if (null == System.Web.HttpContext.Current ||
                     null == System.Web.HttpContext.Current.Session ||
                     null == System.Web.HttpContext.Current.Session["UserGuid"])
                return false;

            return IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], RoleName);
        }

        public static bool IsUnitWorkFlow()
        {
            // Only non-ZBB users can get true, and only when the config value is exactly "1".
            if (!IsZBB()&&Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("IsUnitWorkFlow").ToString()=="1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查会员相关操作权限
        /// TYPE
        ///  -1 列表展示
        ///  0  转招标办
        ///  1  信息发布
        ///  2  审批
        ///  3  摘牌转让
        ///  4  相关查询
        ///  5  维护基本信息（不）
        /// 
        /// </summary>
        /// <param name="Controls"></param>
        public static void CheckHYAllowTo(System.Collections.Generic.Dictionary<Object, string> Controls)
        {
            // Matching uses the upper-cased raw URL, so VIEWTYPE=3 and _CENTER are found in any
            // letter case, anywhere in the path or query string.
            string strUrl = System.Web.HttpContext.Current.Request.RawUrl.ToUpper();

            // VIEWTYPE=3 hides every entry regardless of user or role, and it takes precedence
            // over the _CENTER branch.
            if (strUrl.Contains("VIEWTYPE=3"))
            {
                foreach (KeyValuePair<Object, string> kv in Controls)
                {
                    // Any key that is not a DataGridColumn is cast to Button, so each key must be
                    // one or the other or the cast throws.
                    if (kv.Key is System.Web.UI.WebControls.DataGridColumn)
                    {
                        ((DataGridColumn)kv.Key).Visible = false;
                    }
                    else
                    {
                        ((Button)kv.Key).Visible = false;
                    }
                }
            }
            else if (strUrl.Contains("_CENTER"))
            {
                //总办
                if (IsZBB())
                {
                    // Role checks run only when this config value is exactly "1". Otherwise a ZBB
                    // user on a _CENTER page keeps the controls exactly as the page set them.
                    if (ApplicationOperate.GetConfigValueByName("启用权限按钮") == "1")
                    {
                        // Session["UserGuid"] is passed straight to IsUserInRole, so a ZBB session
                        // is expected to carry a UserGuid on this path.
                        bool bAdd = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_ADD);
                        bool bIsEdit = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_EDIT);
                        bool bIsDel = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_DEL);
                        foreach (KeyValuePair<Object, string> kv in Controls)
                        {
                            // Only keys of exactly type TemplateColumn are handled as columns
                            // here; every other key is cast to Button.
                            if (kv.Key.GetType() == typeof(System.Web.UI.WebControls.TemplateColumn))
                            {
                                // The dictionary value is the tag, compared case-insensitively,
                                // and any tag other than ADD, EDIT or DEL leaves the control
                                // unchanged. For example, value "Edit" makes the column visible if
                                // the user holds ROLE_HY_EDIT and hides it if not.
                                switch (kv.Value.ToString().ToUpper())
                                {
                                    case "ADD":
                                        ((TemplateColumn)kv.Key).Visible = bAdd;
                                        break;
                                    case "EDIT":
                                        ((TemplateColumn)kv.Key).Visible = bIsEdit;
                                        break;
                                    case "DEL":
                                        ((TemplateColumn)kv.Key).Visible = bIsDel;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                switch (kv.Value.ToString().ToUpper())
                                {
                                    case "ADD":
                                        ((Button)kv.Key).Visible = bAdd;
                                        break;
                                    case "EDIT":
                                        ((Button)kv.Key).Visible = bIsEdit;
                                        break;
                                    case "DEL":
                                        ((Button)kv.Key).Visible = bIsDel;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Non-ZBB users on a _CENTER page are redirected. Redirect(string) ends the
                    // response, so no control is changed.
                    System.Web.HttpContext.Current.Response.Redirect("~/Pages/haveNoRights.aspx");
                }
            }
            else
            {
                //总办
                if (IsZBB())
                {
                    // Outside the _CENTER and VIEWTYPE=3 modes, a ZBB user has ADD entries hidden
                    // and DEL entries shown, with no role lookup. EDIT entries, and all entries
                    // for non-ZBB users, are left as they are.
                    foreach (KeyValuePair<Object, string> kv in Controls)
                    {

                        if (kv.Key.GetType() == typeof(System.Web.UI.WebControls.TemplateColumn))
                        {
                            switch (kv.Value.ToString().ToUpper())
                            {
                                case "ADD":
                                    ((TemplateColumn)kv.Key).Visible = false;
                                    break;
                                case "DEL":
                                    ((TemplateColumn)kv.Key).Visible = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (kv.Value.ToString().ToUpper())
                            {
                                case "ADD":
                                    ((Button)kv.Key).Visible = false;
                                    break;
                                case "DEL":
                                    ((Button)kv.Key).Visible = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 常用的controls，得设ATTRIBUTES=“BtnVisitRole”这属性为add，del，edit
        /// </summary>
        /// <param name="buttons"></param>
        public static void CheckHYAllowTo(params Control[] buttons)
        {
            // This overload uses the same URL modes and role rules as the dictionary overload, but
            // it reads the tag from each button's BtnVisitRole attribute.
            string strUrl = System.Web.HttpContext.Current.Request.RawUrl.ToUpper();
            if (strUrl.Contains("VIEWTYPE=3"))
            {
                // The loop variable is typed Button, so every element is cast; passing a Control
                // that is not a Button throws.
                foreach (Button btn in buttons) { btn.Visible = false; }
            }

            else if (strUrl.Contains("_CENTER"))
            {
                if (IsZBB())
                {
                    if (ApplicationOperate.GetConfigValueByName("启用权限按钮") == "1")
                    {
                        bool bIsAdd = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_ADD);
                        bool bIsEdit = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_EDIT);
                        bool bIsDel = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_HY_DEL);
                        foreach (Button btn in buttons)
                        {
                            // A button without the attribute keeps its current visibility.
                            if (null == btn.Attributes[VISITROLE])
                                continue;

                            switch (btn.Attributes[VISITROLE].ToString().ToUpper())
                            {
                                case "ADD":
                                    btn.Visible = bIsAdd;
                                    break;
                                case "EDIT":
                                    btn.Visible = bIsEdit;
                                    break;
                                case "DEL":
                                    btn.Visible = bIsDel;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }


                }
                else
                {
                    System.Web.HttpContext.Current.Response.Redirect("~/Pages/haveNoRights.aspx");
                }
            }
            else
            {
                //总办
                if (IsZBB())
                {
                    // As in the dictionary overload, ADD is hidden and DEL is shown, while EDIT
                    // and untagged buttons are untouched.
                    foreach (Button btn in buttons)
                    {
                        if (null == btn.Attributes[VISITROLE])
                            continue;

                        switch (btn.Attributes[VISITROLE].ToString().ToUpper())
                        {
                            case "ADD":
                                btn.Visible = false;
                                break;
                            case "DEL":
                                btn.Visible = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 自动检查业务操作权限（功能权限）
        /// 规则是当ATTRIBUTES中有add,edit,del时按当前用户的权限设置，否则为非管理员用户不可见
        /// </summary>
        /// <param name="buttons"></param>
        public static void CheckYWAllowTo(params Button[] buttons)
        {
            // For ZBB users the role rules apply only when the config switch is "1"; with the
            // switch off, the buttons are left unchanged.
            if (IsZBB())
            {
                if (ApplicationOperate.GetConfigValueByName("启用权限按钮") == "1")
                {
                    bool bIsAdd = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_ADD);
                    bool bIsEdit = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_EDIT);
                    bool bIsDel = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_DEL);
                    foreach (Button btn in buttons)
                    {
                        // Hidden buttons are skipped, so the roles can only hide a button the page
                        // showed and can never reveal one it hid.
                        if (!btn.Visible) continue;
                        if (null == btn.Attributes[VISITROLE])
                            continue;
                        switch (btn.Attributes[VISITROLE].ToString().ToUpper())
                        {
                            case "ADD":
                                btn.Visible = bIsAdd;
                                break;
                            case "EDIT":
                                btn.Visible = bIsEdit;
                                break;
                            case "DEL":
                                btn.Visible = bIsDel;
                                break;
                            default:
                                break;
                        }
                    }
                    return;
                }
            }
            else
            {
                // Non-ZBB users keep the buttons only when Session StatusCode is "2".
                // Convert.ToString turns a missing value into an empty string, so a missing
                // StatusCode hides every button.
                if (Convert.ToString(System.Web.HttpContext.Current.Session["StatusCode"]) != "2")
                {
                    foreach (Button btn in buttons) { btn.Visible = false; }
                    return;
                }
            }
        }

        /// <summary>
        /// 检查工具栏命令的业务操作权限
        /// </summary>
        /// <param name="tCmds"></param>
        public static void CheckYWAllowTo(params ToolCommand[] tCmds)
        {
            // For non-ZBB users, a visible command stays visible only when StatusCode is "2", and
            // hidden commands are never shown.
            if (!IsZBB())
            {
                foreach (ToolCommand tc in tCmds)
                {
                    if (!tc.Visible) continue;
                    tc.Visible = ((Convert.ToString(System.Web.HttpContext.Current.Session["StatusCode"]) == "2"));
                }
            }
            else
            {
                if (ApplicationOperate.GetConfigValueByName("启用权限按钮") == "1")
                {
                    bool bIsAdd = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_ADD);
                    bool bIsEdit = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_EDIT);
                    bool bIsDel = IsUserInRole(System.Web.HttpContext.Current.Session["UserGuid"], ROLE_YW_DEL);
                    foreach (ToolCommand tc in tCmds)
                    {
                        if (!tc.Visible)
                        {
                            continue;
                        }
                        // Each tag is found by a case-sensitive substring search in CommandName,
                        // so one name can match several tags. For example, "addedit" for a user
                        // with the add role but not the edit role is hidden. Names containing none
                        // of the three substrings stay visible.
                        if ((tc.CommandName.Contains("add") && !bIsAdd) || (tc.CommandName.Contains("edit") && !bIsEdit) || (tc.CommandName.Contains("del") && !bIsDel))
                            tc.Visible = false;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 获取新的按照区域过滤的条件
        /// </summary>
        /// <returns></returns>
        public static string GetFilterByXiaQu()
        {
            // An empty or "0" setting selects the built-in rule; any other value must have the
            // form "assembly file@type name".
            string FilterByXiaQuCodeBLL = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AlvorioBid列表页面过滤条件类别", "");
            if (FilterByXiaQuCodeBLL == "0" || FilterByXiaQuCodeBLL == "")
            {
                //只有招标办的管理员看到全省
                if (IsZBB())
                {
                    Alvorio.Frame.UserManage2.OU2 ou2 = new Alvorio.Frame.UserManage2.OU2();
                    // The OU code is looked up from Session OuGuid before the admin check, so
                    // every ZBB session on this path must hold OuGuid.
                    string Xiaqubh = ou2.GetDetail(System.Web.HttpContext.Current.Session["OuGuid"].ToString()).OUCode;
                    // Members of adminGroup and JianDu users get no area restriction. Other ZBB
                    // users get a XiaQuCode condition, with single quotes in the code doubled; a
                    // null code yields XiaQuCode=''.
                    if (IsCurrentUserInRole("adminGroup") ||DB_AllowTo.IsJianDu())
                        return "";
                    else
                        return " And XiaQuCode='" + (Xiaqubh ?? "").Replace("'", "''") + "'";

                }
                else
                    return "";
            }
            else
            {
                //如果没有初始化（载入），那么引入通过反射进行相应的设置
                if (filter == null)
                {
                    Assembly objAssembly = Assembly.LoadFile(System.Web.HttpContext.Current.Server.MapPath("~/bin/") + FilterByXiaQuCodeBLL.Split('@')[0]);
                    Type objType = objAssembly.GetType(FilterByXiaQuCodeBLL.Split('@')[1]);
                    filter = (IListFilter)Activator.CreateInstance(objType);
                }
                // Whatever the cached filter returns is passed through unchanged as the SQL
                // fragment.
                return filter.GetFilter();
            }
        }

        /// <summary>
        /// 跳转页面至信息提示页面
        /// </summary>
        /// <param name="ErrorCode"></param>
        public static void GotoErrorPage(string ErrorCode)
        {
            // Server.Transfer with preserveForm true keeps the posted form and query string
            // available to the error page, and the code travels in the c parameter. Execution of
            // the current page ends at the transfer.
            System.Web.HttpContext.Current.Server.Transfer("~/ZtbError.aspx?c="+ErrorCode,true);
        }

    }
}
