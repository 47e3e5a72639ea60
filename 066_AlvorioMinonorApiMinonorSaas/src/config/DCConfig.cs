/*
 * Holds the settings for calls to the MinonorSaas services as public static readonly fields: a
 * size limit, a key, server addresses and endpoint paths. Most values are read through
 * ConfigUtil.getConfigValue from the "MinonorSaasDC" section, each call passing an empty string as
 * its last argument, while the rest are literals fixed at build time. All fields are set during
 * type initialization, so each configuration value is read once, and edits made while the process
 * runs are not picked up. Being readonly, none of the fields can be reassigned after that
 * initialization.
 */
using Alvorio.Minonor.Api.MinonorSaas.util;
using System;
using System.Web;

namespace Alvorio.Minonor.Api.MinonorSaas.config
{
    /// <summary>
    /// The maxHeaderLen limit below evaluates to 2 * 1024 * 1024 = 2,097,152.
    /// </summary>
    public class DCConfig
    {
        /// <summary>
        /// 消息头最大长度
        /// </summary>
        public static readonly int maxHeaderLen = 2 * 1024 * 1024;       //允许发送的数据包的最大长度

        public static readonly String appKey = "YOUR_APP_KEY";  //应用秘钥

        /// <summary>
        /// WebIP and JYZWIP both read the key "websiteip", and TestWebIP and JYZWTestIP both read
        /// "testwebsiteip", so each pair is filled from one setting and cannot be configured
        /// separately.
        /// </summary>
        public static readonly String WebIP = ConfigUtil.getConfigValue("MinonorSaasDC", "websiteip", "");   //网站IP
        public static readonly String TestWebIP = ConfigUtil.getConfigValue("MinonorSaasDC", "testwebsiteip", "");  //测试网站IP

        public static readonly String JYZWIP = ConfigUtil.getConfigValue("MinonorSaasDC", "websiteip", ""); //应用IP
        public static readonly String JYZWTestIP = ConfigUtil.getConfigValue("MinonorSaasDC", "testwebsiteip", "");  //测试应用IP

        /// <summary>
        /// These endpoint paths are string literals beginning with "/Api/MinonorSaas/", not
        /// configuration entries, so changing one needs a rebuild. doPDF points at the synchronous
        /// "doPDFSync" path, while doPDFAsync, doPDFBatchAsync and getPDFAsync are separate paths.
        /// </summary>
        public static readonly string doOCR = "/Api/MinonorSaas/api/doOCR";
        public static readonly String doPDF = "/Api/MinonorSaas/api/doPDFSync";
        public static readonly String doPDFAsync = "/Api/MinonorSaas/api/doPDFAsync";
        public static readonly String doPDFBatchAsync = "/Api/MinonorSaas/api/doPDFBatchAsync";
        public static readonly String getPDFAsync = "/Api/MinonorSaas/api/getPDFAsync";


        /// <summary>
        /// From here on, values come from configuration keys that often differ from the field
        /// names. For example, sendApplyForSimilarity is read from "aip" and getClusterNumber from
        /// "getClusterNumberByUrl". When editing the config file, match the key in the call, not
        /// the field name.
        /// </summary>
        public static readonly String sendApplyForSimilarity = ConfigUtil.getConfigValue("MinonorSaasDC", "aip", ""); //相似度分析申请接口
        public static readonly String Similarity = ConfigUtil.getConfigValue("MinonorSaasDC", "Similarity", "");   //相似度分析报告生成接口
        public static readonly String getClusterNumber = ConfigUtil.getConfigValue("MinonorSaasDC", "getClusterNumberByUrl", ""); //获取分类号接口
        public static readonly String getSealByPDF = ConfigUtil.getConfigValue("MinonorSaasDC", "getSealByPDFFromURL", "");     //获取印章接口


        public static readonly String sendApplyForNegative = ConfigUtil.getConfigValue("MinonorSaasDC", "bip", ""); //负面信息申请接口
        public static readonly String getNegativeInfo = ConfigUtil.getConfigValue("MinonorSaasDC", "gbip", "");    //获取负面信息接口
        public static readonly String getCheckInfoForNegative = ConfigUtil.getConfigValue("MinonorSaasDC", "bca", ""); //检查是否调用申请和报告生成

        public static readonly String sendApplyForModelTemp = ConfigUtil.getConfigValue("MinonorSaasDC", "dip", ""); //权重模型申请接口
        public static readonly String getCheckInfoForModelTemp = ConfigUtil.getConfigValue("MinonorSaasDC", "dca", "");   //检查是否调用申请和报告生成

        public static readonly String sendApplyForSensitive = ConfigUtil.getConfigValue("MinonorSaasDC", "eip", "");//敏感词申请接口
        public static readonly String getCheckInfoForSensitive = ConfigUtil.getConfigValue("MinonorSaasDC", "eca", "");  //检查是否调用申请和报告生成
        public static readonly String CheckSensitive = ConfigUtil.getConfigValue("MinonorSaasDC", "gca", "");//敏感词自动化校验接口


        public static readonly String getPBBFXml = ConfigUtil.getConfigValue("MinonorSaasDC", "getBBFXmlL","");  //获取本标辅导培训记录
        public static readonly String getPBBFBByKey = ConfigUtil.getConfigValue("MinonorSaasDC", "getBBFBL", "");//报标辅导
        
        public static readonly String mutualConversionWithPDFAndWord = "/Api/MinonorSaas/api/mutualConversionWithPDFAndWord";//转换为pdf
        public static readonly String getConversionPDFOrWord = "/Api/MinonorSaas/api/getConversionPDFOrWord";//获取转换结果

        /// <summary>
        /// The compliance-check paths sit under "/Api/MinonorSaas/yyapi/" rather than "/api/".
        /// getTBFileCheckPointList points at "getTBFileCheckResultList", so its field name and path
        /// segment differ.
        /// </summary>
        public static readonly String tbFileCheck = "/Api/MinonorSaas/yyapi/tbFileCheck";            //app合规检测
        public static readonly String getTBFileCheckList = "/Api/MinonorSaas/yyapi/getTBFileCheckList";//获取合规检测列表
        public static readonly String getTBFileCheckPointList = "/Api/MinonorSaas/yyapi/getTBFileCheckResultList";//单个检测详情
        public static readonly String getTBFileCheckResult = "/Api/MinonorSaas/yyapi/getTBFileCheckResult";//合规检测结果

        /// <summary>
        /// Guide and getIndex further down both read the key "gUrl", so they take their value from
        /// the same setting.
        /// </summary>
        public static readonly String Guide = ConfigUtil.getConfigValue("MinonorSaasDC", "gUrl", "");//技术需求识别系统接口
       
       
        public static readonly String getChainDanWei = ConfigUtil.getConfigValue("MinonorSaasDC", "getChainDanWei", "");  //代理机构和制表单位等基本信息



        public static readonly String getChainJSGCZhongBiao = ConfigUtil.getConfigValue("MinonorSaasDC", "getChainJSGCZhongBiao", ""); //供应商基本信息和中标金额

        public static readonly String getChainJSGCContract = ConfigUtil.getConfigValue("MinonorSaasDC", "getChainJSGCContract", "");  //合同基本信息

        /// <summary>
        /// getChainZFCGZhongBiao reads "DAapi". The space-attachment and tracing fields below use
        /// "DAIapi", "DAIIapi" and "DAGIapi", which differ from it by one or two letters, so keys
        /// must be copied exactly.
        /// </summary>
        public static readonly String getChainZFCGZhongBiao = ConfigUtil.getConfigValue("MinonorSaasDC", "DAapi", ""); //供应商基本信息和中标金额



        public static readonly String DelSpaceAttach = ConfigUtil.getConfigValue("MinonorSaasDC", "DAIapi", "");//空间附件批量删除


        public static readonly String AddSpaceAttach = ConfigUtil.getConfigValue("MinonorSaasDC", "DAIIapi", "");//空间附件批量添加

        public static readonly String GetTracingSource = ConfigUtil.getConfigValue("MinonorSaasDC", "DAGIapi", "");//全流程详情同源

        public static readonly String GetSpaceBaseInfo = ConfigUtil.getConfigValue("MinonorSaasDC", "SPIapi", "");//获取空间基础完善信息

        public static readonly String setSpaceBaseInfo = ConfigUtil.getConfigValue("MinonorSaasDC", "SBIapi", "");//批量更新空间基础完善信息





        public static readonly String getAverageJiaoyiTime = ConfigUtil.getConfigValue("MinonorSaasDC", "getAverageT", ""); //交易时效性 交易公开市场平均缩短时间

        public static readonly String getAnnouncement = ConfigUtil.getConfigValue("MinonorSaasDC", "getGGLD", "");  //交易时效性 交易公开的市场平均缩短时间

        public static readonly String getAnnouncementDetail = ConfigUtil.getConfigValue("MinonorSaasDC", "curl", ""); //交易时效性 交易公开的公告详情



        /// <summary>
        /// All three working-day fields read the key "chinesecalendarUrl", so they hold the same
        /// address from one setting whatever their names suggest.
        /// </summary>
        public static readonly String getWorkingDay_URL = ConfigUtil.getConfigValue("MinonorSaasDC", "chinesecalendarUrl", "");

        public static readonly String getWorkingDay_Year_URL = ConfigUtil.getConfigValue("MinonorSaasDC", "chinesecalendarUrl", "");

        public static readonly String getWorkingDay_YearAndMonth_URL = ConfigUtil.getConfigValue("MinonorSaasDC", "chinesecalendarUrl", "");


        public static readonly String getExchangeRate = ConfigUtil.getConfigValue("MinonorSaasDC", "gerr", "");  //获取当前汇率



        public static readonly String getPBbdinfos = ConfigUtil.getConfigValue("MinonorSaasDC", "getPBbdinfos", "");  //拟发标价格与批复概算价格


        public static readonly String getPBKaiBiaoResult = ConfigUtil.getConfigValue("MinonorSaasDC", "getKbResult", "");





        public static readonly String getDBDate = ConfigUtil.getConfigValue("MinonorSaasDC", "getDBDate", ""); //电子文件送达交易中心时间



        public static readonly String getIndex = ConfigUtil.getConfigValue("MinonorSaasDC", "gUrl", "");//获取指标项列表

        /// <summary>
        /// getYQScore is read from the key "UBCA"; case matters if the configuration lookup
        /// compares keys exactly.
        /// </summary>
        public static readonly String getYQScore = ConfigUtil.getConfigValue("MinonorSaasDC", "UBCA", "");//方案报告



        public static readonly String getBiaoDuanIndex = ConfigUtil.getConfigValue("MinonorSaasDC", "getBiaoDuanIndex", "");//标段的指标项





        /// <summary>
        /// isOpenLog is kept as the raw string read from "openApiLog" rather than converted to a
        /// bool, so any code reading it must interpret the text itself.
        /// </summary>
        public static readonly String isOpenLog = ConfigUtil.getConfigValue("MinonorSaasDC", "openApiLog", ""); //open记录日志
    }
}
