/*
 * Publishes, retitles, withdraws and deletes announcements in the website information store for a
 * site chosen from an administrative region code. ChangeSite_XiaQu resolves that site and assigns
 * MySiteGuid, whose setter rebuilds every site-scoped accessor. So each publish or title method
 * switches site first, then reads the category configuration for that site and business line. The
 * GongGaoTuiSong_* methods turn that configuration into info labels, default the dates, insert
 * through dao, queue cache invalidation and may copy attachments. The GetGongGaoTitleEx_* methods
 * build a coloured title through GetGongGaoEx_PingJie, while DeleteInfo, Information_Insert_WS and
 * GetInfoEntity talk to a remote web service when the config switches enable it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alvorio.WebbuilderInfo.Bizlogic.Information;
using System.Data;
using Alvorio.MisBizLogic2;
using Alvorio.ASPManage_WebBuilder.Bizlogic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Data.Common;
using Alvorio.MisBizLogic2.Data;
using System.Web;
using Newtonsoft.Json;
using System.IO;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
    /// <summary>
    /// Each instance holds one set of site-scoped accessors at a time. A site switch replaces all
    /// of them, so a reference to DBInfo, dao or DBCache taken before the switch still points at
    /// the accessor built for the earlier site.
    /// </summary>
    public class WebDB_Helper
    {
        /// <summary>
        /// Static initializers run once, when the type is first used, so changing either config
        /// value only takes effect in a new process. Only the exact value "1" turns the Java-style
        /// service path on; any other value, including empty, leaves it off.
        /// </summary>
        public static bool IsUseJavaWeb = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("是否启用WebService_java推送公告") == "1" ? true : false;
        /// <summary>
        /// Every service call site assigns this only when it is non-empty, so an empty value leaves
        /// each generated proxy on the Url it was built with.
        /// </summary>
        public static string strWebServiceUrl = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站信息推送WebService地址");
        /// <summary>
        /// The constructor creates these accessors without a site guid, and ChangeSite swaps in
        /// instances built with one. Callers reach them directly because they are public fields.
        /// </summary>
        public DB_Information DBInfo;
        public DB_Info_InCategory DBInCat;
        public DB_Info_Upfiles DBUpfiles;
        public DB_Info_InContent DBContent;
        public Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana DBCat;
        public Alvorio.WebbuilderInfo.Bizlogic.Information.DB_Info_FeedBack DB_Info_FeedBack;
        public Alvorio.WebbuilderInfo.Bizlogic.Template.DB_NeedRemoveCache DBCache;
        /// <summary>
        /// The publish methods insert and the local delete removes through this accessor. After a
        /// site switch it is rebuilt with the new guid, like the fields above it.
        /// </summary>
        public WebDB_DAO dao;
        /// <summary>
        /// Only PushInfo2MySite reads this value, as a gate that must be positive. Nothing in the
        /// class sets it, and a site switch does not change it.
        /// </summary>
        public int MySiteID { get; set; }
        private string _MySiteGuid;
        /// <summary>
        /// Assigning this property, even to the value it already holds, runs ChangeSite and
        /// rebuilds every accessor. ChangeSite_XiaQu relies on that side effect to scope the
        /// instance.
        /// </summary>
        public string MySiteGuid
        {
            get { return _MySiteGuid; }
            set
            {
                _MySiteGuid = value;
                ChangeSite(value);
            }
        }

        /// <summary>
        /// Used only to fetch the main site record in the non-Java branch of ChangeSite_XiaQu. It
        /// is never rebuilt on a site switch.
        /// </summary>
        public DB_Asp_DepartMent DB_DepartMent = new DB_Asp_DepartMent();
        /// <summary>
        /// The inline instance is replaced in the constructor. The AppKey and AppSecret that result
        /// build the Mac used to sign tokens for the Java-style service calls.
        /// </summary>
        public AlvorioServiceSecurity.ClientApp clientApp = new AlvorioServiceSecurity.ClientApp();
        /// <summary>
        /// The accessors start unscoped. A caller has to set MySiteGuid or call a method that
        /// switches site before it relies on site-specific reads or writes.
        /// </summary>
        public WebDB_Helper()
        {
            this.DBInfo = new DB_Information();
            this.DBInCat = new DB_Info_InCategory();
            this.DBContent = new DB_Info_InContent();
            this.DBCat = new Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana();
            this.DB_Info_FeedBack = new Alvorio.WebbuilderInfo.Bizlogic.Information.DB_Info_FeedBack();
            this.DBUpfiles = new DB_Info_Upfiles();
            DBCache = new Alvorio.WebbuilderInfo.Bizlogic.Template.DB_NeedRemoveCache();
            this.dao = new WebDB_DAO();

            // The object passed as the second argument is built from fixed values. Whatever
            // GetClientAppByAppKey returns becomes clientApp and is the source of the token
            // credentials.
            clientApp = Common.TokenUtil.GetClientAppByAppKey("epointjweb4.0", new AlvorioServiceSecurity.ClientApp
            {
                AppKey = "epointjweb4.0",
                AppSecret = "YOUR_APP_SECRET",
                AppName = "网站大师"
            });
           
        }

        /// <summary>
        /// 根据行政区划切换站点（招标中调用）
        /// </summary>
        /// <param name="XiaQuCode"></param>
        /// <returns></returns>
        public string ChangeSite_XiaQu(string XiaQuCode)
        {
            // If every lookup below misses, this stays as the main site guid in the non-Java
            // branch. In the Java branch GetSiteByXiaQu throws instead.
            string siteguid = "";
            // Without the Java service the site is looked up in the department tables, starting
            // from the main site as the default.
            if (!IsUseJavaWeb)
            {
                Detail_Asp_DepartMent obj = this.DB_DepartMent.GetMainSiteDetail();
                siteguid = obj.OUGuid;
                if (!string.IsNullOrEmpty(XiaQuCode))
                {
                    string _xiaqu = XiaQuCode;
                    // At provincial level only the first four characters of the code are matched,
                    // so every department whose code shares that prefix is a candidate. For
                    // example, "ABCDEF" becomes "ABCD". A code shorter than four characters makes
                    // Substring throw.
                    if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AlvorioBid_系统级别") == "省")
                        _xiaqu = XiaQuCode.Substring(0, 4);
                    // This is a prefix LIKE match with no ORDER BY. When several departments
                    // match, whichever row the query returns first supplies the site.
                    string sql = "Select RowID,OUGuid from Asp_DepartMent where OuManageUserGuid like '" + SqlValue(_xiaqu) + "%' ";
                    DataView dataView = DB.ExecuteDataView(sql);
                    if (dataView.Count > 0)
                    {
                        siteguid = dataView[0]["OUGuid"].ToString();
                    }
                    else
                    {
                        // This second attempt runs only when no department matches directly. It
                        // follows Asp_DepartMent.RelationOUGuid to Frame_OU and prefix-matches
                        // OUCode instead.
                        sql = "SELECT Asp_DepartMent.RowID,Asp_DepartMent.OUGuid FROM  Asp_DepartMent INNER JOIN Frame_OU ON Asp_DepartMent.RelationOUGuid = Frame_OU.OUGuid where OUCode like '" + SqlValue(_xiaqu) + "%'";
                        DataView dataView2 = DB.ExecuteDataView(sql);
                        if (dataView2.Count > 0)
                        {
                            siteguid = dataView2[0]["OUGuid"].ToString();
                        }
                    }
                }
            }
            else
            {
                // The Java branch takes the newest ZHGL_SiteConfig row for the exact code and
                // throws when none exists. An empty code therefore fails unless a row has an empty
                // XiaQuCode.
                siteguid = GetSiteByXiaQu(XiaQuCode);
            }
            // Going through the property, not the field, is what rescopes every accessor. After
            // this line every read and write uses the resolved site.
            MySiteGuid = siteguid;
            return siteguid;
        }
        /// <summary>
        /// 切换站点（为了判断是切换站点还是切换网站）
        /// </summary>
        /// <param name="newSiteGuid"></param>
        private void ChangeSite(string newSiteGuid)
        {
            // Each accessor is rebuilt with the same guid, so no accessor keeps the previous site.
            // The order of these constructions does not matter.
            this.DBInfo = new DB_Information(newSiteGuid);
            this.DBInCat = new DB_Info_InCategory(newSiteGuid);
            this.DBContent = new DB_Info_InContent(newSiteGuid);
            this.DBCat = new Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana(newSiteGuid);
            this.DB_Info_FeedBack = new Alvorio.WebbuilderInfo.Bizlogic.Information.DB_Info_FeedBack(newSiteGuid);
            this.DBUpfiles = new DB_Info_Upfiles(newSiteGuid);
            DBCache = new Alvorio.WebbuilderInfo.Bizlogic.Template.DB_NeedRemoveCache(newSiteGuid);

            this.dao = new WebDB_DAO(newSiteGuid);
        }


        public void PushInfo2MySite(InfoEntity oInfo)
        {
            // When MySiteID is zero or negative the call does nothing, and no exception reports
            // the skip.
            if (this.MySiteID > 0)
            {
                this.PushInfo2Site(this.MySiteGuid, oInfo);
            }
        }

        /// <summary>
        /// 公告推送
        /// </summary>
        /// <param name="CurrentSiteGuid"></param>
        /// <param name="oInfo"></param>
        public void PushInfo2Site(string CurrentSiteGuid, InfoEntity oInfo)
        {
            // This runs before the insert, so SelectLastInfo still finds the info that was newest
            // in each matching category. That older info's cache entry is queued along with the
            // new one.
            this.AddCacheForLastInfo(oInfo.CategoryNum, CurrentSiteGuid);
            // DateTime.MinValue is taken to mean that no end date was given, and it is replaced
            // with a fixed far-future date. fwrq gets the same treatment.
            if (oInfo.EndDate == DateTime.MinValue)
            {
                oInfo.EndDate = Convert.ToDateTime("2099-12-31");
            }
            if (oInfo.fwrq == DateTime.MinValue)
            {
                oInfo.fwrq = Convert.ToDateTime("2099-12-31");
            }
            // The content is rewritten by ReplaceHtmlEdit before storage, so the stored HTML is
            // not byte-for-byte what the caller passed in.
            oInfo.InfoContent = new Alvorio.WebbuilderInfo.Bizlogic.Common().ReplaceHtmlEdit(oInfo.InfoContent);
            // The insert goes through DBInfo, which is scoped to the site last assigned through
            // MySiteGuid. That is not necessarily CurrentSiteGuid, which only drives the cache
            // step above.
            DBInfo.Information_Insert(oInfo.InfoID, oInfo.InfoContent, oInfo.StartDate, oInfo.EndDate, oInfo.Title, oInfo.UrlName, oInfo.InfoDate, oInfo.PubInWebDate, oInfo.Author, oInfo.ZhuanZai, oInfo.TitleSize, oInfo.titleColor, oInfo.isShowTitle, oInfo.OrderNum, oInfo.ClickTimes, oInfo.strComment, oInfo.UserGuid, oInfo.FeedBack, oInfo.IsHtml, oInfo.TemplateUrl, oInfo.SecondTitle, oInfo.InfoType, oInfo.TitleType, oInfo.fwdw, oInfo.fwwh, oInfo.ztc, oInfo.fwrq, DateTime.Now, false, "", "");
            // CategoryNum is passed whole to GetDetail_Num. That is not the ★-separated list
            // parsing that AddCacheForLastInfo applies to the same value.
            this.AddInfoCategory_UseFlow(oInfo.InfoID, oInfo.CategoryNum, oInfo.Title);

            // Queues the new info, its categories and the configured extra categories for cache
            // removal, so the site shows the new announcement.
            AddNeedRemoveCache(oInfo.InfoID);
        }



        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="InfoGuid"></param>
        public void DeleteInfo(string InfoGuid)
        {
            // The region comes from the announcement row. When that row is missing, an empty code
            // is used, which in the non-Java branch means the main site.
            MisGuidRow myRow = new MisGuidRow("JSGC_ZhaoBiaoGGInfo", InfoGuid);
            ChangeSite_XiaQu(myRow.R_HasFilled ? myRow["XiaQuCode"].ToString() : "");

            // This switch decides between a remote delete and a local one, while IsUseJavaWeb only
            // picks which remote service to call. Only "1" selects the remote path.
            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("是否启用WebService推送公告") == "1")
            {
                try
                {
                    // A throwaway helper instance only builds the JSON. The site guid it embeds is
                    // this instance's MySiteGuid, which was just resolved.
                    var jsonData = new WebDB_Helper().GetDelWebTuiSongJson(MySiteGuid, InfoGuid);
                    var token = "";
                    var result = "";

                    // An empty version setting selects the first Java proxy and "5" selects the
                    // second. Any other value makes no call, and result stays empty while the log
                    // below still records the delete.
                    if (IsUseJavaWeb)
                    {
                        if (string.IsNullOrEmpty(Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本")))
                        {
                            var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_java.WebBuilderWebServiceForZTBService();
                            if (!string.IsNullOrEmpty(strWebServiceUrl))
                            {
                                webservice.Url = strWebServiceUrl;
                            }
                            // Both Java proxies take a token created from a Mac over the app key
                            // and the UTF-8 bytes of the app secret. A new token is made for every
                            // call.
                            AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                            token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                            result = webservice.InformationDel(token, jsonData);
                        }
                        else if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本") == "5")
                        {
                            var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_javaNew.WebBuilderWebServiceForZTBService();
                            if (!string.IsNullOrEmpty(strWebServiceUrl))
                            {
                                webservice.Url = strWebServiceUrl;
                            }

                            AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                            token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                            result = webservice.InformationDel(token, jsonData);
                        }
                    }
                    else
                    {
                        // The other service gets the JSON base64-encoded from Encoding.Default
                        // bytes, meaning the system code page rather than UTF-8. Its token comes
                        // from the service's own GetToken call.
                        var data = Convert.ToBase64String(Encoding.Default.GetBytes(jsonData));
                        var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface.ZTBInfoService();
                        if (!string.IsNullOrEmpty(strWebServiceUrl))
                        {
                            webservice.Url = strWebServiceUrl;
                        }
                        token = webservice.GetToken();
                        result = webservice.InformationDel(token, data);
                    }
                    // The service result is never inspected, so this entry is written whenever the
                    // call returns, whatever the remote side reported.
                    Alvorio.ZtbMis.Bizlogic.Sys.DB_OperationLog.AddNewOperLog_NoTran(InfoGuid, "", Convert.ToString(myRow["SBR_Code"]), "", (1).ToString(), "", "webservice删除公告信息：公告Guid：" + InfoGuid, "", "", "删除webservice推送公告结果");
                }
                catch (Exception ex)
                {
                    // Failures are logged with the full exception text and swallowed. The caller
                    // gets no sign that the remote delete failed.
                    Alvorio.ZtbMis.Bizlogic.Sys.DB_OperationLog.AddNewOperLog_NoTran(InfoGuid, "", Convert.ToString(myRow["SBR_Code"]), "", (1).ToString(), "", "删除webservice推送公告失败：公告Guid：" + InfoGuid + "ex:" + ex.ToString(), "", "", "删除webservice推送公告结果");
                }

            }
            else
            {
                // The local path removes the info row, its category links and its upload records.
                // It also queues the cache entries for the removed info.
                this.dao.Information_Delete(InfoGuid);
                this.DBInCat.Info_InCategory_Delete(InfoGuid);

                AddNeedRemoveCache(InfoGuid);
                dao.WebDB_Info_Upfiles_DeleteByInfoID(InfoGuid);

                // Rebuilds the accessors for the same site, so later use of this instance gets
                // fresh accessor objects.
                this.ChangeSite(this.MySiteGuid);
            }
        }
        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="InfoGuid"></param>
        public void DeleteInfo(string InfoGuid,string TableName)
        {
            // Identical to the single-argument overload except that TableName chooses the table
            // holding XiaQuCode and SBR_Code. A change to either overload usually has to be made
            // in both.
            MisGuidRow myRow = new MisGuidRow(TableName, InfoGuid);
            ChangeSite_XiaQu(myRow.R_HasFilled ? myRow["XiaQuCode"].ToString() : "");

            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("是否启用WebService推送公告") == "1")
            {
                try
                {
                    var jsonData = new WebDB_Helper().GetDelWebTuiSongJson(MySiteGuid, InfoGuid);
                    var token = "";
                    var result = "";

                    if (IsUseJavaWeb)
                    {
                        if (string.IsNullOrEmpty(Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本")))
                        {
                            var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_java.WebBuilderWebServiceForZTBService();
                            if (!string.IsNullOrEmpty(strWebServiceUrl))
                            {
                                webservice.Url = strWebServiceUrl;
                            }
                            AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                            token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                            result = webservice.InformationDel(token, jsonData);
                        }
                        else if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本") == "5")
                        {
                            var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_javaNew.WebBuilderWebServiceForZTBService();
                            if (!string.IsNullOrEmpty(strWebServiceUrl))
                            {
                                webservice.Url = strWebServiceUrl;
                            }

                            AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                            token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                            result = webservice.InformationDel(token, jsonData);
                        }
                    }
                    else
                    {
                        var data = Convert.ToBase64String(Encoding.Default.GetBytes(jsonData));
                        var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface.ZTBInfoService();
                        if (!string.IsNullOrEmpty(strWebServiceUrl))
                        {
                            webservice.Url = strWebServiceUrl;
                        }
                        token = webservice.GetToken();
                        result = webservice.InformationDel(token, data);
                    }
                    Alvorio.ZtbMis.Bizlogic.Sys.DB_OperationLog.AddNewOperLog_NoTran(InfoGuid, "", Convert.ToString(myRow["SBR_Code"]), "",(1).ToString(),"", "webservice删除公告信息：公告Guid：" + InfoGuid, "", "", "删除webservice推送公告结果");
                }
                catch (Exception ex)
                {
                    Alvorio.ZtbMis.Bizlogic.Sys.DB_OperationLog.AddNewOperLog_NoTran(InfoGuid, "", Convert.ToString(myRow["SBR_Code"]), "", (1).ToString(), "", "删除webservice推送公告失败：公告Guid：" + InfoGuid + "ex:"+ex.ToString(), "", "", "删除webservice推送公告结果");
                }

            }
            else
            {
                this.dao.Information_Delete(InfoGuid);
                this.DBInCat.Info_InCategory_Delete(InfoGuid);

                AddNeedRemoveCache(InfoGuid);
                dao.WebDB_Info_Upfiles_DeleteByInfoID(InfoGuid);

                this.ChangeSite(this.MySiteGuid);
            }
        }

        /// <summary>
        /// CategoryNum is escaped through SqlValue before it is concatenated. The result is the
        /// first column of the first row, by way of ExecuteToString.
        /// </summary>
        private string GetCategoryGuid(string CategoryNum)
        {
            return DB.ExecuteToString("select CategoryGuid from WebDB_Category where CategoryNum = '" + SqlValue(CategoryNum) + "' ");
        }

        /// <summary>
        /// 转义拼接到SQL字符串中的值
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles every single quote so the value stays inside a quoted SQL literal, so a'b
            // becomes a''b. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加目录时，不走流程，简单添加目录信息
        /// </summary>
        /// <param name="InfoID"></param>
        /// <param name="CategoryNum"></param>
        public void AddInfoCategory_No_UseFlow(string InfoID, string CategoryNum, int InfoStatusCode)
        {
            // Only an exactly empty CategoryNum skips the insert. Otherwise the category is looked
            // up by the trimmed number and the link is stored with the status code the caller
            // passes in.
            Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category detail = new Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category();

            if (CategoryNum != "")
            {
                detail = this.DBCat.GetDetail_Num(CategoryNum.Trim());
                this.DBInCat.Info_InCategory_Insert(InfoID, detail.CategoryGuid, detail.CategoryNum, InfoStatusCode, "");
            }
        }

        /// <summary>
        /// 添加目录时，走流程；（建设工程发布时，调用都是这个方法）
        /// </summary>
        /// <param name="InfoID"></param>
        /// <param name="CategoryNum"></param>
        public void AddInfoCategory_UseFlow(string InfoID, string CategoryNum, string title)
        {
            // Unlike the overload without a flow, the link goes through AddCategory with the whole
            // category detail and the title. The category number is used as given, without
            // trimming.
            this.DBInCat.AddCategory(InfoID, this.DBCat.GetDetail_Num(CategoryNum), title);
        }

        /// <summary>
        /// 是否有P2P平台
        /// </summary>
        /// <returns></returns>
        private static bool IsPSP()
        {
            // True only when the self-registered platform row has PlatformType exactly "P". The
            // query runs on every call; nothing is cached.
            if (DB.ExecuteToString("SELECT PlatformType FROM ZHGL_PlatformReg WHERE IsSelf = '1'") == "P")
                return true;
            else
                return false;
        }


        /// <summary>
        /// 公告撤销
        /// </summary>
        /// <param name="InfoGuid"></param>
        public void UpateGGStatus(string InfoGuid)
        {
            // XiaQuCode is read without checking R_HasFilled, so the region is taken from whatever
            // the row object holds for a missing record.
            MisGuidRow myRow = new MisGuidRow("JSGC_GongGaoInfo", InfoGuid);
            this.UpateGGStatus(InfoGuid, myRow["XiaQuCode"].ToString());
        }
        /// <summary>
        /// 公告撤销
        /// </summary>
        /// <param name="InfoGuid"></param>
        public void UpateGGStatus(string InfoGuid,string XiaQuCode)
        {
            //webdb的bug：异议澄清保存为word预览中无内容，发布撤销中的公告后再次发布就有内容了，只需把撤销状态置为否即可
            if (!IsUseJavaWeb)
            {
                this.ChangeSite_XiaQu(XiaQuCode);
                // The site switch must come first, so UpdateIsYeWuZuoFei runs through a dao scoped
                // to the announcement's region.
                this.dao.UpdateIsYeWuZuoFei(InfoGuid);
            }
        }

        /// <summary>
        /// 建设工程公告发布
        /// </summary>
        public void GongGaoTuiSong_JSGC(string InfoGuid, string CategoryName, string BiaoDuanGuid,
            string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent, 
            string GongGaoTitle, string UserGuid, string ProjectJiaoYiType, string OtherAttib, string CategoryConfigGuid, bool SendAttach)
        {
            // Both values stay empty unless a category configuration row exists. The guard below
            // then ends the publish silently.
            string CategoryNum = "", isDisplay = "";

            DataView dv = null;
            DataRowView oRowBiaoDuan = null;

            // The platform variant aliases its columns to the names used in JSGC_BiaoDuanInfo.
            // That lets the rest of the method read XiaQuCode, BDSecondType and ZhaoBiaoFangShi
            // the same way in both cases.
            if (IsPSP())
            {
                dv = DB.ExecuteDataView("select AreaCode XiaQuCode,SecondType BDSecondType,BidType ZhaoBiaoFangShi from PSP_Info_Section where RowGuid = '" + SqlValue(BiaoDuanGuid) + "'");
                if (dv.Count > 0)
                    oRowBiaoDuan = dv[0];
            }
            else
            {
                dv = DB.ExecuteDataView("select XiaQuCode,BDSecondType,ZhaoBiaoFangShi from JSGC_BiaoDuanInfo where RowGuid = '" + SqlValue(BiaoDuanGuid) + "'");
                if (dv.Count > 0)
                    oRowBiaoDuan = dv[0];
            }

            // If neither table holds the section, oRowBiaoDuan stays null and this line throws.
            // Once it succeeds, every accessor is scoped to the section's region.
            this.ChangeSite_XiaQu(oRowBiaoDuan["XiaQuCode"].ToString());

            // The configuration is keyed by category name, section second type and site guid. The
            // site switch above therefore has to happen before this lookup.
            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, oRowBiaoDuan["BDSecondType"].ToString(), this.MySiteGuid);

            // Only the first configuration row is used. Any further rows for the same key are
            // ignored.
            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryNum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
                isDisplay = Convert.ToString(dvCategoryConfig[0]["IsDisplay"]);
            }

            // IsDisplay must be exactly "1;", trailing semicolon included. On a mismatch the
            // method returns before inserting, and the accessors stay switched to the section's
            // site.
            if ("".Equals(CategoryNum) || isDisplay != "1;")
                return;

            //日期
            DateTime d_gg_from = GongGaoRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(GongGaoRealFrom);
            // An empty end-of-announcement input falls back to a fixed far-future date. Non-empty
            // text is parsed with the current culture.
            DateTime d_gg_to = GongGaoRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(GongGaoRealTo);
            // An empty start uses today at midnight. ToShortDateString followed by ToDateTime
            // drops the time of day.
            DateTime d_data_from = DataRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DataRealFrom);
            // A given data end date is pushed to 23:59:59 of its own day. Any time of day supplied
            // is replaced, so the whole last day is included.
            DateTime d_data_to = DataRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(Convert.ToDateTime(DataRealTo).ToString("yyyy-MM-dd") + " 23:59:59");

            //取网站必须的字段
            string c_UrlName = "";
            string c_ZhuanZai = "";
            bool isShowTitle = true;
            string c_SecondTitle = "";
            string c_BiaoTi = ""; 
            string c_TitleType = "Text"; //标题的样式：加粗或闪动
            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            // This default status applies unless the configuration row carries a non-empty
            // InfoStatusCode.
            int infoStatusCode = (int)WebDBInfoStatusCode.公告已发布;

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                // The ToUpper comparison means lower-case "e" and "f" match too. Every other
                // value, including empty, gets the default label.
                if (Convert.ToString(dvCategoryConfig[0]["InfoAType"]) == "4") //类型为4表示该栏目信息类别A动态关联
                {
                    if (ProjectJiaoYiType.ToUpper() == "E")//如果是E类型则需入交通 对应字符串"E"
                    {
                        infoA = "交通";
                    }
                    else if (ProjectJiaoYiType.ToUpper() == "F")//如果是F类型则需入水利 对应字符串"F"
                    {
                        infoA = "水利";
                    }
                    else//则 默认为目前字符串“C”  --建设                                
                    {
                        infoA = "建设";
                    }
                }
                else
                {
                    // The other type codes go through GetJsgcInfoType, where "1", "2" and "3" read
                    // section columns and anything else gives an empty label.
                    infoA = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), oRowBiaoDuan);
                }
                infoB = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), oRowBiaoDuan);
                infoC = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), oRowBiaoDuan);
                infoD = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), oRowBiaoDuan);
                // The early return guarantees a configuration row exists by this point. This block
                // therefore always runs, and the caller's CategoryConfigGuid argument is always
                // replaced.
                CategoryConfigGuid = Convert.ToString(dvCategoryConfig[0]["RowGuid"]);

                if (Convert.ToString(dvCategoryConfig[0]["InfoStatusCode"]) != "")
                {
                    // A non-numeric InfoStatusCode makes Convert.ToInt32 throw, and nothing has
                    // been inserted at that point.
                    infoStatusCode = Convert.ToInt32(dvCategoryConfig[0]["InfoStatusCode"]);
                }
            }
            //公告表套红样式文件上传部分内容

            string c_FontSize = "25px";
            string c_linkUrl = "";
            int c_ClickTimes = 0;
            int c_OrderNum = 0;
            bool c_FeedBack = false;
            bool c_IsHtml = false;
            string c_strComment = "";
            string c_TemplateUrl = "News";

            string c_Author = "";
            string c_keyWord = "";
            string c_CreateTime = "";
            //插入该公告的信息

            string fwdw, fwwh;
            // Inside a web request the code text comes from GetCodeText_FromHash. Outside one the
            // code list is loaded and the item is matched without regard to case. If no item
            // matches, Find returns null and reading ItemText throws.
            if (System.Web.HttpContext.Current!=null)
            {
                fwdw = new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标方式", oRowBiaoDuan["ZhaoBiaoFangShi"].ToString());
                fwwh = new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标二级类别", oRowBiaoDuan["BDSecondType"].ToString());
            }
            else
            {
                Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMainFWDW = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标方式");
                Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem_FWDW = codeMainFWDW.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["ZhaoBiaoFangShi"].ToString(), StringComparison.OrdinalIgnoreCase));
                fwdw = codeItem_FWDW.ItemText;
                Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMainFWWH = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标二级类别");
                Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem_FWWH = codeMainFWWH.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["BDSecondType"].ToString(), StringComparison.OrdinalIgnoreCase));
                fwwh = codeItem_FWWH.ItemText;
            }

            // The arguments are positional and must follow the dao signature exactly. d_gg_from is
            // passed as both start date and publish date, d_data_to as the end date, and d_gg_to
            // further along.
            dao.Information_Insert(InfoGuid, GongGaoContent, d_gg_from, d_data_to, GongGaoTitle, c_UrlName, d_data_from, d_gg_from, c_Author, c_ZhuanZai, c_FontSize, c_BiaoTi, isShowTitle, c_OrderNum,
                c_ClickTimes, c_strComment, UserGuid, c_FeedBack, c_IsHtml, c_linkUrl, c_SecondTitle, c_TemplateUrl, c_TitleType, c_keyWord, c_CreateTime, "", DateTime.Parse("2099-12-31 23:59:59"), d_gg_to,
                infoA, infoB, infoC, infoD, "2", oRowBiaoDuan["XiaQuCode"].ToString(), fwdw, fwwh, OtherAttib, "0", CategoryConfigGuid, CategoryNum, infoStatusCode, DBCat);

            // The cache entries are queued right after the insert, so the static-page step below
            // can pick them up.
            AddNeedRemoveCache(InfoGuid);

            // Static pages are regenerated only when this switch is "1". With no site guid the
            // overload without arguments is used. Failure, or an exception, is only logged and
            // never stops the publish.
            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("是否采用静态化网站") == "1")
            {
                try
                {
                    bool result = string.IsNullOrEmpty(MySiteGuid)?Alvorio.WebbuilderInfo.Bizlogic.Template.DB_NeedRemoveCache.ProcessNeedRemoveCacheToHtml():Alvorio.WebbuilderInfo.Bizlogic.Template.DB_NeedRemoveCache.ProcessNeedRemoveCacheToHtml(MySiteGuid);
                    if (!result)
                    {
                        Common.LogHelper.Info("调用静态页面接口失败。");
                    }
                    else
                    {
                        Common.LogHelper.Info("调用静态页面接口成功。");
                    }
                }
                catch(Exception ex)
                {
                    Common.LogHelper.Error("调用静态页面接口报错，siteguid是："+MySiteGuid,ex);
                }
            }
            //插入上传的附件
            if (SendAttach)
                InsertFrameAttachToWebDBUpfile(InfoGuid);

            // Leaves the instance with freshly built accessors for the same site. The ZFCG, TDJY
            // and CQJY publish methods skip this step.
            this.ChangeSite(this.MySiteGuid);
        }

        /// <summary>
        /// 建设工程公告发布
        /// </summary>
        public void GongGaoTuiSong_JSGC(string InfoGuid, string CategoryName, string BiaoDuanGuid,
            string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent,
            string GongGaoTitle, string UserGuid, string ProjectJiaoYiType, string OtherAttib)
        {
            // Convenience overload that lets the configuration supply the category config guid and
            // always copies attachments.
            this.GongGaoTuiSong_JSGC(InfoGuid, CategoryName, BiaoDuanGuid, GongGaoRealFrom, GongGaoRealTo, DataRealFrom, DataRealTo, GongGaoContent, GongGaoTitle, UserGuid, ProjectJiaoYiType, OtherAttib,"",true);
        }

        /// <summary>
        /// Maps a configured type code to a label: "1" gives the bidding-method text, "2" the
        /// region name and "3" the second-type text. Any other code gives an empty string.
        /// </summary>
        public string GetJsgcInfoType(string type, Alvorio.MisBizLogic2.Data.MisGuidRow oRowBiaoDuan)
        {
            switch (type)
            {
                case "1":
                    if (HttpContext.Current != null)
                    {
                        return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标方式", oRowBiaoDuan["ZhaoBiaoFangShi"].ToString());
                    }
                    else
                    {
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMain = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标方式");
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem = codeMain.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["ZhaoBiaoFangShi"].ToString(), StringComparison.OrdinalIgnoreCase));
                        return codeItem.ItemText;
                    }
                case "2":
                    return Sys.DB_Sys_XiaQu.GetXiaQuName(oRowBiaoDuan["XiaQuCode"].ToString());
                case "3":
                    if (HttpContext.Current != null)
                    {
                        return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标二级类别", oRowBiaoDuan["BDSecondType"].ToString());
                    }
                    else
                    {
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMain = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标二级类别");
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem = codeMain.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["BDSecondType"].ToString(), StringComparison.OrdinalIgnoreCase));
                        return codeItem.ItemText;
                    }
                default:
                    return "";
            }
        }
        /// <summary>
        /// Same mapping as the MisGuidRow overload. The publish and title paths reach this one
        /// because they hold a DataRowView taken from a query.
        /// </summary>
        public string GetJsgcInfoType(string type, System.Data.DataRowView oRowBiaoDuan)
        {
            switch (type)
            {
                case "1":
                    if (HttpContext.Current != null)
                    {
                        return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标方式", oRowBiaoDuan["ZhaoBiaoFangShi"].ToString());
                    }
                    else
                    {
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMain = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标方式");
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem = codeMain.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["ZhaoBiaoFangShi"].ToString(), StringComparison.OrdinalIgnoreCase));
                        return codeItem.ItemText;
                    }
                case "2":
                    return Sys.DB_Sys_XiaQu.GetXiaQuName(oRowBiaoDuan["XiaQuCode"].ToString());
                case "3":
                    if (HttpContext.Current != null)
                    {
                        return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("招标二级类别", oRowBiaoDuan["BDSecondType"].ToString());
                    }
                    else
                    {
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Main codeMain = new Alvorio.MisBizLogic2.BL.CodeMain().GetDetail("招标二级类别");
                        Alvorio.MisBizLogic2.Entity.Detail_Code_Item codeItem = codeMain.GetCodeItems().Find(x => x.ItemValue.Equals(oRowBiaoDuan["BDSecondType"].ToString(), StringComparison.OrdinalIgnoreCase));
                        return codeItem.ItemText;
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// 政府采购公告发布
        /// </summary>
        public void GongGaoTuiSong_ZFCG(string InfoGuid, string CategoryName, string BiaoDuanGuid,
            string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent,
            string GongGaoTitle, string UserGuid, string CategoryConfigGuid, bool SendAttach)
        {
            string CategoryNum = "", isDisplay = "";

            // The guid is tried first as a procurement section. If no section exists it is read as
            // a project, and if that also fails the method throws.
            MisGuidRow oRowBiaoDuan = new MisGuidRow("Zfcg_BiaoDuan", BiaoDuanGuid);

            if (!oRowBiaoDuan.R_HasFilled)
            {
                oRowBiaoDuan = new MisGuidRow("Zfcg_Project", BiaoDuanGuid); //采购文件来源项目时
                if (!oRowBiaoDuan.R_HasFilled)
                {
                    throw new Exception("项目信息不存在!");
                }
            }

            // The region always comes from the project row that the first row's ProjectGuid column
            // points to, not from the section itself.
            MisGuidRow oRow_Project = new MisGuidRow("Zfcg_Project", oRowBiaoDuan["ProjectGuid"].ToString());

            this.ChangeSite_XiaQu(oRow_Project["XiaQuCode"].ToString());

            // For procurement the configuration key uses the purchase method (CaiGouFS) where JSGC
            // uses the second type.
            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, oRowBiaoDuan["CaiGouFS"].ToString(), this.MySiteGuid);

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryNum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
                isDisplay = Convert.ToString(dvCategoryConfig[0]["IsDisplay"]);
            }

            // Same guard as the JSGC publish: nothing is inserted unless a category number exists
            // and IsDisplay is exactly "1;".
            if ("".Equals(CategoryNum) || isDisplay != "1;")
                return;

            //日期
            DateTime d_gg_from = GongGaoRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(GongGaoRealFrom);
            DateTime d_gg_to = GongGaoRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(GongGaoRealTo);
            DateTime d_data_from = DataRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DataRealFrom);
            DateTime d_data_to = DataRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(Convert.ToDateTime(DataRealTo).ToString("yyyy-MM-dd") + " 23:59:59");

            //公告表套红样式文件上传部分内容

            string c_UrlName = "";
            string c_BiaoTi = "";
            string c_FontSize = "25px";
            string c_linkUrl = "";
            int c_ClickTimes = 0;
            int c_OrderNum = 0;
            bool c_FeedBack = false;
            bool c_IsHtml = false;
            string c_strComment = "";
            string c_TemplateUrl = "News";
            bool isShowTitle = true;
            string c_ZhuanZai = "";
            string c_Author = "";
            string c_keyWord = "";
            string c_CreateTime = "";
            string c_SecondTitle = "";
            string c_TitleType = "Text"; //标题的样式：加粗或闪动

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            int infoStatusCode = (int)WebDBInfoStatusCode.公告已发布;

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                // GetZfcgInfoType takes the section or fallback row first, which supplies CaiGouFS
                // and XiangMuLBName, and the project row second, which supplies XiaQuCode.
                infoA = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), oRowBiaoDuan, oRow_Project);
                infoB = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), oRowBiaoDuan, oRow_Project);
                infoC = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), oRowBiaoDuan, oRow_Project);
                infoD = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), oRowBiaoDuan, oRow_Project);
                
                CategoryConfigGuid = Convert.ToString(dvCategoryConfig[0]["RowGuid"]);

                if (Convert.ToString(dvCategoryConfig[0]["InfoStatusCode"]) != "")
                {
                    infoStatusCode = Convert.ToInt32(dvCategoryConfig[0]["InfoStatusCode"]);
                }
            }

            // Unlike JSGC, the region argument is empty, the item category name goes where JSGC
            // passes the bidding-method text, and the purchase-method text takes the second-type
            // slot.
            dao.Information_Insert(InfoGuid, GongGaoContent, d_gg_from, d_data_to, GongGaoTitle, c_UrlName, d_data_from, d_gg_from, c_Author, c_ZhuanZai, c_FontSize, c_BiaoTi, isShowTitle, c_OrderNum,
                        c_ClickTimes, c_strComment, UserGuid, c_FeedBack, c_IsHtml, c_linkUrl, c_SecondTitle, c_TemplateUrl, c_TitleType, c_keyWord, c_CreateTime, "", DateTime.Parse("2099-12-31 23:59:59"), d_gg_to,
                        infoA, infoB, infoC, infoD, "2", "", oRowBiaoDuan["XiangMuLBName"].ToString(), new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("政府采购_采购方式", oRowBiaoDuan["CaiGouFS"].ToString()), "", "", CategoryConfigGuid, CategoryNum, infoStatusCode, DBCat);

            AddNeedRemoveCache(InfoGuid);

            //插入上传的附件
            if (SendAttach)
                InsertFrameAttachToWebDBUpfile(InfoGuid);
        }

        /// <summary>
        /// 政府采购推送公告
        /// </summary>
        public void GongGaoTuiSong_ZFCG(string InfoGuid, string CategoryName, string BiaoDuanGuid, string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent, string GongGaoTitle, string UserGuid)
        {
            this.GongGaoTuiSong_ZFCG(InfoGuid, CategoryName, BiaoDuanGuid, GongGaoRealFrom, GongGaoRealTo, DataRealFrom, DataRealTo, GongGaoContent, GongGaoTitle, UserGuid,"",true);
        }

        /// <summary>
        /// The first row supplies the purchase method for code "1" and the category name for "3".
        /// The second row supplies the region for "2"; other codes give "".
        /// </summary>
        public string GetZfcgInfoType(string type, MisGuidRow oRowProject, MisGuidRow oRow_XiaQu)
        {
            switch (type)
            {
                case "1":
                    return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("政府采购_采购方式", oRowProject["CaiGouFS"].ToString());
                case "2":
                    return Sys.DB_Sys_XiaQu.GetXiaQuName(oRow_XiaQu["XiaQuCode"].ToString());
                case "3":
                    return oRowProject["XiangMuLBName"].ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// 土地交易公告发布
        /// </summary>
        public void GongGaoTuiSong_TDJY(string InfoGuid, string CategoryName, string ProjectGuid,
            string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent,
            string GongGaoTitle, string UserGuid, string CategoryConfigGuid, bool SendAttach)
        {
            string CategoryNum = "", isDisplay = "";

            // Land-transaction publishing keys everything off the project row. A missing row
            // throws before any site switch happens.
            MisGuidRow myRow = new MisGuidRow("TDJY_GongChengInfo", ProjectGuid);

            if (!myRow.R_HasFilled)
                throw new Exception("土地交易项目记录丢失");

            this.ChangeSite_XiaQu(myRow["XiaQuCode"].ToString());

            // The empty second argument means the configuration is matched on category name and
            // site alone.
            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryNum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
                isDisplay = Convert.ToString(dvCategoryConfig[0]["IsDisplay"]);
            }

            if ("".Equals(CategoryNum) || isDisplay != "1;")
                return;

            //日期
            DateTime d_gg_from = GongGaoRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(GongGaoRealFrom);
            DateTime d_gg_to = GongGaoRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(GongGaoRealTo);
            DateTime d_data_from = DataRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DataRealFrom);
            DateTime d_data_to = DataRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(Convert.ToDateTime(DataRealTo).ToString("yyyy-MM-dd") + " 23:59:59");

            //公告表套红样式文件上传部分内容

            string c_UrlName = "";
            string c_BiaoTi = "";
            string c_FontSize = "25px";
            string c_linkUrl = "";
            int c_ClickTimes = 0;
            int c_OrderNum = 0;
            bool c_FeedBack = false;
            bool c_IsHtml = false;
            string c_strComment = "";
            string c_TemplateUrl = "News";
            bool isShowTitle = true;
            string c_ZhuanZai = "";
            string c_Author = "";
            string c_keyWord = "";
            string c_CreateTime = "";
            string c_SecondTitle = "";
            string c_TitleType = "Text"; //标题的样式：加粗或闪动

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            int infoStatusCode = (int)WebDBInfoStatusCode.公告已发布;

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                // GetTdjyInfoType only recognises code "2", the region name, so the other
                // configured types come back empty.
                infoA = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), myRow);
                infoB = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), myRow);
                infoC = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), myRow);
                infoD = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), myRow);
                CategoryConfigGuid = Convert.ToString(dvCategoryConfig[0]["RowGuid"]);

                if (Convert.ToString(dvCategoryConfig[0]["InfoStatusCode"]) != "")
                {
                    infoStatusCode = Convert.ToInt32(dvCategoryConfig[0]["InfoStatusCode"]);
                }
            }

            // The region, code-text and extra-attribute slots are all passed empty here, unlike
            // the JSGC and common publish methods.
            dao.Information_Insert(InfoGuid, GongGaoContent, d_gg_from, d_data_to, GongGaoTitle, c_UrlName, d_data_from, d_gg_from, c_Author, c_ZhuanZai, c_FontSize, c_BiaoTi, isShowTitle, c_OrderNum,
                        c_ClickTimes, c_strComment, UserGuid, c_FeedBack, c_IsHtml, c_linkUrl, c_SecondTitle, c_TemplateUrl, c_TitleType, c_keyWord, c_CreateTime, "", DateTime.Parse("2099-12-31 23:59:59"), d_gg_to,
                        infoA, infoB, infoC, infoD, "2", "", "", "", "", "", CategoryConfigGuid, CategoryNum, infoStatusCode, DBCat);

            AddNeedRemoveCache(InfoGuid);

            //插入上传的附件
            if (SendAttach)
                InsertFrameAttachToWebDBUpfile(InfoGuid);
        }

        /// <summary>
        /// 土地交易公告发布
        /// </summary>
        public void GongGaoTuiSong_TDJY(string InfoGuid, string CategoryName, string ProjectGuid, string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent, string GongGaoTitle, string UserGuid)
        {
            this.GongGaoTuiSong_TDJY(InfoGuid, CategoryName, ProjectGuid, GongGaoRealFrom, GongGaoRealTo, DataRealFrom, DataRealTo, GongGaoContent, GongGaoTitle, UserGuid,"",true);
        }

        /// <summary>
        /// Only code "2" produces a label, the region name from XiaQuCode. Every other code gives
        /// an empty string.
        /// </summary>
        public string GetTdjyInfoType(string type, Alvorio.MisBizLogic2.Data.MisGuidRow oRowBiaoDuan)
        {
            switch (type)
            {
                case "2":
                    return Sys.DB_Sys_XiaQu.GetXiaQuName(oRowBiaoDuan["XiaQuCode"].ToString());
                default:
                    return "";
            }
        }

        /// <summary>
        /// 产权交易公告发布
        /// </summary>
        public void GongGaoTuiSong_CQJY(string InfoGuid, string CategoryName, string ProjectGuid,
            string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent,
            string GongGaoTitle, string UserGuid, string CategoryConfigGuid, bool SendAttach)
        {
            string CategoryNum = "", isDisplay = "";

            // Property-rights publishing follows the land-transaction flow but reads
            // CQJY_GongChengInfo and throws when that row is missing.
            MisGuidRow myRow = new MisGuidRow("CQJY_GongChengInfo", ProjectGuid);

            if (!myRow.R_HasFilled)
                throw new Exception("产权交易项目记录丢失");

            this.ChangeSite_XiaQu(myRow["XiaQuCode"].ToString());

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryNum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
                isDisplay = Convert.ToString(dvCategoryConfig[0]["IsDisplay"]);
            }

            if ("".Equals(CategoryNum) || isDisplay != "1;")
                return;

            //日期
            DateTime d_gg_from = GongGaoRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(GongGaoRealFrom);
            DateTime d_gg_to = GongGaoRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(GongGaoRealTo);
            DateTime d_data_from = DataRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DataRealFrom);
            DateTime d_data_to = DataRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(Convert.ToDateTime(DataRealTo).ToString("yyyy-MM-dd") + " 23:59:59");

            //公告表套红样式文件上传部分内容

            string c_UrlName = "";
            string c_BiaoTi = "";
            string c_FontSize = "25px";
            string c_linkUrl = "";
            int c_ClickTimes = 0;
            int c_OrderNum = 0;
            bool c_FeedBack = false;
            bool c_IsHtml = false;
            string c_strComment = "";
            string c_TemplateUrl = "News";
            bool isShowTitle = true;
            string c_ZhuanZai = "";
            string c_Author = "";
            string c_keyWord = "";
            string c_CreateTime = "";
            string c_SecondTitle = "";
            string c_TitleType = "Text"; //标题的样式：加粗或闪动

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            int infoStatusCode = (int)WebDBInfoStatusCode.公告已发布;

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                // GetCqjyInfoType covers codes "1", "2" and "3", so all four labels can be filled
                // from the project row.
                infoA = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), myRow);
                infoB = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), myRow);
                infoC = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), myRow);
                infoD = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), myRow);
                CategoryConfigGuid = Convert.ToString(dvCategoryConfig[0]["RowGuid"]);

                if (Convert.ToString(dvCategoryConfig[0]["InfoStatusCode"]) != "")
                {
                    infoStatusCode = Convert.ToInt32(dvCategoryConfig[0]["InfoStatusCode"]);
                }
            }

            // Same positional argument layout as the land-transaction insert, with the region and
            // code-text slots empty.
            dao.Information_Insert(InfoGuid, GongGaoContent, d_gg_from, d_data_to, GongGaoTitle, c_UrlName, d_data_from, d_gg_from, c_Author, c_ZhuanZai, c_FontSize, c_BiaoTi, isShowTitle, c_OrderNum,
                        c_ClickTimes, c_strComment, UserGuid, c_FeedBack, c_IsHtml, c_linkUrl, c_SecondTitle, c_TemplateUrl, c_TitleType, c_keyWord, c_CreateTime, "", DateTime.Parse("2099-12-31 23:59:59"), d_gg_to,
                        infoA, infoB, infoC, infoD, "2", "", "", "", "", "", CategoryConfigGuid, CategoryNum, infoStatusCode, DBCat);

            AddNeedRemoveCache(InfoGuid);

            //插入上传的附件
            if (SendAttach)
                InsertFrameAttachToWebDBUpfile(InfoGuid);
        }

        /// <summary>
        /// 产权交易公告发布
        /// </summary>
        public void GongGaoTuiSong_CQJY(string InfoGuid, string CategoryName, string ProjectGuid, string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent, string GongGaoTitle, string UserGuid)
        {
            this.GongGaoTuiSong_CQJY(InfoGuid, CategoryName, ProjectGuid, GongGaoRealFrom, GongGaoRealTo, DataRealFrom, DataRealTo, GongGaoContent, GongGaoTitle, UserGuid,"",true);
        }

        /// <summary>
        /// "1" gives the transaction-method text from JiaoYiFangShi, "2" the region name and "3"
        /// the category text from ProjectType. Any other code gives "".
        /// </summary>
        public string GetCqjyInfoType(string type, Alvorio.MisBizLogic2.Data.MisGuidRow oRowBiaoDuan)
        {
            switch (type)
            {
                case "1":
                    return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("产权交易方式", oRowBiaoDuan["JiaoYiFangShi"].ToString());
                case "2":
                    return Sys.DB_Sys_XiaQu.GetXiaQuName(oRowBiaoDuan["XiaQuCode"].ToString());
                case "3":
                    return new Alvorio.MisBizLogic2.BL.CodeMain().GetCodeText_FromHash("产权类别", oRowBiaoDuan["ProjectType"].ToString());
                default:
                    return "";
            }
        }

        /// <summary>
        /// 将业务附件表的数据插入到webdb的附件表
        /// </summary>
        /// <param name="InfoID"></param>
        /// <param name="AttachFilter"></param>
        public void InsertFrameAttachToWebDBUpfile(string InfoID, string AttachFilter = "")
        {
            // The copy runs unless the SendAttach config is exactly "0", so a missing value also
            // copies.
            if (string.IsNullOrEmpty(Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("SendAttach")) || !Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("SendAttach").Equals("0"))
            {

                string AttachGuid = "";
                // OtherCondition is empty, so rows are chosen either by AttachFilter or by
                // ClientGuid equal to InfoID.
                DataView dv = GetAttachFile(InfoID, "", AttachFilter);
                if (dv != null && dv.Count > 0)
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        AttachGuid = dv[i]["AttachGuid"].ToString();
                        // Every business attachment becomes an upload row. StorageType is "DB"
                        // when FilePath is empty and "File" otherwise, the same rule the SQL below
                        // uses.
                        dao.Insert_WebDB_Info_UpfilesForNoContent(AttachGuid, InfoID, Convert.ToString(dv[i]["AttachFileName"]), Convert.ToString(dv[i]["FilePath"]) == "" ? "DB" : "File", Convert.ToString(dv[i]["FilePath"]), Convert.ToString(dv[i]["ContentType"]), "Attach", Convert.ToString(dv[i]["AttachLength"]), Convert.ToString(dv[i]["UploadDateTime"]), "0", "0");
                    }
                    // Frame_AttachInfo rows for this client's business attachments are deleted and
                    // then re-inserted, so repeated publishes refresh the copies instead of
                    // duplicating them. The delete always matches on ClientGuid, even when
                    // AttachFilter is given.
                    string deleteSql = "delete from Frame_AttachInfo where attachguid in (select attachguid from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlValue(InfoID) + "')";
                    DB.ExecuteNonQuery(deleteSql);
                    // Column mapping: ClientType goes to CliengTag, AttachGuid doubles as
                    // AttachStorageGuid, PartType goes to PartitionTag and ClientGuid to
                    // CliengGuid. StorageType is derived from FilePath exactly as in the loop
                    // above.
                    string insertSql = "insert into Frame_AttachInfo(AttachGuid,AttachFileName,ContentType,AttachLength,Attach_ConnectionStringName,CliengTag,CliengInfo,StorageType,FilePath,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachStorageGuid,PartitionTag,CliengGuid) SELECT AttachGuid,AttachFileName,ContentType,AttachLength,Attach_ConnectionStringName,ClientType,'',CASE ISNULL(FilePath,'') WHEN '' THEN 'DB' ELSE 'File' END StorageType,FilePath,UploadUserGuid,UploadUserDisplayName,UploadDateTime,AttachGuid,PartType,ClientGuid FROM ZHGL_AttachInfo_YeWu";
                    // The WHERE clause mirrors the selection in GetAttachFile, so the re-insert
                    // covers the same rows that were copied to the upload table.
                    if (!string.IsNullOrEmpty(AttachFilter))
                    {
                        insertSql = insertSql + " where " + AttachFilter;
                    }
                    else
                    {
                        insertSql = insertSql + " where ClientGuid = '" + SqlValue(InfoID) + "' ";
                    }
                    DB.ExecuteNonQuery(insertSql);
                }

            }
        }


        /// <summary>
        /// 按条件获取附件
        /// </summary>
        /// <param name="ClientGuid"></param>
        /// <returns></returns>
        public DataView GetAttachFile(string ClientGuid, string OtherCondition, string AttachFilter = "")
        {
            // A non-empty AttachFilter replaces the ClientGuid condition entirely. OtherCondition
            // is then ignored as well.
            string sql = " select * from ZHGL_AttachInfo_YeWu";
            if ((!string.IsNullOrEmpty(AttachFilter)))
            {
                sql = sql + " where " + AttachFilter;
            }
            else
            {
                sql = sql + " where ClientGuid = '" + SqlValue(ClientGuid) + "' ";
                if ((OtherCondition != null) && !"".Equals(OtherCondition))
                {
                    // OtherCondition is appended verbatim right after the closing quote. It must
                    // therefore begin with a space and a conjunction, for example " and
                    // ClientType='x'".
                    sql = sql + OtherCondition;
                }
            }
            // Ordering by row_id keeps attachments in insertion order for the copy and for the web
            // service list.
            string orderSql = sql + " order by row_id ";

            return DB.ExecuteDataView(orderSql);
        }


        /// <summary>
        /// 通用公告发布
        /// </summary>
        public void GongGaoTuiSong_Common(string InfoGuid, string CategoryName, string XiaQuCode, string GongGaoRealFrom, string GongGaoRealTo, string DataRealFrom, string DataRealTo, string GongGaoContent,
            string GongGaoTitle, string UserGuid, string ProjectJiaoYiType, string OtherAttib,bool SendAttach, string AttachFilter)
        {
            string CategoryNum = "", isDisplay = "";

            // The region code comes straight from the caller, so no business row has to exist for
            // the common publish.
            this.ChangeSite_XiaQu(XiaQuCode);

            // As in the land and property flows, the configuration is matched on category name and
            // site only.
            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryNum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
                isDisplay = Convert.ToString(dvCategoryConfig[0]["IsDisplay"]);
            }

            if ("".Equals(CategoryNum) || isDisplay != "1;")
                return;

            //日期
            DateTime d_gg_from = GongGaoRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(GongGaoRealFrom);
            DateTime d_gg_to = GongGaoRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(GongGaoRealTo);
            DateTime d_data_from = DataRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DataRealFrom);
            DateTime d_data_to = DataRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(Convert.ToDateTime(DataRealTo).ToString("yyyy-MM-dd") + " 23:59:59");

            //公告表套红样式文件上传部分内容

            string c_UrlName = "";
            string c_BiaoTi = "";
            string c_FontSize = "25px";
            string c_linkUrl = "";
            int c_ClickTimes = 0;
            int c_OrderNum = 0;
            bool c_FeedBack = false;
            bool c_IsHtml = false;
            string c_strComment = "";
            string c_TemplateUrl = "News";
            bool isShowTitle = true;
            string c_ZhuanZai = "";
            string c_Author = "";
            string c_keyWord = "";
            string c_CreateTime = "";
            string c_SecondTitle = "";
            string c_TitleType = "Text"; //标题的样式：加粗或闪动

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            // This is a local here, not a parameter, so the configuration row is the only source
            // of the config guid.
            string CategoryConfigGuid = "";
            int infoStatusCode = (int)WebDBInfoStatusCode.公告已发布;

            // The four info labels are never derived in this method, so they are inserted empty
            // whatever the configuration says.
            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                CategoryConfigGuid = Convert.ToString(dvCategoryConfig[0]["RowGuid"]);

                if (Convert.ToString(dvCategoryConfig[0]["InfoStatusCode"]) != "")
                {
                    infoStatusCode = Convert.ToInt32(dvCategoryConfig[0]["InfoStatusCode"]);
                }
            }

            // XiaQuCode and OtherAttib are forwarded as given, and the code-text slots are left
            // empty.
            dao.Information_Insert(InfoGuid, GongGaoContent, d_gg_from, d_data_to, GongGaoTitle, c_UrlName, d_data_from, d_gg_from, c_Author, c_ZhuanZai, c_FontSize, c_BiaoTi, isShowTitle, c_OrderNum,
                        c_ClickTimes, c_strComment, UserGuid, c_FeedBack, c_IsHtml, c_linkUrl, c_SecondTitle, c_TemplateUrl, c_TitleType, c_keyWord, c_CreateTime, "", DateTime.Parse("2099-12-31 23:59:59"), d_gg_to,
                        infoA, infoB, infoC, infoD, "2", XiaQuCode, "", "", OtherAttib,"0", CategoryConfigGuid, CategoryNum, infoStatusCode, DBCat);

            AddNeedRemoveCache(InfoGuid);

            //插入上传的附件
            if (SendAttach)
                InsertFrameAttachToWebDBUpfile(InfoGuid, AttachFilter);

            this.ChangeSite(this.MySiteGuid);
        }

        /// <summary>
        /// 建设工程-公告标题
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="GongGaoTitle"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public string GetGongGaoTitleEx_JSGC(string BiaoDuanGuid, string GongGaoTitle, string OtherAttib, string ProjectJiaoYiType, string CategoryName, string bmStatusCode = "1")
        {
            // Looks up the section the same way as the JSGC publish. A missing section again
            // leaves oRowBiaoDuan null and throws at the site switch.
            DataView dv = null;
            DataRowView oRowBiaoDuan = null;

            if (IsPSP())
            {
                dv = DB.ExecuteDataView("select AreaCode XiaQuCode,SecondType BDSecondType,BidType ZhaoBiaoFangShi from PSP_Info_Section where RowGuid = '" + SqlValue(BiaoDuanGuid) + "'");
                if (dv.Count > 0)
                    oRowBiaoDuan = dv[0];
            }
            else
            {
                dv = DB.ExecuteDataView("select XiaQuCode,BDSecondType,ZhaoBiaoFangShi from JSGC_BiaoDuanInfo where RowGuid = '" + SqlValue(BiaoDuanGuid) + "'");
                if (dv.Count > 0)
                    oRowBiaoDuan = dv[0];
            }

            this.ChangeSite_XiaQu(oRowBiaoDuan["XiaQuCode"].ToString());

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, oRowBiaoDuan["BDSecondType"].ToString(), this.MySiteGuid);

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            string rtnValue = "";

            // All publish conditions are checked in one guard: a configuration row exists, its
            // CategoryNum is non-empty and IsDisplay is exactly "1;". If any fails, an empty title
            // is returned.
            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvCategoryConfig[0]["CategoryNum"])) && Convert.ToString(dvCategoryConfig[0]["IsDisplay"]) == "1;")
            {
                if (Convert.ToString(dvCategoryConfig[0]["InfoAType"]) == "4") //类型为4表示该栏目信息类别A动态关联
                {
                    if (ProjectJiaoYiType.ToUpper() == "E")//如果是E类型则需入交通 对应字符串"E"
                    {
                        infoA = "交通";
                    }
                    else if (ProjectJiaoYiType.ToUpper() == "F")//如果是F类型则需入水利 对应字符串"F"
                    {
                        infoA = "水利";
                    }
                    else//则 默认为目前字符串“C”  --建设                                
                    {
                        infoA = "建设";
                    }
                }
                else
                {
                    infoA = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), oRowBiaoDuan);
                }
                infoB = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), oRowBiaoDuan);
                infoC = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), oRowBiaoDuan);
                infoD = GetJsgcInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), oRowBiaoDuan);

                // The labels computed above are passed in so that GetGongGaoEx_PingJie only
                // formats them. bmStatusCode is forwarded unchanged.
                rtnValue = GetGongGaoEx_PingJie(infoA, infoB, infoC, infoD, dvCategoryConfig, GongGaoTitle, OtherAttib,bmStatusCode);
            }

            return rtnValue;
        }

        /// <summary>
        /// 政府采购-公告标题
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="GongGaoTitle"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public string GetGongGaoTitleEx_ZFCG(string BiaoDuanGuid, string GongGaoTitle, string OtherAttib, string CategoryName, string bmStatusCode = "1")
        {
            // Uses the same section-then-project fallback as the procurement publish, so both
            // methods see the same rows.
            MisGuidRow oRowBiaoDuan = new MisGuidRow("Zfcg_BiaoDuan", BiaoDuanGuid);

            if (!oRowBiaoDuan.R_HasFilled)
            {
                oRowBiaoDuan = new MisGuidRow("Zfcg_Project", BiaoDuanGuid); //采购文件来源项目时
                if (!oRowBiaoDuan.R_HasFilled)
                {
                    throw new Exception("项目信息不存在!");
                }
            }

            MisGuidRow oRow_Project = new MisGuidRow("Zfcg_Project", oRowBiaoDuan["ProjectGuid"].ToString());

            this.ChangeSite_XiaQu(oRow_Project["XiaQuCode"].ToString());

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, oRowBiaoDuan["CaiGouFS"].ToString(), this.MySiteGuid);

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            string rtnValue = "";

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvCategoryConfig[0]["CategoryNum"])) && Convert.ToString(dvCategoryConfig[0]["IsDisplay"]) == "1;")
            {
                infoA = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), oRowBiaoDuan, oRow_Project);
                infoB = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), oRowBiaoDuan, oRow_Project);
                infoC = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), oRowBiaoDuan, oRow_Project);
                infoD = GetZfcgInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), oRowBiaoDuan, oRow_Project);

                // The label derivation matches the procurement publish, so the title carries the
                // same labels that were stored.
                rtnValue = GetGongGaoEx_PingJie(infoA, infoB, infoC, infoD, dvCategoryConfig, GongGaoTitle, OtherAttib,bmStatusCode);
            }

            return rtnValue;
        }

        /// <summary>
        /// 土地交易-公告标题
        /// </summary>
        /// <param name="ProjectGuid"></param>
        /// <param name="GongGaoTitle"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public string GetGongGaoTitleEx_TDJY(string ProjectGuid, string GongGaoTitle, string OtherAttib, string CategoryName, string bmStatusCode = "1")
        {
            // Throws before any site switch when the land project row is missing.
            MisGuidRow myRow = new MisGuidRow("TDJY_GongChengInfo", ProjectGuid);

            if (!myRow.R_HasFilled)
                throw new Exception("土地交易项目记录丢失");

            this.ChangeSite_XiaQu(myRow["XiaQuCode"].ToString());

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            string rtnValue = "";

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvCategoryConfig[0]["CategoryNum"])) && Convert.ToString(dvCategoryConfig[0]["IsDisplay"]) == "1;")
            {
                infoA = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), myRow);
                infoB = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), myRow);
                infoC = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), myRow);
                infoD = GetTdjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), myRow);

                rtnValue = GetGongGaoEx_PingJie(infoA, infoB, infoC, infoD, dvCategoryConfig, GongGaoTitle, OtherAttib,bmStatusCode);
            }

            return rtnValue;
        }

        /// <summary>
        /// 产权交易-公告标题
        /// </summary>
        /// <param name="ProjectGuid"></param>
        /// <param name="GongGaoTitle"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public string GetGongGaoTitleEx_CQJY(string ProjectGuid, string GongGaoTitle, string OtherAttib, string CategoryName, string bmStatusCode="1")
        {
            // Throws before any site switch when the property project row is missing.
            MisGuidRow myRow = new MisGuidRow("CQJY_GongChengInfo", ProjectGuid);

            if (!myRow.R_HasFilled)
                throw new Exception("产权交易项目记录丢失");

            this.ChangeSite_XiaQu(myRow["XiaQuCode"].ToString());

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";
            string rtnValue = "";

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvCategoryConfig[0]["CategoryNum"])) && Convert.ToString(dvCategoryConfig[0]["IsDisplay"]) == "1;")
            {
                infoA = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoAType"]), myRow);
                infoB = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoBType"]), myRow);
                infoC = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoCType"]), myRow);
                infoD = GetCqjyInfoType(Convert.ToString(dvCategoryConfig[0]["InfoDType"]), myRow);

                rtnValue = GetGongGaoEx_PingJie(infoA, infoB, infoC, infoD, dvCategoryConfig, GongGaoTitle, OtherAttib,bmStatusCode);
            }

            return rtnValue;
        }

        /// <summary>
        /// 通用-公告标题
        /// </summary>
        public string GetGongGaoTitleEx_Common(string XiaQuCode, string GongGaoTitle, string OtherAttib, string ProjectJiaoYiType, string CategoryName, string bmStatusCode = "1")
        {
            // There is no business row here; the caller's region code alone picks the site.
            this.ChangeSite_XiaQu(XiaQuCode);

            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, "", this.MySiteGuid);

            string infoA = "";
            string infoB = "";
            string infoC = "";
            string infoD = "";

            string rtnValue = "";

            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvCategoryConfig[0]["CategoryNum"])) && Convert.ToString(dvCategoryConfig[0]["IsDisplay"]) == "1;")
            {
                // The labels are all empty, and the literal "1" is passed as bmStatusCode. When
                // the configuration shows a status, the sign-up-in-progress text is used
                // regardless of this method's bmStatusCode argument.
                rtnValue = GetGongGaoEx_PingJie(infoA, infoB, infoC, infoD, dvCategoryConfig, GongGaoTitle, OtherAttib,"1");
            }

            return rtnValue;
        }

        /// <summary>
        /// 公告发布时的拼接逻辑
        /// </summary>
        /// <returns></returns>
        public string GetGongGaoEx_PingJie(string InfoA, string InfoB, string InfoC, string InfoD, DataView dvCategoryConfig, string Title, string OtherAttib, string bmStatusCode = "1")
        {
            // otherStr collects the prefix markup and otherStr2 the suffix markup. tsText collects
            // the same bracketed texts without markup and is used only to measure their length.
            string otherStr = "";
            string bmStatus = "";
            string otherStr2 = "";
            string c_BiaoTi = Title;

            string tsText = ""; //特殊文字拼接 

            // A label is shown only when its configured type is not "0" and the label is
            // non-empty. It is wrapped in a font tag using that slot's configured colour.
            if (Convert.ToString(dvCategoryConfig[0]["InfoAType"]) != "0" && InfoA.Length > 0)
            {
                otherStr += "<font color='" + Convert.ToString(dvCategoryConfig[0]["InfoAColor"]) + "'>[" + InfoA + "]</font>";
                tsText += "[" + InfoA + "]";
            }

            if (Convert.ToString(dvCategoryConfig[0]["InfoBType"]) != "0" && InfoB.Length > 0)
            {
                otherStr += "<font color='" + Convert.ToString(dvCategoryConfig[0]["InfoBColor"]) + "'>[" + InfoB + "]</font>";
                tsText += "[" + InfoB + "]";
            }

            if (Convert.ToString(dvCategoryConfig[0]["InfoCType"]) != "0" && InfoC.Length > 0)
            {
                otherStr += "<font color='" + Convert.ToString(dvCategoryConfig[0]["InfoCColor"]) + "'>[" + InfoC + "]</font>";
                tsText += "[" + InfoC + "]";
            }

            if (Convert.ToString(dvCategoryConfig[0]["InfoDType"]) != "0" && InfoD.Length > 0)
            {
                otherStr += "<font color='" + Convert.ToString(dvCategoryConfig[0]["InfoDColor"]) + "'>[" + InfoD + "]</font>";
                tsText += "[" + InfoD + "]";
            }

            // When ShowBMStatusCode is not "0", bmStatusCode "0", "1" or "2" picks the
            // not-started, in-progress or ended text and colour. Any other code gives no status.
            if (Convert.ToString(dvCategoryConfig[0]["ShowBMStatusCode"]) != "0")
            {
                if (bmStatusCode == "0")//报名未开始
                {
                    bmStatus = "<font color='" + Convert.ToString(dvCategoryConfig[0]["ShowBMColorNoCome"]) + "'>[" + Convert.ToString(dvCategoryConfig[0]["ShowBMTextNoCome"]) + "]</font>";
                    tsText += "["+ Convert.ToString(dvCategoryConfig[0]["ShowBMTextNoCome"]) + "]";
                }
                else if (bmStatusCode == "1")//报名中
                {
                    bmStatus = "<font color='" + Convert.ToString(dvCategoryConfig[0]["ShowBMColorIn"]) + "'>[" + Convert.ToString(dvCategoryConfig[0]["ShowBMTextIn"]) + "]</font>";
                    tsText += "[" + Convert.ToString(dvCategoryConfig[0]["ShowBMTextIn"]) + "]";
                }
                else if (bmStatusCode == "2")//报名结束
                {
                    bmStatus = "<font color='" + Convert.ToString(dvCategoryConfig[0]["ShowBMColorOut"]) + "'>[" + Convert.ToString(dvCategoryConfig[0]["ShowBMTextOut"]) + "]</font>";
                    tsText += "[" + Convert.ToString(dvCategoryConfig[0]["ShowBMTextOut"]) + "]";
                }
                else //其他比如：开评标
                {
                    bmStatus = "";
                }
            }

            // Only one re-issue label is added, checked in the order "1", "4", "0". For example,
            // OtherAttib "0;1" gets the "1" label because Contains finds "1" first.
            if (OtherAttib.Contains("1"))
            {
                otherStr2 += "<font color='red'>[二次公告]</font>";
                tsText += "[二次公告]";
            }
            else if (OtherAttib.Contains("4"))
            {
                otherStr2 += "<font color='red'>[重新招标]</font>";
                tsText += "[重新招标]";
            }
            else if (OtherAttib.Contains("0"))
            {
                otherStr2 += "<font color='red'>[重发公告]</font>";
                tsText += "[重发公告]";
            }

            // "1" puts the status before the info labels and "2" puts it before the re-issue
            // label. With any other non-zero value the status text still counts toward tsText but
            // is not placed in the title.
            if (Convert.ToString(dvCategoryConfig[0]["ShowBMStatusCode"]) == "1")
            {
                otherStr = bmStatus + otherStr;
            }
            else if (Convert.ToString(dvCategoryConfig[0]["ShowBMStatusCode"]) == "2")
            {
                otherStr2 = bmStatus + otherStr2;
            }

            //公告标题长度处理
            int _length = Convert.ToString(dvCategoryConfig[0]["TitleExLength"]) == "" ? 80 : Convert.ToInt32(dvCategoryConfig[0]["TitleExLength"]);
            int _SubLength = _length - tsText.Length;

            c_BiaoTi = Alvorio.Frame.Common.StringOperate.getFixedLengthTopic(c_BiaoTi, _SubLength);
            // The result is HTML: prefix labels, then the fitted title, then the suffix labels.
            c_BiaoTi = otherStr + c_BiaoTi + otherStr2;

            return c_BiaoTi;
        }

        public string GetDelWebTuiSongJson(string MySiteGuid, string InfoGuid)
        {
            // Builds a one-element JSON array by concatenation. The values are inserted as they
            // are, so they must not contain quote or backslash characters.
            var json = "[{";
            json += "\"siteGuid\":\"" + MySiteGuid + "\"";
            json += ",\"infoId\":\"" + InfoGuid + "\"";
            json += "}]";
            return json;
        }

        public string GetUpdateTitleExWebTuiSongJson(string MySiteGuid, string InfoGuid, string TitleEx)
        {
            // Returns an object fragment that starts with a comma and has no brackets, meant to be
            // appended after another element inside an array the caller builds. Double quotes in
            // TitleEx become apostrophes.
            var json = ",{";
            json += "\"siteGuid\":\"" + MySiteGuid + "\"";
            json += ",\"infoId\":\"" + InfoGuid + "\"";
            json += ",\"titleEx\":\"" + TitleEx.Replace("\"", "'") + "\"";
            json += "}";
            return json;
        }

        public string GetCaiGouFS(string BiaoDuanGuid)
        {
            // Uses the same section-then-project fallback as the procurement methods and throws
            // when neither row exists.
            MisGuidRow oRowBiaoDuan = new MisGuidRow("Zfcg_BiaoDuan", BiaoDuanGuid);

            if (!oRowBiaoDuan.R_HasFilled)
            {
                oRowBiaoDuan = new MisGuidRow("Zfcg_Project", BiaoDuanGuid); //采购文件来源项目时
                if (!oRowBiaoDuan.R_HasFilled)
                {
                    throw new Exception("项目信息不存在!");
                }
            }

            return oRowBiaoDuan["CaiGouFS"].ToString();
        }

        public DataView GetAttachFile_WS(string ClientGuid, string TaskCode)
        {
            // Without a TaskCode this returns every business attachment of the client.
            string sql = " select * from ZHGL_AttachInfo_YeWu  where ClientGuid = '" + SqlValue(ClientGuid) + "' ";


            if (!string.IsNullOrEmpty(TaskCode))
            {
                // With a TaskCode, only attachments whose ClientType matches a FileCode of a scan
                // file linked to that task are kept. Files with IsNotTuiSong set to '1' are left
                // out, and a null flag counts as '0'.
                sql += " and ClientType in (select FileCode from  ZHGL_ScanFileInfo where FileGuid in (select FileGuid from ZHGL_ScanFileAndTask where TaskCode='" + SqlValue(TaskCode) + "' and ISNULL(IsNotTuiSong,'0')!='1'))";
            }

            string orderSql = sql + " order by row_id ";

            return DB.ExecuteDataView(orderSql);
        }



        /// <summary>
        /// 信息是否发布成功
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool Information_Insert_WS(WebDB_Entity.Information info)
        {
            // The service receives a JSON array, so the single info is wrapped in a one-item list
            // before serializing.
            List<WebDB_Entity.Information> infolist = new List<WebDB_Entity.Information>();
            infolist.Add(info);
            try
            {
                var token = "";
                var result = "";

                // Branch selection matches DeleteInfo. An unrecognised version value makes no
                // call, leaves result empty and ends in the catch below.
                if (IsUseJavaWeb)
                {
                    if (string.IsNullOrEmpty(Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本")))
                    {
                        var jsonData = JsonConvert.SerializeObject(infolist);
                        var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_java.WebBuilderWebServiceForZTBService();
                        if (!string.IsNullOrEmpty(strWebServiceUrl))
                        {
                            webservice.Url = strWebServiceUrl;
                        }
                        AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                        token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac,300);
                        result = webservice.InformationAdd(token, jsonData);
                    }
                    else if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("网站大师版本") == "5")
                    {
                        var jsonData = JsonConvert.SerializeObject(infolist);
                        var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface_javaNew.WebBuilderWebServiceForZTBService();
                        if (!string.IsNullOrEmpty(strWebServiceUrl))
                        {
                            webservice.Url = strWebServiceUrl;
                        }

                        AlvorioServiceSecurity.Util.Mac mac = new AlvorioServiceSecurity.Util.Mac(clientApp.AppKey, Encoding.UTF8.GetBytes(clientApp.AppSecret));
                        token = AlvorioServiceSecurity.Auth.TokenAuth.CreateToken(mac, 300);
                        result = webservice.InformationAdd(token, jsonData);
                    }
                }
                else
                {
                    // As in DeleteInfo, this service gets base64 of the Encoding.Default bytes,
                    // while the Java proxies receive the JSON text directly.
                    var jsonData = JsonConvert.SerializeObject(infolist);
                    var data = Convert.ToBase64String(Encoding.Default.GetBytes(jsonData));
                    var webservice = new Alvorio.ZtbMis.Bizlogic.WebInterface.ZTBInfoService();
                    if (!string.IsNullOrEmpty(strWebServiceUrl))
                    {
                        webservice.Url = strWebServiceUrl;
                    }
                    token = webservice.GetToken();
                    result = webservice.InformationAdd(token, data);
                }


                // A failure in the call, in deserializing, or in reaching the nested Status member
                // lands in the catch and returns false.
                WebDB_Entity.JsonResult jsonResult = JsonConvert.DeserializeObject<WebDB_Entity.JsonResult>(result);
                Sys.DB_OperationLog.Sys_OperationLog_Add_NoTran(info.loginId, (1).ToString(), info.loginId, "webservice推送公告Guid：" + info.loginId + ",公告标题：" + info.title + ",结果：" + jsonResult.AlvorioDataBody.DATA.ReturnInfo.Status, "");
                // Success requires Status to be the exact string "true"; any other value,
                // including "True", counts as failure.
                return (jsonResult.AlvorioDataBody.DATA.ReturnInfo.Status == "true") ;
            }
            catch (Exception ex)
            {
                Sys.DB_OperationLog.Sys_OperationLog_Add_NoTran(info.loginId, (1).ToString(), info.loginId, "webservice推送公告失败：公告Guid：" + info.loginId + ",公告标题：" + info.title +",异常信息：" + ex.Message, "");
                return false;
            }
        }
        /// <summary>
        /// webservice推送公告参数整理
        /// </summary>
        /// <param name="InfoId"></param>
        /// <param name="Title"></param>
        /// <param name="TitleEx"></param>
        /// <param name="Content"></param>
        /// <param name="DateRealFrom"></param>
        /// <param name="DateRealTo"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="XiaQuCode"></param>
        /// <param name="CategoryName"></param>
        /// <param name="BDSecondType"></param>
        /// <param name="taskcode"></param>
        /// <returns></returns>
        public WebDB_Entity.Information GetInfoEntity(string InfoId, string Title, string TitleEx,string Content,string DateRealFrom, string DateRealTo, string FromDate, string ToDate,string XiaQuCode, string CategoryName,string BDSecondType,string taskcode)
        {
            // Both values stay empty when there is no web request or no matching configuration,
            // and the fallbacks below then apply.
            string userGuid = "";
            string categorynum = "";

            if (HttpContext.Current!=null)
            {
                // Inside a web request the session must hold UserGuid, otherwise ToString on the
                // missing value throws.
                userGuid = HttpContext.Current.Session["UserGuid"].ToString();
            }
                
            
            // The site is switched first, so MySiteGuid is right both for the configuration lookup
            // and for the siteGuid sent to the service.
            ChangeSite_XiaQu(XiaQuCode);
            DataView dvCategoryConfig = new DB_WebDB_CategoryConfig().GetCategoryInfo_ByCategoryName(CategoryName, BDSecondType, MySiteGuid);

            // With no request, userGuid is empty, no login matches, and the fallback below
            // supplies the login.
            var loginId = DB.ExecuteToString("select LoginID from Frame_User where UserGuid='" + SqlValue(userGuid) + "'");
            //webservice接口要求Loginid值是在网站大师中存在的
            if (string.IsNullOrEmpty(loginId))
                loginId = "admin";

            // Without a configuration row the entity is still built, with an empty category
            // number.
            if (dvCategoryConfig != null && dvCategoryConfig.Count > 0)
            {
                categorynum = Convert.ToString(dvCategoryConfig[0]["CategoryNum"]);
            }

            DateTime d_gg_from = FromDate.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(FromDate);
            DateTime d_gg_to = ToDate.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(ToDate);
           DateTime d_data_from = DateRealFrom.Trim() == "" ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : Convert.ToDateTime(DateRealFrom);
            // Unlike the publish methods, a given data end date here keeps its own time of day and
            // is not pushed to 23:59:59.
            DateTime d_data_to = DateRealTo.Trim() == "" ? Convert.ToDateTime("2099-12-31") : Convert.ToDateTime(DateRealTo);
            // This config entry is read once per call and stamped on every attachment entry.
            var appUrlFlag = new Alvorio.Frame.Bizlogic.Frame_Config().GetDetail("网站推送平台标识").ConfigValue;
            WebDB_Entity.Information info = new WebDB_Entity.Information();
            info.siteGuid = MySiteGuid;//推送到指定站点
            info.infoId = InfoId;
            // Double quotes in the title, extended title and content are turned into apostrophes
            // before the entity is serialized.
            info.title = Title.Replace("\"", "'");
            info.titleEx = TitleEx.Replace("\"", "'");
            info.subTitle = "";
            info.infoProperty = "News";
            info.content = Content.Replace("\"", "'");
            info.strComment = "";
            info.linkUrl = "";
            // All dates go out as "yyyy-MM-dd HH:mm:ss" strings. infoDate carries the data start
            // and startDate/endDate carry the announcement period.
            info.infoDate = d_data_from.ToString("yyyy-MM-dd HH:mm:ss");
            info.keyWord = "";
            info.titleType = "Text";
            info.author = "";
            info.zhuanZai = "";
            info.isShowTitle = true;
            info.startDate = d_gg_from.ToString("yyyy-MM-dd HH:mm:ss");
            info.endDate = d_gg_to.ToString("yyyy-MM-dd HH:mm:ss");
            info.loginId = loginId;
            info.categoryNum = categorynum;

            info.attachFiles = new List<WebDB_Entity.AttachInfo>();
            // The attachment list is filtered by taskcode through GetAttachFile_WS and is never
            // null, though it may be empty.
            var at = GetAttachFile_WS(info.infoId, taskcode);
            if (at != null && at.Count > 0)
            {
                for (int m = 0; m < at.Count; m++)
                {

                    WebDB_Entity.AttachInfo _attachInfo = new WebDB_Entity.AttachInfo();
                    _attachInfo.attachGuid = at[m]["AttachGuid"].ToString();
                    //兼容java和非java推送公告
                    if (!IsUseJavaWeb)
                    {
                        _attachInfo.attType = "attach";
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(Path.GetExtension(Convert.ToString(at[m]["AttachFileName"]))))
                        {
                            continue;
                        }
                        _attachInfo.attType = "";
                    }
                    // attContent is left empty, so attachment bodies are never embedded in the
                    // payload; only names, lengths and guids are sent.
                    _attachInfo.attContent = "";
                    _attachInfo.attFileName = at[m]["AttachFileName"].ToString();
                    _attachInfo.attLength = at[m]["AttachLength"].ToString();
                    _attachInfo.appUrlFlag= appUrlFlag;
                    info.attachFiles.Add(_attachInfo);
                }
            }

            // The data end date travels separately as "youxiaodate" in otherAttr, since no
            // dedicated field carries it.
            info.otherAttr = new Dictionary<string, string>();
            info.otherAttr.Add("youxiaodate", d_data_to.ToString("yyyy-MM-dd HH:mm:ss"));
            return info;
        }

        public string GetSiteByXiaQu(string XiaQuCode)
        {
            // This is the only parameterized query in the class. The region code is bound as a
            // parameter instead of being concatenated.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch receives two forms of one query, a TOP 1 form with an @ parameter and a
            // rownum form with a : parameter. Both take the newest row by Row_ID.
            string sql = DatabaseSettings.CmdSwitch("SELECT Top 1 SiteGuid FROM ZHGL_SiteConfig WHERE  XiaQuCode=@XiaQuCode ORDER BY Row_ID DESC ", "SELECT * FROM (SELECT SiteGuid FROM ZHGL_SiteConfig WHERE  XiaQuCode=:XiaQuCode ORDER BY Row_ID DESC) where rownum=1");
            var cmd =db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "XiaQuCode", DbType.String, XiaQuCode);
            DataView dv=db.ExecuteDataView(cmd);
            // Returns the newest configured site for the exact code. With no row, the exception
            // stops the calling publish or delete.
            if(dv.Count>0)
                return Convert.ToString(dv[0]["SiteGuid"]);
            else
            throw new Exception("未配置该辖区站点，请联系系统管理员！");
        }

        /// <summary>
        /// 公告复制到其他站点时，为了解决冲替问题
        /// </summary>
        /// <param name="CategoryNum"></param>
        /// <param name="CurrentSiteGuid"></param>
        private void AddCacheForLastInfo(string CategoryNum,string CurrentSiteGuid)
        {
            // CategoryNum is a ★-separated list of "number_siteguid" entries. For example,
            // "C1_S1★C2_S2" with current site S1 yields only C1. Entries without exactly one
            // underscore are skipped.
            Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category detail = new Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category();
            string[] CategoryNumList = CategoryNum.Split('★');
            for (int i = 0; i < CategoryNumList.Length; i++)
            {
                string _CategoryNum;
                var _arr = CategoryNumList[i].Split('_');
                if (_arr != null && _arr.Length == 2 && _arr[1] == CurrentSiteGuid)
                {
                    _CategoryNum = _arr[0];
                }
                else
                {
                    continue;
                }

                // The newest info in each matching category is queued for cache removal. A null
                // result, meaning an empty category, is skipped.
                Alvorio.WebbuilderInfo.Bizlogic.Information.Detail_Info detail_lastInfo = this.DBInfo.SelectLastInfo(_CategoryNum);
                if (detail_lastInfo != null)
                    this.DBCache.AddInfoIDCache(detail_lastInfo.InfoID);
            }
        }
        /// <summary>
        /// 添加缓存条目
        /// </summary>
        /// <param name="InfoID"></param>
        public void AddNeedRemoveCache(string InfoID)
        {
            // Queues the info's own cache entry first, then its categories, and finally the
            // categories listed in configuration.
            DBCache.AddInfoIDCache(InfoID);

            DBCache.AddCategoryCache(InfoID);

            // The config value is split on '|' and empty segments are skipped, so "a||b" queues a
            // and b.
            string[] Cates = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("NeedRemoveCacheCates").Split('|');
            for (int i = 0; i < Cates.Length; i++)
            {
                if (Cates[i] != "")
                {
                    DBCache.AddCategoryCacheForCategoryNum(Cates[i]);
                }
            }
        }

        /// <summary>
        /// A plain field bag for PushInfo2Site. YouXiaoDate, the InfoA to InfoD fields, IsYeWu,
        /// QuYu, ZhaoBiaoLB and CaiGouFS are never read by the methods shown, while CategoryNum
        /// drives both the cache step and the category link.
        /// </summary>
        public class InfoEntity
        {
            public string InfoID;
            public string InfoContent;
            public DateTime StartDate;
            public DateTime EndDate;
            public string Title;
            public string UrlName;
            public DateTime InfoDate;
            public DateTime PubInWebDate;
            public string Author;
            public string ZhuanZai;
            public string TitleSize;
            public string titleColor;
            public bool isShowTitle;
            public int OrderNum;
            public int ClickTimes;
            public string strComment;
            public string UserGuid;
            public bool FeedBack;
            public bool IsHtml;
            public string TemplateUrl;
            public string SecondTitle;
            public string InfoType;
            public string TitleType;
            public string fwdw;
            public string fwwh;
            public string ztc;
            public DateTime fwrq;
            public DateTime YouXiaoDate;
            //特有的
            public string InfoA;
            public string InfoB;
            public string InfoC;
            public string InfoD;
            public string IsYeWu;
            public string QuYu;
            public string ZhaoBiaoLB;
            public string CaiGouFS;
            public string CategoryNum;
        }
    }
}
