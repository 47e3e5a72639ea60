/*
 * Sets up one evaluation session: it copies the caller's user and machine details into the shared
 * ZTBIntelligentEvaluationGlobalCache singleton, creates a per-session temp folder, writes the
 * embedded SQLite database there and opens it through DBOptBase. It then builds the
 * ZTBFileIntelEval and TBPriceCalculation models with itself as their helper, and records a
 * bid-section row and an opening-bidder row keyed by the new BiaoDuanGuid. Other classes such as
 * BidFeature and EnterpriseCredit read that cache and database, so the constructor must finish
 * before they are used.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Model;
using Alvorio.ZTBIntelligentEvaluation.Properties;
using System;
using System.IO;


namespace Alvorio.ZTBIntelligentEvaluation
{
    /// <summary>
    /// 智能化清标帮助类
    /// </summary>
    public class ZTBIntelEvalHelper
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userGuid">用户Guid</param>
        /// <param name="userName">用户名称</param>
        /// <param name="ipAddress">IP地址</param>
        /// <param name="ipAreaName">IP地区名称</param>
        /// <param name="osVersion">操作系统版本</param>
        /// <param name="softwareVersion">软件版本</param>
        /// <param name="mac">Mac地址</param>
        /// <param name="areaCode">地区码</param>
        /// <param name="appStartupPath">程序启动路径</param>
        public ZTBIntelEvalHelper(string userGuid, string userName, string ipAddress,string ipAreaName, string osVersion, 
            string softwareVersion, string mac, string areaCode,string appStartupPath)
        {
            ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid = userGuid;
            ZTBIntelligentEvaluationGlobalCache.Instance.UserName = userName;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAddress = ipAddress;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAreaName = ipAreaName;
            ZTBIntelligentEvaluationGlobalCache.Instance.OSVersion = osVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.SoftwareVersion = softwareVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.Mac = mac;
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = areaCode;
            ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath = appStartupPath;

            // Each try picks a new BiaoDuanGuid and builds RootDirPath as AppStartupPath +
            // Temp\QB\EMisTempFile\<UserGuid>\<BiaoDuanGuid>; appStartupPath is joined by plain
            // concatenation, so it needs a trailing separator.
            var triesCount = 3;//最大重试次数
            for (var i = 1; i <= triesCount; i++)
            {
                ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid = Guid.NewGuid().ToString();
                ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath +
                    "Temp\\QB\\EMisTempFile\\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + "\\" +
                    ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
                // The first try whose folder does not exist creates it and stops; on the third try
                // the folder is created anyway, and CreateDirectory does nothing if it already
                // exists, so a folder is reused only after three collisions.
                if (!Directory.Exists(ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath) || i == triesCount)//超过最大重试次数就直接退出
                {
                    Directory.CreateDirectory(ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath);
                    break;
                }
            }

            //提取数据库文件放到临时缓存目录，作为数据库源文件
            ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath + "\\db2.db";
            // A file left at the path is removed before the embedded db2 bytes are written, so
            // each session opens the same starting database.
            if (File.Exists(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath))
            {
                File.Delete(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath);
            }
            File.WriteAllBytes(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath, Resources.db2);
            // The connection is built after the file is written, and the model objects below are
            // created only after this, so any use of DBOptBase through the helper finds it set.
            _dbOptBase = new DBOperateBase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), Common.ClmSpace.ProviderType.Sqlite);

            zTBFileIntelEval = new ZTBFileIntelEval(this);
            tBPriceCalculation = new TBPriceCalculation(this);


            //保存标段信息
            new PingBiao_BiaoDuan()
            {
                // Both inserted rows share the session BiaoDuanGuid; EnterpriseCredit queries
                // opening-bidder rows by that value to find the company name.
                RowGuid = Guid.NewGuid().ToString(),
                BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid,
                BiaoDuanName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName + "的智能化清标标段" + 
                ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid,
                KaiBiaoDate = DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss.ffff")
            }.Insert(_dbOptBase);

            //保存用户信息
            new PingBiao_KaiBiaoTouBiao()
            {
                // DanWeiGuid and DanWeiName come from the user, so bidder lookups in this session
                // resolve to the current user.
                RowGuid = Guid.NewGuid().ToString(),
                BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid,
                DanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid,
                DanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName,
                UseToolName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName
            }.Insert(_dbOptBase);
        }

        #endregion

        /// <summary>
        /// 数据库操作基类
        /// </summary>
        protected readonly DBOperateBase _dbOptBase;
        /// <summary>
        /// 纯招标文件智能解析
        /// </summary>
        protected readonly ZTBFileIntelEval zTBFileIntelEval;
        /// <summary>
        /// 智能化清标（标底价计算）
        /// </summary>
        protected readonly TBPriceCalculation tBPriceCalculation;

        /// <summary>
        /// 数据库操作基类
        /// </summary>
        public DBOperateBase DBOptBase
        {
            get { return _dbOptBase; }
        }

        /// <summary>
        /// 纯招标文件智能解析
        /// </summary>
        public ZTBFileIntelEval ZTBFileIntelEvalModel
        {
            get { return zTBFileIntelEval; }
        }

        /// <summary>
        /// 智能化清标（标底价计算）
        /// </summary>
        public TBPriceCalculation TBPriceCalculationModel
        {
            get { return tBPriceCalculation; }
        }
    }
}
