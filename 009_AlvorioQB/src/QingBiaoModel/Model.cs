/*
 * Plain data holders with no behaviour beyond storing values. ZLGL_Set_LicenseID carries a set of
 * string codes, QingBiao_User carries login and profile strings, and UserInfo carries one
 * serializable string. QingBiao_Sql is the root of a tree: its constructor builds one
 * QingBiao_Sql_OldCheck and one QingBiao_Sql_NewCheck, and each of those holds three lists of
 * BSJC, KZJ and TBTZ entries. Callers fill the tree by assigning lists and setting entry
 * properties, and then read them back. Apart from that one constructor, no member allocates
 * anything or checks any value.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    ///ZLGL_Set_LicenseID 的摘要说明
    /// </summary>
    public class ZLGL_Set_LicenseID
    {
        /// <summary>
        /// 城市编号
        /// </summary>
        private string _CityCode;
        /// <summary>
        /// Each of the ten codes is a property over its own private field, with no trimming or
        /// validation. Any code that is never assigned stays null, so readers should check for null
        /// or empty before they use one.
        /// </summary>
        public string CityCode
        {
            get { return _CityCode; }
            set { _CityCode = value; }
        }
        /// <summary>
        /// 清标服务平台编号
        /// </summary>
        private string _QingBiaoServiceCode;
        public string QingBiaoServiceCode
        {
            get { return _QingBiaoServiceCode; }
            set { _QingBiaoServiceCode = value; }
        }

        /// <summary>
        /// 安标服务平台编号
        /// </summary>
        private string _AnBiaoServiceCode;
        public string AnBiaoServiceCode
        {
            get { return _AnBiaoServiceCode; }
            set { _AnBiaoServiceCode = value; }
        }
        /// <summary>
        /// 安标文件收录服务平台编号
        /// </summary>
        private string _AnBiaoSLServiceCode;
        public string AnBiaoSLServiceCode
        {
            get { return _AnBiaoSLServiceCode; }
            set { _AnBiaoSLServiceCode = value; }
        }
        /// <summary>
        /// 安标文件检测服务平台编号
        /// </summary>
        private string _AnBiaoJCServiceCode;
        public string AnBiaoJCServiceCode
        {
            get { return _AnBiaoJCServiceCode; }
            set { _AnBiaoJCServiceCode = value; }
        }
        /// <summary>
        /// 安标文件纠察员服务平台编号
        /// </summary>
        private string _AnBiaoJLServiceCode;
        public string AnBiaoJLServiceCode
        {
            get { return _AnBiaoJLServiceCode; }
            set { _AnBiaoJLServiceCode = value; }
        }
        /// <summary>
        /// 澄清库服务平台编号
        /// </summary>
        private string _ChengXiKuServiceCode;
        public string ChengXiKuServiceCode
        {
            get { return _ChengXiKuServiceCode; }
            set { _ChengXiKuServiceCode = value; }
        }
        /// <summary>
        /// 造价服务平台编号
        /// </summary>
        private string _ZaoJiaServiceCode;
        public string ZaoJiaServiceCode
        {
            get { return _ZaoJiaServiceCode; }
            set { _ZaoJiaServiceCode = value; }
        }

        /// <summary>
        /// 公共服务平台编号
        /// </summary>
        private string _CommonServiceCode;
        public string CommonServiceCode
        {
            get { return _CommonServiceCode; }
            set { _CommonServiceCode = value; }
        }
        /// <summary>
        /// 清标文件台账服务平台编号
        /// </summary>
        private string _QingBiaoFileServiceCode;
        public string QingBiaoFileServiceCode
        {
            get { return _QingBiaoFileServiceCode; }
            set { _QingBiaoFileServiceCode = value; }
        }
    }
    /// <summary>
    ///QingBiao_Sql 的摘要说明
    /// </summary>
    public class QingBiao_Sql
    {
        #region 构造函数
        /// <summary>
        /// After this constructor runs, both oldCheckSql and newCheckSql are non-null. The six
        /// lists inside them are not created here and start as null.
        /// </summary>
        public QingBiao_Sql()
        {
            // The holders are assigned through the public properties rather than the fields.
            // Either way, each QingBiao_Sql instance gets its own new holders and shares none with
            // other instances.
            oldCheckSql = new QingBiao_Sql_OldCheck();
            newCheckSql = new QingBiao_Sql_NewCheck();
        }
        #endregion
        #region 属性
        private QingBiao_Sql_OldCheck _oldCheckSql;
        public QingBiao_Sql_OldCheck oldCheckSql
        {
            get { return _oldCheckSql; }
            // The setter accepts any value, including null. Assigning null removes the guarantee
            // the constructor gives, so code that reads oldCheckSql right after construction would
            // then fail.
            set { _oldCheckSql = value; }
        }
        private QingBiao_Sql_NewCheck _newCheckSql;
        public QingBiao_Sql_NewCheck newCheckSql
        {
            // The setter accepts null just like oldCheckSql, with the same effect on callers that
            // assume a non-null holder.
            get { return _newCheckSql; }
            set { _newCheckSql = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_Sql_OldCheck 的摘要说明
    /// </summary>
    public class QingBiao_Sql_OldCheck
    {
        #region 属性
        /// <summary>
        /// None of the three lists is allocated by this class. A caller must assign a list before
        /// calling Add on it, or a NullReferenceException is thrown.
        /// </summary>
        private List<QingBiao_Sql_BSJC> _listOldCheckSqlBsjc;
        public List<QingBiao_Sql_BSJC> listOldCheckSqlBsjc
        {
            get { return _listOldCheckSqlBsjc; }
            set { _listOldCheckSqlBsjc = value; }
        }
        private List<QingBiao_Sql_KZJ> _listOldCheckSqlKzj;
        public List<QingBiao_Sql_KZJ> listOldCheckSqlKzj
        {
            get { return _listOldCheckSqlKzj; }
            set { _listOldCheckSqlKzj = value; }
        }
        private List<QingBiao_Sql_TBTZ> _listOldCheckSqlTbtz;
        public List<QingBiao_Sql_TBTZ> listOldCheckSqlTbtz
        {
            get { return _listOldCheckSqlTbtz; }
            set { _listOldCheckSqlTbtz = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_Sql_NewCheck 的摘要说明
    /// </summary>
    public class QingBiao_Sql_NewCheck
    {
        #region 属性
        /// <summary>
        /// These lists use the same three element types as QingBiao_Sql_OldCheck, so one entry
        /// object could be placed in either group. The lists also start as null in the same way.
        /// </summary>
        private List<QingBiao_Sql_BSJC> _listNewCheckSqlBsjc;
        public List<QingBiao_Sql_BSJC> listNewCheckSqlBsjc
        {
            get { return _listNewCheckSqlBsjc; }
            set { _listNewCheckSqlBsjc = value; }
        }
        private List<QingBiao_Sql_KZJ> _listNewCheckSqlKzj;
        public List<QingBiao_Sql_KZJ> listNewCheckSqlKzj
        {
            get { return _listNewCheckSqlKzj; }
            set { _listNewCheckSqlKzj = value; }
        }
        private List<QingBiao_Sql_TBTZ> _listNewCheckSqlTbtz;
        public List<QingBiao_Sql_TBTZ> listNewCheckSqlTbtz
        {
            get { return _listNewCheckSqlTbtz; }
            set { _listNewCheckSqlTbtz = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_Sql_BSJC 的摘要说明
    /// </summary>
    public class QingBiao_Sql_BSJC
    {
        #region 属性
        /// <summary>
        /// Five members (Xh, Mc, IsVisibility, XiaQu, Sql) have the same names and types in BSJC,
        /// KZJ and TBTZ. BSJC differs from the other two by carrying Table and ErrorCode.
        /// </summary>
        private string _Xh;
        public string Xh
        {
            get { return _Xh; }
            set { _Xh = value; }
        }
        private string _Mc;
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        /// <summary>
        /// This is a bool, so an entry whose flag is never set reads as false. A string member
        /// never set reads as null.
        /// </summary>
        private bool _IsVisibility;
        public bool IsVisibility
        {
            get { return _IsVisibility; }
            set { _IsVisibility = value; }
        }
        private string _XiaQu;
        public string XiaQu
        {
            get { return _XiaQu; }
            set { _XiaQu = value; }
        }
        private string _Table;
        public string Table
        {
            get { return _Table; }
            set { _Table = value; }
        }
        private string _ErrorCode;
        public string ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }
        /// <summary>
        /// The text is kept as given. Nothing in this class parses it, escapes it or checks it
        /// against Table or XiaQu.
        /// </summary>
        private string _Sql;
        public string Sql
        {
            get { return _Sql; }
            set { _Sql = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_Sql_KZJ 的摘要说明
    /// </summary>
    public class QingBiao_Sql_KZJ
    {
        #region 属性
        /// <summary>
        /// KZJ and TBTZ have identical members, with Type and Key in place of BSJC's Table and
        /// ErrorCode. Only the class type decides which list an entry can go into.
        /// </summary>
        private string _Xh;
        public string Xh
        {
            get { return _Xh; }
            set { _Xh = value; }
        }
        private string _Mc;
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        /// <summary>
        /// As in BSJC, the flag defaults to false until it is assigned.
        /// </summary>
        private bool _IsVisibility;
        public bool IsVisibility
        {
            get { return _IsVisibility; }
            set { _IsVisibility = value; }
        }
        private string _XiaQu;
        public string XiaQu
        {
            get { return _XiaQu; }
            set { _XiaQu = value; }
        }
        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _Key;
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private string _Sql;
        public string Sql
        {
            get { return _Sql; }
            set { _Sql = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_Sql_TBTZ 的摘要说明
    /// </summary>
    public class QingBiao_Sql_TBTZ
    {
        #region 属性
        /// <summary>
        /// TBTZ has the same shape as KZJ. Each typed list in the check holders accepts only its
        /// own entry class, so a KZJ entry cannot be added to a TBTZ list even with identical
        /// values.
        /// </summary>
        private string _Xh;
        public string Xh
        {
            get { return _Xh; }
            set { _Xh = value; }
        }
        private string _Mc;
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        private bool _IsVisibility;
        public bool IsVisibility
        {
            get { return _IsVisibility; }
            set { _IsVisibility = value; }
        }
        private string _XiaQu;
        public string XiaQu
        {
            get { return _XiaQu; }
            set { _XiaQu = value; }
        }
        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Key is a plain string. No code here enforces that it is unique within a list, so
        /// duplicate keys can be stored side by side.
        /// </summary>
        private string _Key;
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private string _Sql;
        public string Sql
        {
            get { return _Sql; }
            set { _Sql = value; }
        }
        #endregion
    }
    /// <summary>
    ///QingBiao_User 的摘要说明
    /// </summary>
    public class QingBiao_User
    {
        #region 属性
        /// <summary>
        /// All five user properties are strings that stay null until set. No method in this class
        /// compares, hashes or validates any of them.
        /// </summary>
        private string _LoginID;
        public string LoginID
        {
            get { return _LoginID; }
            set { _LoginID = value; }
        }
        /// <summary>
        /// Password holds exactly the string that was assigned. This class does no transformation
        /// on it when it is read or written.
        /// </summary>
        private string _Password;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// UserGuid is typed as string rather than Guid, so no format is enforced when it is
        /// assigned.
        /// </summary>
        private string _UserGuid;
        public string UserGuid
        {
            get { return _UserGuid; }
            set { _UserGuid = value; }
        }
        private string _HeadPicUrl;
        public string HeadPicUrl
        {
            get { return _HeadPicUrl; }
            set { _HeadPicUrl = value; }
        }
        #endregion
    }
    /// <summary>
    /// UserInfo 的摘要说明
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        /// <summary>
        /// The Serializable attribute on UserInfo enables .NET runtime serialization, which works
        /// on fields. That means _selArea, not the selArea property, is what gets written and read
        /// back, and renaming this field changes the serialized form.
        /// </summary>
        private string _selArea;

        /// <summary>
        /// The property reads and writes the backing field directly and has no default value, so it
        /// returns null until it is assigned.
        /// </summary>
        public string selArea
        {
            get { return this._selArea; }
            set { this._selArea = value; }
        }
    }
}
