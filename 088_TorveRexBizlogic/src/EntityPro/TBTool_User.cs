/*
 * Holds a user's login, profile, membership, support-contact and enterprise details as mutable
 * properties, plus small carrier types for template key-value pairs and check callback data. Every
 * property is a plain get/set over its own private field, except two on ZnpsCheckEntity that share
 * fields with other properties. No member validates, converts or derives one value from another.
 * Reference-typed members start null and DateTime members start at DateTime.MinValue until
 * assigned, so readers must handle both. Related values, such as a VIP flag and its expiry date,
 * are kept in step only by whoever fills the object.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// The object performs no lookups itself, so each value reflects only what the filling code
    /// last assigned.
    /// </summary>
    public class TBTool_User
    {
        private string _LoginID;
        /// <summary>
        /// Kept as the exact string assigned; nothing here transforms or clears it, so it lives as
        /// long as the object does.
        /// </summary>
        private string _Password;
        private string _UserName;
        private string _CompanyName;

        private string _DanWeiGuid;
        private string _UserGuid;
        private string _VipCode;
        private string _HeadPicUrl;
        private string _Phone;
        private string _IP;
        private string _IPAreaName;
        private string _OSVersion;
        private string _SoftwareVersion;
        private string _Mac;
        private string _LoginType;
        /// <summary>
        /// Defaults to false and is not tied to LoginID or Ticket, so a filled LoginID does not
        /// imply that IsLogin is true.
        /// </summary>
        private bool _IsLogin;

        private string _IDCard;
        private string _Gender;

        private string _CertDogNum;
        private string _CertDanweiName;
        /// <summary>
        /// IsVip and ExpireDate are independent. An unset ExpireDate reads as DateTime.MinValue,
        /// and IsVip keeps whatever was assigned even after ExpireDate passes, because nothing
        /// compares the two or checks the current time.
        /// </summary>
        private bool _IsVip;
        private DateTime _ExpireDate;

        private string _CAOrUserLog;

        /// <summary>
        /// Same flag-plus-expiry pairing as IsVip, kept separately for this membership. JctVip,
        /// BxtVip and IsVip are never combined anywhere in this class.
        /// </summary>
        private bool _JctVip;
        private DateTime _JctExpireDate;

        private bool _BxtVip;
        private DateTime _BxtExpireDate; 

        /// <summary>
        /// An array that stays null until assigned, unlike the bool flags used for the other
        /// memberships, so callers need a null check before indexing it or reading Length.
        /// </summary>
        private string[] _LytVip;
        /// <summary>
        /// A plain int with no bounds check, so it starts at 0 and accepts negative values if they
        /// are assigned.
        /// </summary>
        private int _LytRemainCount;

        /// <summary>
        /// The single CSInfo and CSList are stored apart, so nothing ensures the single entry is
        /// one of the list's items or that the list is non-null.
        /// </summary>
        private CSInfo _CSInfo;
        private List<CSInfo> _CSList;

        /// <summary>
        /// Same split as CSInfo: nowEnterprise is not checked against AllEnterprise, and
        /// EnterpriseName is its own string rather than a value read from nowEnterprise.
        /// </summary>
        private EnterpriseEntity _nowEnterprise;
        private List<EnterpriseEntity> _AllEnterprise;

        /// <summary>
        /// Stored as text rather than DateTime, so no parsing happens and any format the filler
        /// supplies is returned as is.
        /// </summary>
        private string _LastLoginTime;

        private string _EnterpriseName;

        //单位名称(标前准备使用)
        private string _BQCompanyName;
        //标前准备-是否确认单位名称
        private bool _BQCompanyConfirm;

        //是否五省一市会员
        private bool _IfAllAreasVIP;
        //五省一市地区会员（code，name，是否vip，到期时间）
        private List<TorveRex.Bizlogic.Entities.LoginVipArea> _UserVipAreaList;

        /// <summary>
        /// 输入清单空间需要，兼容平台子系统获取到的信息
        /// </summary>
        private List<Dictionary<string, string>> _Collection;

        /// <summary>
        /// 登录自助会员纸笔投，可以以登录后台访问里面需要访问的页面
        /// </summary>
        private string _ticket;

        private DateTime _UserCacheTime;

        public string LoginID
        {
            get
            {
                return _LoginID;
            }

            set
            {
                _LoginID = value;
            }
        }

        public string Password
        {
            get
            {
                return _Password;
            }

            set
            {
                _Password = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }

            set
            {
                _UserName = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }

            set
            {
                _CompanyName = value;
            }
        }

        public string DanWeiGuid
        {
            get
            {
                return _DanWeiGuid;
            }

            set
            {
                _DanWeiGuid = value;
            }
        }

        public string UserGuid
        {
            get
            {
                return _UserGuid;
            }

            set
            {
                _UserGuid = value;
            }
        }

        public string VipCode
        {
            get
            {
                return _VipCode;
            }

            set
            {
                _VipCode = value;
            }
        }

        public string HeadPicUrl
        {
            get
            {
                return _HeadPicUrl;
            }

            set
            {
                _HeadPicUrl = value;
            }
        }

        public string Phone
        {
            get
            {
                return _Phone;
            }

            set
            {
                _Phone = value;
            }
        }

        public string IP
        {
            get
            {
                return _IP;
            }

            set
            {
                _IP = value;
            }
        }

        public string IPAreaName
        {
            get
            {
                return _IPAreaName;
            }

            set
            {
                _IPAreaName = value;
            }
        }

        public string OSVersion
        {
            get
            {
                return _OSVersion;
            }

            set
            {
                _OSVersion = value;
            }
        }

        public string SoftwareVersion
        {
            get
            {
                return _SoftwareVersion;
            }

            set
            {
                _SoftwareVersion = value;
            }
        }

        public string Mac
        {
            get
            {
                return _Mac;
            }

            set
            {
                _Mac = value;
            }
        }

        public string LoginType
        {
            get
            {
                return _LoginType;
            }

            set
            {
                _LoginType = value;
            }
        }

        public bool IsLogin
        {
            get
            {
                return _IsLogin;
            }

            set
            {
                _IsLogin= value;
            }
        }

        public string IDCard
        {
            get
            {
                return _IDCard;
            }

            set
            {
                _IDCard = value;
            }
        }

        public string Gender
        {
            get
            {
                return _Gender;
            }

            set
            {
                _Gender = value;
            }
        }

        public string CertDogNum
        {
            get
            {
                return _CertDogNum;
            }

            set
            {
                _CertDogNum = value;
            }
        }

        public string CertDanweiName
        {
            get
            {
                return _CertDanweiName;
            }

            set
            {
                _CertDanweiName = value;
            }
        }

        public bool IsVip
        {
            get
            {
                return _IsVip;
            }

            set
            {
                _IsVip = value;
            }
        }

        public DateTime ExpireDate
        {
            get
            {
                return _ExpireDate;
            }

            set
            {
                _ExpireDate = value;
            }
        }

        public string CAOrUserLog
        {
            get
            {
                return _CAOrUserLog;
            }

            set
            {
                _CAOrUserLog = value;
            }
        }

        public bool JctVip
        {
            get
            {
                return _JctVip;
            }

            set
            {
                _JctVip = value;
            }
        }

        public DateTime JctExpireDate
        {
            get
            {
                return _JctExpireDate;
            }

            set
            {
                _JctExpireDate = value;
            }
        }

        public bool BxtVip
        {
            get
            {
                return _BxtVip;
            }

            set
            {
                _BxtVip = value;
            }
        }

        public DateTime BxtExpireDate
        {
            get
            {
                return _BxtExpireDate;
            }

            set
            {
                _BxtExpireDate = value;
            }
        }

        public string[] LytVip
        {
            get
            {
                return _LytVip;
            }

            set
            {
                _LytVip = value;
            }
        }

        public int LytRemainCount
        {
            get
            {
                return _LytRemainCount;
            }

            set
            {
                _LytRemainCount = value;
            }
        }

        public CSInfo CSInfo
        {
            get
            {
                return _CSInfo;
            }

            set
            {
                _CSInfo = value;
            }
        }

        public List<CSInfo> CSList
        {
            get
            {
                return _CSList;
            }

            set
            {
                _CSList = value;
            }
        }

        public EnterpriseEntity nowEnterprise
        {
            get
            {
                return _nowEnterprise;
            }

            set
            {
                _nowEnterprise = value;
            }
        }

        public List<EnterpriseEntity> AllEnterprise
        {
            get
            {
                return _AllEnterprise;
            }

            set
            {
                _AllEnterprise = value;
            }
        }

        public string LastLoginTime
        {
            get
            {
                return _LastLoginTime;
            }

            set
            {
                _LastLoginTime = value;
            }
        }

        public string EnterpriseName
        {
            get
            {
                return _EnterpriseName;
            }

            set
            {
                _EnterpriseName = value;
            }
        }

        /// <summary>
        /// BQCompanyName and BQCompanyConfirm are set independently, and the confirm flag stays
        /// false by default and is not reset when the name changes.
        /// </summary>
        public string BQCompanyName
        {
            get
            {
                return _BQCompanyName;
            }

            set
            {
                _BQCompanyName = value;
            }
        }

        public bool BQCompanyConfirm
        {
            get
            {
                return _BQCompanyConfirm;
            }

            set
            {
                _BQCompanyConfirm = value;
            }
        }

        public bool IfAllAreasVIP
        {
            get
            {
                return _IfAllAreasVIP;
            }

            set
            {
                _IfAllAreasVIP = value;
            }
        }

        /// <summary>
        /// IfAllAreasVIP is a separate flag that is not computed from this list, so a null or empty
        /// list can coexist with a true flag.
        /// </summary>
        public List<TorveRex.Bizlogic.Entities.LoginVipArea> UserVipAreaList
        {
            get
            {
                return _UserVipAreaList;
            }

            set
            {
                _UserVipAreaList = value;
            }
        }

        /// <summary>
        /// Each list item is its own string-to-string dictionary, so a key may repeat across items
        /// but not within one; the outer list is null until assigned.
        /// </summary>
        public List<Dictionary<string, string>> Collection
        {
            get
            {
                return _Collection;
            }

            set
            {
                _Collection = value;
            }
        }

        /// <summary>
        /// Exposes the private _ticket field under a capitalized name and stores and returns the
        /// value unchanged.
        /// </summary>
        public string Ticket
        {
            get
            {
                return _ticket;
            }

            set
            {
                _ticket = value;
            }
        }

        /// <summary>
        /// Reads as DateTime.MinValue until assigned, which is earlier than any real timestamp, so
        /// an unset value looks older than any cache age limit.
        /// </summary>
        public DateTime UserCacheTime
        {
            get
            {
                return _UserCacheTime;
            }

            set
            {
                _UserCacheTime = value;
            }
        }
    }

    /// <summary>
    /// Contact details for a support operator, held as strings with no validation.
    /// </summary>
    public class CSInfo
    {
        //客服工作类型0，待命  1在线客服 2微信客服
        private string _OperatorType;

        private string _OperatorGuid;
        private string _OperatorName;
        private string _OperatorPhone;
        private string _OperatorJobNo;

        /// <summary>
        /// Working hours are two free strings, so nothing parses them or checks that the start
        /// comes before the end.
        /// </summary>
        private string _WorkBeginHM;
        private string _WorkEndHM;

        /// <summary>
        /// The picture and the URL for the QR code are separate values with no link kept between
        /// them, so either can be set without the other.
        /// </summary>
        private string _WxQRCodePic;
        private string _WxQrCodeUrl;

        /// <summary>
        /// Held as text, so the codes in the field comment above compare as strings such as "1"
        /// rather than as integers.
        /// </summary>
        public string OperatorType
        {
            get
            {
                return _OperatorType;
            }

            set
            {
                _OperatorType = value;
            }
        }

        public string OperatorGuid
        {
            get
            {
                return _OperatorGuid;
            }

            set
            {
                _OperatorGuid = value;
            }
        }

        public string OperatorName
        {
            get
            {
                return _OperatorName;
            }

            set
            {
                _OperatorName = value;
            }
        }

        public string OperatorPhone
        {
            get
            {
                return _OperatorPhone;
            }

            set
            {
                _OperatorPhone = value;
            }
        }

        public string OperatorJobNo
        {
            get
            {
                return _OperatorJobNo;
            }

            set
            {
                _OperatorJobNo = value;
            }
        }

        public string WorkBeginHM
        {
            get
            {
                return _WorkBeginHM;
            }

            set
            {
                _WorkBeginHM = value;
            }
        }

        public string WorkEndHM
        {
            get
            {
                return _WorkEndHM;
            }

            set
            {
                _WorkEndHM = value;
            }
        }

        public string WxQRCodePic
        {
            get
            {
                return _WxQRCodePic;
            }

            set
            {
                _WxQRCodePic = value;
            }
        }

        public string WxQrCodeUrl
        {
            get
            {
                return _WxQrCodeUrl;
            }

            set
            {
                _WxQrCodeUrl = value;
            }
        }
    }
    /// <summary>
    /// Marked serializable so that the runtime's formatter-based serialization accepts the type;
    /// both fields are strings, which are serializable too.
    /// </summary>
    [Serializable]
    public class TempInfo
    {
        private string _toolTempleKey;
        private string _toolTempValue;

        /// <summary>
        /// An explicit parameterless constructor lets code that creates instances by reflection
        /// build one before assigning the two properties.
        /// </summary>
        public TempInfo() { }
        /// <summary>
        /// Key and value are independent strings, so nothing enforces a non-empty key or uniqueness
        /// across instances.
        /// </summary>
        public string ToolTempleKey { get => _toolTempleKey; set => _toolTempleKey = value; }
        public string ToolTempValue { get => _toolTempValue; set => _toolTempValue = value; }
    }

    /// <summary>
    /// 对接资政系统的回调数据实体
    /// </summary>
    public class ZnpsCheckEntity
    {
        /// <summary>
        /// _pCheckTag and _asscessItemCode each back two public properties, so a write through
        /// either name changes what both names return.
        /// </summary>
        private string _pCheckTag;
        private string _asscessItemCode;
        private string _asscessItemValue;
        private MarkList _markList;

        public string PCheckTag { get => _pCheckTag; set => _pCheckTag = value; }
        /// <summary>
        /// For example, setting AsscessItemCode to "A" and then CheckItemValue to "B" makes both
        /// read "B". When both names arrive in one payload, the later assignment wins.
        /// </summary>
        public string AsscessItemCode { get => _asscessItemCode; set => _asscessItemCode = value; }
        public string AsscessItemValue { get => _asscessItemValue; set => _asscessItemValue = value; }
        /// <summary>
        /// Starts null until assigned, and its contents are not inspected by this class.
        /// </summary>
        public MarkList markList { get => _markList; set => _markList = value; }
        /// <summary>The item code under the name 081's result panel reads it.</summary>
        public string CheckItemValue { get => _asscessItemCode; set => _asscessItemCode = value; }
        /// <summary>The check title (group) under the name 081's result panel reads it.</summary>
        public string cgrouptype { get => _pCheckTag; set => _pCheckTag = value; }
    }
}
