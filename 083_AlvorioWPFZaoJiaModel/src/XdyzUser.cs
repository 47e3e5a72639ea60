/*
 * Account record for a signed-in user: login credentials, display names, identity guids, flags, a
 * coin balance and a free-form string map. Only the constructor has logic; it presets Login and
 * Password, while every other member starts at its type default (null, false or zero).
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 协电云账号信息
    /// </summary>
    public class XdyzUser
    {
        private string _login;
        private string _password;
        private string _displayName;
        private string _display_Name;
        private string _userGuid;
        private string _alvorioID;
        private string _qiyeGuid;
        private bool _isAdmin;
        private string _userImageUrl;
        private bool _isVip;
        private int _alvorioMoney;
        private bool _rememberMe;
        private Dictionary<string, string> _valueExpand;
        /// <summary>
        /// 登录账号
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 显示名称2
        /// </summary>
        public string Display_Name { get; set; }
        /// <summary>
        /// 用户guid
        /// </summary>
        public string UserGuid { get; set; }
        /// <summary>
        /// Kept apart from UserGuid; nothing in this class ties the two together.
        /// </summary>
        public string AlvorioID { get; set; }
        /// <summary>
        /// 企业guid
        /// </summary>
        public string QiyeGuid { get; set; }
        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool IsAdmin { get; set; }
        public string UserImageUrl { get; set; }
        /// <summary>
        /// Starts false, as no constructor step sets it.
        /// </summary>
        public bool IsVIP { get; set; }
        /// <summary>
        /// 协电几豆数量
        /// </summary>
        public int AlvorioMoney { get; set; }
        /// <summary>
        /// 附加属性
        /// </summary>
        public Dictionary<string, string> ValueExpand { get; set; }

        /// <summary>
        /// A fresh instance starts with non-null Login and Password, though callers can overwrite
        /// both through the public setters.
        /// </summary>
        public XdyzUser()
        {
            Login = "user@mail.example";
            Password = "PASSWORD_HASH_PLACEHOLDER";
        }
    }
}
