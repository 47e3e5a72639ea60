/*
 * Holds the service's endpoint paths and one size limit as static readonly fields that other
 * classes read directly, as checkGBK does with checkGarbledCode. Nothing here builds a full
 * address; each value is only a path that callers combine with a base of their own. Most paths are
 * the field name in lower case behind a slash, and the later groups share a stem path with apply
 * and result variants of it. Because the fields are static readonly rather than const, their
 * values are read at run time and are not copied into other assemblies that use them.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.config
{
    public class DCConfig
    {
        /// <summary>
        /// Every member is static, so an instance holds no state and this constructor does nothing.
        /// </summary>
        public DCConfig()
        {
        }
        /// <summary>
        /// 请求体能够传输的最大长度（2M）
        /// </summary>
        public static readonly int maxHeaderLen = 2 * 1024 * 1024;

        /// <summary>
        /// Held as a plain static readonly string, so any class in the program can read it, and a
        /// change here needs no recompile of assemblies that reference it.
        /// </summary>
        public static readonly string appKey = "YOUR_APP_KEY";

        /// <summary>
        /// Relative path for the OCR check; it has no summary, unlike most of its neighbours, but
        /// follows the same leading-slash form.
        /// </summary>
        public static readonly string doOCR = "/checkocr";

        /// <summary>
        /// 文件检测接口
        /// </summary>
        public static readonly string doPDF = "/checkpdf";

        /// <summary>
        /// 文件检测异步接口
        /// </summary>
        public static readonly string doPDFAsync = "/checkpdfasync";

        /// <summary>
        /// 文件检测异步批量接口
        /// </summary>
        public static readonly string doPDFBatchAsync = "/checkpdfbatchasync";

        /// <summary>
        /// 获取文件检测异步接口结果
        /// </summary>
        public static readonly string getPDFAsync = "/getasyncpdfresult";

        /// <summary>
        /// 同一电脑接口以同一UUID标识上传meta文件
        /// </summary>
        public static readonly string sendApplyForSimilarity = "/sendapplyforsimilarity";

        /// <summary>
        /// 围串标分析地址
        /// </summary>
        public static readonly string Similarity = "pdf/file_sim";
        /// <summary>
        /// 相似聚类接口
        /// </summary>
        public static readonly string getClusterNumber = "/getclusternumber";

        /// <summary>
        /// 提取印章接口
        /// </summary>
        public static readonly string getSealByPDF = "/getsealbypdf";

        /// <summary>
        /// 招标文件解析接口
        /// </summary>
        public static readonly string extractAnBiaoYaoQiu = "/extractanbiaoyaoqiu";

        /// <summary>
        /// 发送负面清单文件接口
        /// </summary>
        public static readonly string sendApplyForNegative = "/sendapplyfornegative";

        /// <summary>
        /// 获取负面清单文件接口
        /// </summary>
        public static readonly string getNegativeInfo = "/getnegativeinfo";

        /// <summary>
        /// 查看负面清单结果概要接口
        /// </summary>
        public static readonly string getCheckInfoForNegative = "/getcheckinfofornegative";

        /// <summary>
        /// 发送营商环境负面清单检测申请地址
        /// </summary>
        public static readonly string sendApplyForYSHJNegative = "/sendapplyforyshjnegative";

        /// <summary>
        /// 查看营商环境负面清单检测结果概要地址
        /// </summary>
        public static readonly string getCheckInfoForYSHJNegative = "/getcheckinfoforyshjnegative";

        /// <summary>
        /// 模板检测文件发送接口
        /// </summary>
        public static readonly string sendApplyForModelTemp = "/sendapplyformodeltemp";

        /// <summary>
        /// 查看模板检测结果概要接口
        /// </summary>
        public static readonly string getCheckInfoForModelTemp = "/getcheckinfoformodeltemp";

        /// <summary>
        /// 发送敏感词检测接口
        /// </summary>
        public static readonly string sendApplyForSensitive = "/sendapplyforsensitive";

        /// <summary>
        /// 获取敏感词检测结果接口
        /// </summary>
        public static readonly string getCheckInfoForSensitive = "/getcheckinfoforsensitive";

        /// <summary>
        /// 敏感词检测接口
        /// </summary>
        public static readonly string CheckSensitive = "/checksensitive";

        /// <summary>
        /// 乱码检测接口路径
        /// </summary>
        public static readonly string checkGarbledCode = "/checkgarbledcode";

        /// <summary>
        /// 获取评标表与必备条折xml
        /// </summary>
        public static readonly string getPBBFXml = "/getpbbfxml";


        /// <summary>
        /// 评标表与必备条分规则接口
        /// </summary>
        public static readonly string getPBBFBByKey = "/getpbbfbykey";


        /// <summary>
        /// word与pdf和文件间相互转换
        /// </summary>
        public static readonly string mutualConversionWithPDFAndWord = "/mutualconversionwithpdfandword";

        /// <summary>
        /// 获得文件进行PDFOrWord转换的结果
        /// </summary>
        public static readonly string getConversionPDFOrWord = "/getconversionpdforword";

        /// <summary>
        /// 投标文件检查
        /// </summary>
        public static readonly string tbFileCheck = "/tbfilecheck";

        /// <summary>
        /// 获取投标文件检查结果列表
        /// </summary>
        public static readonly string getTBFileCheckList = "/gettbfilechecklist";


        /// <summary>
        /// 获取投标文件检查点结果列表
        /// </summary>
        public static readonly string getTBFileCheckPointList = "/gettbfilecheckpointlist";


        /// <summary>
        /// 获取投标文件检查结果
        /// </summary>
        public static readonly string getTBFileCheckResult = "/gettbfilecheckresult";

        /// <summary>
        /// 比对关联人脸信息
        /// </summary>
        public static readonly string compareFaceDat = "/comparefacedat";

        /// <summary>
        /// 获取无异常交易记录
        /// </summary>
        public static readonly string getPFDInfo = "/getpfdinfo";

        /// <summary>
        /// 计算指标数据
        /// </summary>
        public static readonly string calFormualData = "/calformualdata";

        /// <summary>
        /// 获取指标数据
        /// </summary>
        public static readonly string getFormualData = "/getformualdata";

        /// <summary>
        /// 辅助查看附件文件类型格式
        /// </summary>
        public static readonly string fidCheckFile = "/fidcheckfile";

        /// <summary>
        /// 营商环境对外办事功能指南查询管理接口
        /// </summary>
        public static readonly string Guide = "/guide";

        /// <summary>
        /// 链上存证单位查询接口
        /// </summary>
        public static readonly string getChainDanWei = "/getchaindanwei";

        /// <summary>
        /// 链上存证工程交易中标结果公示接口
        /// </summary>
        public static readonly string getChainJSGCZhongBiao = "/getchainjsgczhongbiao";

        /// <summary>
        /// 链上存证进场工程合同信息接口
        /// </summary>
        public static readonly string getChainJSGCContract = "/getchainjsgccontract";

        /// <summary>
        /// 链上存证政府采购中标结果公示
        /// </summary>
        public static readonly string getChainZFCGZhongBiao = "/getchainzfcgzhongbiao";

        /// <summary>
        /// 删除云端文件接口
        /// </summary>
        public static readonly string DelSpaceAttach = "/delspaceattach";

        /// <summary>
        /// 添加云端文件接口
        /// </summary>
        public static readonly string AddSpaceAttach = "/addspaceattach";

        /// <summary>
        /// 溯源接口
        /// </summary>
        public static readonly string GetTracingSource = "/gettracingsource";

        /// <summary>
        /// 获取云端文件基础信息接口
        /// </summary>
        public static readonly string GetSpaceBaseInfo = "/getspaceinfo";

        /// <summary>
        /// 更新云端文件备注信息信息接口
        /// </summary>
        public static readonly string setSpaceBaseInfo = "/setspaceinfo";

        /// <summary>
        /// Relative path with no summary; the path text repeats the field name in lower case, which
        /// holds for most fields in this class.
        /// </summary>
        public static readonly string getAverageJiaoyiTime = "/getaveragejiaoyitime";

        /// <summary>
        /// 获取公告
        /// </summary>
        public static readonly string getAnnouncement = "/getannouncement";

        /// <summary>
        /// Paired with getAnnouncement above; the two values differ only by the detail suffix, so
        /// both must change together if the stem changes.
        /// </summary>
        public static readonly string getAnnouncementDetail = "/getannouncementdetail";

        /// <summary>
        /// 大数据服务
        /// </summary>
        public static readonly string getWorkingDay_URL = "/getworkingday";

        /// <summary>
        /// 大数据服务
        /// </summary>
        public static readonly string getWorkingDay_Year_URL = "/getworkingday_year";

        /// <summary>
        /// 大数据服务
        /// </summary>
        public static readonly string getWorkingDay_YearAndMonth_URL = "/getworkingday_yearandmonth";

        /// <summary>
        /// This field and the next two carry no summary; each value is the field name lower-cased
        /// behind a slash.
        /// </summary>
        public static readonly string getExchangeRate = "/getexchangerate";

        public static readonly string getPhoneArea = "/getphonearea";

        public static readonly string getBankHanghao = "/getbankhanghao";

        /// <summary>
        /// The field name says StatisticsInfo but the path is /getstatisticalres, so search by the
        /// path string when tracing its calls.
        /// </summary>
        public static readonly string getStatisticsInfo = "/getstatisticalres";

        /// <summary>
        /// Lower-cased field name behind a slash, the usual pattern, so the path here can be read
        /// off the field name.
        /// </summary>
        public static readonly string getEnterpriseinfo = "/getenterpriseinfo";
        /// <summary>
        /// Unlike the single-segment paths around it, this value holds four segments, so it does
        /// not follow the lower-cased field name pattern.
        /// </summary>
        public static readonly string getIPAddress = "/trader/common/v1/getipaddress";

        /// <summary>
        /// The field name uses mixed case, while the path is still all lower case.
        /// </summary>
        public static readonly string getPBbdinfos = "/getpbbdinfos";

        //获取pdf开标数据
        public static readonly string getPBKaiBiaoResult = "/getpbkaibiaoresult";

        //数据大厅实时日期
        public static readonly string getDBDate = "/getdbdate";

        //数据大厅回款率、结算率、利润率、成本费用利润率、现金保障倍数、流动比率、速动比率、资产负债比等数据接口
        public static readonly string getIndex = "/getindex";

        //数据大厅信用指数
        public static readonly string getYQScore = "/getyqscore";

        //数据大厅数据标段指数等数据接口
        public static readonly string getBiaoDuanIndex = "/getbiaoduanindex";

        //提取招标文件解析数据关键字段信息
        public static readonly string getZbKeyInfoFile = "/getzbkeyinfofile";

        //售后锁
        public static readonly string ztbfileupload = "/ztbfileupload";

        //招投标文档要素提取、类比技术服务项目-法定代表人资格认定书的接口
        public static readonly string extractkaibiaoprocess = "/extractkaibiaoprocess";

        /// <summary>
        /// Shares the extractkaibiaoprocess stem plus an apply suffix; the stem, apply and result
        /// values form one trio and should be renamed together.
        /// </summary>
        public static readonly string extractkaibiaoprocessapply = "/extractkaibiaoprocessapply";

        /// <summary>
        /// Result variant of the same stem.
        /// </summary>
        public static readonly string extractkaibiaoprocessresult = "/extractkaibiaoprocessresult";

        //招投标文档要素提取、类比技术服务项目-授权委托书的接口
        public static readonly string extractpingbiaoprocess = "/extractpingbiaoprocess";

        /// <summary>
        /// Apply variant of the extractpingbiaoprocess stem.
        /// </summary>
        public static readonly string extractpingbiaoprocessapply = "/extractpingbiaoprocessapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string extractpingbiaoprocessresult = "/extractpingbiaoprocessresult";

        //招投标文档要素提取-招标方案的接口
        public static readonly string extractzbfileinfo = "/extractzbfileinfo";

        /// <summary>
        /// Apply variant of the extractzbfileinfo stem.
        /// </summary>
        public static readonly string extractzbfileinfoapply = "/extractzbfileinfoapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string extractzbfileinforesult = "/extractzbfileinforesult";

        //类比技术服务项目-开标临时范式
        public static readonly string formatkaibiaoprocess = "/formatkaibiaoprocess";

        /// <summary>
        /// Apply variant of the formatkaibiaoprocess stem, parallel to the extract trio for
        /// kaibiaoprocess above.
        /// </summary>
        public static readonly string formatkaibiaoprocessapply = "/formatkaibiaoprocessapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string formatkaibiaoprocessresult = "/formatkaibiaoprocessresult";

        //类比技术服务项目-评标临时范式
        public static readonly string formatpingbiaoprocess = "/formatpingbiaoprocess";

        /// <summary>
        /// Apply variant of the formatpingbiaoprocess stem.
        /// </summary>
        public static readonly string formatpingbiaoprocessapply = "/formatpingbiaoprocessapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string formatpingbiaoprocessresult = "/formatpingbiaoprocessresult";

        //投标人响应—问题树
        public static readonly string extractpingshenitem = "/extractpingshenitem";

        /// <summary>
        /// Apply variant of the extractpingshenitem stem.
        /// </summary>
        public static readonly string extractpingshenitemapply = "/extractpingshenitemapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string extractpingshenitemresult = "/extractpingshenitemresult";

        /// <summary>
        /// A second trio on the same pingshenitem stem, with a match prefix instead of extract; the
        /// two trios are separate paths.
        /// </summary>
        public static readonly string matchpingshenitem = "/matchpingshenitem";

        /// <summary>
        /// Apply variant of matchpingshenitem.
        /// </summary>
        public static readonly string matchpingshenitemapply = "/matchpingshenitemapply";

        /// <summary>
        /// Result variant of matchpingshenitem.
        /// </summary>
        public static readonly string matchpingshenitemresult = "/matchpingshenitemresult";

        //从技术包和公示视频中提取项目信息
        public static readonly string matchgongshiapply = "/matchgongshiapply";

        /// <summary>
        /// Result variant; in this trio the stem is declared last, after both variants, and
        /// declaration order has no effect on use.
        /// </summary>
        public static readonly string matchgongshiresult = "/matchgongshiresult";

        /// <summary>
        /// Stem of the matchgongshi trio.
        /// </summary>
        public static readonly string matchgongshi = "/matchgongshi";

        //从xml文件中提取标段信息
        public static readonly string extracttbparts = "/extracttbparts";

        /// <summary>
        /// Apply variant of the extracttbparts stem.
        /// </summary>
        public static readonly string extracttbpartsapply = "/extracttbpartsapply";

        /// <summary>
        /// Result variant of that stem.
        /// </summary>
        public static readonly string extracttbpartsresult = "/extracttbpartsresult";
    }
}
