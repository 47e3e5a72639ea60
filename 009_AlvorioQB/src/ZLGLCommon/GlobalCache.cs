/*
 * Holds process-wide session state in one eagerly created instance reached through Instance: the
 * signed-in user, dongle and machine details, network and version data, paths, a type registry and
 * the list of open progress records. The values are plain settable properties with no validation
 * or locking, so whatever code writes last is what every reader sees; Function.getDogNo, for
 * example, reads SerialNo from here. GetConnectionString builds on DBSourceFilePath, so that path
 * has to be set before any database use.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.ZLGLEntity;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Util;
using System;
using System.Collections.Generic;

namespace Alvorio.QB.ZLGLCommon
{
    public class GlobalCache
    {
        /// <summary>
        /// Created once during type initialization, so Instance never returns null. The constructor
        /// is still public, so a separately constructed GlobalCache shares no state with this one.
        /// </summary>
        private static readonly GlobalCache _global = new GlobalCache();
        public static GlobalCache Instance
        {
            get { return _global; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public String UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 用户主键
        /// </summary>
        public String UserGuid
        {
            get;
            set;
        }

        /// <summary>
        /// 用户类型
        /// </summary>
        public string UserType
        {
            get;
            set;
        }

        /// <summary>
        /// 用户单位名称
        /// </summary>
        public string DanWeiName
        {
            get;
            set;
        }

        public String SerialNo
        {
            get;
            set;
        }

        public string DogSerialNo
        {
            get;
            set;
        }

        public string DogEndDate
        {
            get;
            set;
        }

        public string MacInfo
        {
            get;
            set;
        }

        public Boolean ReadVipSuccess
        {
            get;
            set;
        }

        public string CallZJFilePath
        {
            get;
            set;
        }


        public string LoginID
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string IP
        {
            get;
            set;
        }

        public string IPAreaName
        {
            get;
            set;
        }

        public string OSVersion
        {
            get;
            set;
        }

        public string SoftwareVersion
        {
            get;
            set;
        }

        public string Mac
        {
            get;
            set;
        }

        public string HeadPicUrl
        {
            get;
            set;
        }

        public string AreaCode
        {
            get;
            set;
        }

        public string AppStartupPath { get; set; }

        public string BiaoDuanGuid { get; set; }

        public string RootDirPath
        {
            get;
            set;
        }

        public string DBSourceFilePath
        {
            get;
            set;
        }

        public string SeverTime
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a SQLite-style connection string (Version=3) for local.db inside DBSourceFilePath
        /// with a connect timeout of 120; a null DBSourceFilePath yields a path of just \local.db.
        /// </summary>
        public String GetConnectionString()
        {
            return @"Data Source=" + this.DBSourceFilePath + @"\local.db;Version=3;Connect Timeout=120";
        }

        public Dictionary<string, Type> TypeList { get; set; }

        public List<Progress> OpenTBPrgInfos { get; set; }

        public GetBindedDogUserArea BindedDogInfo { get; set; }

        /// <summary>
        /// Creates the two collections so callers can add to TypeList and OpenTBPrgInfos without
        /// null checks; BindedDogInfo starts out null.
        /// </summary>
        public GlobalCache()
        {
            TypeList = new Dictionary<string, Type>();
            OpenTBPrgInfos = new List<Progress>();
        }

    }
}
