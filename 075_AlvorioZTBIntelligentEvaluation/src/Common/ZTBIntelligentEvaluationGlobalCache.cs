/*
 * Holds process-wide details of the current user and client, such as identity, network address,
 * versions and local paths, in one eagerly created instance reached through Instance. The
 * properties are plain settable strings without validation or locking, so readers see whatever was
 * last assigned.
 */
using System;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    public class ZTBIntelligentEvaluationGlobalCache
    {
        private static readonly ZTBIntelligentEvaluationGlobalCache _instance = new ZTBIntelligentEvaluationGlobalCache();

        #region 属性

        public static ZTBIntelligentEvaluationGlobalCache Instance
        {
            get { return _instance; }
        }

        public string UserName { set; get; }

        public string UserGuid { set; get; }

        public string IPAddress { set; get; }

        public string IPAreaName { get; set; }

        public string OSVersion { set; get; }

        public string SoftwareVersion { set; get; }

        public string Mac { set; get; }

        public string HeadPicUrl { set; get; }

        public string AreaCode { set; get; }

        public string AppStartupPath { set; get; }

        public string BiaoDuanGuid { set; get; }

        public string RootDirPath { set; get; }

        public string DBSourceFilePath { set; get; }

        /// <summary>
        /// 获取本地数据库连接
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            // Builds an SQLite-style connection string from DBSourceFilePath; a null path
            // concatenates as empty, giving "Data Source=;Version=3;".
            return "Data Source=" + DBSourceFilePath + ";Version=3;";
        }
        #endregion
    }
}
