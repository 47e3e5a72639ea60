/*
 * Reads named settings from the frame_config table (K_Name as key, O_Value as value) and exposes
 * them as typed static properties. GetConfigValueByName is the central path. Outside an HTTP
 * request it asks the database directly through GetConfigValueByName_DB. Inside a request it fills
 * a static dictionary on first use through InitConfigInfo, and after that RefreshConfigCache
 * rebuilds it when the stored CONFIG_ID value has changed, checking at most once per 30 seconds.
 * RefreshConfigInfo stores a new GUID locally and writes it back to the table with an update
 * statement. The properties turn the returned strings into flags, numbers or clamped values.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 应用中参数配置
    /// </summary>
    public class ApplicationOperate
    {
        #region 配置常量

        /// <summary>
        /// Cache of K_Name to O_Value pairs. It stays null until InitConfigInfo fills it, and
        /// GetConfigValueByName uses that null to choose between a first load and a refresh check.
        /// </summary>
        private static Dictionary<string, string> _config_dic = null;

        /// <summary>
        /// The CONFIG_ID value last read from the database. RefreshConfigCache compares it with the
        /// current stored value to decide whether the cache must be rebuilt.
        /// </summary>
        private static string _config_id = "";

        /// <summary>
        /// 给缓存的配置信息赋值
        /// </summary>
        public static void InitConfigInfo()
        {
            // When the distributed flag is off the method returns at once and leaves _config_dic
            // unchanged, so it stays null if nothing was loaded before.
            if (!FrameParasConst.IS_USING_DISTRIBUTING_PROGRAM) return;

            // Records the current CONFIG_ID so that later RefreshConfigCache calls compare against
            // the version this load reflects.
            string latest_config_id = GetConfigValueByName_DB(ConfigConst.CONFIG_ID, "");
            // Reassigning here keeps _config_id equal to the stored CONFIG_ID, whether the load
            // came from a first call or from RefreshConfigCache.
            if (_config_id != latest_config_id)
            {
                _config_id = latest_config_id;
            }

            // Every configuration row is read in one query, and the dictionary below is built from
            // the view's underlying table.
            DataView dataView = GetAllConfigInfo();

            DataTable dataTable = dataView.Table;

            // Each call replaces the previous dictionary with a new one, so a reload starts empty
            // and rows removed from the table no longer appear in the cache.
            _config_dic = new Dictionary<string, string>();

            lock (_config_dic)
            {
                // The dictionary was just created with zero entries, so this returns early only
                // when the table has no rows. In that case the cache stays empty and gets no
                // applicationpath entry.
                if (_config_dic.Count == dataTable.Rows.Count) return;

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Duplicate K_Name rows do not throw. A later row overwrites the earlier
                    // value, so the last row read wins.
                    if (_config_dic.ContainsKey(dataTable.Rows[i]["K_Name"].ToString()))
                    {
                        _config_dic[dataTable.Rows[i]["K_Name"].ToString()] = dataTable.Rows[i]["O_Value"].ToString();
                    }
                    else
                    {
                        _config_dic.Add(dataTable.Rows[i]["K_Name"].ToString(), dataTable.Rows[i]["O_Value"].ToString());
                    }
                }
                //加入程序路径，以便分布式的时候，能找到数据加载地址
                try
                {
                    // Outside a request HttpContext.Current is null and this line throws, which
                    // sends control to the catch. Example: an application path of /oa is stored as
                    // /oa/, while / stays /.
                    string appPath = System.Web.HttpContext.Current.Request.ApplicationPath;
                    if (!appPath.EndsWith("/")) appPath += "/";
                    _config_dic["applicationpath"] = appPath;
                }
                catch (Exception)
                {
                    // The fallback takes the applicationpath entry from the application's
                    // appSettings without adding a trailing slash.
                    _config_dic["applicationpath"] = ConfigurationManager.AppSettings["applicationpath"];
                }
            }
        }

        /// <summary>
        /// Time of the last CONFIG_ID check. It starts when the type is initialized, so the first
        /// database comparison happens only after 30 seconds have passed.
        /// </summary>
        private static DateTime LAST_REFRESH_TIME = DateTime.Now;

        /// <summary>
        /// 将缓存的配置信息刷新
        /// </summary>
        private static void RefreshConfigCache()
        {
            // Limits database checks: within 30 seconds of the last check, callers keep using the
            // cached values unchanged.
            if ((DateTime.Now - LAST_REFRESH_TIME).TotalSeconds > 30)
            {
                string latest_config_id = GetConfigValueByName_DB(ConfigConst.CONFIG_ID, "");
                if (_config_id != latest_config_id)
                {
                    _config_id = latest_config_id;
                    // InitConfigInfo reads CONFIG_ID again and rebuilds the whole dictionary from
                    // the table.
                    InitConfigInfo();
                }
                // The timestamp moves forward even when nothing changed, so the next check is
                // again at least 30 seconds away.
                LAST_REFRESH_TIME = DateTime.Now;
            }
            else
            {
                return;
            }

        }

        /// <summary>
        /// Loads every configuration row. The provider string picks the SQL form, and the (nolock)
        /// table hint is added only when the provider equals SQLSERVER_PROVIDER.
        /// </summary>
        private static DataView GetAllConfigInfo()
        {
            Database database = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName(DbSessionFactory.DBCENTERORACLE));
            string sql = database.DbProviderFactory.ToString() != FrameParasConst.SQLSERVER_PROVIDER ? " select O_Value,O_Memo,K_Name from frame_config " : " select O_Value,O_Memo,K_Name from frame_config (nolock) ";
            DbCommand dbCommand = database.GetSqlStringCommand(sql);
            DataView dataView = database.ExecuteDataView(dbCommand);
            return dataView;
        }

        /// <summary>
        /// Reads one setting by name through a bound K_Name parameter. The stored marker
        /// '--nothing--' is mapped to an empty string in SQL, so a setting can exist and still read
        /// as empty instead of falling back to the caller's default.
        /// </summary>
        private static DataView GetValueByName(string k_name)
        {
            Database database = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName(DbSessionFactory.DBCENTERORACLE));
            string sql = database.DbProviderFactory.ToString() != FrameParasConst.SQLSERVER_PROVIDER ? " select decode(o_value,'--nothing--','',o_value) o_value from frame_config where K_Name=@K_Name " : " select case when o_value='--nothing--' then '' else o_value from frame_config (nolock) where K_Name=@K_Name ";
            DbCommand dbCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(dbCommand, "K_Name", DbType.String, k_name);
            return database.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// 如果是分布式架构，则需要将eds数据库中的配置信息读取出来，否则刷新配置信息不起作用。
        /// </summary>
        public static void RefreshConfigInfo()
        {
            // The new GUID is also kept in _config_id, the field RefreshConfigCache compares with
            // the stored CONFIG_ID.
            _config_id = Guid.NewGuid().ToString();
            Database database = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName(DbSessionFactory.DBCENTERORACLE));
            // The GUID is concatenated into the statement text. Which rows change is decided by
            // the subquery, which maps '--nothing--' to empty before comparing the result with
            // '1'.
            string sqlStr = "update frame_config set O_Value='" + _config_id + "' " +
 " where (select decode(o_value,'--nothing--','',o_value) from frame_config where K_Name=@K_Name)='1' ";
            DbCommand dbCommand = database.GetSqlStringCommand(sqlStr);
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 依据配置ID取得配置值
        /// </summary>
        /// <param name="ConfigName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetConfigValueByName(string ConfigName, string defaultValue)
        {
            // In private-cloud mode there is no database read and no cache load here. The default
            // becomes an empty string, and the result comes only from what _config_dic already
            // holds.
            if (FrameParasConst.PRIVATE_CLOUD)
            {
                defaultValue = "";
            }
            else
            {
                // With no HTTP request (for example a background thread), the cache is bypassed
                // and every call runs a query against the table.
                if (System.Web.HttpContext.Current == null)
                {
                    return GetConfigValueByName_DB(ConfigName, defaultValue);
                }

                // The first call inside a request fills the cache. Later calls may rebuild it, at
                // most once per 30 seconds, when CONFIG_ID has changed.
                if (_config_dic == null)
                    InitConfigInfo();
                else
                {
                    RefreshConfigCache();
                }

                // A null default becomes an empty string, so callers comparing the result with "1"
                // or "0" never get null for a missing key.
                if (defaultValue == null)
                    defaultValue = "";
            }

            // A key present in the cache wins over the default even when its stored value is
            // empty.
            if (_config_dic.ContainsKey(ConfigName))
                return _config_dic[ConfigName];
            return defaultValue;
            
        }
        /// <summary>
        /// 依据配置ID取得配置值
        /// </summary>
        /// <param name="ConfigName"></param>
        /// <returns></returns>
        public static string GetConfigValueByName(string ConfigName)
        {
            // Passes an empty default, so a missing setting yields "".
            return GetConfigValueByName(ConfigName, "");
        }

        /// <summary>
        /// 依据配置ID取得配置值(直接访问数据库中Config表，不经过缓存)
        /// </summary>
        /// <param name="ConfigName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetConfigValueByName_DB(string ConfigName, string defaultValue)
        {
            if (defaultValue == null)
                defaultValue = "";

            DataView configValue = GetValueByName(ConfigName);
            // If K_Name appears more than once, only the first returned row is used.
            if (configValue.Count > 0)
                return (configValue[0]["o_value"].ToString());
            else
                return defaultValue;
        }
        #endregion

        #region attribute

        /// <summary>
        /// 站点名称
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.APP_PATH);
            }
        }

        /// <summary>
        /// 是否自动同步域用户
        /// </summary>
        public static bool AD_IsAutoTongBu
        {
            get
            {
                // Only the exact value "1" turns this on. A missing key falls back to "0".
                return ApplicationOperate.GetConfigValueByName(ConfigConst.AD_IS_AUTO_TONGBU, "0") == "1";
            }
        }

        /// <summary>
        /// 在授权时是否添加授权用户角色为权限授权组
        /// </summary>
        public static bool AddUserWithRole
        {
            get
            {
                // Unlike most flags here, any value other than "0" counts as on, including an
                // empty stored value.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ADD_USER_WITH_ROLE, "0") != "0";
            }
        }

        /// <summary>
        /// 消息提醒
        /// </summary>
        public static int AlertMsgCount
        {
            get
            {
                // Fixed at 10; no configuration is read.
                return 10;
            }
        }

        /// <summary>
        /// 允许上传的附件类型列表
        /// </summary>
        public static string AllowFileLst
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ALLOWFILE_LST);
            }
        }

        /// <summary>
        /// 单个附件允许上传的大小（单位：K）
        /// </summary>
        public static string AllowFileSize
        {
            get
            {
                // Returned as a string, with "8192" used when the key is missing.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ALLOWFILE_SIZE, "8192");
            }
        }

        /// <summary>
        /// 默认先打开登录用户子树，再打开其他树。
        /// </summary>
        public static bool AllowExpandedFirst
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ALLOW_EXPAND_FIRST, "0") == "1";
            }
        }

        /// <summary>
        /// 用户是否可以修改界面风格
        /// </summary>
        public static bool AllowUserTheme
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ALLOW_USER_THEME, "0") == "1";
            }
        }

        /// <summary>
        /// 机构名地区简称
        /// </summary>
        public static string AppDeptName
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.APPDEPTNAME);
            }
        }

        public static string BigFileUpLoad_ApplicationPath
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.BIGFILEUPLOAD_APPLICATIONPATH);
            }
        }

        /// <summary>
        /// 获取是否能修改登录ID
        /// </summary>
        public static bool CanUpdateLoginID
        {
            get
            {
                // No default is given, so a missing key yields "" and the flag is false.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.CANMODIFY_LOGINID) == "1";
            }
        }

        /// <summary>
        /// 委派人员
        /// </summary>
        public static string CanZhuanYiUserInDeptManage
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.CANZHUANYIUSERINDEPTMANAGE);
            }
        }

        /// <summary>
        /// 启用复杂密码
        /// </summary>
        public static string ComplexPassWord
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.COMPLEXPASSWORD);
            }
        }


        /// <summary>
        /// 获取CuteWebUIFileSaveAbsolutePath
        /// </summary>
        public static string CuteWebUIFileSaveAbsolutePath
        {
            get
            {
                // Read from the application's appSettings, not from frame_config, so the cache and
                // CONFIG_ID refresh do not affect it.
                return StringOperate.ConvertToString(System.Configuration.ConfigurationManager.AppSettings["CuteWebUIFileSaveAbsolutePath"]);
            }
        }

        public static string DefaultPassWord
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.DEFAULT_PASSWORD, "19831115");
            }
        }

        /// <summary>
        /// 默认画面
        /// </summary>
        public static string DefaultUserThemeName
        {
            get
            {
                string r = ApplicationOperate.GetConfigValueByName(ConfigConst.DEFAUTL_USER_THEMENAME, "");
                // An empty or missing setting falls back to the built-in stylesheet path.
                if (r == "")
                    return "Themes/NewDefault/default.css";
                return r;
            }
        }

        public static string DefulatMainModuleCode
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.DEFAULT_MAINMODULE_CODE);
            }
        }

        public static string EnableGetMACAddress
        {
            get
            {
                string r = "0";
                // Any exception from the lookup, such as a failed database call, yields "0".
                try
                {
                    return ApplicationOperate.GetConfigValueByName(ConfigConst.ENABLE_GETMACADDRESS, "0");
                }
                catch
                {
                    return r;
                }
            }
        }

        /// <summary>
        /// 初始化时是否启用消息提醒
        /// </summary>
        public static string EnableMessageAlertWhenInit
        {
            get
            {
                string isEnableMessageAlertWhenInit = ApplicationOperate.GetConfigValueByName(ConfigConst.ENABLE_MESSAGE_ALERT_WHEN_INIT, "1");
                // Any value other than "0" and "1" becomes "1". For example, "yes" or an empty
                // stored value both return "1".
                if (isEnableMessageAlertWhenInit != "1" && isEnableMessageAlertWhenInit != "0") return "1";

                return isEnableMessageAlertWhenInit;
            }
        }

        /// <summary>
        /// 发布到外网长度
        /// </summary>
        public static string ExportToWeb_CateGoryLength
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.SEND_TO_WEB_CATE_LENGTH);
            }
        }

        /// <summary>
        /// 发文表ID
        /// </summary>
        public static string FawenTableID
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.R_FAWEN_TABLEID);
            }
        }

        /// <summary>
        /// 修改版式时不添加默认空文本
        /// </summary>
        public static string FawenTemplateNotAddDefaultEmpty
        {
            get
            {
                // Uses a literal key string rather than a ConfigConst member.
                return ApplicationOperate.GetConfigValueByName("FawenTemplateNotAddDefaultEmpty");
            }
        }

        public static string FramePageUrl
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.FRAME_PAGE_URL);
            }
        }

        /// <summary>
        /// 是否自动从域中获取所有用户 Key_Name=GetAllUser_Url获取远程域用户Url (注：此Url必须是获取InfoDeptOuGuid实际值下所有的入职真实用户即DeptGuid=InfoDeptOuGuid)
        /// </summary>
        public static string GetAllUser_Url
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.GETALL_USER_URL, "");
            }
        }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        public static string GridItemsCount
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.GRIDITEMSCOUNT);
            }
        }

        /// <summary>
        /// 哪个OU下的子机构是信息科下的组
        /// </summary>
        public static string InfoDeptOuGuid
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.INFODEPTOUGUID);
            }
        }

        public static string InstallPath
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.INSTALLPATH);
            }
        }

        /// <summary>
        /// 注册用户时是否默认勾选短信提醒
        /// </summary>
        public static bool Is_SendSMS_DefaultChecked
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_SENDSMS_DEFAULTCHECKED, "0") == "1";
            }

        }

        /// <summary>
        /// 是否启用缓存
        /// </summary>
        public static bool Is_UsingCache
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USINGCACHE) == "1";
            }
        }

        /// <summary>
        /// 是否启用头部Flash
        /// </summary>
        public static bool Is_UsingHeaderFlash
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USINGHEADERFLASH) == "1";
            }
        }

        public static bool Is_UsingTaskMail
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USINGTASKMAIL) == "1";
            }

        }

        public static bool IsAutoRefreshSession
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_AUTOREFRESH_SESSION, "0") == "1";
            }
        }

        /// <summary>
        /// 是否自动更新菜单
        /// </summary>
        public static bool IsAutoSysMain
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ISAUTO_SYSMAIN) == "1";
            }
        }

        public static bool IsEditAuditOpinion
        {
            get
            {
                // Inverted: true only when the stored value is "0". A missing key gives "" and so
                // false.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ISEDIT_AUDITOPINION) == "0";
            }
        }

        public static bool IsEnableDefaultPWD
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.ENABLE_DEFAULT_PWD) == "1";
            }
        }

        /// <summary>
        /// IsNeedHuanBan
        /// </summary>
        public static bool IsNeedHuanBan
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_NEEDHUANBAN, "0") == "1";
            }
        }

        /// <summary>
        /// 通讯省机构选项卡
        /// </summary>
        public static bool IsShowAddressBookTab
        {
            get
            {
                // Inverted with default "0": true when the value is "0" or the key is missing. Any
                // other stored value makes it false.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_SHOW_ADDRESSBOOK_TAB, "0") == "0";
            }
        }

        public static bool IsShowLastLoginTime
        {
            get
            {
                // Default "1", so a missing key shows the last login time.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_SHOW_LASTLOGINTIME, "1") == "1";
            }
        }

        /// <summary>
        /// 正本节点选项卡
        /// </summary>
        public static bool IsShowSpecialUserTab
        {
            get
            {
                // Same inverted rule as IsShowAddressBookTab: a stored "0" or a missing key gives
                // true.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_SHOW_SPECIALUSER_TAB, "0") == "0";
            }

        }

        public static bool IsUSBKEYSupported
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USBKEYSUPPORTED) == "1";
            }
        }

        public static bool IsUseOUMailBox
        {
            get
            {
                // Inverted and with no default: true only for a stored "0". A missing key gives ""
                // and false.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USEOUMAILBOX) == "0";
            }
        }

        /// <summary>
        /// 是否启用拼音搜索
        /// </summary>
        public static bool IsUsingPinYinSearch
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.IS_USING_PINYIN_SEARCH) == "1";
            }
        }

        /// <summary>
        /// 保存到数据库大文件的尺寸
        /// </summary>
        public static int MaxFileSizeToDB
        {
            get
            {
                // The ConvertToInt result is capped at 100. Lower values pass through unchanged,
                // whatever a missing key converts to.
                int size = NumericOperate.ConvertToInt(ApplicationOperate.GetConfigValueByName(ConfigConst.MAX_FILESIZE_TO_DB, ""));
                return (size > 100) ? 100 : size;
            }
        }

        /// <summary>
        /// 单个事项附件数（0为不限制）
        /// </summary>
        public static int MaxAttachCount
        {
            get
            {
                int attachcount = NumericOperate.ConvertToInt(ApplicationOperate.GetConfigValueByName(ConfigConst.MAX_ATTACHCOUNT, "3"));
                // Clamped to 1..100. For example, a stored "0" becomes 1, "250" becomes 100, and
                // "5" stays 5.
                if (attachcount < 1) attachcount = 1;//防止配置不存在，增加最大值限制,防止配置填写过大导致异常

                return (attachcount > 100) ? 100 : attachcount;
            }
        }

        /// <summary>
        /// 在线用户维持时间
        /// </summary>
        public static int OnlineUserHoldMinutes
        {
            get
            {
                // The default 30 applies only when the key is missing; no range check follows.
                return NumericOperate.ConvertToInt(ApplicationOperate.GetConfigValueByName(ConfigConst.ONLINE_USER_HOLD_MINUTES, "30"));
            }
        }

        /// <summary>
        /// 列表显示部门时，排序字段放后面。
        /// </summary>
        public static int OrgnizationOrderBy
        {
            get
            {
                // The enum member is chosen first: Asc when the stored value is "0", Desc
                // otherwise, including a missing key through the default "1". The chosen member is
                // then passed to NumericOperate.ConvertToInt.
                return NumericOperate.ConvertToInt(ApplicationOperate.GetConfigValueByName(ConfigConst.IS_ORGNIZATION_ADD_ORDERBY, "1") == "0" ? AlvorioEnum.OrderByType.Asc : AlvorioEnum.OrderByType.Desc);
            }
        }

        /// <summary>
        /// 是否自动创建OutLook菜单
        /// </summary>
        public static string OutLookMenuAutoCreate
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.OUTLOOK_MENU_AUTOCREATE);
            }
        }

        public static string SaveTempFileDays
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.SAVETEMPFILE_DAYS);
            }
        }

        /// <summary>
        /// 收文表ID
        /// </summary>
        public static string ShouWenTableID
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.R_SHOUWEN_TABLEID);
            }
        }

        /// <summary>
        /// 系统名称
        /// </summary>
        public static string SystemName
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.SYS_NAME);
            }
        }

        /// <summary>
        /// 多附件上传时总附件大小限制（只是限制单次上传大小）
        /// </summary>
        public static int TotalMaxSize
        {
            get
            {
                int size = NumericOperate.ConvertToInt(ApplicationOperate.GetConfigValueByName(ConfigConst.MAXSIZE_TOTAL, "1024"));
                // Capped at 1024. For example, "4096" returns 1024, "500" returns 500, and the
                // default "1024" returns 1024.
                return (size > 1024) ? 1024 : size;
            }
        }

        public static bool TreeExpandedOnLoad
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.TREE_ROOTEXPANDEDONLOAD, "0") == "1";
            }
        }

        public static bool UserCanSendSMS
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.USER_SENDSMS, "0") == "1";
            }
        }

        public static bool UserRightSettingShowOULst
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.USERRIGHTSETTING_SHOWOULST, "0") == "1";
            }
        }

        public static bool VisitLog
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.VISITLOG) == "1";
            }
        }

        /// <summary>
        /// 工作办理子节点是否需要有已读未读状态
        /// </summary>
        public static bool WaitHandle_IsShowRead
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.WAIT_HANDLE_ISSHOWREAD) == "1";
            }
        }

        /// <summary>
        /// 信息发布是否允许同一标题多栏目录入
        /// </summary>
        public static bool WebInfo_AllowMutiCategory
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.SHOW_SENDINFO_ALLOW_MUTICATE) == "1";
            }
        }

        public static bool WebinfoCanManageMyPublishInfo
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.WEBINFO_CANMANAGEMYPUBLISHINFO) == "1";
            }
        }

        /// <summary>
        /// 业务表单中是否自动进行保存写日志的操作
        /// </summary>
        public static bool WF_IsAlertMessage
        {
            get
            {
                // True when the WF_FORM_ISADDRESSLOG setting is "0". A missing key yields "" and
                // false.
                return ApplicationOperate.GetConfigValueByName(ConfigConst.WF_FORM_ISADDRESSLOG) == "0";
            }
        }

        /// <summary>
        /// 获取提醒地址类型
        /// </summary>
        public static string WF_SearchAddressName
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.WF_ADDRESSLOG_NAME);
            }
        }


        /// <summary>
        /// 公文交换获取最新公文列表地址
        /// </summary>
        public static string WF_Url_GetAll
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.WF_URL_GETALL, "");
            }

        }

        /// <summary>
        /// Waithandle消息通知客户端的标识名称
        /// </summary>
        public static string newWaithandle_MsgClientIdentifier
        {
            get
            {
                return ApplicationOperate.GetConfigValueByName(ConfigConst.NEW_WAITHANDLE_MSGCLIENT_IDENTIFIER);
            }

        }
        #endregion
    }
}
