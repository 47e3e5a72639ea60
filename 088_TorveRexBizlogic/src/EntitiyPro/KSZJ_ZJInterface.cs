/*
 * Holds the request and response messages for an authentication exchange as plain mutable objects
 * with no logic of their own. ZJRequire carries the account, password and load-mode strings that a
 * caller fills in before sending. ZJReturn is what a reply is read into: a status part with a code
 * and text, and a custom part with access and refresh tokens, a session id and an expiry. The
 * nested types share no state, and every property passes straight through to its backing field
 * with no validation, trimming or defaults.
 */
namespace TorveRex.Bizlogic.EntitiyPro
{
    #pragma warning disable CS1591
    /// <summary>
    /// Serves only as an outer container for the nested message types, and its own instances carry
    /// no data.
    /// </summary>
    public class KSZJ_ZJInterface
    {
        public KSZJ_ZJInterface()
        {
        }

        #region   请求报文
        /// <summary>
        /// 请求报文
        /// </summary>
        public class ZJRequire
        {
            /// <summary>
            /// 认证账户
            /// </summary>
            private string _username;
            /// <summary>
            /// 认证密码
            /// </summary>
            private string _password;
            /// <summary>
            /// 资质加载方式
            /// </summary>
            private string _loadtype;

            /// <summary>
            /// 认证账户
            /// </summary>

            public string username
            {
                get { return _username; }
                set { _username = value; }
            }
            /// <summary>
            /// 认证密码
            /// </summary>

            public string password
            {
                get { return _password; }
                set { _password = value; }
            }
            /// <summary>
            /// 资质加载方式
            /// </summary>

            public string loadtype
            {
                get { return _loadtype; }
                set { _loadtype = value; }
            }

            /// <summary>
            /// Leaves all three fields null, so a caller must set each one, and nothing here
            /// rejects a missing account or password.
            /// </summary>
            public ZJRequire()
            {
            }
        }
        #endregion

        #region  返回报文
        /// <summary>
        /// 返回报文
        /// </summary>
        public class ZJReturn
        {
            /// <summary>
            /// 自定义参数
            /// </summary>
            private ZJRetCustom _custom;
            /// <summary>
            /// 报文状态
            /// </summary>
            private ZJRetStatus _status;
            /// <summary>
            /// 自定义参数
            /// </summary>
            public ZJRetCustom custom
            {
                get { return _custom; }
                set { _custom = value; }
            }
            /// <summary>
            /// 报文状态
            /// </summary>
            public ZJRetStatus status
            {
                get { return _status; }
                set { _status = value; }
            }
            /// <summary>
            /// Does not create the nested objects, so custom and status stay null until assigned,
            /// and code that reads status.code on a reply with no status part must check for null
            /// first.
            /// </summary>
            public ZJReturn()
            {
            }
            /// <summary>
            /// 自定义参数
            /// </summary>
            public class ZJRetCustom
            {
                private string _access_token;
                /// <summary>
                /// Kept as a string rather than a number, so any arithmetic on the expiry needs the
                /// caller to parse it and to handle an empty or non-numeric value.
                /// </summary>
                private string _expires_in;
                private string _jsessionid;
                private string _refresh_token;
                public string access_token
                {
                    get { return _access_token; }
                    set { _access_token = value; }
                }
                public string expires_in
                {
                    get { return _expires_in; }
                    set { _expires_in = value; }
                }
                public string jsessionid
                {
                    get { return _jsessionid; }
                    set { _jsessionid = value; }
                }
                public string refresh_token
                {
                    get { return _refresh_token; }
                    set { _refresh_token = value; }
                }
                public ZJRetCustom()
                {
                }
            }
            /// <summary>
            /// 状态编码和状态信息，报文状态
            /// </summary>
            public class ZJRetStatus
            {
                /// <summary>
                /// 状态编码
                /// </summary>
                private string _code;
                /// <summary>
                /// 状态信息
                /// </summary>
                private string _text;
                /// <summary>
                /// 状态编码
                /// </summary>
                public string code
                {
                    // Stored and returned as text, so callers compare status codes as strings
                    // exactly as they were written.
                    get { return _code; }
                    set { _code = value; }
                }
                /// <summary>
                /// 状态信息
                /// </summary>
                public string text
                {
                    get { return _text; }
                    set { _text = value; }
                }
                public ZJRetStatus()
                {
                }
            }
        }
        #endregion
    }
    #pragma warning restore CS1591
}
