/*
 * Stores one project and its section as a serializable record: names and numbers, several file
 * paths, area codes, status flags and timestamps, all kept as raw strings or integers with no
 * parsing or checks. GlobalQingBiao creates an empty instance at start-up and exposes it as
 * gMyProject.
 */
using System;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// Runtime serializers that honour this attribute work on the private fields, so renaming or
    /// retyping a field can stop older serialized data from loading.
    /// </summary>
    [Serializable]
    public class MyProject
    {
        /// <summary>
        /// Every string field starts as null, since the constructor assigns nothing.
        /// </summary>
        private string _CreateGuid;
        private string _PrjName;
        private string _PrjNo;
        private string _BiaoDuanName;
        private string _BiaoDuanNo;
        /// <summary>
        /// The opening date and the other time fields are plain strings, so ordering or comparing
        /// them depends on whatever format the writer used.
        /// </summary>
        private string _KaiBiaoDate;
        /// <summary>
        /// Path fields are stored as given; nothing here checks that a file exists or normalises
        /// separators.
        /// </summary>
        private string _ZBFilePath;
        private string _TbPrjPath;
        private string _TbFilePath;
        private string _JmTbFilePath;
        private string _JsbFilePath;
        private string _JmJsbFilePath;
        private string _ZJFilePath;
        private string _DyFilePath;
        private string _AddDate;
        private string _AreaCode;
        private string _AreaName;
        private string _QBAreaCode;
        /// <summary>
        /// IsDaYi, IsFinish and IsDel are nullable and start as null, while IsZiShen is a plain int
        /// that starts at 0, so only the nullable three can tell a missing value apart from 0.
        /// </summary>
        private int? _IsDaYi;
        private int _IsZiShen;
        private int? _IsFinish;
        private string _LastOperateTime;
        private string _AddUserGuid;
        private string _BiaoDuanGuid;
        private int? _IsDel;
        private string _ProjectType;
        private string _BiaoDuanType;
        private string _LastCheckTime;
        private string _LastTbFileUpTime;
        private string _UseZBTempCode;


        /// <summary>
        /// The empty constructor leaves every field at its default; callers fill the properties
        /// afterwards.
        /// </summary>
        public MyProject()
        {


        }

        public string PrjName
        {
            get { return _PrjName; }
            set { _PrjName = value; }
        }
        public string PrjNo
        {
            get { return _PrjNo; }
            set { _PrjNo = value; }
        }
        public string BiaoDuanName
        {
            get { return _BiaoDuanName; }
            set { _BiaoDuanName = value; }
        }
        public string BiaoDuanNo
        {
            get { return _BiaoDuanNo; }
            set { _BiaoDuanNo = value; }
        }
        public string KaiBiaoDate
        {
            get { return _KaiBiaoDate; }
            set { _KaiBiaoDate = value; }
        }
        public string ZBFilePath
        {
            get { return _ZBFilePath; }
            set { _ZBFilePath = value; }
        }
        public string TbPrjPath
        {
            get { return _TbPrjPath; }
            set { _TbPrjPath = value; }
        }
        public string TbFilePath
        {
            get { return _TbFilePath; }
            set { _TbFilePath = value; }
        }
        public string JmTbFilePath
        {
            get { return _JmTbFilePath; }
            set { _JmTbFilePath = value; }
        }
        public string JsbFilePath
        {
            get { return _JsbFilePath; }
            set { _JsbFilePath = value; }
        }
        public string JmJsbFilePath
        {
            get { return _JmJsbFilePath; }
            set { _JmJsbFilePath = value; }
        }
        public string ZJFilePath
        {
            get { return _ZJFilePath; }
            set { _ZJFilePath = value; }
        }
        public string DyFilePath
        {
            get { return _DyFilePath; }
            set { _DyFilePath = value; }
        }
        public string AddDate
        {
            get { return _AddDate; }
            set { _AddDate = value; }
        }
        /// <summary>
        /// CreateGuid, AddUserGuid and BiaoDuanGuid are plain strings; no format is enforced.
        /// </summary>
        public string CreateGuid
        {
            get { return _CreateGuid; }
            set { _CreateGuid = value; }
        }
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        public string QBAreaCode
        {
            get { return _QBAreaCode; }
            set { _QBAreaCode = value; }
        }
        /// <summary>
        /// Null here means not set, distinct from any number stored.
        /// </summary>
        public int? IsDaYi
        {
            get { return _IsDaYi; }
            set { _IsDaYi = value; }
        }
        /// <summary>
        /// Unlike its neighbours this flag cannot be null, so an unset value reads as 0.
        /// </summary>
        public int IsZiShen
        {
            get { return _IsZiShen; }
            set { _IsZiShen = value; }
        }
        public int? IsFinish
        {
            get { return _IsFinish; }
            set { _IsFinish = value; }
        }

        public string LastOperateTime
        {
            get { return _LastOperateTime; }
            set { _LastOperateTime = value; }
        }
        public string AddUserGuid
        {
            get { return _AddUserGuid; }
            set { _AddUserGuid = value; }
        }
        public string BiaoDuanGuid
        {
            get { return _BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }
        /// <summary>
        /// Any check on this nullable flag must decide how null is treated, since null is neither 0
        /// nor 1.
        /// </summary>
        public int? IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }
        public string ProjectType
        {
            get { return _ProjectType; }
            set { _ProjectType = value; }
        }
        public string BiaoDuanType
        {
            get { return _BiaoDuanType; }
            set { _BiaoDuanType = value; }
        }
        public string LastCheckTime
        {
            get { return _LastCheckTime; }
            set { _LastCheckTime = value; }
        }
        public string LastTbFileUpTime
        {
            get { return _LastTbFileUpTime; }
            set { _LastTbFileUpTime = value; }
        }
        public string UseZBTempCode
        {
            get { return _UseZBTempCode; }
            set { _UseZBTempCode = value; }
        }
    }
}
