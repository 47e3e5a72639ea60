/*
 * Keeps the whole session's shared state in static properties, so every form and helper reads and
 * writes the same user, project, date, settings, SQL and progress-control objects. InitQingBiao
 * must run first: it creates every object, applies default flags and loads the check lists, while
 * the other methods dereference gPro, gInfo and gSet without null checks. InitQB later discards
 * the date and step results and rebuilds the project flags from either the current project or the
 * first configured area's project. InitQBSetInfo reloads only the settings lists and resets three
 * check flags.
 */
using System;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using DSkin.Controls;
using Alvorio.QB.QingBiaoHelper;
using TorveRex.Bizlogic.Helper;
using QBTool.Bizlogic.QingBiaoHelper;
using Alvorio.ZTBIntelligentEvaluation;
using System.Data;
using DataBaseInterFace;

namespace Alvorio.QB.QingBiaoModel
{
    public static partial class GlobalQingBiao
    {
        /// <summary>
        /// All of these start as null until InitQingBiao assigns them; nothing here guards against
        /// access before that.
        /// </summary>
        private static QingBiao_User _gUser;
        private static QingBiao_Info _gInfo;
        private static QingBiao_Pro _gPro;
        private static QingBiao_Date _gDate;
        private static QingBiao_Set _gSet;
        private static QingBiao_Set _gSetItem;
        private static QingBiao_Sql _gSql;
        private static MyProject _gMyProject;
        /// <summary>
        /// The progress bar and the two labels are only held here for shared access; no method in
        /// this class updates them.
        /// </summary>
        private static DSkinProgressBar _processBar;
        private static DSkinLabel _processMsgLabel;
        private static DSkinLabel _processPerLabel;

        public static QingBiao_User gUser
        {
            get { return _gUser; }
            set { _gUser = value; }
        }
        public static QingBiao_Info gInfo
        {
            get { return _gInfo; }
            set { _gInfo = value; }
        }
        public static QingBiao_Pro gPro
        {
            get { return _gPro; }
            set { _gPro = value; }
        }
        public static QingBiao_Date gDate
        {
            get { return _gDate; }
            set { _gDate = value; }
        }
        public static QingBiao_Set gSet
        {
            get { return _gSet; }
            set { _gSet = value; }
        }
        public static QingBiao_Set gSetItem
        {
            get { return _gSetItem; }
            set { _gSetItem = value; }
        }
        public static QingBiao_Sql gSql
        {
            get { return _gSql; }
            set { _gSql = value; }
        }
        public static MyProject gMyProject
        {
            get { return _gMyProject; }
            set { _gMyProject = value; }
        }
        public static DSkinProgressBar processBar
        {
            get { return _processBar; }
            set { _processBar = value; }
        }
        public static DSkinLabel processMsgLabel
        {
            get { return _processMsgLabel; }
            set { _processMsgLabel = value; }
        }
        public static DSkinLabel processPerLabel
        {
            get { return _processPerLabel; }
            set { _processPerLabel = value; }
        }
        /// <summary>
        /// 初始化清标数据
        /// </summary>
        /// <returns></returns>
        public static ReturnInfo InitQingBiao()
        {
            // The result starts as success with an empty message and is switched to failure only
            // by the catch block.
            ReturnInfo res = new ReturnInfo();
            res.msg = "";
            res.isSuccess = true;
            try
            {
                //当前登录人员信息
                gUser = new QingBiao_User();

                //公用信息，整个清标过程中不允许更改
                gInfo = new QingBiao_Info();

                //各步骤间共用信息结果
                gPro = new QingBiao_Pro();

                //时间设置信息
                gDate = new QingBiao_Date();

                //基本设置信息(参数信息在主界面单独设置)
                gSet = new QingBiao_Set();
                // Only gSet is given an Instance here; gSetItem is created without assigning one,
                // and InitQB later reads gSet.Instance.AreasInfo.
                gSet.Instance = new Instance();
                gSetItem = new QingBiao_Set();

                gSql = new QingBiao_Sql();
                gMyProject = new MyProject();
                //默认清标相关参数设置
                gPro.IsEcoCheck = true;
                gPro.IsTecCheck = false;

                //默认false
                gPro.IsZJYABRule = false;
                //项目定制   解密后是否需要base64解密  默认false
                gPro.IsJMSBase64 = false;
                //项目定制   标段的采集器是否需要单独转换  默认false（点击添加标段按钮后设置）
                gPro.IsZBCjz = false;
                //是否显示控制价
                gPro.YTJShowKzj = true;
                //标识初始化数据是否完成
                gPro.IsInitSuccess = true;

                //第一次使用默认加载电子文档询标报价项
                gSet.listDQCheckInfo = DQCheckItemHelper.GetDQCheckInfo();
                //加载数据库文件数据，获取过滤列条件
                gSet.listNewDBCheckInfo = DQCheckItemHelper.GetNewDBCheckInfo();
                //加载解压缩列表
                gSet.listDQDecompress = DQCheckItemHelper.GetDQDecompressInfo();
                //加载xsd码集
                gSet.listDQXsdCheck = DQCheckItemHelper.GetXsdCode();
                //加载licenseid
                gSet.listLicenseID = DQCheckItemHelper.GetLicenseID();
                // These load last, so an exception from any earlier helper leaves gSql holding
                // only the defaults of a new QingBiao_Sql while the objects and flags above stay
                // assigned.
                gSql.oldCheckSql = DQCheckSearchItemHelper.GetOldDQCheckSql();
                gSql.newCheckSql = DQCheckSearchItemHelper.GetNewDQCheckSql();
            }
            catch (Exception ex)
            {
                // The full message and stack trace go only to the log file; the caller receives a
                // fixed generic message and isSuccess false.
                ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("初始化框架设置数据异常: " + ex.Message + Environment.NewLine + ex.StackTrace);
                res.msg = "初始化框架设置数据异常，请联系管理员"; res.isSuccess = false;
            }
            return res;
        }

        /// <summary>
        /// 初始化信息文件项目相关信息
        /// </summary>
        /// <param name="qbInfo">清标项目信息</param>
        public static void InitQBProInfo(QingBiaoInfo qbInfo)
        {
            //ECO暗标检查项 默认都检查
            gPro.IsEcoCheck = true;
            //技术标暗标检查项  默认都不检查
            gPro.IsTecCheck = false;
            //项目中是否允许暗标检查 默认不允许
            gPro.IsAllowAnBiao = false;
            //项目中是否允许不平衡报价检查  默认不允许
            gPro.IsAllowBPHBj = false;
            //添加报价偏差检查时区分报价是否有控制价存在，如果没有去掉“控制价”一列，默认值true显示控制价
            gPro.YTJShowKzj = true;

            // Both values must be present or neither flag changes, leaving the false defaults set
            // just above; Convert.ToInt32 then Convert.ToBoolean turns any nonzero value true,
            // e.g. 1 gives true and 0 gives false.
            if (qbInfo.IsAnBiao != null && qbInfo.IsBPHBJ != null)
            {
                var iAnBiao = Convert.ToInt32(qbInfo.IsAnBiao);
                var iBPHBJ = Convert.ToInt32(qbInfo.IsBPHBJ);
                //项目中是否可以进行暗标清标
                gPro.IsAllowAnBiao = Convert.ToBoolean(iAnBiao);
                //项目中是否可以进行不平衡报价清标
                gPro.IsAllowBPHBj = Convert.ToBoolean(iBPHBJ);

            }

            //当前项目区域对应xsd(自定义符合码集文件夹名称)
            gPro.AreaCode = !string.IsNullOrEmpty(qbInfo.AreaCode) ? qbInfo.AreaCode : "";
            // Null or empty codes are stored as empty strings, so gPro's area, city and xsd codes
            // are never null after this call.
            gPro.CityCode = !string.IsNullOrEmpty(qbInfo.CityCode) ? qbInfo.CityCode : "";
            gPro.CheckXsdCode = !string.IsNullOrEmpty(qbInfo.XsdCode) ? qbInfo.XsdCode : "";

            // The project is remembered last, which makes later InitQB calls reuse it instead of
            // searching by area again.
            gInfo.CurQBInfo = qbInfo;
        }
        /// <summary>
        /// 重新初始化清标区域设置数据
        /// 有的地方不弹出项目列表了，有的地方需要刷新清标参数（只需要刷新参数）
        /// </summary>
        public static void InitQB()
        {
            //时间设置信息
            gDate = new QingBiao_Date();

            //各步骤间共用信息结果
            gPro = new QingBiao_Pro();

            //根据数据更新model
            QingBiaoInfo qbInfo;
            // gPro was just replaced, so flags that only InitQingBiao sets, such as IsJMSBase64,
            // IsZBCjz, IsZJYABRule and IsInitSuccess, are not reapplied here and keep
            // QingBiao_Pro's own defaults.
            if (gInfo.CurQBInfo == null)
            {
                // The first entry of gSet.Instance.AreasInfo chooses the project by AreaCode; an
                // empty area list throws, and no match yields null, which InitQBProInfo then
                // dereferences.
                qbInfo = gInfo.listQingBiaoInfo.Where(s => s.AreaCode == gSet.Instance.AreasInfo[0].AreaCode).FirstOrDefault();
            }
            else
            {
                qbInfo = gInfo.CurQBInfo;
            }

            //初始化清标项目信息
            InitQBProInfo(qbInfo);

        }
        /// <summary>
        /// 设置中的信息初始化
        /// </summary>
        public static void InitQBSetInfo()
        {
            //ECO暗标检查项 默认都检查
            gPro.IsEcoCheck = true;
            //技术标暗标检查项  默认都不检查
            gPro.IsTecCheck = false;
            //添加报价偏差检查时区分报价是否有控制价存在，如果没有去掉“控制价”一列，默认值true显示控制价
            gPro.YTJShowKzj = true;
            // Replacing gSet discards the previous settings object; only the four lists below are
            // loaded into the new one.
            gSet = new QingBiao_Set();
            //加载电子文档询标报价项
            gSet.listDQCheckInfo = DQCheckItemHelper.GetDQCheckInfo();
            //加载数据库文件数据，获取过滤列条件
            gSet.listNewDBCheckInfo = DQCheckItemHelper.GetNewDBCheckInfo();
            //加载解压缩列表
            gSet.listDQDecompress = DQCheckItemHelper.GetDQDecompressInfo();
            //加载xsd码集
            gSet.listDQXsdCheck = DQCheckItemHelper.GetXsdCode();
        }
    }
}
