/*
 * Describes one project entry as a single record: bid-section details, file paths, platform and
 * area codes, deadlines, status and sort helpers. Dates and times are kept as strings, so any
 * parsing and ordering is left to the callers. The class is marked [Serializable], so field-based
 * serializers such as BinaryFormatter write its private fields by name. Renaming a field therefore
 * breaks data written earlier. All members are plain get/set storage with no validation.
 */
using System;

namespace TorveRex.Bizlogic.EntityPro
{
    [Serializable]
    public class MyProject
    {
        public MyProject()
        {
            
        }
       
        /// <summary>
        /// Held as free text, and the states listed are not enforced, so comparisons must match the
        /// exact stored string.
        /// </summary>
        private string _biaoDuanStatus;
        /// <summary>
        /// 标段的四种状态：未完成【绿色TB】、④预备评标【绿色TB】、②评标中【绿色蓝字】、③完成【绿色对号】
        /// </summary>
        public string BiaoDuanStatus
        {
            get { return _biaoDuanStatus; }
            set { _biaoDuanStatus = value; }
        }
        /// <summary>
        /// The path properties from here through JmJsbFilePath store text only; nothing checks that
        /// a file exists or that the UnJm and Jm variants correspond.
        /// </summary>
        private string _tbgcfilepath;
        public string TbgcFilePath
        {
            get { return _tbgcfilepath; }
            set { _tbgcfilepath = value; }
        }
        private string _unjmtbfilepath;
        public string UnJmTbFilePath
        {
            get { return _unjmtbfilepath; }
            set { _unjmtbfilepath = value; }
        }
        private string _jmtbfilepath;
        public string JmTbFilePath
        {
            get { return _jmtbfilepath; }
            set { _jmtbfilepath = value; }
        }
        private string _unjmjsbFilePath;
        public string UnJmJsbFilePath
        {
            get { return _unjmjsbFilePath; }
            set { _unjmjsbFilePath = value; }
        }
        private string _jmjsbFilePath;
        public string JmJsbFilePath
        {
            get { return _jmjsbFilePath; }
            set { _jmjsbFilePath = value; }
        }
        private string _platformName;
        public string PlatformName
        {
            get { return _platformName; }
            set { _platformName = value; }
        }
        private string _platformCode;
        public string PlatformCode
        {
            get { return _platformCode; }
            set { _platformCode = value; }
        }
        /// <summary>
        /// TBEndDate, TBBzjEndDate, KaiBiaoDate, AddDate and LastOperateTime are strings. Comparing
        /// them as text orders them by date only if every value shares one fixed, zero-padded
        /// format; otherwise they must be parsed first.
        /// </summary>
        private string _tbEndDate;
        public string TBEndDate
        {
            get { return _tbEndDate; }
            set { _tbEndDate = value; }
        }
        private string _tbBzjEndDate;
        public string TBBzjEndDate
        {
            get { return _tbBzjEndDate; }
            set { _tbBzjEndDate = value; }
        }
        private string _prjname;
        public string PrjName
        {
            get { return _prjname; }
            set { _prjname = value; }
        }
        private string _prjno;
        public string PrjNo
        {
            get { return _prjno; }
            set { _prjno = value; }
        }
        private string _biaoduanname;
        public string BiaoDuanName
        {
            get { return _biaoduanname; }
            set { _biaoduanname = value; }
        }
        private string _biaoduanno;
        public string BiaoDuanNo
        {
            get { return _biaoduanno; }
            set { _biaoduanno = value; }
        }
        private string _kaibiaodate;
        public string KaiBiaoDate
        {
            get { return _kaibiaodate; }
            set { _kaibiaodate = value; }
        }
        private string _zbfilepath;
        public string ZBFilePath
        {
            get { return _zbfilepath; }
            set { _zbfilepath = value; }
        }
        private string _adddate;
        public string AddDate
        {
            get { return _adddate; }
            set { _adddate = value; }
        }
        private string _createguid;
        public string CreateGuid
        {
            get { return _createguid; }
            set { _createguid = value; }
        }
        /// <summary>
        /// AreaCode, AreaName and QBAreaCode are independent strings, so setting one does not
        /// update the others.
        /// </summary>
        private string _areacode;
        public string AreaCode
        {
            get { return _areacode; }
            set { _areacode = value; }
        }

        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        private string _qbAreacode;
        public string QBAreaCode
        {
            get { return _qbAreacode; }
            set { _qbAreacode = value; }
        }
        /// <summary>
        /// Nullable, so an unset value reads as null rather than 0, and callers must handle null
        /// separately from 0. IsDel, Xh and IsSelect behave the same way.
        /// </summary>
        private int? _isdayi;
        public int? IsDaYi
        {
            get { return _isdayi; }
            set { _isdayi = value; }
        }
        /// <summary>
        /// Unlike the nullable ints around it, this is a plain int that defaults to 0, so an unset
        /// value cannot be told apart from an explicit 0.
        /// </summary>
        private int _isZiShen;
        public int IsZiShen
        {
            get { return _isZiShen; }
            set { _isZiShen = value; }
        }
        private int? _isfinish;
     
        private string _lastOperateTime;
        public string LastOperateTime
        {
            get { return _lastOperateTime; }
            set { _lastOperateTime = value; }
        }
        private string _addUserGuid;
        public string AddUserGuid
        {
            get { return _addUserGuid; }
            set { _addUserGuid = value; }
        }
        private int? _isDel;
        public int? IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }
        private int? _xh;
        public int? Xh
        {
            get { return _xh; }
            set { _xh = value; }
        }
        private int? _isSelect;
        public int? IsSelect
        {
            get { return _isSelect; }
            set { _isSelect = value; }
        }

        /// <summary>
        /// ProjectType and BiaoDuanType are free strings, and no fixed set of values is enforced
        /// here.
        /// </summary>
        private string _projectType;
        public string ProjectType
        {
            get { return _projectType; }
            set { _projectType = value; }
        }

        private string _biaoduanType;
        public string BiaoDuanType
        {
            get { return _biaoduanType; }
            set { _biaoduanType = value; }
        }

        /// <summary>
        /// A plain int that defaults to 0. MessageRecord has a NoticeDays count of its own, and
        /// nothing here keeps the two in step.
        /// </summary>
        private int _NoticeDays;
        public int NoticeDays
        {
            get { return _NoticeDays; }
            set { _NoticeDays = value; }
        }

        /// <summary>
        /// 排序：得到最早到期的时间
        /// </summary>
        public string ZBFileEndDate { get; set; }
        /// <summary>
        /// 排序：得到最早到期的时间
        /// </summary>
        public string CQFileEndDate { get; set; }
    }
}
