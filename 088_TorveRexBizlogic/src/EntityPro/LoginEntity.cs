/*
 * Carries the outcome of a login and the signed-in user's details between the code that performs
 * the login and the code that uses the result. IfLoginSuccess and ErrorMsg report the outcome. The
 * other members describe the user, the current and available EnterpriseEntity records, and several
 * VIP flags, each paired with an expiry date. Members are plain get/set storage with no validation
 * or cross-checks, so keeping related values consistent is up to whoever fills the object.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
   public class LoginEntity
    {
       public LoginEntity()
       {
       }
        private string _userguid;
        public string UserGuid
        {
            get { return _userguid; }
            set { _userguid = value; }
        }

        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _headpicurl;
        public string HeadPicUrl
        {
            get { return _headpicurl; }
            set { _headpicurl = value; }
        }

        private string _companyname;
        public string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        private string _danweiguid;
        public string DanWeiGuid
        {
            get { return _danweiguid; }
            set { _danweiguid = value; }
        }

        /// <summary>
        /// Defaults to false, so a LoginEntity that is never filled in reads as a failed login.
        /// </summary>
        private bool _iflogSuccess;
        public bool IfLoginSuccess
        {
            get { return _iflogSuccess; }
            set { _iflogSuccess = value; }
        }

        private string _errorMsg;
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        private string _userPhone;
        public string UserPhone
        {
            get { return _userPhone; }
            set { _userPhone = value; }
        }

        private string _certDogNum;
        public string CertDogNum
        {
            get { return _certDogNum; }
            set { _certDogNum = value; }
        }

        private string _certDanweiName;
        public string CertDanweiName
        {
            get { return _certDanweiName; }
            set { _certDanweiName = value; }
        }

        /// <summary>
        /// Nothing ties this flag to ExpireDate. A true flag with an unset date leaves ExpireDate
        /// at DateTime.MinValue, and a past date does not clear the flag. The same holds for the
        /// JctVip/JctExpireDate and BxtVip/BxtExpireDate pairs.
        /// </summary>
        private bool _isvip;
        public bool isVip
        {
            get { return _isvip; }
            set { _isvip = value; }
        }

        private string _vipcode;
        public string VipCode
        {
            get { return _vipcode; }
            set { _vipcode = value; }
        }

        private DateTime _expiredate;
        public DateTime ExpireDate
        {
            get { return _expiredate; }
            set { _expiredate = value; }
        }

        /// <summary>
        /// Kept exactly as the string assigned, because the setter does no transformation.
        /// </summary>
        private string _password;

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private bool _jctvip;
        public bool JctVip
        {
            get { return _jctvip; }
            set { _jctvip = value; }
        }

        private DateTime _jctexpiredate;
        public DateTime JctExpireDate
        {
            get { return _jctexpiredate; }
            set { _jctexpiredate = value; }
        }

        private bool _bxtvip;
        public bool BxtVip
        {
            get { return _bxtvip; }
            set { _bxtvip = value; }
        }

        private DateTime _bxtexpiredate;
        public DateTime BxtExpireDate
        {
            get { return _bxtexpiredate; }
            set { _bxtexpiredate = value; }
        }

        /// <summary>
        /// Held as a separate reference from the enterprise list; nothing here checks that it is
        /// one of that list's entries.
        /// </summary>
        private EnterpriseEntity _nowdanweiinfo;
        public EnterpriseEntity NowDanWeiInfo
        {
            get { return _nowdanweiinfo; }
            set { _nowdanweiinfo = value; }
        }

        /// <summary>
        /// Null until assigned, so callers must check for null before iterating.
        /// </summary>
        private List<EnterpriseEntity> _enterprise;
        public List<EnterpriseEntity> enterprise
        {
            get { return _enterprise; }
            set { _enterprise = value; }
        }

        /// <summary>
        /// These three auto-properties read as null, false and null until set.
        /// </summary>
        public string BQCompanyName { get; set; }
        public bool BQCompanyConfirm { get; set; }
        public string CSCompanyGuid { get; set; }
        //全平台VIP
        public bool IfAllAreasVIP { get; set; }
        //用户有账号的地市
        public List<Entities.LoginVipArea> UserVipAreaList { get; set; }

        /// <summary>
        /// 主账号调用子账号下号已登录用户的Ticket
        /// </summary>
        public string Ticket { get; set; }
    }
}
