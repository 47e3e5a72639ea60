/*
 * Serves attachment downloads over HTTP. A request names either a temporary file through an
 * encrypted query parameter or a stored attachment through its AttachGuid. ProcessRequest first
 * filters by User-Agent and login hash. For stored attachments it then checks the caller's unit
 * against bid-section rights, writes an encrypted download log for controlled file types, and only
 * after that streams the bytes. The bytes come from a mapped disk path or from a BLOB column, and
 * both routes end in a ResumeDownload overload that honours the start of a Range header. The
 * instance field ClientType is set in ProcessRequest and read later by IsDaiLi and IsZBR, so those
 * checks depend on that call order.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Data;
using System.IO;

using Microsoft.Practices.EnterpriseLibrary.Data;
using AlvorioBid_Constant.Enums;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Data;

  
namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 文件共有的切换下载程序
    /// </summary>
    public class DownloadAttachment : IHttpHandler, IRequiresSessionState    
    {                
        /// <summary>
        /// Runs the steps in a fixed order: browser filter, login hash, then either the temp-file
        /// branch (of=1) or the AttachGuid branch. In the AttachGuid branch the permission check,
        /// the download log and the streaming follow one another, and a failure at any step stops
        /// the later ones.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Only a non-empty User-Agent with neither Internet Explorer token "Trident" nor
            // "MSIE" is filtered, and it is refused unless it matches the whitelist. An empty or
            // missing User-Agent skips this check entirely.
            if ( !string.IsNullOrEmpty( Convert.ToString(context.Request.Headers["User-Agent"])) && !Convert.ToString(context.Request.Headers["User-Agent"]).Contains("Trident")
                && !Convert.ToString(context.Request.Headers["User-Agent"]).Contains("MSIE"))
            {
                //需要判断是否下载工具，如果是，则验证是否配置白名单
                bool isDownLoadTool = false;
                // The Bid_DownloadTool_Whitelist app setting is a semicolon-separated list with
                // empty entries dropped. Any entry found as a substring of the User-Agent admits
                // the request: "ToolA;ToolB" admits a User-Agent containing "ToolB/2".
                string whiteList = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["Bid_DownloadTool_Whitelist"]);
                if (!string.IsNullOrEmpty(whiteList))
                {
                    //判断是否在白名单内
                    var tmpArr = whiteList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in tmpArr)
                    {
                        if (Convert.ToString(context.Request.Headers["User-Agent"]).Contains(item))
                        {
                            isDownLoadTool = true;
                            break;
                        }
                    }
                }

                if (!isDownLoadTool)
                {
                    NoFound(context, "请使用ie浏览器进行文件下载！");
                    return;
                }
            }

            // When loginID is supplied it must equal the hash string computed from the current
            // identity name. A mismatch is reported as the user identity having changed.
            if (!string.IsNullOrEmpty(context.Request.QueryString["loginID"]))
            {
                if (context.Request.QueryString["loginID"] != new Hash().ComputeHashString(context.User.Identity.Name))
                {
                    NoFound(context, "当前使用的用户身份发生了变化，无法进行此操作！");
                }
            }           

            // Only the exact value of=1 selects the temporary-file branch; any other value, or no
            // parameter, goes to the AttachGuid branch.
            bool isTempFile = false;

            if (context.Request.QueryString["of"] != null)
            {
                isTempFile = context.Request.QueryString["of"].ToString() == "1";
            }

            //如果是临时文件
            if (isTempFile)
            {
                if (context.Request.QueryString["fp"] == null)
                {
                    NoFound(context, "参数URL错误!");
                }

                // fp is first treated as encrypted, and the decrypted path must contain
                // "AlvorioMisTempFile" and no "./". If decryption throws, the raw value goes
                // through Functions.Base64AndEnCode instead, and those two substring tests are not
                // applied to it.
                string fileUrl = context.Request.QueryString["fp"].ToString();
                try
                {
                    fileUrl = Alvorio.Frame.Common.EncryptOperate.Decrypt(fileUrl, "flowwork");
                    if (fileUrl.Contains("./")) NoFound(context, "参数URL错误!");
                    if (!fileUrl.Contains("AlvorioMisTempFile")) NoFound(context, "参数URL错误!");
                }
                catch
                {
                    fileUrl = Functions.Base64AndEnCode(fileUrl, false);
                }

                // IsInsideFolder resolves ".." segments and compares the result with the temp
                // root, so a path that resolves outside that folder is refused whichever branch
                // above produced it.
                string filePath = context.Server.MapPath("~\\AlvorioMisTempFile\\" + fileUrl);
                if (!IsInsideFolder(filePath, context.Server.MapPath("~\\AlvorioMisTempFile\\")))
                {
                    NoFound(context, "参数URL错误!");
                    return;
                }

                // A temp file that doesn't exist gets no body and no message; the handler simply
                // returns.
                if (System.IO.File.Exists(filePath))
                {
                    string attachFileName = System.IO.Path.GetFileName(filePath);

                    ResumeDownload(context, filePath, attachFileName);
                }              
            }
            else //非临时文件
            {
                #region 读取AttachGuid
                // A missing AttachGuid makes ToString throw on null, and the catch reports it as a
                // parameter error.
                string strAttachGuid;
                try
                {
                    strAttachGuid = DB.SQL_Encode(context.Request.QueryString["AttachGuid"].ToString());
                }
                catch
                {
                    NoFound(context, "参数URL错误，找不到需要的AttachGuid!");
                    return;
                }

                #endregion

                int attachLength = 0;
                // Loads the ZHGL_AttachInfo_YeWu row keyed by the guid; R_HasFilled is false when
                // no row matched.
                MisGuidRow r_Attch = new MisGuidRow("ZHGL_AttachInfo_YeWu", strAttachGuid);

                if (!r_Attch.R_HasFilled)
                {
                    NoFound(context, "传入的AttachGuid找不到链表数据，请联系系统管理员！");
                }
                else
                {                    
                    // A null or non-numeric AttachLength leaves attachLength at 0.
                    try
                    {
                        attachLength = Convert.ToInt32(r_Attch["AttachLength"]);
                    }
                    catch { }

                    // Stored in the field before EnableDownLoad runs, because IsDaiLi and IsZBR
                    // branch on it.
                    ClientType = r_Attch["ClientType"].ToString();

                    // These two submission file types are refused for every caller, whatever the
                    // session holds.
                    if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_网上招投标投标文件 ||
                r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审申请文件)
                        NoFound(context, "此文件类型不在支持下载的范围内！");

                    // The permission check runs only for sessions that carry a DanWeiGuid, and
                    // only for the tender-file and prequalification-file types. Other types, and
                    // sessions without a unit, pass with no message. An empty message means
                    // allowed.
                    if (context.Session["DanWeiGuid"] != null)
                    {
                        string mess = string.Empty;
                        if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_招标文件)
                        {
                            mess = EnableDownLoad(r_Attch["ClientGuid"].ToString(), context.Session["DanWeiGuid"].ToString());
                        }
                        else if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审文件)
                        {
                            mess = EnableDownLoad_ZiShen(r_Attch["ClientGuid"].ToString(), context.Session["DanWeiGuid"].ToString());
                        }
                        else { }

                        if (mess != "")
                        {
                            NoFound(context, mess);
                            return;
                        }
                    }

                    try
                    {

                        #region 记录下载日志
                        // Holds the attachment row's ClientGuid, the owning business record, which
                        // the section lookups below match against BeiAnGuid, ChengQingGuid and
                        // similar keys.
                        string attachGuid = r_Attch["ClientGuid"].ToString();
                        // needDecrypt starts from whether ZHGL_ScanFileInfo marks this file type
                        // with NeedLog='1', and the five types below force it to true. It decides
                        // whether a download-log row must be written before streaming.
                        bool needDecrypt = DB.Check_Item_Exist("ZHGL_ScanFileInfo", "FileCode='" + r_Attch["ClientType"].ToString() + "' And NeedLog='1'");
                        bool isGmDecrypt = false;
                        string hzNo = "";
                        string biaoDuanGuid = "";
                        // subSysName starts as the value cast from 99 and changes only where a
                        // branch below sets JSGC or ZFCG. It is passed together with biaoDuanGuid
                        // to EncryoRow.
                        AlvorioBid_Constant.Enums.ClsEnum.SubSysName subSysName = (AlvorioBid_Constant.Enums.ClsEnum.SubSysName)99;
                        if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_招标文件 ||
                            r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_补充招标文件 ||
                            r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审澄清文件 ||
                            r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审文件 ||
                            r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_最高限价)
                        {
                            //工疑标的文件必须脱密，需特殊标记
                            needDecrypt = true;

                            // Section lookups run only when the session has a DanWeiGuid.
                            // Otherwise biaoDuanGuid stays empty and the log row takes the
                            // configured-key branch further down.
                            if (context.Session["DanWeiGuid"] != null)
                            {
                                subSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName.JSGC;

                                // For tender files the JSGC link table is tried first and the ZFCG
                                // table second. Each query is given both a TOP form and a rownum
                                // form, and ORDER BY BiaoDuanGuid makes the chosen section the
                                // same every time when several are linked.
                                if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_招标文件)
                                {
                                    //必须根据招标文件的ID找到对应的标段
                                    string temSql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("SELECT TOP 1 BiaoDuanGuid FROM JSGC_ZBFileAndBD WHERE BeiAnGuid='" + attachGuid + "' ORDER BY BiaoDuanGuid",
                                        "SELECT BiaoDuanGuid FROM JSGC_ZBFileAndBD WHERE BeiAnGuid='" + attachGuid + "' and rownum=1 ORDER BY BiaoDuanGuid");
                                    biaoDuanGuid = 
                                        Alvorio.MisBizLogic2.DB.ExecuteToString(temSql);

                                    if (biaoDuanGuid == "")
                                    {
                                        temSql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("SELECT TOP 1 BiaoDuanGuid FROM ZFCG_ZBFileAndBD WHERE ZhaoBiaoWJGuid='" + attachGuid + "' ORDER BY BiaoDuanGuid",
                                        "SELECT BiaoDuanGuid FROM ZFCG_ZBFileAndBD WHERE ZhaoBiaoWJGuid='" + attachGuid + "' and rownum=1 ORDER BY BiaoDuanGuid");
                                        biaoDuanGuid =
                                        Alvorio.MisBizLogic2.DB.ExecuteToString(temSql);

                                        // ZFCG is set only when the fallback found a section; if
                                        // both lookups are empty, subSysName keeps the JSGC value
                                        // set above.
                                        if (biaoDuanGuid != "")
                                        {
                                            subSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName.ZFCG;
                                        }
                                    }
                                    else
                                    {
                                        subSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName.JSGC;
                                    }
                                }
                                else if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审文件)
                                {
                                    // Prequalification files are looked up only in the JSGC table,
                                    // so subSysName stays JSGC.
                                    string temSql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("SELECT TOP 1 BiaoDuanGuid FROM JSGC_ZiShengFileAndBD WHERE BeiAnGuid='" + attachGuid + "' ORDER BY BiaoDuanGuid",
                                        "SELECT BiaoDuanGuid FROM JSGC_ZiShengFileAndBD WHERE BeiAnGuid='" + attachGuid + "' and rownum=1 ORDER BY BiaoDuanGuid");
                                    biaoDuanGuid =
                                        Alvorio.MisBizLogic2.DB.ExecuteToString(temSql);
                                }
                                else if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_补充招标文件)
                                {
                                    // Supplementary tender files resolve through the clarification
                                    // record to its filing and then to the section. The ZFCG
                                    // fallback joins the Q&A record to the tender-file link table.
                                    string temSql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(
                                        "SELECT BiaoDuanGuid FROM JSGC_BiaoDuanInfo WHERE BeiAnGuid=(SELECT TOP 1 BeiAnGuid FROM JSGC_ChengQing WHERE ChengQingGuid='" + attachGuid + "') ORDER BY BiaoDuanGuid"
                                        , "SELECT BiaoDuanGuid FROM JSGC_BiaoDuanInfo WHERE BeiAnGuid=(SELECT BeiAnGuid FROM JSGC_ChengQing WHERE ChengQingGuid='" + attachGuid + "' and rownum=1) ORDER BY BiaoDuanGuid"
                                        );
                                    biaoDuanGuid =
                                        Alvorio.MisBizLogic2.DB.ExecuteToString(temSql);

                                    if (biaoDuanGuid == "")
                                    {
                                        biaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT b.BiaoDuanGuid FROM ZFCG_DaYi a INNER JOIN ZFCG_ZBFileAndBD b ON a.ZBFileGuid=b.ZhaoBiaoWJGuid WHERE a.DaYiGuid='" + attachGuid + "' ORDER BY b.BiaoDuanGuid");
                                        if (biaoDuanGuid != "")
                                        {
                                            subSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName.ZFCG;
                                        }
                                    }
                                    else
                                    {
                                        subSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName.JSGC;
                                    }
                                }
                                else if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审澄清文件)
                                {

                                    // Prequalification clarifications join through
                                    // ZiShenBeiAnGuid, and ceiling-price records map straight to
                                    // their section; both leave subSysName at JSGC.
                                    biaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT b.BiaoDuanGuid FROM JSGC_ZSChengQing a INNER JOIN JSGC_BiaoDuanInfo b ON a.BeiAnGuid=b.ZiShenBeiAnGuid WHERE a.ZSChengQingGuid='" + attachGuid + "' ORDER BY b.BiaoDuanGuid");
                                }
                                else if (r_Attch["ClientType"].ToString() == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_最高限价)
                                {

                                    biaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT BiaoDuanGuid FROM JSGC_ZuiGaoXianJia WHERE XianJiaGuid='" + attachGuid + "'");
                                }

                                // hzNo puts the attachment Row_ID and the unit's sign-up Row_ID,
                                // each left-padded to four digits, around a yyMMdd date: Row_ID
                                // "12" and unit row "7" give "0012" + date + "0007". The unit may
                                // match through HuiYuan_DanWei_Mask as well as the session
                                // DanWeiGuid, and the UNION is written separately for SQL Server
                                // and for the dual form.
                                if (biaoDuanGuid != "")
                                {
                                    if (isGmDecrypt)
                                    {
                                        string aEncryptDW = CommonFunction.IsDBSQLServer()
                                            ? "SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE MaskGuid='" + context.Session["MaskGuid"].ToString() + "' UNION ALL SELECT '" + context.Session["DanWeiGuid"].ToString() + "'"
                                            : "SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE MaskGuid='" + context.Session["MaskGuid"].ToString() + "' UNION ALL SELECT N'" + context.Session["DanWeiGuid"].ToString() + "'  from dual";
                                        string rowNo = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT Row_ID FROM JSGC_TouBiaoDanWei WHERE BiaoDuanGuid='" + biaoDuanGuid + "' AND DanWeiGuid IN(" + aEncryptDW + ")");

                                        hzNo = string.Format("{0}{1}{2}", r_Attch["Row_ID"].ToString().PadLeft(4, '0'), DateTime.Now.ToString("yyMMdd"), rowNo.PadLeft(4, '0'));
                                    }
                                }

                            }

                        }
                        
                        // A log row is required for controlled types. A session without UserGuid
                        // gets a plain message and no file, although the response is not ended
                        // through NoFound.
                        if(needDecrypt)
                        {
                            if (context.Session["UserGuid"] == null||string.IsNullOrEmpty(context.Session["UserGuid"].ToString()))
                            {
                                LogHelper.Warn("检测到用户的登录信息异常");
                                context.Response.Write("检测到您的登录信息异常，请重新登录后下载!");
                                return;
                            }
                            // Builds the new JSGC_FileDownLoad_Log row. ClientGuid holds the
                            // business record and FileGuid the AttachGuid, and the same display
                            // name fills the downloader, recipient and operator fields.
                            MisGuidRow r_Log = new MisGuidRow("JSGC_FileDownLoad_Log");
                            r_Log["RowGuid"] = Guid.NewGuid().ToString();
                            r_Log["ClientGuid"] = attachGuid;
                            r_Log["FileName"] = r_Attch["AttachFileName"].ToString();
                            r_Log["FileGuid"] = strAttachGuid;
                            r_Log["DownloadDate"] = DateTime.Now.ToString();
                            r_Log["DownloadUserName"] = ContextHelper.GetDisplayName();
                            if (context.Session["UserGuid"] != null)
                            {
                                r_Log["DownloadUserGuid"] = context.Session["UserGuid"].ToString();
                                r_Log["LingQuCode"] = context.Session["UserGuid"].ToString();
                            }
                            if (context.Session["DanWeiGuid"] != null)
                                r_Log["DanWeiGuid"] = context.Session["DanWeiGuid"].ToString();
                            if (context.Session["DanWeiName"] != null)
                                r_Log["DanWeiName"] = context.Session["DanWeiName"].ToString();
                            r_Log["LingQuRen"] = ContextHelper.GetDisplayName();
                            r_Log["LingQuType"] = 1;
                            r_Log["OperateUserName"] = ContextHelper.GetDisplayName();
                            r_Log["OperateDate"] = DateTime.Now.ToString();
                            r_Log["HuiZhiNo"] = hzNo;
                            // With a known section, the row is encrypted against that section
                            // through EncryoRow. Without one, it is marked IsDecrypted "1" and
                            // encrypted with the shared DownAttachGMEncryKey setting.
                            if (biaoDuanGuid != "")
                            {
                                //更新标识状态
                                BranoViaEncrypt.Instance.EncryoRow(r_Log, biaoDuanGuid, subSysName);
                            }
                            else
                            {
                                r_Log["IsDecrypted"] = "1";//默认为已脱加密
                                string encryGMKey = "";
                                Alvorio.Frame.Bizlogic.Frame_Config config = new Alvorio.Frame.Bizlogic.Frame_Config();
                                // The key setting is created on first use with a GUID-based value,
                                // and later downloads read that stored value back. An empty stored
                                // value raises an exception, which the catch below reports as a
                                // log failure.
                                if (!config.CheckConfigNameIsExist("DownAttachGMEncryKey"))
                                {
                                    encryGMKey = "EP_" + Guid.NewGuid().ToString();
                                    config.Insert(Guid.NewGuid().ToString(), "DownAttachGMEncryKey", encryGMKey, "");
                                }
                                else
                                    encryGMKey = Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("DownAttachGMEncryKey");
                                if (string.IsNullOrEmpty(encryGMKey))
                                {
                                    LogHelper.Error("加密密钥未配置，请配置系统参数DownAttachGMEncryKey",new Exception("加密密钥未配置"));
                                    throw new Exception("加密密钥未配置，请联系系统管理员");
                                }

                                BranoViaEncrypt.Instance.EncryoRowByGM(r_Log, encryGMKey);
                            }

                            // Insert runs after encryption, so the stored row holds the encrypted
                            // fields.
                            r_Log.Insert();
                        }
                        #endregion
                    }
                    catch (Exception err)
                    {
                        // Any failure while building or inserting the log stops the request with
                        // "Log Fail!", so a controlled file whose log could not be written is not
                        // served.
                        LogHelper.Error("DownloadAttachment出错", err);
                        NoLog(context);
                        return;
                    }
                    #region 下载附件
                    try
                    {
                        // A non-empty FilePath on the attachment row means the file sits on disk
                        // under the site; otherwise Frame_AttachStorage is queried.
                        if (!Convert.ToString(r_Attch["FilePath"]).Equals(string.Empty))
                        {
                            // When ResumeDownload returns false, the handler returns without
                            // Response.End and keeps whatever status or partial body that overload
                            // produced.
                            if (!ResumeDownload(context, context.Server.MapPath(Convert.ToString(r_Attch["FilePath"])), Convert.ToString(r_Attch["AttachFileName"])))
                            { return; }
                        }
                        else
                        {
                            #region 连接数据库,读取数据
                            // The storage connection string comes from the
                            // Attach_ConnectionStringName config entry and falls back to
                            // Frame_ConnectionString when that entry is empty.
                            string strConn = new Alvorio.Frame.Bizlogic.AttachStorageInfo.DB_Frame_AttachConfig().GetDetail(r_Attch["Attach_ConnectionStringName"].ToString()).Attach_ConnectionString;

                            if (string.IsNullOrEmpty(strConn))
                            {
                                strConn = MisBizLogic2.Conn.GetConnectionString("Frame_ConnectionString");
                            }

                            Database db = DatabaseFactory.CreateDatabase(strConn,
                                new Sys.DB_Frame_Attach().dbProviderFactory);
                            IDataReader rs = null;
                            try
                            {                                
                                #region
                                // AttachDatabaseType "1" (the default) selects the TOP/DATALENGTH
                                // query; any other value selects the rownum/dbms_lob.getLength
                                // form. Both return FilePath in column 0, Content in column 1, and
                                // its byte length as ContentLength.
                                System.Data.Common.DbCommand comm = db.GetSqlStringCommand(
                                (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("AttachDatabaseType", "1") == "1" ? "Select Top 1 FilePath,Content,DATALENGTH(content) ContentLength from Frame_AttachStorage Where AttachGuid='" + strAttachGuid + "'" : "Select FilePath,Content,dbms_lob.getLength(Content) ContentLength from Frame_AttachStorage Where AttachGuid='" + strAttachGuid + "' and rownum=1"));
                                
                                rs = db.ExecuteReader(comm);
                                #endregion

                                if (rs.Read())
                                {
                                    //如果文件保存路径不为空则为文件服务器模式
                                    //判断文件是否存在存在则进行下载
                                    //不存在则显示附件信息！
                                    //为空则为数据库模式，则读取附件内容！
                                    if (!string.IsNullOrEmpty(Convert.ToString(rs[0])))
                                    {
                                        // A storage row with a FilePath is a file-server record
                                        // and is streamed from disk. An empty FilePath means the
                                        // bytes are in Content, which the reader overload reads
                                        // from column 1.
                                        string strFilePath = HttpContext.Current.Server.MapPath(Convert.ToString(rs[0]));
                                        if (!System.IO.File.Exists(strFilePath))
                                        {
                                            NoFound(context, "文件服务器上找不到对应的附件信息！");
                                        }
                                        if (!ResumeDownload(context, strFilePath, Convert.ToString(r_Attch["AttachFileName"])))
                                        { return; }
                                    }
                                    else
                                    {
                                        // UploadDateTime from the attachment row feeds the ETag
                                        // and Last-Modified headers. ContentLength supplies the
                                        // total length, because a reader cannot report it.
                                        if (!ResumeDownload(context, rs, Convert.ToString(r_Attch["AttachFileName"]), Convert.ToDateTime(r_Attch["UploadDateTime"]), Convert.ToInt64(rs["ContentLength"])))
                                        { return; }
                                    }
                                }
                                else
                                {
                                    NoFound(context, "找不到对应的附件信息！");
                                    return;
                                }
                            }
                            catch (Exception err_java)
                            {
                                LogHelper.Error("下载失败", err_java);
                                OutPutError(context, err_java.Message);
                                return;
                            }
                            finally
                            {
                                // The reader overload already closes rs; this guard covers the
                                // paths that never reached it.
                                if (rs != null && !rs.IsClosed) rs.Close();
                            }
                            #endregion
                        }
                    }
                    catch (Exception err)
                    {
                        LogHelper.Error("下载失败", err);
                        OutPutError(context, err.Message);
                        return;
                    }
                    #endregion
                    // Response.End runs only after a successful stream; the error paths above
                    // return before this point.
                    context.Response.End();
                }
            }
        }
        /// <summary>
        /// Sends the same download-complete SMS node for the sign-up row's RowGuid. "J" picks JSGC
        /// and "Z" picks ZFCG; any other project type sends nothing.
        /// </summary>
        private static void SmsSend(System.Data.DataRowView drv_BMInfo, string ProjectType)
        {
            if (ProjectType == "J")
            {
                new Alvorio.ZtbMis.Bizlogic.Sys.DB_Sys_SmsTemplate().SendSmsMessage(drv_BMInfo["RowGuid"].ToString(), ClsEnum.Sys_TiXingNodeName.通知交易中心完成下载工程招标文件, ClsEnum.SubSysName.JSGC);
            }
            else if (ProjectType == "Z")
            {
                new Alvorio.ZtbMis.Bizlogic.Sys.DB_Sys_SmsTemplate().SendSmsMessage(drv_BMInfo["RowGuid"].ToString(), ClsEnum.Sys_TiXingNodeName.通知交易中心完成下载工程招标文件, ClsEnum.SubSysName.ZFCG);
            }
        }
        /// <summary>
        /// Looks for the tender file's section in the JSGC link table first. An empty result
        /// switches to the ZFCG table and sets ProjectType "Z" even if that lookup is also empty,
        /// in which case BiaoDuanGuid comes back empty.
        /// </summary>
        public void GetBiaoDuanInfo(string ClientGuid, out string ProjectType, out string BiaoDuanGuid)
        {
            BiaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT BiaoDuanGuid FROM JSGC_ZBFileAndBD WHERE BeiAnGuid='" + ClientGuid + "'");

            if (string.IsNullOrEmpty(BiaoDuanGuid))
            {
                ProjectType = "Z";
                BiaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT BiaoDuanGuid FROM ZFCG_ZBFileAndBD WHERE ZhaoBiaoWJGuid='" + ClientGuid + "'");
            }
            else
            {
                ProjectType = "J";
            }
        }
        /// <summary>
        /// Returns an empty string when the unit may download the tender file, and a message
        /// otherwise. The submitting unit (IsDaiLi) and the project's agency units (IsZBR) are
        /// always allowed. Other units pass only if Bid_EnableDownloadCheck is not "1", or if the
        /// subsystem's CheckDownLoadStatus returns empty.
        /// </summary>
        private string EnableDownLoad(string ClientGuid, string DanWeiGuid)
        {
            string ProjectType = "";
            string BiaoDuanGuid;
            GetBiaoDuanInfo(ClientGuid, out ProjectType, out BiaoDuanGuid);
            // An unresolved section blocks every caller, the owner units included, because this
            // test runs before the owner checks.
            if (string.IsNullOrEmpty(BiaoDuanGuid))
                return "发生异常情况，标段标识符为空！";
            if (IsDaiLi(ClientGuid, DanWeiGuid, ProjectType))
            {
                return "";
            }
            if (IsZBR(ClientGuid, DanWeiGuid, ProjectType))
            {
                return "";
            }
            string mess = "";

            if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("Bid_EnableDownloadCheck", "1") == "1")
            {
                if (ProjectType == "J")
                {
                    mess = Alvorio.JSGCZtbMis.Bizlogic.JSGC.ZhaoBiaoFile.DB_JSGC_ZhaoBiaoFile.CheckDownLoadStatus(BiaoDuanGuid, DanWeiGuid);
                }
                else if (ProjectType == "Z")
                {
                    mess = Alvorio.ZFCGZtbMis.Bizlogic.ZFCG.ZhaoBiaoFile.DB_ZFCG_ZhaoBiaoFile.CheckDownLoadStatus(BiaoDuanGuid, DanWeiGuid);
                }
            }
            return mess;
        }

        /// <summary>
        /// Follows the same order as EnableDownLoad for prequalification files. These exist only in
        /// the JSGC subsystem, so ProjectType is fixed to "J" and the section comes from
        /// JSGC_ZiShengFileAndBD.
        /// </summary>
        private string EnableDownLoad_ZiShen(string ClientGuid, string DanWeiGuid)
        {
            string ProjectType = "J";
            string BiaoDuanGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("select top 1 BiaoDuanGuid from JSGC_ZiShengFileAndBD where BeiAnGuid='" + ClientGuid + "'");
            if (string.IsNullOrEmpty(BiaoDuanGuid))
                return "发生异常情况，标段标识符为空！";
            if (IsDaiLi(ClientGuid, DanWeiGuid, ProjectType))
            {
                return "";
            }
            if (IsZBR(ClientGuid, DanWeiGuid, ProjectType))
            {
                return "";
            }
            string mess = "";

            if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("Bid_EnableDownloadCheck", "1") == "1")
            {
                if (ProjectType == "J")
                {
                    mess = Alvorio.JSGCZtbMis.Bizlogic.JSGC.ZiGeYuShen.DB_JSGC_ZiShenWJ.CheckDownLoadStatus(BiaoDuanGuid, DanWeiGuid);
                }
            }
            return mess;
        }
        /// <summary>
        /// 取标段相关
        /// </summary>
        /// <param name="ProjectType">J为工程,Z为政府</param>
        /// <returns></returns>
        public System.Data.DataView GetBMRowInfo(string BiaoDuanGuid, string DanWeiGuid, string ProjectType)
        {
            // Fetches the unit's sign-up rows (RowGuid and payment flags) for the section. The
            // unit filter is an IN list built by GetEncryDanWeiGuidSql. Project types other than J
            // and Z return an empty DataView.
            string aEncryptDW = "";
            if (ProjectType == "J")
            {
                aEncryptDW = Alvorio.ZtbMis.Bizlogic.Sys.DB_Common.GetEncryDanWeiGuidSql(DanWeiGuid, BiaoDuanGuid, ClsEnum.SubSysName.JSGC);
                return Alvorio.MisBizLogic2.DB.ExecuteDataView("Select RowGuid,IsZhiFu,ZhiFuType From JSGC_TouBiaoDanWei Where BiaoDuanGuid='" + BiaoDuanGuid + "' And DanWeiGuid IN(" + aEncryptDW + ")");
            }
            else if (ProjectType == "Z")
            {
                aEncryptDW = Alvorio.ZtbMis.Bizlogic.Sys.DB_Common.GetEncryDanWeiGuidSql(DanWeiGuid, BiaoDuanGuid, ClsEnum.SubSysName.ZFCG);
                return Alvorio.MisBizLogic2.DB.ExecuteDataView("Select RowGuid,IsZhiFu,ZhiFuType From Zfcg_TouBiaoBaoMing Where BiaoDuanGuid='" + BiaoDuanGuid + "' And TouBiaoDanWeiGuid IN(" + aEncryptDW + ")");
            }
            else
            {
                return new DataView();
            }
        }
        /// <summary>
        /// True when the unit equals the SBR_UnitGuid of the file's filing record. For "J" the
        /// table depends on the ClientType field, so that field must be set first; when no branch
        /// applies, the unit is compared against an empty string.
        /// </summary>
        public bool IsDaiLi(string ClientGuid, string DanWeiGuid, string ProjectType)
        {
            string CaiGouDWGuid = "";
            if (ProjectType == "J")
            {
                if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_招标文件)
                {
                    CaiGouDWGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT SBR_UnitGuid FROM JSGC_ZhaoBiaoFileBeiAn WHERE BeiAnGuid='" + ClientGuid + "'");
                }
                if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审文件)
                {
                    CaiGouDWGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT SBR_UnitGuid FROM JSGC_ZiShenWJ WHERE BeiAnGuid='" + ClientGuid + "'");
                }
            }
            else if (ProjectType == "Z")
            {
                CaiGouDWGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("SELECT SBR_UnitGuid FROM Zfcg_ZhaoBiaoFile WHERE ZhaoBiaoFileGuid='" + ClientGuid + "'");
            }

            return CaiGouDWGuid == DanWeiGuid;
        }
        /// <summary>
        /// True when any returned DanWeiGuid equals the unit. For "J" these are the agency-type
        /// rows in JSGC_ProjectRights for the file's project; for "Z" it is the section's
        /// purchasing unit. The "J" queries again depend on the ClientType field.
        /// </summary>
        public bool IsZBR(string ClientGuid, string DanWeiGuid, string ProjectType)
        {
            bool isok = false;
            DataView dv = null;

            if (ProjectType == "J")
            {
                if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_招标文件)
                {
                    dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("select DanWeiGuid from JSGC_ProjectRights where DanWeiType='" + Convert.ToInt32(ClsEnum.Sys_DanWeiType.招标代理机构).ToString() + "' and ProjectGuid=(select ProjectGuid from JSGC_ZhaoBiaoFileBeiAn where BeiAnGuid='" + ClientGuid + "')");
                }
                if (ClientType == AlvorioBid_Constant.Params.JSGC_GlobalParams.SF_资审文件)
                {
                    string strsql = string.Format(@"select top 1 DanWeiGuid from JSGC_ProjectRights t 
                                    inner join JSGC_BiaoDuanInfo t2 on t2.ProjectGuid = t.ProjectGuid
                                    inner join JSGC_ZiShengFileAndBD t3 on t3.BiaoDuanGuid = t2.BiaoDuanGuid
                                    where t3.BeiAnGuid = '{0}' and t.DanWeiType = '{1}'
                                    order by t3.Row_ID desc", ClientGuid, Convert.ToInt32(ClsEnum.Sys_DanWeiType.招标代理机构));
                    dv = Alvorio.MisBizLogic2.DB.ExecuteDataView(strsql);
                }
            }
            else if (ProjectType == "Z")
            {
                dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("SELECT CaiGouDWGuid as DanWeiGuid FROM ZFCG_BiaoDuan where BiaoDuanGuid=(SELECT BiaoDuanGuid FROM Zfcg_ZhaoBiaoFile where ZhaoBiaoFileGuid='" + ClientGuid + "')");
            }
            foreach (System.Data.DataRowView item in dv)
            {
                if (Convert.ToString(item["DanWeiGuid"]).Equals(DanWeiGuid))
                {
                    isok = true;
                    break;
                }
            }
            return isok;
        }
        /// <summary>
        /// Decides whether the unit has paid for the section: IsZhiFu "1" or ZhiFuType "1" on its
        /// sign-up row grants access. For "Z", when neither flag is set and the section's
        /// announcement has BiaoShuPriceType "2", a paid sign-up on any section of that
        /// announcement counts. Other project types return true.
        /// </summary>
        public bool GetPayInfo(string BiaoDuanGuid, string DanWeiGuid, string ProjectType)
        {
            string DanWeiGuidS = "";
            if (ProjectType == "J")
            {
                DanWeiGuidS = Alvorio.ZtbMis.Bizlogic.Sys.DB_Common.GetEncryDanWeiGuidSql(DanWeiGuid, BiaoDuanGuid, ClsEnum.SubSysName.JSGC);
                System.Data.DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("Select IsZhiFu,ZhiFuType From JSGC_TouBiaoDanWei WHere DanWeiGuid IN(" + DanWeiGuidS + ") And BiaoDuanGuid='" + BiaoDuanGuid + "'");
                // Only the first matched sign-up row is read.
                if (dv[0]["IsZhiFu"].ToString() == "1")
                {
                    return true;
                }
                else if (dv[0]["ZhiFuType"].ToString() == "1")
                {
                    //1按标段
                    return true;
                }
                return false;
            }
            else if (ProjectType == "Z")
            {
                DanWeiGuidS = Alvorio.ZtbMis.Bizlogic.Sys.DB_Common.GetEncryDanWeiGuidSql(DanWeiGuid, BiaoDuanGuid, ClsEnum.SubSysName.ZFCG);
                System.Data.DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("Select IsZhiFu,ZhiFuType From Zfcg_TouBiaoBaoMing Where TouBiaoDanWeiGuid IN(" + DanWeiGuidS + ") And BiaoDuanGuid='" + BiaoDuanGuid + "'");
                if (dv[0]["IsZhiFu"].ToString() == "1")
                {
                    return true;
                }
                else if (dv[0]["ZhiFuType"].ToString() == "1")
                {
                    return true;
                }
                else
                {
                    string sqlBgg = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("Select BiaoShuPriceType,ZhaoBiaoGGGuid From Zfcg_ZhaoBiaoGG where ZhaoBiaoGGGuid=(Select top 1 ZhaoBiaoGGGuid FROM ZFCG_ZhaoBiaoGGAndBD WHERE BiaoDuanGuid='" + BiaoDuanGuid + "')"
                        , "Select BiaoShuPriceType,ZhaoBiaoGGGuid From Zfcg_ZhaoBiaoGG where ZhaoBiaoGGGuid=(Select ZhaoBiaoGGGuid FROM ZFCG_ZhaoBiaoGGAndBD WHERE BiaoDuanGuid='" + BiaoDuanGuid + "' and rownum=1)");

                    DataView dvBgg = Alvorio.MisBizLogic2.DB.ExecuteDataView(sqlBgg);

                    // Example: sections A and B share one announcement priced per announcement. A
                    // unit that paid on A but has an unpaid row on B gets true for B through this
                    // query.
                    if (dvBgg.Count > 0 && dvBgg[0]["BiaoShuPriceType"].ToString() == "2") //按采购公告设定, 用该采购公告的价格查看权限
                    {
                        string SQLString = "Select IsZhiFu,ZhiFuType From Zfcg_TouBiaoBaoMing Where BiaoDuanGuid  In (";
                        SQLString += "Select BiaoDuanGuid From ZFCG_ZhaoBiaoGGAndBD Where ZhaoBiaoGGGuid='" + dvBgg[0]["ZhaoBiaoGGGuid"].ToString() + "'";
                        SQLString += ") And IsZhiFu='1' And TouBiaoDanWeiGuid IN(" + DanWeiGuidS + ")";

                        System.Data.DataView dv_ZBGG = Alvorio.MisBizLogic2.DB.ExecuteDataView(SQLString);
                        if (dv_ZBGG.Count > 0)
                        {
                            if (dv_ZBGG[0]["IsZhiFu"].ToString() == "1")
                            {
                                return true;
                            }
                            if (dv_ZBGG[0]["ZhiFuType"].ToString() == "1")
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Opens the file with FileShare.ReadWrite, so other processes may keep it open for
        /// writing. The file's UTC last-write time takes the place of the upload date in the ETag.
        /// </summary>
        private bool ResumeDownload(HttpContext httpContext, string filePath, string attachFileName)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return ResumeDownload(httpContext, fileStream, attachFileName, File.GetLastWriteTimeUtc(filePath));
        }
        /// <summary>
        /// Writes the stream as an attachment, starting at the byte named by a Range header.
        /// Returns false on an If-Range mismatch (412), on a start outside the file, or on an I/O
        /// error. Once header writing begins, the reader and stream are closed in the inner
        /// finally.
        /// </summary>
        private bool ResumeDownload(HttpContext httpContext, Stream fileStream, string attachFileName, DateTime uploadDateTime)
        {
            httpContext.Response.Clear();

            bool flag = true;

            //下面的函数检查客户端是否已经取消了下载
            try
            {               
                long startBytes = 0;
                //定义缓冲大小,10KB
                int bufferSize = 10240;

                // 读取周期
                BinaryReader reader = new BinaryReader(fileStream);
                long fileLength = fileStream.Length;
                string rangeTime = uploadDateTime.ToString("r");
                // The ETag is the UTF-8 URL-encoded file name followed by the RFC1123 date. An
                // If-Range value is compared with its quotes stripped, and a mismatch yields 412
                // instead of a full body.
                string eTag = HttpUtility.UrlEncode(attachFileName, Encoding.UTF8) + rangeTime;

                if (fileLength > long.MaxValue)
                {
                    NoFound(httpContext, "文件过大！");
                    return false;
                }

                if ((httpContext.Request.Headers["If-Range"] != null))
                {
                    if (httpContext.Request.Headers["If-Range"].Replace("\"", "") != eTag)
                    {
                        httpContext.Response.StatusCode = 412;
                        return false;
                    }
                }
                try
                {
                    httpContext.Response.Clear();

                    //如果下载请求是获取文件的一部分，那么在HTTP响应中要设置Header属性1

                    if ((httpContext.Request.Headers["Range"] != null))
                    {
                        // In mobile mode, 206 and the range headers are sent only when startBytes
                        // > 0, further down. Outside mobile mode any Range request gets 206 here,
                        // even "bytes=0-".
                        if (!IsRunInMobile())
                        {
                            httpContext.Response.StatusCode = 206;
                        }
                        // 获取终止请求
                        string[] range_s = httpContext.Request.Headers["Range"].Split(new char[] { '=', '-' });
                        // Only the start of the range is used: "bytes=500-999" splits into
                        // "bytes", "500" and "999", so startBytes is 500. The end is ignored and
                        // the rest of the file is sent; a start at or beyond the length returns
                        // false with no body.
                        startBytes = Convert.ToInt64(range_s[1]);                        
                        if ((startBytes < 0) || (startBytes >= fileLength))
                        {
                            return false;
                        }
                    }

                    // Unbuffered output lets each flushed chunk reach the client as soon as it is
                    // read.
                    httpContext.Response.Buffer = false;                    

                    if (!IsRunInMobile())
                    {
                        httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                        httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                    }

                    httpContext.Response.AppendHeader("Last-Modified", rangeTime);
                    httpContext.Response.ContentType = "application/octet-stream";
                    // UrlEncode writes spaces as "+", which browsers would keep literally in the
                    // saved name, so they are turned into %20.
                    httpContext.Response.AddHeader("Content-Disposition", "attachment;filename="
                        + HttpUtility.UrlEncode(attachFileName, Encoding.UTF8).Replace("+", "%20"));
                    httpContext.Response.AddHeader("Content-Length", (fileLength - startBytes).ToString());
                    httpContext.Response.AddHeader("Connection", "Keep-Alive");
                    httpContext.Response.ContentEncoding = Encoding.UTF8;

                    if (startBytes > 0)
                    {
                        // Example: a 2000-byte file resumed at 500 sends Content-Length 1500 and
                        // "bytes 500-1999/2000".
                        httpContext.Response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", startBytes, fileLength - 1, fileLength));
                        if (IsRunInMobile())
                        {
                            httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                            httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                            httpContext.Response.StatusCode = 206;
                        }
                    }

                    // Seeks to startBytes so the first chunk begins at the requested offset.
                    reader.BaseStream.Seek(startBytes, SeekOrigin.Begin);
                    //计算分块数
                    int maxCount = (int)Math.Ceiling((fileLength - startBytes + 0.0) / bufferSize);
                    for (int i = 0; i < maxCount && httpContext.Response.IsClientConnected; i++)
                    {
                        httpContext.Response.BinaryWrite(reader.ReadBytes(bufferSize));
                        httpContext.Response.Flush();
                    }
                }
                catch
                {
                    flag = false;
                }
                finally
                {
                    //关闭本地文件IO
                    reader.Close();
                    //关闭本地文件流
                    fileStream.Close();
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Streams the Content column of an open storage reader; the caller passes the length
        /// because IDataReader cannot report it. The headers and Range handling match the stream
        /// overload, except that only a negative start is refused here.
        /// </summary>
        private bool ResumeDownload(HttpContext httpContext, IDataReader reader, string attachFileName, DateTime uploadDateTime, long fileLength)
        {
            httpContext.Response.Clear();

            bool flag = true;

            //下面的函数检查客户端是否已经取消了下载
            try
            {
                long startBytes = 0;
                //定义缓冲大小,100KB
                int bufferSize = 102400;
                Byte[] buffer = new Byte[bufferSize];

                string rangeTime = uploadDateTime.ToString("r");
                string eTag = HttpUtility.UrlEncode(attachFileName, Encoding.UTF8) + rangeTime;

                if ((httpContext.Request.Headers["If-Range"] != null))
                {
                    if (httpContext.Request.Headers["If-Range"].Replace("\"", "") != eTag)
                    {
                        httpContext.Response.StatusCode = 412;
                        return false;
                    }
                }
                try
                {
                    httpContext.Response.Clear();

                    //如果下载请求是获取文件的一部分，那么在HTTP响应中要设置Header属性1

                    if ((httpContext.Request.Headers["Range"] != null))
                    {
                        if (!IsRunInMobile())
                        {
                            httpContext.Response.StatusCode = 206;
                        }
                        // 获取终止请求
                        string[] range_s = httpContext.Request.Headers["Range"].Split(new char[] { '=', '-' });
                        startBytes = Convert.ToInt64(range_s[1]);
                        if ((startBytes < 0))
                        {
                            return false;
                        }
                    }

                    httpContext.Response.Buffer = false;

                    if (!IsRunInMobile())
                    {
                        httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                        httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                    }

                    httpContext.Response.AppendHeader("Last-Modified", rangeTime);
                    httpContext.Response.ContentType = "application/octet-stream";
                    httpContext.Response.AddHeader("Content-Disposition", "attachment;filename="
                        + HttpUtility.UrlEncode(attachFileName, Encoding.UTF8).Replace("+", "%20"));
                    httpContext.Response.AddHeader("Content-Length", (fileLength - startBytes).ToString());
                    httpContext.Response.AddHeader("Connection", "Keep-Alive");
                    httpContext.Response.ContentEncoding = Encoding.UTF8;

                    if (startBytes > 0)
                    {
                        httpContext.Response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", startBytes, fileLength - 1, fileLength));
                        if (IsRunInMobile())
                        {
                            httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                            httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                            httpContext.Response.StatusCode = 206;
                        }
                    }                    

                    int indexNum = 0;
                    long readCount;
                    // GetBytes reads column 1 at offset startBytes + indexNum × 102400. For
                    // example, 250000 bytes read from 0 arrive as 102400, 102400 and 45200 bytes,
                    // and the next read returns 0, which ends the loop.
                    while ((readCount = reader.GetBytes(1, startBytes + indexNum * bufferSize, buffer, 0, bufferSize)) > 0 && httpContext.Response.IsClientConnected)
                    {
                        httpContext.Response.OutputStream.Write(buffer, 0, (int)readCount);
                        httpContext.Response.Flush();
                        indexNum++;
                    }
                }
                catch
                {
                    flag = false;
                }
                finally
                {
                    //关闭本地文件IO
                    reader.Close();
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Normalises both paths and appends a separator to the root, so a sibling folder such as
        /// "AlvorioMisTempFile2" cannot pass the prefix test. The comparison ignores case, as
        /// Windows paths do.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Reads the IsRunInMobile app setting; only the exact value "1" turns mobile mode on,
        /// which changes when 206 and the range headers are sent.
        /// </summary>
        public bool IsRunInMobile()
        {
            return System.Configuration.ConfigurationManager.AppSettings["IsRunInMobile"] == "1";
        }
        /// <summary>
        /// Writes the message with "系统出现异常:" in front, leaves the status at its default, and ends
        /// the response through Response.End.
        /// </summary>
        private void NoFound(HttpContext context, string ErroDes)
        {
            context.Response.Write("系统出现异常:" + ErroDes);
            context.Response.End();
        }
        /// <summary>
        /// Uses the same message format as NoFound but sets status 500; it serves failures while
        /// reading or streaming the attachment.
        /// </summary>
        private void OutPutError(HttpContext context, string ErroDes)
        {
            context.Response.StatusCode = 500;
            context.Response.Write("系统出现异常:" + ErroDes);
            context.Response.End();
        }
        /// <summary>
        /// Writes "Log Fail!" and ends the response; it is used when the download log could not be
        /// written.
        /// </summary>
        private void NoLog(HttpContext context)
        {
            context.Response.Write("Log Fail!");
            context.Response.End();
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request, so the ClientType
        /// field is never shared between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set from the attachment row in ProcessRequest. IsDaiLi and IsZBR read it to pick their
        /// "J" queries, so it is still empty if they run before it is set.
        /// </summary>
        private string ClientType = "";
    }
}
