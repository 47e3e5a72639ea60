/*
 * Finds bid sections whose review time is near and whose expert list has not been sent yet. For
 * each one it builds an XML expert-list payload, posts it through CaiHongRestService, and then
 * stamps tochlm_date so the section drops out of later runs. Execute picks the rows in order of
 * review time, calls SendExpertResult for each, and stops at the first failure. SendExpertResult
 * reads area, status, platform, specialty and expert data from several tables into one ROOT
 * document. Each row or config value placed in SQL text goes through SqlValue.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Alvorio.MisBizLogic2.Data;
using Quartz;
using System;
using System.Data;
using System.Linq;
using System.Xml;
using Yytz = Alvorio.YytzZtbMis.Bizlogic.Yytz;

namespace Alvorio.ZtbMis.Bizlogic.Job
{
    /// <summary>
    /// Quartz will not start another run of this job while one is still executing, so two
    /// overlapping runs cannot both pick the same unsent rows.
    /// </summary>
    [DisallowConcurrentExecution]
    public class PWListToCHLMJob : IJob
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("CommonLogger");

        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null becomes an empty string, so the literal is '' and the query
        /// still runs.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs one pass by hand; Execute never reads its context, so null is accepted.
        /// </summary>
        public void test()
        {
            Execute(null);
        }
        public void Execute(IJobExecutionContext context)
        {
            try
            {
                // The review moment is the stored date plus hour*60 + minutes minutes; with hour 9
                // and minute 30 it is 09:30 on that date. A row qualifies from 30 minutes before
                // that moment (09:00) until one day after the stored date value, and only while
                // tochlm_date is still null and Status is '1'.
                string sql = @"select * from (select RowGuid,BiaoDuanName,ProjectGuid,Status,OrderGuid,StatusCode,Zhuchangpfcode,YuDingGuid,DATEADD(MINUTE,Cast(PingBiaoReal_Date_Hour as int)*60 + Cast(PingBiaoReal_Date_Minutes as int),PingBiaoReal_Date) PingBiaoDate,ProjectComeType,PingBiaoReal_Date from yytz_project where (orderguid is not null or orderguid != '') and tochlm_date is null and Status='1') a where getDate() <= DATEADD(DAY,1,PingBiaoReal_Date) and getDate() >= DATEADD(MINUTE, -30, PingBiaoDate) order by PingBiaoDate";
                // Oracle variant of the same window, built with day arithmetic: hour/24 and
                // minutes/24/60 are fractions of a day added to the date, and + 1 is one day.
                string sqlOracle = @"select * from (select RowGuid,BiaoDuanName,ProjectGuid,Status,OrderGuid,StatusCode,Zhuchangpfcode,YuDingGuid,PingBiaoReal_Date+PingBiaoReal_Date_Hour/24+PingBiaoReal_Date_Minutes/24/60 PingBiaoDate,ProjectComeType,PingBiaoReal_Date from yytz_project where (orderguid is not null or orderguid != '') and tochlm_date is null and Status='1') a where sysdate <= PingBiaoReal_Date + 1 and sysdate >= PingBiaoDate -INTERVAL '30' MINUTE order by PingBiaoDate";
                // DatabaseSettings.CmdSwitch decides which of the two query texts is run.
                string selectsql = DatabaseSettings.CmdSwitch(sql, sqlOracle);

                DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView(selectsql);
                logger.Info("采虹联盟传送专家名单，需要处理的标段数：" + dv.Count.ToString());
                foreach (DataRowView yytz in dv)
                {
                    logger.Info("将专家名单传给采虹联盟,标段名称:" + yytz["BiaoDuanName"]);
                    // Type 2 asks SendExpertResult to include the EXPERTLIST details for each
                    // specialty.
                    var result = SendExpertResult(2, yytz);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Throwing jumps to the outer catch, so the remaining rows of this run are
                        // skipped. Their tochlm_date stays null, so they are selected again next
                        // run while their window is open.
                        throw new Exception("将专家名单传给采虹联盟出现错误,标段名称:" + yytz["BiaoDuanName"] + ",错误信息：" + result);
                    }
                    else
                    {
                        // Setting tochlm_date removes the project from the selection filter. The
                        // update matches on projectguid, so every yytz_project row with that
                        // ProjectGuid is stamped. SQL Server takes the text literal, while Oracle
                        // needs to_date with the matching format.
                        Alvorio.MisBizLogic2.DB.ExecuteNonQuery(!new Alvorio.Frame.Common.DBAccessBaseType().IsOracle ? "update yytz_project set tochlm_date = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where projectguid = '" + SqlValue(Convert.ToString(yytz["ProjectGuid"])) + "'" : "update yytz_project set tochlm_date = to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:mi:ss') where projectguid = '" + SqlValue(Convert.ToString(yytz["ProjectGuid"])) + "'");
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so Quartz sees the run as finished and the
                // job fires again on its next trigger.
                logger.Error("PWListToCHLMJob出现错误", ex);
            }
        }

        /// <summary>
        /// Returns an empty string on success, or a message otherwise; Execute treats any non-empty
        /// return as a failure. The type value is written to TYPE, and only type 2 adds expert
        /// details.
        /// </summary>
        public string SendExpertResult(int type, DataRowView yytz)
        {
            // When the service is not enabled, the non-empty message makes Execute stop at its
            // first row.
            if (new Alvorio.ZtbMis.Bizlogic.Sys.CaiHongRestService().Enabled)
            {
                // A row whose Status is not "1", or whose OrderGuid is empty, is refused with a
                // message before any lookup is made.
                if (Convert.ToString(yytz["Status"]) == "1" && !string.IsNullOrEmpty(Convert.ToString(yytz["OrderGuid"])))
                {
                    // Looks up the area code through the engineering project table linked by
                    // YuDingGuid, with the highest Row_ID listed first.
                    var sqlArea = @"select t.XiaQuCode from JSGC_ProjectInfo t
                                        join MTR_Project t2 on t2.ProjectGuid=t.ProjectGuid
                                        where t2.YuDingGuid='" + SqlValue(Convert.ToString(yytz["YuDingGuid"])) + "' order by t.Row_ID desc";
                    string AreaCode = Alvorio.MisBizLogic2.DB.ExecuteToString(sqlArea);
                    if (string.IsNullOrEmpty(AreaCode))
                    {
                        // If the engineering lookup yields nothing, the same lookup is tried
                        // against the procurement project table.
                        sqlArea = @"select t.XiaQuCode from Zfcg_Project t
                                        join MTR_Project t2 on t2.ProjectGuid=t.ProjectGuid
                                        where t2.YuDingGuid='" + SqlValue(Convert.ToString(yytz["YuDingGuid"])) + "' order by t.Row_ID desc";
                        AreaCode = Alvorio.MisBizLogic2.DB.ExecuteToString(sqlArea);
                    }
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("ROOT");
                    doc.AppendChild(root);
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "AREACODE", AreaCode);
                    var platInfo = Alvorio.ZtbDataEX.BizLogic.SingletonContext.Instance.CurrentPlateInfo;
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "TYPE", type.ToString());
                    // RESULT is "1" only when StatusCode equals StatusCode_TongZhiEnd. A
                    // missing-expert status keeps "0" with its own message, and any other status
                    // keeps "0" with the code in the message text.
                    string resultCode = "0";
                    // The second argument passed to the config lookup is the current platform's
                    // code, or an empty string when no platform info is set.
                    string platformCode = Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("PlatformCode_CHLM", platInfo == null ? "" : platInfo.PlatformCode);
                    // The quoted platform code is reused by every specialty query below, so that
                    // rows with a null PlatformCode or this code are kept.
                    string sqlPlatformCode = SqlValue(platformCode);
                    string message = "通知结束，状态码：" + yytz["StatusCode"] + "！";
                    if (Yytz.Common.StatusCode_TongZhiEnd == Convert.ToString(yytz["StatusCode"]))
                    {
                        resultCode = "1";
                        message = "通知成功。";
                    }
                    else if (Yytz.Common.StatusCode_PwLack == Convert.ToString(yytz["StatusCode"]))
                    {
                        message = "通知结束，缺评委！";
                    }
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "RESULT", resultCode);
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "MESSAGE", message);
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "PLATFORMCODE", platformCode);
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "PROJECTPLATFORMCODE", Convert.ToString(yytz["Zhuchangpfcode"]));
                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "YUDINGGUID", Convert.ToString(yytz["YuDingGuid"]));
                    XmlElement orderList = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, root, "ORDERLIST");
                    // Loops over every row of the table behind the view passed in. When called
                    // from Execute, each payload therefore holds an ORDER for every project that
                    // Execute's query returned, not only the current one.
                    DataTable dt = yytz.Row.Table;
                    Yytz.Common YytzCom = new Yytz.Common();
                    foreach (DataRow dr in dt.Rows)
                    {

                        XmlElement order = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, orderList, "ORDER");
                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, order, "ORDERGUID", Convert.ToString(dr["OrderGuid"]));
                        XmlElement zyList = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, order, "ZYLIST");
                        // ProjectComeType "1" reads specialties grouped by name; any other value
                        // reads each yytz_project_zy row on its own, with its own required count.
                        if (Convert.ToString(dr["ProjectComeType"]) == "1")
                        {


                            // The coalesce comparison lets rows with a null PlatformCode match any
                            // platform. Rows tagged with another platform are left out. Here
                            // experts are grouped by specialty name, and the count becomes both
                            // the required and actual number.
                            DataView dvZY = Alvorio.MisBizLogic2.DB.ExecuteDataView("select ZY_Names,count(1) Num from yytz_project_zy where projectguid = '" + SqlValue(Convert.ToString(dr["projectguid"])) + "' and coalesce(PlatformCode,'" + sqlPlatformCode + "')='" + sqlPlatformCode + "' group by ZY_Names");
                            foreach (DataRowView drvZY in dvZY)
                            {
                                // Fetches the ZY_Guids of a matching row with the same name and
                                // platform filter, to fill ZYCODE.
                                var zy_code = Alvorio.MisBizLogic2.DB.ExecuteToString("select ZY_Guids,PlatFormCode from yytz_project_zy where projectguid = '" + SqlValue(Convert.ToString(dr["projectguid"])) + "' and ZY_Names='" + SqlValue(Convert.ToString(drvZY["ZY_Names"])) + "' and coalesce(PlatformCode,'" + sqlPlatformCode + "')='" + sqlPlatformCode + "' ");
                                XmlElement zy = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zyList, "ZY");
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYCODE", zy_code);
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYNAME", Convert.ToString(drvZY["ZY_Names"]));
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "NUMBER", Convert.ToString(drvZY["Num"]));
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "REALNUMBER", Convert.ToString(drvZY["Num"]));

                                // Only experts whose feedback is '可以参加' are listed, and only for
                                // type 2.
                                if (type == 2)
                                {
                                    //发送专家详细信息
                                    DataView dvPW = Alvorio.MisBizLogic2.DB.ExecuteDataView("select a.UserName,b.Zy_Names,a.userpass,a.Mobile from yytz_project_pw a inner join yytz_project_zy b on a.Project_Zy_Guid=b.Project_Zy_Guid where a.projectguid='" + SqlValue(Convert.ToString(dr["projectguid"])) + "' and b.ZY_Names='" + SqlValue(Convert.ToString(drvZY["ZY_Names"])) + "' and a.projectguid=b.projectguid and feedbackstatus = '可以参加'");
                                    XmlElement expertList = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "EXPERTLIST");
                                    foreach (DataRowView drvPW in dvPW)
                                    {
                                        XmlElement xe = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, expertList, "EXPERT");
                                        // Name, ID card and phone are stored encrypted here and
                                        // are decrypted with Yytz.Common before being written; the
                                        // ID card value comes from the userpass column.
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "NAME", YytzCom.Decrypt(Convert.ToString(drvPW["UserName"])));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "IDCARD", YytzCom.Decrypt(Convert.ToString(drvPW["userpass"])));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "PHONE", YytzCom.Decrypt(Convert.ToString(drvPW["Mobile"])));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "BANKACCOUNT", "");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Each matching specialty row becomes its own ZY. Its NUMBER comes
                            // from SpecExpNum, and its REALNUMBER is the count of experts with
                            // accepting feedback.
                            DataView dyProPZy = Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from yytz_project_zy where projectguid = '" + SqlValue(Convert.ToString(dr["projectguid"])) + "'  and coalesce(PlatformCode,'" + sqlPlatformCode + "')='" + sqlPlatformCode + "'");
                            foreach (DataRowView drPro in dyProPZy)
                            {
                                XmlElement zy = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zyList, "ZY");
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYCODE", Convert.ToString(drPro["ZY_Guids"]));
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYNAME", Convert.ToString(drPro["ZY_Names"]));
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "NUMBER", Convert.ToString(drPro["SpecExpNum"]));
                                //根据当前系统中的反馈信息给真实评委数量和基本信息赋值
                                DataView dvPWY = Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from yytz_project_pw where project_zy_guid = '" + SqlValue(Convert.ToString(drPro["Project_Zy_Guid"])) + "' and feedbackstatus = '可以参加'");
                                // For example, SpecExpNum 5 with four experts who accepted gives
                                // NUMBER 5 and REALNUMBER 4.
                                Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "REALNUMBER", dvPWY.Count.ToString());
                                if (type == 2)
                                {
                                    XmlElement expertList = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "EXPERTLIST");
                                    foreach (DataRowView drPw in dvPWY)
                                    {
                                        XmlElement xe = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, expertList, "EXPERT");
                                        // The pingweiguid stored on the expert row is encrypted;
                                        // once decrypted, it is the key used to load the expert's
                                        // record from PW_Lib.
                                        MisGuidRow pw = new MisGuidRow("PW_Lib", YytzCom.Decrypt(Convert.ToString(drPw["pingweiguid"])));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "NAME", Convert.ToString(pw["PW_Name"]));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "IDCARD", Convert.ToString(pw["Shengfenzh"]));
                                        // Uses the mobile number, or the office phone when the
                                        // mobile is empty.
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "PHONE", !string.IsNullOrEmpty(Convert.ToString(pw["Mobile"])) ? Convert.ToString(pw["Mobile"]) : Convert.ToString(pw["Officetel"]));
                                        Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "BANKACCOUNT", "");
                                    }
                                }
                            }
                        }
                        //加入甲方评委信息
                        var cmrow = new MisGuidRow("Mtr_Project", Convert.ToString(dr["yudingguid"]));
                        // Client-side experts are added only when the Mtr_Project row for this
                        // order's yudingguid is filled.
                        if (cmrow.R_HasFilled)
                        {
                            string sql_jfpw = "";
                            // ProjectType "1" reads the engineering filing table and any other
                            // value reads the procurement one; in both cases only filings with
                            // AuditStatus '3' are used.
                            if (Convert.ToString(cmrow["ProjectType"]) == "1")
                            {
                                sql_jfpw = Alvorio.MisBizLogic2.DB.ExecuteToString("select RowGuid from JSGC_PingWeiBeiAn where ProjectGuid = '" + SqlValue(Convert.ToString(cmrow["ProjectGuid"])) + "' and AuditStatus='3'");
                            }
                            else
                            {
                                sql_jfpw = Alvorio.MisBizLogic2.DB.ExecuteToString("select RowGuid from ZFCG_PingWeiBeiAn where ProjectGuid = '" + SqlValue(Convert.ToString(cmrow["ProjectGuid"])) + "' and AuditStatus='3'");
                            }
                            if (!string.IsNullOrEmpty(sql_jfpw))
                            {
                                // Both filing kinds take their client experts from
                                // JSGC_JiaFaPWName, keyed by the filing's RowGuid.
                                DataView dvJfPw = Alvorio.MisBizLogic2.DB.ExecuteDataView("select pwname,shengfenzh,pwmobile from JSGC_JiaFaPWName where PWBeiAnGuid ='" + SqlValue(sql_jfpw) + "'");
                                // With no client experts, no extra ZY is added for this order.
                                if (dvJfPw.Count > 0)
                                {
                                    XmlElement zy = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zyList, "ZY");
                                    // These experts go under a fixed specialty code and name, with
                                    // NUMBER and REALNUMBER both equal to their count.
                                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYCODE", "YCH-JFPW");
                                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "ZYNAME", "甲方评委");
                                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "NUMBER", Convert.ToString(dvJfPw.Count));
                                    Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "REALNUMBER", Convert.ToString(dvJfPw.Count));
                                    if (type == 2)
                                    {
                                        //发送专家详细信息
                                        XmlElement expertList = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, zy, "EXPERTLIST");
                                        foreach (DataRowView drPw in dvJfPw)
                                        {
                                            XmlElement xe = Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, expertList, "EXPERT");
                                            Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "NAME", Convert.ToString(drPw["pwname"]));
                                            Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "IDCARD", Convert.ToString(drPw["shengfenzh"]));
                                            Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "PHONE", Convert.ToString(drPw["pwmobile"]));
                                            Alvorio.ZtbMis.WebService.Bizlogic.CHLMBusiness.CreateChildNode(doc, xe, "BANKACCOUNT", "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    string result = "";
                    try
                    {
                        // The whole document is sent as one XML string, and the service's return
                        // value is passed back to the caller unchanged.
                        result = new Alvorio.ZtbMis.Bizlogic.Sys.CaiHongRestService().SendExpertResult(doc.InnerXml);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("将专家名单传给采虹联盟出现错误,标段名称:" + yytz["BiaoDuanName"], ex);
                        // The exception text becomes the return value, so Execute throws with this
                        // message and stops the run.
                        result = ex.Message;
                    }
                    return result;
                }
                else
                {
                    return "项目数据有误，无法发送专家名单";
                }

            }
            else
                return "未配置彩虹平台接口地址！不进行信息推送！";
        }
    }
}
