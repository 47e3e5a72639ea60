/*
 * Quartz job that rewrites the status tag inside GongGaoTitleEx titles for notices whose start or
 * end time columns fall within the last thirty minutes, and appends a void tag to the titles of
 * JSGC_ZhaoBiaoGGInfo rows with GongGaoStatusCode '3'. When the Bid_TuiSongGGPath_Individual
 * setting is present, the job does none of that and instead loads one method from a configured
 * assembly by reflection and runs it. Otherwise four query sections (JSGC, ZFCG, TDJY, CQJY) each
 * map a notice to a category config row and skip it unless that category is shown. Each kept
 * notice has one font tag swapped for the next, adds a JSON fragment to a shared buffer, and has
 * its changed row held. One web-service push sends the buffer, and the held rows are saved only
 * after that push returns; the void-tag pass then clears both and repeats the same push-then-save
 * order.
 */
using System;
using Alvorio.MisBizLogic2.Data;
using System.Data;
using Quartz;
using Alvorio.MisBizLogic2;
using Alvorio.Frame.Common;
using log4net;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
    /// <summary>
    /// Quartz will not start a second run of this job while one is still executing, so two
    /// overlapping runs cannot both push and save the same title change.
    /// </summary>
    [global::Quartz.DisallowConcurrentExecution]
    public class SendProStatus : IJob
    {
        /// <summary>
        /// Shared log4net logger. Every failure below is written here and swallowed, so a failed
        /// run leaves no trace except in this log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("CommonLogger");

        /// <summary>
        /// 三十分钟时间差
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            // When this setting has any non-empty value, the whole built-in processing in the else
            // branch is skipped, including the void-tag pass.
            string strIndividualInfo = System.Configuration.ConfigurationManager.AppSettings["Bid_TuiSongGGPath_Individual"];
            string[] paths = null;
            System.Reflection.Assembly asDll = null;
            // Decides which SQL dialect every query below uses. SQL Server uses
            // DATEADD/GETDATE/DATALENGTH, and Oracle uses sysdate/LENGTH.
            bool isOracle = new DBAccessBaseType().IsOracle;
            #region wetabase 更新标题

            if (!string.IsNullOrEmpty(strIndividualInfo))
            {
                string[] paths_ = strIndividualInfo.Trim(new char[] { '@' }).Split(new char[] { '@' });

                // This check only logs. Execution continues either way, and a value with fewer
                // than three parts fails inside the try below and is logged by the catch.
                if (paths_.Length < 3 || paths_[0].IndexOf(".dll") < 0)
                {
                    logger.Error("初始化个性化推送公告更新服务信息失败，错误原因：" + strIndividualInfo + "不是个有效的路径，请检查Config文件配置！");
                }
                Type asType = null;
                object instan = null;
                try
                {
                    // Under a web request the assembly is looked up in the site's bin folder. With
                    // no HttpContext, as when run outside IIS, it is resolved next to the Windows
                    // Forms startup path.
                    if (System.Web.HttpContext.Current != null)
                    {
                        asDll = System.Reflection.Assembly.LoadFile(System.Web.HttpContext.Current.Server.MapPath(@"~\bin\") + paths_[0]);
                    }
                    else
                    {
                        asDll = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, paths_[0]));
                    }
                    if (asDll == null)
                    {
                        logger.Error("初始化个性化推送公告更新服务信息失败，错误原因：" + strIndividualInfo + "中" + paths_[0] + "不是个有效的路径，请检查Config文件配置！");

                    }
                    // paths_[1] must be a full type name that this assembly can resolve.
                    asType = asDll.GetType(paths_[1]);
                    if (asType == null)
                    {
                        logger.Error("初始化个性化推送公告更新服务信息失败，错误原因：" + strIndividualInfo + "中" + paths_[1] + "不是个有效的路径，请检查Config文件配置！");
                    }
                    // GetMethod takes only the name, and the method is later invoked with a null
                    // argument list, so it must be public and take no parameters.
                    System.Reflection.MethodInfo myMethod = asType.GetMethod(paths_[2]);
                    if (myMethod == null)
                    {
                        logger.Error("初始化个性化推送公告更新服务信息失败，错误原因：" + strIndividualInfo + "中" + paths_[2] + "不是个有效的路径，请检查Config文件配置！");
                    }
                    // The type needs a public parameterless constructor. A new instance is created
                    // on every run.
                    instan = Activator.CreateInstance(asType);

                    // The method's return value is logged through ToString, so a method that
                    // returns null or void lands in the catch below.
                    object reVal = myMethod.Invoke(instan, null);
                    logger.Info("项目组个性化webservice更新公告结果：" + reVal.ToString() + ",更新时间：" + DateTime.Now.ToString());
                }
                catch (Exception ex)
                {
                    // Any failure in the load, lookup or invoke chain ends here. The job then
                    // returns normally and Quartz sees no error.
                    logger.Error("webservice更新公告失败，异常信息：" + ex.Message + "\r\n" + ex.StackTrace);
                }
                finally
                {
                    // Only the local references are dropped. The assembly loaded by LoadFile stays
                    // loaded in the process.
                    asDll = null;
                    asType = null;
                    instan = null;
                }
            }
            else
            {
                //施工1
                string sql = "";
                if (!isOracle)
                {
                    // The window is the last 30 minutes up to now, inclusive on both ends under
                    // BETWEEN. Rows with a NULL or zero-length GongGaoTitleEx are excluded, since
                    // they have no tag to swap. The literal TableName column records which table
                    // each union branch came from, so the row can later be written back to it.
                    sql = "select  GongGaoGuid,GongGaoTitleEx, RowGuid ,'JSGC_ZhaoBiaoGGInfo' as TableName from JSGC_ZhaoBiaoGGInfo where GongGaoRealTo  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0 ";//1公告报名开始
                    sql += " union all  ";
                    // The compared time is built from the first 10 characters of BaoMingEndDate in
                    // style 121, which is the yyyy-mm-dd date part. A space and the text in PmTo
                    // are appended, and the result is parsed back with style 121. A PmTo that does
                    // not parse makes the whole query fail.
                    sql += "select GongGaoGuid ,GongGaoTitleEx, RowGuid,'JSGC_GZGongGao' from JSGC_GZGongGao where CONVERT(datetime,(CONVERT(varchar(10),BaoMingEndDate,121)+' '+PmTo),121)  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//2项目澄清
                }
                else
                {
                    // 30/(24*60) is 30/1440 ≈ 0.0208 of a day, which is 30 minutes in Oracle date
                    // arithmetic. This gives the same window as the SQL Server DATEADD form.
                    sql = "select  GongGaoGuid,GongGaoTitleEx, RowGuid ,'JSGC_ZhaoBiaoGGInfo' as TableName from JSGC_ZhaoBiaoGGInfo where GongGaoRealTo between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0 ";//1公告报名开始
                    sql += " union all  ";
                    // This is the Oracle counterpart of the SQL Server line: the date part of
                    // BaoMingEndDate plus pmto, parsed with a 24-hour time mask.
                    sql += "select GongGaoGuid ,GongGaoTitleEx, RowGuid,'JSGC_GZGongGao' from JSGC_GZGongGao where to_date(to_char(BaoMingEndDate, 'yyyy-MM-dd') || ' ' || pmto,'yyyy-MM-dd hh24:mi:ss')  between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";//2项目澄清
                }

                DataView dv = DB.ExecuteDataView(sql);
                // strJson gathers fragments from all four sections, so a single push below covers
                // every change found in this run.
                string strJson = "";
                string biaoduanguid = "";
                string conditionJson = "";
                string field = "";
                string strXiaQuCode = "";
                string strDisplayColor = "";
                string strDisplayColorTXT = "";
                string strTitleEx = "";
                // A single helper builds every JSON fragment. ChangeSite_XiaQu, however, is called
                // on a fresh instance each time.
                WebDB_Helper wdh = new WebDB_Helper();
                // Rows are held here rather than saved at once, so the database and the website
                // only change together.
                System.Collections.Generic.List<MisGuidRow> pendingRows = new System.Collections.Generic.List<MisGuidRow>();
                for (int i = 0; i < dv.Count; i++)
                {
                    // Quotes in the GUID are doubled before it is inlined into the SQL text. Only
                    // the first linked BiaoDuanGuid is used.
                    DataView dvBD = DB.ExecuteDataView("SELECT BiaoDuanGuid FROM JSGC_ZBGGAndBD  WHERE GongGaoGuid = '" + Convert.ToString(dv[i]["GongGaoGuid"]).Replace("'", "''") + "'");
                    // A notice with no link row in JSGC_ZBGGAndBD has no category to resolve and
                    // is skipped.
                    if (dvBD.Count <= 0)
                        continue;

                    biaoduanguid = dvBD[0]["BiaoDuanGuid"].ToString();
                    MisGuidRow mr = new MisGuidRow("JSGC_BiaoDuanInfo", biaoduanguid);

                    // The converted code is used both for the category lookup and inside the
                    // pushed fragment.
                    strXiaQuCode = new WebDB_Helper().ChangeSite_XiaQu(Convert.ToString(mr["XiaQuCode"]));
                    // Any BDFirstType other than "02" or "03", including an empty one, resolves to
                    // the same category name as "01".
                    switch (Convert.ToString(mr["BDFirstType"]))
                    {
                        case "01":
                            field = DB_WebDB_CategoryConfig.JSGC_GCLZhaoBGGCategoryName;
                            break;
                        case "02":
                            field = DB_WebDB_CategoryConfig.JSGC_FWLZhaoBGGCategoryName;
                            break;
                        case "03":
                            field = DB_WebDB_CategoryConfig.JSGC_HWLZhaoBGGCategoryName;
                            break;
                        default:
                            field = DB_WebDB_CategoryConfig.JSGC_GCLZhaoBGGCategoryName;
                            break;
                    }

                    DataView dt = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(field, mr["BDSecondType"].ToString(), strXiaQuCode);
                    // A notice counts only when a category row exists, its CategoryNum is
                    // non-empty, and IsDisplay equals exactly the text "1;". A value of "1"
                    // without the semicolon is skipped.
                    if (dt == null || dt.Count <= 0 || string.IsNullOrEmpty(Convert.ToString(dt[0]["CategoryNum"])) || Convert.ToString(dt[0]["IsDisplay"]) != "1;")
                    {
                        continue;
                    }

                    strDisplayColor = "<font color=\"" + Convert.ToString(dt[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dt[0]["ShowBMTextIn"]) + "]</font>";//报名中
                    // The stored titles use single-quoted attributes, so the built tag must match
                    // that form for Contains to find it. A color red and text T give <font
                    // color='red'>[T]</font>.
                    strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                    // A title without the exact current tag, for example one already swapped in an
                    // earlier run, is left alone. This keeps a rerun within the same 30 minutes
                    // from changing it again.
                    if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//判断网站大师原始标题，包含，就替换为已截标
                    {
                        strDisplayColorTXT = "<font color=\"" + Convert.ToString(dt[0]["ShowBMColorOut"]) + "\">[" + Convert.ToString(dt[0]["ShowBMTextOut"]) + "]</font>";//已截标
                        strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                        // String.Replace swaps every occurrence of the tag in the title, not just
                        // the first.
                        strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                        strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码
                        //是否出现在报名中中标题修改
                        MisGuidRow mr2 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                        mr2["GongGaoTitleEx"] = strTitleEx;
                        // The changed row is held and written to the database only after the
                        // push to the website completes without an exception.
                        pendingRows.Add(mr2);
                    }
                }
                //采购
                if (!isOracle)
                {
                    // Each union branch tags its rows with a Step value. Rows matched on
                    // BaoMingEndDate are step 2 and rows matched on BaoMingStartDate are step 1. A
                    // notice whose start and end both fall in the window appears twice.
                    sql = "select CaiGouFS,GongGaoTitleEx, RowGuid ,'ZFCG_ZhaoBiaoGG' as TableName,'2' as Step from ZFCG_ZhaoBiaoGG where BaoMingEndDate  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//2项目澄清
                    sql += " union all  ";
                    sql += "select CaiGouFS,GongGaoTitleEx, RowGuid ,'ZFCG_ZhaoBiaoGG' as TableName,'1' as Step from ZFCG_ZhaoBiaoGG where BaoMingStartDate  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//1公告报名开始
                }
                else
                {
                    sql = "select CaiGouFS,GongGaoTitleEx, RowGuid ,'ZFCG_ZhaoBiaoGG' as TableName,'2' as Step from ZFCG_ZhaoBiaoGG where BaoMingEndDate  between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0 ";
                    sql += " union all  ";
                    sql += " select CaiGouFS,GongGaoTitleEx, RowGuid ,'ZFCG_ZhaoBiaoGG' as TableName,'1' as Step from ZFCG_ZhaoBiaoGG where BaoMingStartDate between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0 ";
                }
                dv = DB.ExecuteDataView(sql);
                for (int i = 0; i < dv.Count; i++)
                {
                    // The ZhaoBiaoGGGuid in ZFCG_ZhaoBiaoGGAndBD is matched against the notice's
                    // RowGuid, with quotes doubled.
                    biaoduanguid = DB.ExecuteToString("Select BiaoDuanGuid From ZFCG_ZhaoBiaoGGAndBD Where ZhaoBiaoGGGuid='" + Convert.ToString(dv[i]["RowGuid"]).Replace("'", "''") + "'");
                    MisGuidRow mr = new MisGuidRow("Zfcg_BiaoDuan", biaoduanguid);
                    // When no Zfcg_BiaoDuan row has this GUID, the same GUID is tried as a
                    // Zfcg_Project key. If neither has data, the notice is skipped.
                    if (!mr.R_HasFilled)
                    {
                        mr = new MisGuidRow("Zfcg_Project", biaoduanguid);
                        if (!mr.R_HasFilled)
                        {
                            continue;
                        }
                    }
                    // ProjectGuid is read from whichever of the two rows above was found. That row
                    // is then used only for its XiaQuCode.
                    MisGuidRow mrProject = new MisGuidRow("Zfcg_Project", mr["ProjectGuid"].ToString());

                    strXiaQuCode = new WebDB_Helper().ChangeSite_XiaQu(Convert.ToString(mrProject["XiaQuCode"]));
                    //描述：分采购方式调用类目 2015年7月16日 加各分采购方式的类目名
                    switch (Convert.ToString(dv[i]["CaiGouFS"]))
                    {
                        case "议价采购":
                            field = DB_WebDB_CategoryConfig.ZFCG_YJGGCategoryName;
                            break;
                        case "电子反拍":
                            field = DB_WebDB_CategoryConfig.ZFCG_FPGGCategoryName;
                            break;
                        case "协议采购":
                            field = DB_WebDB_CategoryConfig.ZFCG_ZBGGCategoryName;
                            break;
                        default:
                            field = DB_WebDB_CategoryConfig.ZFCG_ZBGGCategoryName;
                            break;
                    }
                    // The second lookup argument is CaiGouFS taken from the section or project
                    // row, not from the notice row used in the switch above.
                    DataView dtc = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(field, mr["CaiGouFS"].ToString(), strXiaQuCode);
                    if (dtc == null || dtc.Count <= 0 || string.IsNullOrEmpty(Convert.ToString(dtc[0]["CategoryNum"])) || Convert.ToString(dtc[0]["IsDisplay"]) != "1;")
                    {
                        continue;
                    }

                    #region 处理公告标题，更新标题
                    //报名中
                    if (Convert.ToString(dv[i]["Step"]) == "1")
                    {
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorNoCome"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextNoCome"]) + "]</font>";
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            // The same JSON buffer as the JSGC section, so these fragments are
                            // sent in the same push.
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    //项目澄清
                    else if (Convert.ToString(dv[i]["Step"]) == "2")
                    {
                        // In step 2 the tag being searched for is the In tag that step 1 writes.
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorOut"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextOut"]) + "]</font>";//已截标
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    #endregion
                }
                //勘察
                if (!isOracle)
                {
                    // This section has three branches. Two read TDJY_GongChengInfo on its end and
                    // start columns as steps 2 and 1. The third reads TDJY_ChengQingGongGao on
                    // GongGaoToDate, always as step 2.
                    sql = "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_GongChengInfo' as TableName,'2' as Step from TDJY_GongChengInfo where BaoMingEndDate_Long  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//2项目澄清
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_GongChengInfo' as TableName,'1' as Step from TDJY_GongChengInfo where BaoMingstartDate_Long  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//1公告报名开始

                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_ChengQingGongGao' as TableName,'2' as Step from TDJY_ChengQingGongGao where GongGaoToDate  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";
                }
                else
                {
                    sql = "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_GongChengInfo' as TableName,'2' as Step from TDJY_GongChengInfo where BaoMingEndDate_Long  between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_GongChengInfo' as TableName,'1' as Step from TDJY_GongChengInfo where BaoMingstartDate_Long  between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'TDJY_ChengQingGongGao' as TableName,'2' as Step from TDJY_ChengQingGongGao where GongGaoToDate  between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                }
                dv = DB.ExecuteDataView(sql);
                for (int i = 0; i < dv.Count; i++)
                {
                    // Rows from both tables are resolved through TDJY_GongChengInfo by
                    // ProjectGuid, since that row supplies XiaQuCode. A project with no data skips
                    // the notice.
                    MisGuidRow mr = new MisGuidRow("TDJY_GongChengInfo", Convert.ToString(dv[i]["ProjectGuid"]));
                    if (!mr.R_HasFilled)
                        continue;

                    strXiaQuCode = new WebDB_Helper().ChangeSite_XiaQu(mr["XiaQuCode"].ToString());

                    // The category depends on which table the row came from, not on its step.
                    field = (Convert.ToString(dv[i]["TableName"]) == "TDJY_GongChengInfo" ? DB_WebDB_CategoryConfig.TDJY_ZhaoBGGCategoryName : DB_WebDB_CategoryConfig.TDJI_GZBCCategoryName);
                    // An empty second argument is passed here, unlike the JSGC and ZFCG lookups,
                    // so only the name and the site code select the category.
                    DataView dtc = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(field, "", strXiaQuCode);
                    if (dtc == null || dtc.Count <= 0 || string.IsNullOrEmpty(Convert.ToString(dtc[0]["CategoryNum"])) || Convert.ToString(dtc[0]["IsDisplay"]) != "1;")
                    {

                        continue;
                    }

                    #region 处理公告标题，更新标题
                    //报名中
                    if (Convert.ToString(dv[i]["Step"]) == "1")
                    {
                        // Same NoCome-to-In swap as the ZFCG section, using this section's
                        // category row.
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorNoCome"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextNoCome"]) + "]</font>";
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    //项目澄清
                    else if (Convert.ToString(dv[i]["Step"]) == "2")
                    {
                        // Same In-to-Out swap as the ZFCG section. The ChengQingGongGao rows
                        // arrive here because their branch is fixed to step 2.
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorOut"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextOut"]) + "]</font>";//已截标
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    #endregion
                }
                //交易中心
                if (!isOracle)
                {
                    // Step 2 rows match on GongGaoToDate. The step 1 branch below builds its time
                    // from the date part of BaoMingFrom plus the AMFrom text, in the same way as
                    // the JSGC end time.
                    sql = "select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_JiaoYiGongGao' as TableName,'2' as Step from CQJY_JiaoYiGongGao where GongGaoToDate  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//2项目澄清
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_JiaoYiGongGao' as TableName,'1' as Step from CQJY_JiaoYiGongGao where CONVERT(datetime,(CONVERT(varchar(10),BaoMingFrom,121)+' '+AMFrom),121)  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";//1公告报名开始
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_ChengQingGongGao' as TableName,'2' as Step from CQJY_ChengQingGongGao where GongGaoToDate  between DATEADD(minute,-30,GETDATE()) and GETDATE() and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0";
                }
                else
                {
                    sql = "select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_JiaoYiGongGao' as TableName,'2' as Step from CQJY_JiaoYiGongGao where GongGaoToDate   between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                    sql += " union all  ";
                    sql += " select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_JiaoYiGongGao' as TableName,'1' as Step from CQJY_JiaoYiGongGao where to_date(to_char(BaoMingFrom, 'yyyy-MM-dd') || ' ' || AMFrom,'yyyy-MM-dd hh24:mi:ss')   between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                    sql += " union all  ";
                    sql += "select ProjectGuid,GongGaoTitleEx, RowGuid ,'CQJY_ChengQingGongGao' as TableName,'2' as Step from CQJY_ChengQingGongGao where GongGaoToDate   between sysdate-30/(24*60) and sysdate and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0";
                }
                dv = DB.ExecuteDataView(sql);
                for (int i = 0; i < dv.Count; i++)
                {
                    // Every row in this section, including CQJY_ChengQingGongGao rows, is resolved
                    // through CQJY_GongChengInfo by ProjectGuid.
                    MisGuidRow mr = new MisGuidRow("CQJY_GongChengInfo", Convert.ToString(dv[i]["ProjectGuid"]));
                    if (!mr.R_HasFilled)
                        continue;

                    strXiaQuCode = new WebDB_Helper().ChangeSite_XiaQu(mr["XiaQuCode"].ToString());

                    // The whole section uses a single category name regardless of table or step.
                    field = DB_WebDB_CategoryConfig.CQJY_ZhaoBGGCategoryName;
                    DataView dtc = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(field, "", strXiaQuCode);
                    if (dtc == null || dtc.Count <= 0 || string.IsNullOrEmpty(Convert.ToString(dtc[0]["CategoryNum"])) || Convert.ToString(dtc[0]["IsDisplay"]) != "1;")
                    {

                        continue;
                    }

                    #region 处理公告标题，更新标题
                    //报名中
                    if (Convert.ToString(dv[i]["Step"]) == "1")
                    {
                        // NoCome-to-In swap for step 1 rows, matching the other sections.
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorNoCome"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextNoCome"]) + "]</font>";
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    //项目澄清
                    else if (Convert.ToString(dv[i]["Step"]) == "2")
                    {
                        // In-to-Out swap for step 2 rows, matching the other sections.
                        strDisplayColor = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorIn"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextIn"]) + "]</font>";//报名中
                        strDisplayColor = strDisplayColor.Replace("\"", "'");//查找得到的
                        if (Convert.ToString(dv[i]["GongGaoTitleEx"]).Contains(strDisplayColor))//处理网站大师标题
                        {
                            strDisplayColorTXT = "<font color=\"" + Convert.ToString(dtc[0]["ShowBMColorOut"]) + "\">[" + Convert.ToString(dtc[0]["ShowBMTextOut"]) + "]</font>";//已截标
                            strDisplayColorTXT = strDisplayColorTXT.Replace("\"", "'");//查找得到的
                            strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]).Replace(strDisplayColor, strDisplayColorTXT);//替换标题里面的
                            strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码

                            //是否出现在报名中中标题修改
                            MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                            mguidr1["GongGaoTitleEx"] = strTitleEx;
                            pendingRows.Add(mguidr1);
                        }
                    }
                    #endregion
                }

                // With no changed notice in any section, nothing is pushed and no held row is
                // saved.
                if (strJson != "")//只有正常状态公告传进API
                {
                    // Substring(1) drops the first character of the joined fragments before
                    // wrapping them in brackets. For fragments shaped like ',{a}' and ',{b}', the
                    // result is '[{a},{b}]'.
                    strJson = "[" + (strJson.Length > 0 ? strJson.Substring(1) : strJson) + "]";
                    //绑定webservice
                    if (strJson != "[]")
                    {
                        try
                        {
                            string strToken = "";
                            string strData = "";
                            // IsUseJavaWeb picks the service client. On the Java path the version
                            // setting then picks between two client classes.
                            if (WebDB_Helper.IsUseJavaWeb)
                            {
                                // An empty version setting selects the WebInterface_java client,
                                // and "5" selects WebInterface_javaNew. For any other value
                                // neither is called, strData stays empty, and the held rows are
                                // still saved below.
                                if (string.IsNullOrEmpty(Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本")))
                                {
                                    WebInterface_java.WebBuilderWebServiceForZTBService webJava = new WebInterface_java.WebBuilderWebServiceForZTBService();
                                    // A configured URL overrides the client's default endpoint,
                                    // and the same override applies to every client below.
                                    if (!string.IsNullOrEmpty(WebDB_Helper.strWebServiceUrl))
                                    {
                                        webJava.Url = WebDB_Helper.strWebServiceUrl;
                                    }
                                    AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac("YOUR_ACCESS_KEY", System.Text.Encoding.UTF8.GetBytes("YOUR_SECRET_KEY"));
                                    // The token is created from the Mac with the argument 300 and
                                    // sent with the raw JSON text.
                                    strToken = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                                    strData = webJava.InformationEditTitleEX(strToken, strJson);
                                }
                                else if (Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本") == "5")
                                {
                                    WebInterface_javaNew.WebBuilderWebServiceForZTBService webJava = new WebInterface_javaNew.WebBuilderWebServiceForZTBService();
                                    if (!string.IsNullOrEmpty(WebDB_Helper.strWebServiceUrl))
                                    {
                                        webJava.Url = WebDB_Helper.strWebServiceUrl;
                                    }
                                    AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac("YOUR_ACCESS_KEY", System.Text.Encoding.UTF8.GetBytes("YOUR_SECRET_KEY"));
                                    strToken = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                                    strData = webJava.InformationEditTitleEX(strToken, strJson);
                                }
                            }
                            else
                            {
                                // The non-Java service receives the JSON as Base64 of its bytes in
                                // the system default ANSI encoding. A token is fetched from the
                                // same service before each call.
                                string str64Json = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(strJson));
                                WebInterface.ZTBInfoService web = new WebInterface.ZTBInfoService();
                                if (!string.IsNullOrEmpty(WebDB_Helper.strWebServiceUrl))
                                {
                                    web.Url = WebDB_Helper.strWebServiceUrl;
                                }
                                strToken = web.GetToken();
                                strData = web.InformationEditTitleEX(strToken, str64Json);
                            }
                            logger.Info("webservice更新公告结果：" + strData + ",更新时间：" + DateTime.Now.ToString());
                            // The rows are saved only after the service call returns. If the call
                            // throws, the catch skips this loop, the database keeps the old
                            // titles, and the next run sees the same tags.
                            foreach (MisGuidRow pendingRow in pendingRows)
                            {
                                pendingRow.Update();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed push or save is only logged. Execution continues into the
                            // void-tag pass.
                            logger.Error("webservice更新公告失败：更新时间：" + DateTime.Now.ToString() + "\r\n异常信息：" + ex.ToString());
                        }
                    }
                }
                #endregion

                #region 更新已作废状态的标题
                // This tag is appended to the end of a title, not swapped in, and the EndsWith
                // check below relies on it staying at the end.
                string strStatus = "<font color='red'>[已作废]</font>";
                // The JSON buffer and the held rows are cleared so the void-tag push sends, and
                // then saves, only the titles changed in this pass.
                strJson = "";
                pendingRows.Clear();

                if (!isOracle)
                {
                    // Unlike the earlier sections, this query has no time window. Every row with
                    // status code '3' and a non-empty title is checked on each run.
                    sql = "select  GongGaoGuid,GongGaoTitleEx, RowGuid ,'JSGC_ZhaoBiaoGGInfo' as TableName from JSGC_ZhaoBiaoGGInfo where GongGaoStatusCode='3' and GongGaoTitleEx is not null and  DATALENGTH(GongGaoTitleEx)!=0 ";
                }
                else
                {
                    sql = "select  GongGaoGuid,GongGaoTitleEx, RowGuid ,'JSGC_ZhaoBiaoGGInfo' as TableName from JSGC_ZhaoBiaoGGInfo where GongGaoStatusCode='3' and GongGaoTitleEx is not null and  LENGTH(GongGaoTitleEx)!=0 ";
                }

                dv = DB.ExecuteDataView(sql);
                for (int i = 0; i < dv.Count; i++)
                {
                    // The GUID lookup and the skip rule are the same as in the first JSGC section.
                    DataView dvBD = DB.ExecuteDataView("SELECT BiaoDuanGuid FROM JSGC_ZBGGAndBD  WHERE GongGaoGuid = '" + Convert.ToString(dv[i]["GongGaoGuid"]).Replace("'", "''") + "'");
                    if (dvBD.Count <= 0)
                        continue;

                    biaoduanguid = dvBD[0]["BiaoDuanGuid"].ToString();
                    MisGuidRow mr = new MisGuidRow("JSGC_BiaoDuanInfo", biaoduanguid);


                    strXiaQuCode = new WebDB_Helper().ChangeSite_XiaQu(Convert.ToString(mr["XiaQuCode"]));
                    // The category resolution matches the first JSGC section, so both passes use
                    // the same category rules.
                    switch (Convert.ToString(mr["BDFirstType"]))
                    {
                        case "01":
                            field = DB_WebDB_CategoryConfig.JSGC_GCLZhaoBGGCategoryName;
                            break;
                        case "02":
                            field = DB_WebDB_CategoryConfig.JSGC_FWLZhaoBGGCategoryName;
                            break;
                        case "03":
                            field = DB_WebDB_CategoryConfig.JSGC_HWLZhaoBGGCategoryName;
                            break;
                        default:
                            field = DB_WebDB_CategoryConfig.JSGC_GCLZhaoBGGCategoryName;
                            break;
                    }

                    DataView dt = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(field, mr["BDSecondType"].ToString(), strXiaQuCode);
                    // Notices whose category is missing or not shown are never tagged, even when
                    // their status code is '3'.
                    if (dt == null || dt.Count <= 0 || string.IsNullOrEmpty(Convert.ToString(dt[0]["CategoryNum"])) || Convert.ToString(dt[0]["IsDisplay"]) != "1;")
                    {
                        continue;
                    }
                    // Titles already ending with the tag are skipped. A rerun therefore does not
                    // append it twice, and on most runs this pass finds nothing to push.
                    if (Convert.ToString(dv[i]["GongGaoTitleEx"]).EndsWith(strStatus))
                    {
                        continue;
                    }

                    // The title is kept as is and the tag is added at its end. A title T becomes
                    // T<font color='red'>[已作废]</font>.
                    strTitleEx = Convert.ToString(dv[i]["GongGaoTitleEx"]) + strStatus;
                    strJson += wdh.GetUpdateTitleExWebTuiSongJson(strXiaQuCode, Convert.ToString(dv[i]["RowGuid"]), strTitleEx);//更改途径，替换字段为[已截标]，转码


                    MisGuidRow mguidr1 = new MisGuidRow(Convert.ToString(dv[i]["TableName"]), Convert.ToString(dv[i]["RowGuid"]));
                    mguidr1["GongGaoTitleEx"] = strTitleEx;
                    pendingRows.Add(mguidr1);
                }


                // Unlike the first push there is no empty-string check before wrapping. With no
                // fragments the result is "[]", which the next check rejects.
                strJson = "[" + (strJson.Length > 0 ? strJson.Substring(1) : strJson) + "]";
                //绑定webservice
                if (strJson != "[]")
                {
                    try
                    {
                        string strToken = "";
                        string strData = "";
                        // On the Java path this pass always uses the WebInterface_java client and
                        // does not read the version setting.
                        if (WebDB_Helper.IsUseJavaWeb)
                        {
                            WebInterface_java.WebBuilderWebServiceForZTBService webJava = new WebInterface_java.WebBuilderWebServiceForZTBService();
                            if (!string.IsNullOrEmpty(WebDB_Helper.strWebServiceUrl))
                            {
                                webJava.Url = WebDB_Helper.strWebServiceUrl;
                            }
                            AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac("YOUR_ACCESS_KEY", System.Text.Encoding.UTF8.GetBytes("YOUR_SECRET_KEY"));
                            strToken = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                            strData = webJava.InformationEditTitleEX(strToken, strJson);
                        }
                        else
                        {
                            // Same Base64 encoding and token step as the first push's non-Java
                            // path.
                            string str64Json = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(strJson));
                            WebInterface.ZTBInfoService web = new WebInterface.ZTBInfoService();
                            if (!string.IsNullOrEmpty(WebDB_Helper.strWebServiceUrl))
                            {
                                web.Url = WebDB_Helper.strWebServiceUrl;
                            }
                            strToken = web.GetToken();
                            strData = web.InformationEditTitleEX(strToken, str64Json);
                        }
                        logger.Info("webservice更新公告结果：" + strData + ",更新时间：" + DateTime.Now.ToString());
                        // As in the first push, the void tags are saved to the database only after
                        // the service call returns without an exception.
                        foreach (MisGuidRow pendingRow in pendingRows)
                        {
                            pendingRow.Update();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failure here is only logged. The titles stay untagged in the database,
                        // and the next run retries them because they still lack the ending tag.
                        logger.Error("webservice更新公告失败：更新时间：" + DateTime.Now.ToString() + "\r\n异常信息：" + ex.ToString());
                    }
                }
                #endregion
            }

        }
    }
}
