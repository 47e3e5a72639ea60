/*
 * Three plain data holders whose properties only read and write private backing fields, with no
 * validation, defaults or other logic. UserInfo carries a user's identity, credentials, contact
 * number, client machine details and a list of product strings. LoginVipArea pairs an expiry date
 * with an area name and a sub-item code. VipProductInfo describes one product with its code,
 * flags, prices, optional expiry date and a list of cities. String and list fields start as null
 * until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// Every property stores exactly the value assigned and returns it unchanged, so any trimming,
    /// format checking or lookup happens in the code that fills this object.
    /// </summary>
    public  class UserInfo
    {
        private string headPicUrl;
        /// <summary>
        /// 头像地址
        /// </summary>
        public string HeadPicUrl
        {
            get { return headPicUrl; }
            set { headPicUrl = value; }
        }
        private string userGuid;
        /// <summary>
        /// 用户唯一标识
        /// </summary>
        public string UserGuid
        {
            get { return userGuid; }
            set { userGuid = value; }
        }

        private string userName;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// The setter keeps the string as given; nothing in this class hashes, masks or otherwise
        /// changes it.
        /// </summary>
        private string password;

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }


        private string ip;
        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

        private string _ipAreaName;
        /// <summary>
        /// 归属地
        /// </summary>
        public string IPAreaName
        {
            get { return _ipAreaName; }
            set { _ipAreaName = value; }
        }

        private string oSVersion;
        /// <summary>
        /// 操作系统版本号
        /// </summary>
        public string OSVersion
        {
            get { return oSVersion; }
            set { oSVersion = value; }
        }

        private string softwareVersion;
        /// <summary>
        /// 本软件版本号
        /// </summary>
        public string SoftwareVersion
        {
            get { return softwareVersion; }
            set { softwareVersion = value; }
        }

        private string mac;
        /// <summary>
        /// 网卡Mac地址
        /// </summary>
        public string Mac
        {
            get { return mac; }
            set { mac = value; }
        }

        private string phone;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// The getter hands back the stored List reference itself, so items added or removed
        /// through it change this object's list; reading it before any assignment yields null.
        /// </summary>
        private List<String> _productLst;
        /// <summary>
        /// VIP产品信息
        /// </summary>
        public  List<String> productLst
        {
            get { return _productLst; }
            set { _productLst = value; }
        }

    }
    /// <summary>
    /// Carries an expiry date, area name and sub-item code; nothing here links it to UserInfo or
    /// VipProductInfo.
    /// </summary>
    public class LoginVipArea
    {
        /// <summary>
        /// Being a non-nullable DateTime, an unassigned expiry reads as DateTime.MinValue rather
        /// than null, unlike VipProductInfo.ExpireDate.
        /// </summary>
        private DateTime expireDate;

        public DateTime ExpireDate
        {
            get { return expireDate; }
            set { expireDate = value; }
        }

        private string areaName;

        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }

        private string subItemCode;

        public string SubItemCode
        {
            get { return subItemCode; }
            set { subItemCode = value; }
        }

    }

    public class VipProductInfo
    {
        private string _productName;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        private string _rowGuid;
        /// <summary>
        /// 产品唯一标识
        /// </summary>
        public string RowGuid
        {
            get { return _rowGuid; }
            set { _rowGuid = value; }
        }

        private string productCode;
        /// <summary>
        /// 产品代碼
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
            set { productCode = value; }
        }


        /// <summary>
        /// Kept as a string rather than a bool, and this class does not define which string values
        /// mean true; the same holds for IsInProbation.
        /// </summary>
        private string isUse;
        /// <summary>
        /// 是否必须使用
        /// </summary>
        public string IsUse
        {
            get { return isUse; }
            set { isUse = value; }
        }

        private string areaCode;

        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        /// <summary>
        /// Nullable, so null here means no date has been assigned, which callers can test with
        /// HasValue.
        /// </summary>
        private DateTime? expireDate;

        /// <summary>
        /// 过期日期
        /// </summary>
        public DateTime? ExpireDate
        {
            get { return expireDate; }
            set { expireDate = value; }
        }
        
        /// <summary>
        /// Like productLst, the list is exposed by reference and is null until set.
        /// </summary>
        private List<string> dqList;

        /// <summary>
        /// 可购买市
        /// </summary>
        public List<string> DQList
        {
            get { return dqList; }
            set { dqList = value; }
        }
        private string _isInProbation;
        /// <summary>
        /// 是否在试用期
        /// </summary>
        public string IsInProbation
        {
            get { return _isInProbation; }
            set { _isInProbation = value; }
        }

        /// <summary>
        /// Both prices are held as raw strings; parsing, currency and number format are left to
        /// whoever reads or writes them.
        /// </summary>
        private string _originalprice;
     
        public string originalprice
        {
            get { return _originalprice; }
            set { _originalprice = value; }
        }
        private string _currentprice;
       
        public string currentprice
        {
            get { return _currentprice; }
            set { _currentprice = value; }
        }
        
        
    }
}
