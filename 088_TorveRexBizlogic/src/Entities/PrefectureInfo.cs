/*
 * Plain data holders for areas, platforms, certificates, applications, usage records and machine
 * details, with no logic of their own. PrefectureInfo is the root of a tree: its basic part holds
 * PrefectureXiaQu entries, each of which lists PrefecturePlatform entries, and those in turn list
 * PrefectureCert and PlatformSubsysInfo items. Applications may also carry a ChildAppList array.
 * Nearly every value, including flags, order numbers and times, is kept as a string, so any
 * parsing or comparison falls to the code that reads it. No member is initialised, so lists and
 * nested objects stay null until assigned, and no call order is needed.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using TorveRex.Bizlogic.PublicHelper;
using System.Web;
using Alvorio.Data;
using TorveRex.Bizlogic.Entities;


namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// Area record that pairs codes with display names: Province with ProvinceName, City with
    /// CityName and AreaCode with AreaName, plus a XiaQuName, a logo address and a use flag. Every
    /// property is a bare get/set over its backing field with no checks, so nulls pass through
    /// unchanged.
    /// </summary>
    public class SpecialAreaInfo
    {
        private string _isuse;
        private string _areaname;
        private string _provincename;
        private string _province;
        private string _rowguid;
        private string _logourl;
        private string _city;
        private string _cityname;
        private string _xiaquname;
        private string _areacode;
        /// <summary>
        /// The use flag is text, and no set of allowed values is enforced here.
        /// </summary>
        public string IsUse
        {
            get { return _isuse; }
            set { this._isuse = value; }
        }
        public string AreaName
        {
            get { return _areaname; }
            set { this._areaname = value; }
        }
        public string ProvinceName
        {
            get { return _provincename; }
            set { this._provincename = value; }
        }
        public string Province
        {
            get { return _province; }
            set { this._province = value; }
        }
        public string RowGuid
        {
            get { return _rowguid; }
            set { this._rowguid = value; }
        }
        public string LogoUrl
        {
            get { return _logourl; }
            set { this._logourl = value; }
        }
        public string City
        {
            get { return _city; }
            set { this._city = value; }
        }
        public string CityName
        {
            get { return _cityname; }
            set { this._cityname = value; }
        }
        public string XiaQuName
        {
            get { return _xiaquname; }
            set { this._xiaquname = value; }
        }
        public string AreaCode
        {
            get { return _areacode; }
            set { this._areacode = value; }
        }
    }

    /// <summary>
    /// One subsystem of a platform, tied to its owner by PlatformGuid and also held in
    /// PrefecturePlatform.Subsyslist. Nothing here makes PlatformGuid match the platform whose list
    /// holds the item.
    /// </summary>
    public class PlatformSubsysInfo
    {
        private string _rowguid;
        private string _platformguid;
        private string _sysguid;
        private string _sysname;
        private string _sysurl;
        private string _systype;
        public string RowGuid
        {
            get { return _rowguid; }
            set { this._rowguid = value; }
        }

        public string PlatformGuid
        {
            get { return _platformguid; }
            set { this._platformguid = value; }
        }

        public string SysGuid
        {
            get { return _sysguid; }
            set { this._sysguid = value; }
        }

        public string SysName
        {
            get { return _sysname; }
            set { this._sysname = value; }
        }

        public string SysUrl
        {
            get { return _sysurl; }
            set { this._sysurl = value; }
        }

        public string SysType
        {
            get { return _systype; }
            set { this._systype = value; }
        }
    }

    /// <summary>
    /// Certificate offered on a platform, keyed by CertGuid and tied to a platform by PlatformGuid.
    /// PrefectureCert holds similar data under the names certapplyurl and certpic, so copying
    /// between the two types needs an explicit field-by-field mapping.
    /// </summary>
    public class PlatformCertInfo
    {
        private string _rowguid;
        private string _platformguid;
        private string _certguid;
        private string _certname;
        private string _caapplyurl;
        private string _certpicurl;

        public string RowGuid
        {
            get { return _rowguid; }
            set { this._rowguid = value; }
        }
        public string PlatformGuid
        {
            get { return _platformguid; }
            set { this._platformguid = value; }
        }
        public string CertGuid
        {
            get { return _certguid; }
            set { this._certguid = value; }
        }
        public string CertName
        {
            get { return _certname; }
            set { this._certname = value; }
        }
        /// <summary>
        /// This property and the next are lower-case, unlike the others, and anything that matches
        /// members by exact name sees them as written.
        /// </summary>
        public string caapplyurl
        {
            get { return _caapplyurl; }
            set { this._caapplyurl = value; }
        }
        public string certpicurl
        {
            get { return _certpicurl; }
            set { this._certpicurl = value; }
        }
    }


    /// <summary>
    /// A single code and display-name pair for one area.
    /// </summary>
    public class PlatformArea
    {
        private string _areacode;
        private string _areaname;
        public string AreaCode
        {
            get { return _areacode; }
            set { this._areacode = value; }
        }
        public string AreaName
        {
            get { return _areaname; }
            set { this._areaname = value; }
        }
    }


    /// <summary>
    /// Root of the tree. All five members are public fields that stay null until assigned, so
    /// readers must check them before iterating the lists.
    /// </summary>
    public class PrefectureInfo
    {
        public PrefectureBasic basic;
        public List<PrefectureProtocal> protocallist;
        public List<PrefectureAdvert> advertlist;
        public List<PrefectureApplication> applicationlist;
        public List<PrefectureApplicationTypeList> applicationtypelist;
    }

    /// <summary>
    /// Core description of a prefecture: its guid, number, name, type, domain and logo, plus bzt
    /// QR-code and download fields. It also holds the xiaqulist that leads down to platforms and
    /// their certificates.
    /// </summary>
    public class PrefectureBasic
    {
        public string prefectureguid;
        public string prefectureno;
        public string prefecturename;
        public string prefecturetype;
        public string prefecturequyu;
        public string prefecturedomain;
        public string logo;
        /// <summary>
        /// Flag kept as text, with no range of values enforced here.
        /// </summary>
        public string isusebztqrcode;
        public string bztname;
        public string bztdownloadurl;
        public List<PrefectureXiaQu> xiaqulist;
    }

    /// <summary>
    /// Agreement entry identified by protocalguid. protocaltype is free text, and protocalcontent
    /// holds the body as a single string.
    /// </summary>
    public class PrefectureProtocal
    {
        public string protocalguid;
        public string protocaltype;
        public string protocalname;
        public string protocalcontent;
    }

    /// <summary>
    /// Advert entry whose isuse and ordernum are strings. Sorting on ordernum as text puts "10"
    /// before "9" unless the reader parses it first.
    /// </summary>
    public class PrefectureAdvert
    {
        public string advertguid;
        public string advertname;
        public string adverturl;
        public string isuse;
        public string ordernum;
        public string logo;
        public string locationtype;
        /// <summary>Address of the advert's picture (061 lorvenia HomeDeskCtlT7 shows the region's one).</summary>
        public string logocdnurl;
    }

    /// <summary>
    /// Application entry with display names, link and open settings, login, VIP and beta
    /// requirement flags, agreement text and logos. orderno and ordernum are separate strings, and
    /// nothing here keeps them in step.
    /// </summary>
    public class PrefectureApplication
    {
        public string applicationguid;
        public string applicationno;
        public string applicationname;
        public string applicationshowname;
        public string isuselink;
        public string applicationurl;
        public string introduction;
        public string isuse;

        public string orderno;

        public string ordernum;//排序号

        public string isneededvip;

        public string ifshowvip;

        public string isneededbeta;

        public string type;

        public string applicationtype;


        public string logo;
        public string hotlogo;
        public string displatformguids;

        public string openmode;

        public string isneedagree;

        public string agreement;

        public string isneededlogin;

        /// <summary>
        /// This is an array rather than a List, so once assigned its size is fixed. Each child
        /// carries its own parentguid, and nothing here checks that it equals this applicationguid.
        /// </summary>
        public ChildAppList[] childapplist;

        public string ispreelection;

        public string loginmode;


        public string functionguid;
        public string viptype;
        public string viplogo;

        public string logocdnurl;
        public string viplogocdnurl;
    }

    /// <summary>
    /// Despite the name, this holds a single type entry: one type code, its display name and an
    /// order number, all strings.
    /// </summary>
    public class PrefectureApplicationTypeList {
        public string type;
        public string typename;
        public string orderno;
    }

    /// <summary>
    /// One jurisdiction in the tree, identified by xiaqucode, holding the platforms beneath it.
    /// ShortName and FullName are independent fields, so one may be set while the other is null.
    /// </summary>
    public class PrefectureXiaQu
    {
        public string xiaqucode;
        public string xiaquname;
        public List<PrefecturePlatform> platformlist;
        public string ShortName;
        public string FullName;//显示名称
    }

    /// <summary>
    /// Platform under a jurisdiction. It repeats its parent links in XiaQuCode, BelongXiaQu,
    /// BelongXiaQuCode and PrefectureGuid, and nothing here keeps those values in step with the
    /// enclosing PrefectureXiaQu or PrefectureBasic.
    /// </summary>
    public class PrefecturePlatform
    {
        public string platformguid;
        public string platformname;
        public string exchangeplatformcode;

        public string platformtype;

        public string platformurl;

        public string cadriverareacodes;

        /// <summary>
        /// Certificates for this platform; like Subsyslist, it is null until assigned.
        /// </summary>
        public List<PrefectureCert> certlist;

        public string XiaQuCode;
        public string BelongXiaQu;
        public string BelongXiaQuCode;
        public string PrefectureGuid;

        public string areanames;

        public List<PlatformSubsysInfo> Subsyslist;

        public string webserviceurl;

        public string servicephone;
    }

    /// <summary>
    /// Certificate entry as nested under a PrefecturePlatform.
    /// </summary>
    public class PrefectureCert
    {
        public string certguid;
        public string certname;
        public string certapplyurl;
        public string certpic;
    }

    /// <summary>
    /// City code with a name and a longer display name, all strings. It is not linked to any other
    /// type here.
    /// </summary>
    public class HuiYuanCity
    {
        public string CityCode;
        public string CityName;
        public string FullName;//显示名称
    }


    /// <summary>
    /// Record of one stay in a tool. The start and end times are strings, so a duration can only be
    /// worked out after parsing both.
    /// </summary>
    public class ToolEnterRecord
    {
        public string userguid;
        public string phone;
        public string prefectureno;
        public string starttime;
        public string endtime;
        public string SoftGuid;
    }

    /// <summary>
    /// Record of one click on an application, tying userguid and phone to prefectureno and
    /// applicationguid. ExtInfo is free text.
    /// </summary>
    public class FuncClickRecord
    {
        public string userguid;
        public string phone;
        public string prefectureno;
        public string applicationguid;
        public string operationdate;
        public string ExtInfo;
        public string SoftGuid;
    }

    /// <summary>
    /// Despite the list-like name, this is one child entry. It repeats most of the parent
    /// application's requirement flags, so each child carries its own values.
    /// </summary>
    public class ChildAppList {
        public string parentguid;
        public string applicationguid;
        public string functionguid;
        public string applicationname;
        public string applicationno;
        public string isuselink;
        public string applicationurl;

        public string isuse;
        public string isneededlogin;
        public string isneededvip;
        public string isneededbeta;
        public string isneedagree;
        public string agreement;
        public string loginmode;
        /// <summary>Workflow code of the child app (081's CtrChooseFileNew takes the one with "100").</summary>
        public string workflowcode;
    }


    /// <summary>
    /// Machine and install details. cpubit is the only numeric field and defaults to 0 when unset;
    /// every other value, including the dates and the version, is a string that defaults to null.
    /// </summary>
    public class HardwareInfo
    {
        public string ip;
        public string cpuid;
        public string diskid;
        public string mac;
        public string os;
        public int cpubit;
        public string epguid;
        public string operationdate;
        public string toolname;
        public string xiaqucode;
        public string softguid;
        public string installdate;
        public string version;//客户端版本号
    }

    /// <summary>
    /// Selection state for one application in a settings list: its name, guid and type, whether it
    /// is checked, and an integer order. An entry that has never been assigned reads as unchecked
    /// at position 0, since IsChecked defaults to false and SelOrderNum to 0.
    /// </summary>
    public class ModuleSetClass
    {
        private string appName;
        private string appguid;
        private string appType;
        private bool isChecked;
        private int selOrderNum;
        public string ApplicationName
        {
            get { return appName; }
            set { this.appName = value; }
        }
        public string ApplicationGuid
        {
            get { return appguid; }
            set { this.appguid = value; }
        }
        public string ApplicationType
        {
            get { return appType; }
            set { this.appType = value; }
        }
        public bool IsChecked
        {
            get { return isChecked; }
            set { this.isChecked = value; }
        }
        public int SelOrderNum
        {
            get { return selOrderNum; }
            set { this.selOrderNum = value; }
        }
    }
}
