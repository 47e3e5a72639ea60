// Written from its caller ApplicationOperate: the K_Name keys of the frame_config
// settings table. Each key is its constant's own name, except APP_PATH, which is the
// "applicationpath" entry InitConfigInfo adds to the cache.
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 配置项名称 (frame_config.K_Name)
    /// </summary>
    public class ConfigConst
    {
        public const string ADD_USER_WITH_ROLE = "ADD_USER_WITH_ROLE";
        public const string AD_IS_AUTO_TONGBU = "AD_IS_AUTO_TONGBU";
        public const string ALLOWFILE_LST = "ALLOWFILE_LST";
        public const string ALLOWFILE_SIZE = "ALLOWFILE_SIZE";
        public const string ALLOW_EXPAND_FIRST = "ALLOW_EXPAND_FIRST";
        public const string ALLOW_USER_THEME = "ALLOW_USER_THEME";
        public const string APPDEPTNAME = "APPDEPTNAME";
        public const string APP_PATH = "applicationpath";
        public const string BIGFILEUPLOAD_APPLICATIONPATH = "BIGFILEUPLOAD_APPLICATIONPATH";
        public const string CANMODIFY_LOGINID = "CANMODIFY_LOGINID";
        public const string CANZHUANYIUSERINDEPTMANAGE = "CANZHUANYIUSERINDEPTMANAGE";
        public const string COMPLEXPASSWORD = "COMPLEXPASSWORD";
        public const string CONFIG_ID = "CONFIG_ID";
        public const string DEFAULT_MAINMODULE_CODE = "DEFAULT_MAINMODULE_CODE";
        public const string DEFAULT_PASSWORD = "DEFAULT_PASSWORD";
        public const string DEFAUTL_USER_THEMENAME = "DEFAUTL_USER_THEMENAME";
        public const string ENABLE_DEFAULT_PWD = "ENABLE_DEFAULT_PWD";
        public const string ENABLE_GETMACADDRESS = "ENABLE_GETMACADDRESS";
        public const string ENABLE_MESSAGE_ALERT_WHEN_INIT = "ENABLE_MESSAGE_ALERT_WHEN_INIT";
        public const string FRAME_PAGE_URL = "FRAME_PAGE_URL";
        public const string GETALL_USER_URL = "GETALL_USER_URL";
        public const string GRIDITEMSCOUNT = "GRIDITEMSCOUNT";
        public const string INFODEPTOUGUID = "INFODEPTOUGUID";
        public const string INSTALLPATH = "INSTALLPATH";
        public const string ISAUTO_SYSMAIN = "ISAUTO_SYSMAIN";
        public const string ISEDIT_AUDITOPINION = "ISEDIT_AUDITOPINION";
        public const string IS_AUTOREFRESH_SESSION = "IS_AUTOREFRESH_SESSION";
        public const string IS_NEEDHUANBAN = "IS_NEEDHUANBAN";
        public const string IS_ORGNIZATION_ADD_ORDERBY = "IS_ORGNIZATION_ADD_ORDERBY";
        public const string IS_SENDSMS_DEFAULTCHECKED = "IS_SENDSMS_DEFAULTCHECKED";
        public const string IS_SHOW_ADDRESSBOOK_TAB = "IS_SHOW_ADDRESSBOOK_TAB";
        public const string IS_SHOW_LASTLOGINTIME = "IS_SHOW_LASTLOGINTIME";
        public const string IS_SHOW_SPECIALUSER_TAB = "IS_SHOW_SPECIALUSER_TAB";
        public const string IS_USBKEYSUPPORTED = "IS_USBKEYSUPPORTED";
        public const string IS_USEOUMAILBOX = "IS_USEOUMAILBOX";
        public const string IS_USINGCACHE = "IS_USINGCACHE";
        public const string IS_USINGHEADERFLASH = "IS_USINGHEADERFLASH";
        public const string IS_USINGTASKMAIL = "IS_USINGTASKMAIL";
        public const string IS_USING_PINYIN_SEARCH = "IS_USING_PINYIN_SEARCH";
        public const string MAXSIZE_TOTAL = "MAXSIZE_TOTAL";
        public const string MAX_ATTACHCOUNT = "MAX_ATTACHCOUNT";
        public const string MAX_FILESIZE_TO_DB = "MAX_FILESIZE_TO_DB";
        public const string NEW_WAITHANDLE_MSGCLIENT_IDENTIFIER = "NEW_WAITHANDLE_MSGCLIENT_IDENTIFIER";
        public const string ONLINE_USER_HOLD_MINUTES = "ONLINE_USER_HOLD_MINUTES";
        public const string OUTLOOK_MENU_AUTOCREATE = "OUTLOOK_MENU_AUTOCREATE";
        public const string R_FAWEN_TABLEID = "R_FAWEN_TABLEID";
        public const string R_SHOUWEN_TABLEID = "R_SHOUWEN_TABLEID";
        public const string SAVETEMPFILE_DAYS = "SAVETEMPFILE_DAYS";
        public const string SEND_TO_WEB_CATE_LENGTH = "SEND_TO_WEB_CATE_LENGTH";
        public const string SHOW_SENDINFO_ALLOW_MUTICATE = "SHOW_SENDINFO_ALLOW_MUTICATE";
        public const string SYS_NAME = "SYS_NAME";
        public const string TREE_ROOTEXPANDEDONLOAD = "TREE_ROOTEXPANDEDONLOAD";
        public const string USERRIGHTSETTING_SHOWOULST = "USERRIGHTSETTING_SHOWOULST";
        public const string USER_SENDSMS = "USER_SENDSMS";
        public const string VISITLOG = "VISITLOG";
        public const string WAIT_HANDLE_ISSHOWREAD = "WAIT_HANDLE_ISSHOWREAD";
        public const string WEBINFO_CANMANAGEMYPUBLISHINFO = "WEBINFO_CANMANAGEMYPUBLISHINFO";
        public const string WF_ADDRESSLOG_NAME = "WF_ADDRESSLOG_NAME";
        public const string WF_FORM_ISADDRESSLOG = "WF_FORM_ISADDRESSLOG";
        public const string WF_URL_GETALL = "WF_URL_GETALL";
    }
}
