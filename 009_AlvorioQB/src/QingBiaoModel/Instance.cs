/*
 * Holds the active instance's license numbers, database location and configured areas, and builds
 * a connection string from the database folder. GlobalQingBiao creates one for gSet and reads
 * AreasInfo[0] when choosing a project.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    public class Instance
    {
        private string _SeverTime;
        /// <summary>
        /// The three license numbers default to 0 until assigned.
        /// </summary>
        private uint _LicenseIDCX;
        public uint LicenseIDCX
        {
            set { _LicenseIDCX = value; }
            get { return _LicenseIDCX; }
        }
        public string SeverTime
        {
            set { _SeverTime = value; }
            get { return _SeverTime; }
        }

        private uint _LicenseIDQB;
        public uint LicenseIDQB
        {
            set { _LicenseIDQB = value; }
            get { return _LicenseIDQB; }
        }
        private uint _LicenseIDAB;
        public uint LicenseIDAB
        {
            set { _LicenseIDAB = value; }
            get { return _LicenseIDAB; }
        }
        private string _DBSourceFilePath;
        public string DBSourceFilePath
        {
            set { _DBSourceFilePath = value; }
            get { return _DBSourceFilePath; }
        }
        public string GetConnectionString()
        {
            // The folder path is joined directly to the file name with no separator, so it must
            // end with one: a folder of db\ gives Data Source=db\DataBase.db; and a null folder
            // gives Data Source=DataBase.db;.
            return "Data Source=" + DBSourceFilePath + "DataBase.db;";
        }
        //清标区域信息集合
        List<Area> _AreasInfo = new List<Area>();
        /// <summary>
        /// The list starts empty rather than null, but the setter accepts any list including null,
        /// and InitQB indexes its first element.
        /// </summary>
        public List<Area> AreasInfo
        {
            get { return _AreasInfo; }
            set { _AreasInfo = value; }
        }
        private string _AreaName;
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        private string _AreaCode;
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        private string _DanWeiName;
        public string DanWeiName
        {
            get { return _DanWeiName; }
            set { _DanWeiName = value; }
        }
        /// <summary>
        /// 当前操作项目的区域信息
        /// </summary>
        private Area _CurAreaInfo;
        public Area CurAreaInfo
        {
            get { return _CurAreaInfo; }
            set { _CurAreaInfo = value; }
        }

        /// <summary>
        /// 当前操作项目的区域名称
        /// </summary>
        private string _CurAreaName;
        public string CurAreaName
        {
            get { return _CurAreaName; }
            set { _CurAreaName = value; }
        }
    }
}
