/*
 * Static extension helpers on TBContext that decide per-area behaviour, fetch and check bid units'
 * credit (dishonesty) counts, and download scanned credit-library files and merge them into one
 * PDF. The area switches read TBContext.DQInfo or BasicDB values, and they gate the credit calls.
 * GetCreditInfo fills a CreditCount cell on each unit row, GetCreditInfo_WithOutCXK stores one
 * count in project extra info, and CheckALLCreditInfo reads those results back to decide whether
 * the bid may go ahead. For scan files, GetAllScanFileIDByTableName picks the chosen file rows;
 * GenScanFilePDF or GenScanFilePDF_ZhuTiKu then downloads them into a ScanFileDownloads folder,
 * converts non-PDF files to PDF and merges them. Downloads by URL try HttpClient first and fall
 * back to a hand-built TLS 1.2 client for HTTPS.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using System.IO;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Holds no instance state; the only shared members are the static HttpClient and the fixed
    /// credit endpoint, neither of which is reassigned after type initialisation.
    /// </summary>
    public static class JSExtensions
    {

        #region 判断地区

        /// <summary>
        /// 判断是否为第三方版本
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool IsThirdParty(this TBContext TBContext)
        {
            // Matches BasicDB.AreaAliasName exactly against a fixed list of third-party edition
            // names; any other alias gives false, and the comparison is case- and width-sensitive.
            switch (TBContext.BasicDB.AreaAliasName)
            {
                case "九稳宝":
                case "九稳宝（江苏省版）":
                case "九稳宝（武进版）":
                case "九稳宝（张家港保税区版）":
                case "九稳宝（射阳版）":
                case "蔓延投保通":
                case "蔓延工具（淮安版）":
                case "诚公工具":
                case "富深协通网上投标文件制作工具":
                case "投标云管家":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否允许电子章扫描件选择
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool AllowScanSelection(this TBContext TBContext)
        {
            // Only these three DQInfo codes allow picking electronic-seal scans; the match is
            // exact, so a code with different casing falls to the default and returns false.
            switch (TBContext.DQInfo)
            {
                case "DQNanTongGGZY":
                case "DQYangZhouJava":
                case "DQHuaiAnGGZYNew":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        ///  2025新增的两个地区需求，附件节点和投标扫描件的附件要求
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool IsDownloadAttachment2025(this TBContext TBContext)
        {
            // DQHuaiAnGGZYNew and DQYangZhouJava are the only area codes that get the
            // attachment-node and bid-scan attachment handling; every other code returns false.
            switch (TBContext.DQInfo)
            {
                case "DQHuaiAnGGZYNew":
                case "DQYangZhouJava":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 受限保证金保函查询
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool IsNeedCheckCredit(this TBContext TBContext)
        {
            // Areas where the restricted-deposit credit check always applies, whatever the
            // payment-order flag says; GetCreditInfo and CheckALLCreditInfo proceed when either
            // this or IsNeedCheckCredit_PaymentOrder is true.
            switch (TBContext.DQInfo)
            {
                case "DQTaiZhouGZZY":
                case "DQYangZhouJava":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否需要查询保函开具信息
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool IsNeedCheckCredit_PaymentOrder(this TBContext TBContext)
        {
            // For the listed areas the result follows BasicDB.IsNeedPaymentOrder, so configuration
            // can switch the check on or off per install; every other area returns false whatever
            // the flag holds. The cases are grouped separately but all return the same value.
            switch (TBContext.DQInfo)
            {
                case "DQNanTongGGZY":
                case "DQWuXiJGGZ":
                case "DQHuaiAnGGZYNew":
                    return TBContext.BasicDB.IsNeedPaymentOrder;
                case "DQZhenJiangJava":
                case "DQZhenJiangShuiLi":
                case "DQWXShuiLi":
                    return TBContext.BasicDB.IsNeedPaymentOrder;
                case "DQXuZhou7.0":
                    return TBContext.BasicDB.IsNeedPaymentOrder;
                case "DQChangZhouXin":
                    return TBContext.BasicDB.IsNeedPaymentOrder;
                default:
                    return false;
            }
        }

        #endregion 判断地区

        /// <summary>
        /// Fixed POST endpoint used only when DQInfo is DQWXShuiLi; every other area calls the
        /// getCreditJs web method at BasicDB.WebServiceIP instead.
        /// </summary>
        private static readonly string CreditInterfaceUrl_WXShuiLi = "http://203.0.113.10:2091/AlvorioWebService/rest/wxslrestzhutiservice/getcreditjs";

        /// <summary>
        /// 获取失信接口数据（受限保证金标段类型）
        /// </summary>
        /// <param name="TBContext"></param>
        /// <param name="oRow"></param>
        public static void GetCreditInfo(this TBContext TBContext, DataRow oRow)
        {
            // A null row is ignored, and areas with neither credit check enabled make no network
            // call and leave the row untouched.
            if (oRow == null) return;
            if (IsNeedCheckCredit(TBContext) == false && IsNeedCheckCredit_PaymentOrder(TBContext) == false)
                return;
            try
            {
                // Clears the count before the call so that any failure below leaves an empty
                // CreditCount, which CheckALLCreditInfo reads as data not obtained rather than as
                // zero.
                oRow["CreditCount"] = "";
                // The unit name and organisation code come from the caller's row; the MD5 of the
                // unit name is sent with them as the validation code.
                string dwName = Convert.ToString(oRow["DWName"]);
                string unitOrgNum = Convert.ToString(oRow["ZuZhiJiGou"]);
                string Validatecode = ComFunction.GetMD5(dwName);
                object obj = null;
                // Chooses the transport: a form POST with named fields for DQWXShuiLi, otherwise a
                // positional web-service call whose arguments are ordered name, validation code,
                // organisation code.
                if (TBContext.DQInfo == "DQWXShuiLi")
                {
                    Golobal.Log.Info("获取失信接口：CreditInterfaceUrl_WXShuiLi:" + CreditInterfaceUrl_WXShuiLi + ";DanWeiname:" + dwName + ";Validatecode:" + Validatecode + ";UnitOrgNum:" + unitOrgNum);
                    obj = ComFunction.InvokePost(CreditInterfaceUrl_WXShuiLi, new Dictionary<string, string>()
                        {
                            { "danweiname", dwName },
                            { "validatecode", Validatecode },
                            { "legal_code", unitOrgNum },
                        });

                }
                else
                { 
                    Golobal.Log.Info("获取失信接口：WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";DanWeiname:" + dwName + ";Validatecode:" + Validatecode + ";UnitOrgNum:" + unitOrgNum);
                    obj = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "getCreditJs", new string[] { dwName, Validatecode, unitOrgNum });
                }
                 
                Golobal.Log.Info("获取失信接口return:" + obj);
                // The reply must be a JSON object with code and sxcount entries; a null reply or a
                // missing key throws and lands in the catch, leaving CreditCount empty.
                var json = JSONHelper.DeserializeObject<Dictionary<string, object>>(obj.ToString());
                // Only code "200" with an integer sxcount writes a count: a reply with code 200
                // and sxcount "2" stores 2, while code 500 or sxcount "abc" keeps the empty value.
                if (json["code"].ToString() == "200")
                {
                    if (int.TryParse(json["sxcount"].ToString(), out int sxcount))
                    {
                        oRow["CreditCount"] = sxcount;
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged and swallowed, so a failure on one unit row does not stop the
                // caller from going on to the next row.
                Golobal.Log.Error("获取失信接口-Error:", err);
            }
        }

        /// <summary>
        /// 异步任务，等待结果，由于导入失信引发UI线程堵塞，所以需要保持UI线程，导致引擎停止
        /// </summary>
        /// <param name="action"></param>
        public static void RunAsync(this Action action)
        {
            // Runs the action as a thread-pool task and keeps the calling UI thread responsive by
            // pumping messages every 40 ms until the task completes; the caller's code still waits
            // here until then.
            var task = Task.Factory.StartNew(action);
            while (!task.IsCompleted)
            {
                // DoEvents processes pending window messages, so other handlers, including a
                // second click on the same control, can run during the wait.
                Application.DoEvents();
                System.Threading.Thread.Sleep(40);
            }
        }

        /// <summary>
        /// 获取信用江苏数据（不依赖对接CXK同步）
        /// </summary>
        /// <param name="TBContext"></param>
        public static void GetCreditInfo_WithOutCXK(this TBContext TBContext)
        {
            // Everything runs inside try/finally, so the progress bar is always ended, even on the
            // early returns for a missing certificate mode or a name mismatch.
            try
            {
                // 防止证书中的企业名称和投标文件配置的企业名称不一致
                if (TBContext.Instance.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.None)
                {
                    // Stops before reading the certificate when no certificate mode has been
                    // chosen; nothing is saved in that case.
                    MsgBox.ShowInformation("请先选择证书认证方式！");
                    return;
                }
                TBContext.FireInitProcessBar("获取证书信息中...", 0, 100);
                string dwName = TBContext.CAContext.GetCertUnitName();
                // The unit name on the certificate must equal the configured bidding unit TBDW
                // exactly, so the lookup is for the same unit the bid is for; on a mismatch the
                // stored value is left as it was.
                if (TBContext.TBDW != dwName)
                {
                    MsgBox.ShowInformation("证书名称不一致！证书名称应该为【" + TBContext.TBDW + "】，请确认。");
                    return;
                }
                string unitOrgNum = TBContext.CAContext.GetUnitOrgNum();
                string Validatecode = ComFunction.GetMD5(dwName);
                TBContext.FireDoProcess("获取【信用江苏】数据中...", 30);
                Golobal.Log.Info("获取失信接口：WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";DanWeiname:" + dwName + ";Validatecode:" + Validatecode + ";UnitOrgNum:" + unitOrgNum);
                // Always uses the web-service call at WebServiceIP, unlike GetCreditInfo, which
                // switches to a POST for DQWXShuiLi.
                var obj = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "getCreditJs", new string[] { dwName, Validatecode, unitOrgNum });
                Golobal.Log.Info("获取失信接口return:" + obj);
                var json = JSONHelper.DeserializeObject<Dictionary<string, object>>(obj.ToString());
                // A valid count is saved under 有无失信行为 and the method returns at once; any other
                // reply falls through and saves an empty value, so an old count does not survive a
                // failed refresh.
                if (json["code"].ToString() == "200")
                {
                    if (int.TryParse(json["sxcount"].ToString(), out int sxcount))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", sxcount.ToString());
                        return;
                    }
                }
                TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", "");
            }
            catch (Exception err)
            {
                // Exceptions, including a null reply, also store an empty value, so
                // CheckALLCreditInfo later reports the data as not obtained.
                Golobal.Log.Error("获取信用江苏数据失败", err);
                TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", "");
            }
            finally
            {
                TBContext.FireDoProcess("获取完成", 100);
                TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// 验证是否存在失信信息(只验证勾选的单位)
        /// </summary>
        /// <param name="TBContext"></param>
        /// <returns></returns>
        public static bool CheckALLCreditInfo(this TBContext TBContext,out string msg)
        {
            // msg is always assigned; the return value says whether the bid may proceed and msg
            // explains why.
            msg = "";
            // DQXuZhou7.0 projects of XMType "3" use the single stored count under 有无失信行为 instead
            // of per-unit rows: "0" passes, "2" fails with a count message, and a non-numeric or
            // missing value fails as not obtained.
            if (TBContext.DQInfo == "DQXuZhou7.0" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                if (int.TryParse(TBContext.ProjectFileInfo.GetProjectInforEx("有无失信行为"), out int sxcount_XuZhou7))
                {
                    if (sxcount_XuZhou7 == 0)
                    {
                        msg = "无失信行为。";
                        return true;
                    }
                    else
                    {
                        msg = $"存在{sxcount_XuZhou7}条失信行为！";
                        return false;
                    }
                }
                else
                {
                    msg = "未获取到失信信息，请确认网络状态后重新【同步信用数据】！";
                    return false;
                }
            }
            // DQYangZhouJava projects whose WithOutCXK extra info is "1" follow the same
            // stored-count rule as the branch above.
            if (TBContext.DQInfo == "DQYangZhouJava" && TBContext.ProjectFileInfo.GetProjectInforEx("WithOutCXK") == "1")
            {
                if (int.TryParse(TBContext.ProjectFileInfo.GetProjectInforEx("有无失信行为"), out int sxcount_YzJava))
                {
                    if (sxcount_YzJava == 0)
                    {
                        msg = "无失信行为。";
                        return true;
                    }
                    else
                    {
                        msg = $"存在{sxcount_YzJava}条失信行为！";
                        return false;
                    }
                }
                else
                {
                    msg = "未获取到失信信息，请确认网络状态后重新【同步信用数据】！";
                    return false;
                }
            }
            // All other areas check the chosen unit rows only when a credit check applies;
            // otherwise the method passes with msg left empty.
            if (TBContext.IsNeedCheckCredit() == true || TBContext.IsNeedCheckCredit_PaymentOrder() == true)
            {
                // IsNode=0 rows are the unit rows; only those with IsChoose set are checked, in ID
                // order, so the first unit reported is the one with the lowest ID.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from QyXinYongList where IsNode=0 and IsChoose=true order by ID");
                // Having no chosen unit is a failure, not a pass, because there is nothing to
                // check.
                if (dv.Count == 0)
                {
                    msg = "获取投标单位信息失败，获取失信数据前，请【同步诚信库】并选择投标单位！";
                    return false;
                }
                try
                {
                    // 存在失信行为
                    DataRowView dvrn = dv.Cast<DataRowView>().FirstOrDefault(drv =>
                    {
                        // Finds the first chosen unit with a positive CreditCount; DBNull counts
                        // as no record.
                        object state = drv["CreditCount"];
                        return state != DBNull.Value && Convert.ToInt32(state) > 0;
                    });
                    
                    // A positive count takes priority over missing data: with units at 2, empty
                    // and 0, the result is a failure naming the unit with 2, not a not-obtained
                    // message.
                    if (dvrn != null)
                    {
                        msg = $"【{dvrn["DWName"]}】存在{dvrn["CreditCount"]}条失信行为！";
                        // Sums only the positive integer counts across all chosen units and stores
                        // the total; for example 2, DBNull and 3 store "5".
                        int num = dv.Cast<DataRowView>().Sum(drv => {
                            object state = drv["CreditCount"];
                            if (state == DBNull.Value) return 0;
                            return int.TryParse(state.ToString(), out int result) && result > 0 ? result : 0;
                        });
                        TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", num.ToString());
                        return false;
                    }
                    // 未获取到数据
                    DataRowView dvrw = dv.Cast<DataRowView>().FirstOrDefault(drv => string.IsNullOrEmpty(drv["CreditCount"]?.ToString()));
                    // Reached only when no unit has a positive count; a null or empty CreditCount
                    // on any unit means its lookup failed, so the stored value is cleared.
                    if (dvrw != null)
                    {
                        msg = $"【{dvrw["DWName"]}】未获取到失信信息，请确认网络状态后重新【同步诚信库】！";
                        TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", "");
                        return false;
                    }
                    else
                    {
                        // Every chosen unit has a count of zero or less, so "0" is stored and the
                        // check passes.
                        msg = $"无失信行为。";
                        TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", "0");
                        return true;
                    }
                }
                catch (Exception err)
                {
                    // Any error while reading the counts, such as a value that cannot be converted
                    // to an integer, clears the stored value and fails the check.
                    Golobal.Log.Error("验证失信数据异常-Error:", err);
                    msg = "未获取到失信信息，请检查网络配置后重新【同步诚信库】！";
                    TBContext.ProjectFileInfo.SaveProjectExInfor("有无失信行为", "");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        #region 徐州地区特殊判断

        /// <summary>
        /// 徐州地区判断，国有资金投资需追加单位工程代码
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsXuZhouNeedCover(this TBContext context)
        {
            // Returns true only for a fixed set of GCBH project codes, matched as whole strings;
            // there is no prefix rule, so any other code gives false.
            switch (context.ProjectFileInfo.CurrentProject.GCBH)
            {
                case "E3203010380000841001003":
                case "E3203010380000913001001":
                case "E3203010380000885001002":
                case "E3203010380000909001001":
                case "E3203010380000838002001":
                case "E3203010380000905001001":
                case "E3203010380000914001001":
                case "E3203010380000905001002":
                case "E3203010380000911001001":
                case "E3203010380000900001001":
                case "E3203010380000915001001":
                case "E3203010380000887001001":
                case "E3203010380000875001001":
                case "E3203010380000851001001":
                case "E3203010380000908001001":
                case "E3203010380000910001001":
                case "E3203010380000903001001":
                case "E3203010380000397001001":
                case "E3203010380000710001001":
                case "E3203010380000873001001":
                case "E3203010380000886001001":
                case "E3203010380000896001001":
                case "E3203010380000916001001":
                case "E3203010380000397001002":
                case "E3203010380000888001001":
                case "E3203010380000910001002":
                case "E3203010380000919001001":
                case "E3203010380000917001001":
                case "E3203010380000458003002":
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region 主体库、大模型及附件节点判断

        /// <summary>
        /// 是否为主体库文件
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsZhuTi(this TBContext context)
        {
            // Reads the IsZhuTi project extra-info flag; only the exact string "1" counts as true.
            return context.ProjectFileInfo.GetProjectInforEx("IsZhuTi") == "1";
        }

        /// <summary>
        /// 是否为大模型（AI）模板
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsLargeModel(this TBContext context)
        {
            // The IsXuZhouAI flag is checked first, so a project flagged "1" is a large-model file
            // whatever its UseZBTempCode.
            if (context.ProjectFileInfo.GetProjectInforEx("IsXuZhouAI") == "1")
            {
                return true;
            }
            // Otherwise only the listed template codes count as large-model templates, matched
            // exactly, including their full-width brackets.
            switch (context.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                case "NTSSGZBWFB（AI）":
                case "NTSGZHWJ（WQD）（AI）":
                case "NTKCSJZBWFB（AI）":
                case "NTGGZYJLWFB（AI）":
                case "NTSLWQDWFB（AI）":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否需要附件节点
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsNeedAttachmentNode(this TBContext context)
        {
            // Every large-model file needs an attachment node; other files need one only when
            // their template code is in the list below.
            if (IsLargeModel(context))
            {
                return true;
            }
            switch (context.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                case "JSFJHAHS2025":
                case "JSJLHAHS2025":
                case "JSBZGCZBHSHA2025":
                case "JSHWZBWJHA2025":
                case "JSFJSGZGYSHA2025":
                case "JSFWJSHSZFB（YS）HA2025":
                case "JSJLZGYSHA2025":
                case "JSJLZBZGHA2025":
                case "JSSBZGCZSHA2025":
                case "JSBZGCZCBZBHA2025":
                case "JSHW_ZSHA2025":
                case "JSSHW_ZGYSHA2025":
                case "YZZGHSSGSFWB2025":
                case "YZZGYSSGSFWB2025":
                case "YZZGYSSGZCBSFWB2025":
                case "YZZGHSSGZCBSFWB2025":
                case "YZZGYSJL2025":
                case "YZZGYSJLSFWB2025":
                case "YZZGYSSGZCB2025":
                case "YZZGYSSG2025":
                case "YZZGHSJLSFWB2025":
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region 诚信库扫描件

        /// <summary>
        /// 获取指定表中所有勾选的扫描件
        /// </summary>
        /// <param name="context"></param>
        /// <param name="tableName"></param>
        /// <param name="tbwhere"></param>
        /// <returns></returns>
        public static DataView GetAllScanFileIDByTableName(this TBContext context, string tableName, string tbwhere)
        {
            string quotedTable = "\"" + (tableName ?? "").Replace("\"", "\"\"") + "\"";
            string sql = "";
            if (context.ProjectFileInfo.ExecuteToInt("SELECT count(0) FROM pragma_table_info('" + (tableName ?? "").Replace("'", "''") + "') WHERE name='myType' COLLATE NOCASE") > 0)
            {
                // Rows form a three-level tree that shares one Guid: IsNode 0 is a unit, 1 is a
                // scan type under it (matched by Type), and 2 is a file under that type. A file
                // row is returned only if it, its type row and its unit row are all chosen. With
                // myType present the levels must also agree on myType, and IFNULL maps null to -1
                // so that two nulls match.
                sql = $@"select  t.MC MC, t.Type Type, t.Fileid Fileid ,t.BeiZhu BeiZhu ,t.Url Url
                     from {quotedTable} t
                       join (SELECT Guid, Type, myType as mytp from {quotedTable} where ischoose = 'True' and isnode = 1)b on  t.Guid = b.Guid and t.Type = b.Type and IFNULL(t.myType, -1) = IFNULL(b.mytp, -1)
                       join (SELECT Guid, myType as mytp from {quotedTable} where ischoose = 'True' and isnode = 0)c on b.guid = c.guid and IFNULL(b.mytp, -1) = IFNULL(c.mytp, -1)
                     where t.IsNode = 2 and t.ischoose = 'True' ";
            }
            else
            {
                // Without myType, the same three-level filter is written as a comma join with all
                // conditions in WHERE.
                sql = $@"select t.MC MC, t.Type Type, t.Fileid Fileid ,t.BeiZhu BeiZhu ,t.Url Url
                     from {quotedTable} t,
                        (SELECT Guid,Type from {quotedTable} where ischoose=true and isnode=1)b, 
                        (SELECT Guid from {quotedTable} where ischoose=true and isnode=0)c 
                     where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2 and t.ischoose = 'True' ";
            }
            // tbwhere is appended as raw SQL, and "and " is added unless the text already starts
            // with it; for example "t.Type='A'" becomes "and t.Type='A'".
            if (!string.IsNullOrWhiteSpace(tbwhere))
            {
                tbwhere = tbwhere.Trim();
                sql += tbwhere.StartsWith("and", StringComparison.OrdinalIgnoreCase) ? tbwhere : "and " + tbwhere;
            }
            return context.ProjectFileInfo.ExecuteDataView(sql);
        }

        /// <summary>
        /// 下载诚信库扫描件并合并为PDF
        /// </summary>
        /// <param name="TBContext"></param>
        /// <param name="dzjDV"></param>
        /// <param name="IsShowProcess"></param>
        /// <returns></returns>
        public static string GenScanFilePDF(this TBContext TBContext, DataView dzjDV, bool IsShowProcess = true)
        {
            // Returns the merged PDF path, or an empty string when there are no rows, downloads
            // are not allowed, the service refuses scan downloads, or no file ends up on disk.
            string result = "";
            string dzjContentPath = TBContext.TemplatePath;
            if (dzjDV.Count == 0)
            {
                MsgBox.ShowInformation("该文件不存在诚信库电子件！");
                return result;
            }
            // CheckCanDonloadPackage gates the whole run; when it returns false, nothing is
            // downloaded and the method returns an empty string.
            if (!TBContext.HyZhiLiaoManage.CheckCanDonloadPackage())
            {
                return result;
            }
            // 合并后的PDF地址
            result = dzjContentPath + "\\tmp\\扫描件PDF" + Guid.NewGuid().ToString() + ".pdf";
            // Downloaded files stay under ScanFileDownloads\<MC>\<Fileid>.<ext>, so a later run
            // reuses them instead of downloading them again.
            string downloadPath = dzjContentPath + "\\ScanFileDownloads";
            TorveRex.Bizlogic.Common.DirectoryOpi.Exists(downloadPath, true);

            // 按类型收集尚未下载的扫描件ID
            Hashtable pendingIds = new Hashtable();
            // Builds a comma-terminated list of missing IDs for each MC; for example, IDs 7 and 9
            // missing for type A give "7,9,". Only the .jpg name is checked here, so a file saved
            // earlier under another extension is requested again.
            foreach (DataRowView dr in dzjDV)
            {
                string type = dr["MC"].ToString();
                if (File.Exists(downloadPath + "\\" + type + "\\" + dr["Fileid"].ToString() + ".jpg"))
                {
                    continue;
                }
                string ids = pendingIds.Contains(type) ? pendingIds[type].ToString() : "";
                pendingIds[type] = ids + dr["Fileid"].ToString() + ",";
            }
            // 下载文件
            if (pendingIds.Count > 0)
            {
                if (IsShowProcess)
                {
                    TBContext.FireInitProcessBar("下载诚信库扫描件", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Normal);
                }
                int step = 1;
                // Progress is spread above 40: with three types, stepValue is 40/(3+1)=10 and the
                // steps report 50, 60 and 70. Integer division gives 0 once there are 40 or more
                // types, so every step then reports 40.
                int stepValue = 40 / (pendingIds.Count + 1);
                try
                {
                    foreach (string type in pendingIds.Keys)
                    {
                        if (IsShowProcess)
                        {
                            TBContext.FireDoProcess("下载诚信库扫描件" + type, step++ * stepValue + 40);
                        }
                        // Each type's list is split on commas, which leaves a trailing empty entry
                        // that GetScanFileGroup drops, and is sent in batches of at most 20 IDs
                        // per DownLoadPackage call.
                        foreach (string group in GetScanFileGroup(pendingIds[type].ToString().Split(','), 20))
                        {
                            TBContext.HyZhiLiaoManage.DownLoadPackage(group, type, downloadPath);
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // A thread abort is rethrown, so a cancelled worker thread stops instead of
                    // being handled as a download error.
                    throw;
                }
                catch (Exception ex)
                {
                    // Other download errors are shown and then passed over, so the method still
                    // merges whatever files arrived; only a message about scan downloads not being
                    // supported ends the run with an empty result.
                    Golobal.Log.Error(ex.ToString());
                    MsgBox.ShowError(ex.Message);
                    if (ex.Message.Contains("系统暂且不支持下载扫描件"))
                    {
                        return "";
                    }
                }
                finally
                {
                    if (IsShowProcess)
                    {
                        // The progress bar opened above is ended on every exit path, including
                        // that early empty return.
                        TBContext.FireProcessEnd();
                    }
                }
            }

            // 按类型整理已下载的文件
            Dictionary<string, ArrayList> typeFiles = new Dictionary<string, ArrayList>();
            // A second pass over all rows, not only the downloaded ones, so files cached by
            // earlier runs are included; a row whose file is missing under every extension is
            // skipped.
            foreach (DataRowView dr in dzjDV)
            {
                string type = dr["MC"].ToString();
                string filePath = GetFileCode(downloadPath, type, dr["Fileid"].ToString());
                if (!File.Exists(filePath))
                {
                    continue;
                }
                if (!typeFiles.ContainsKey(type))
                {
                    typeFiles.Add(type, new ArrayList());
                }
                typeFiles[type].Add(filePath);
            }

            // 每个类型合并为一个PDF，连续的图片先转换为PDF
            Dictionary<string, string> typePdfs = new Dictionary<string, string>();
            // For each type, runs of consecutive images become one PDF and existing PDFs are kept
            // as they are, in order: a.jpg, b.png, c.pdf, d.jpg become IMG(a,b), c.pdf, IMG(d).
            foreach (KeyValuePair<string, ArrayList> item in typeFiles)
            {
                string images = "";
                string filelist = "<files>";
                // Each per-type PDF is written in the template folder itself, while the final
                // result goes under tmp.
                string typePdf = dzjContentPath + "\\扫描件PDF" + Guid.NewGuid().ToString() + ".pdf";
                ArrayList files = item.Value;
                for (int i = 0; i < files.Count; i++)
                {
                    string file = files[i].ToString();
                    if (file.ToLower().EndsWith(".pdf"))
                    {
                        filelist += "<file id='' bname='' NodePage='0'>" + file + "</file>";
                        continue;
                    }
                    images += file + ";";
                    // A run of images is converted when this is the last file or the next one is a
                    // PDF; the images are joined with semicolons for ConvertFile2PDF.
                    if (i + 1 == files.Count || files[i + 1].ToString().ToLower().EndsWith(".pdf"))
                    {
                        string imagePdf = dzjContentPath + "\\扫描件IMG" + Guid.NewGuid().ToString() + ".pdf";
                        string convertMsg = new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(images.TrimEnd(';'), imagePdf, false, true);
                        // A failed image conversion is shown and thrown, which ends the whole
                        // method, unlike the download errors above.
                        if (!string.IsNullOrEmpty(convertMsg))
                        {
                            MsgBox.ShowError(convertMsg);
                            throw new Exception(convertMsg);
                        }
                        filelist += "<file id='' bname='' NodePage='0'>" + imagePdf + "</file>";
                        images = "";
                    }
                }
                filelist += "</files>";
                TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(typePdf, filelist, false, false, "", "");
                // Each type's merged PDF is kept by its MC for the final merge.
                typePdfs.Add(item.Key, typePdf);
            }
            // If no row has a file on disk, no PDF is produced and the method returns an empty
            // string instead of the result path.
            if (typePdfs.Count == 0)
            {
                return "";
            }

            // 合并PDF文件
            string allFiles = "<files>";
            int index = 0;
            foreach (KeyValuePair<string, string> item in typePdfs)
            {
                // Each type PDF is entered with a sequential id starting at 0 and with its MC as
                // bname.
                allFiles += "<file id='" + index++ + "' bname='" + item.Key + "' NodePage='0'>" + item.Value + "</file>";
            }
            allFiles += "</files>";
            string msg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(result, allFiles, false, false, "", "");
            if (!string.IsNullOrEmpty(msg))
            {
                // A non-empty message from the final merge is thrown, so callers get either a path
                // to a merged file or an exception.
                throw new Exception(msg);
            }
            return result;
        }

        /// <summary>
        /// 将扫描件ID按数量分组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="groupNum"></param>
        /// <returns></returns>
        public static List<string> GetScanFileGroup(string[] str, int groupNum = 20)
        {
            // Packs IDs into comma-joined strings of at most groupNum entries. With 45 IDs plus
            // the trailing empty entry from Split, the groups hold 20, 20 and 5 IDs; with exactly
            // 20 IDs the leftover is only a comma and is dropped, giving one group.
            List<string> groups = new List<string>();
            string ids = "";
            for (int i = 0; i < str.Length; i++)
            {
                ids += str[i] + ",";
                if ((i + 1) % groupNum == 0)
                {
                    groups.Add(ids.TrimEnd(','));
                    ids = "";
                }
            }
            // TrimEnd removes every trailing comma, so empty entries at the end never produce an
            // empty group.
            if (!string.IsNullOrEmpty(ids.TrimEnd(',')))
            {
                groups.Add(ids.TrimEnd(','));
            }
            return groups;
        }

        /// <summary>
        /// 获取扫描件类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetScanFileType(string type)
        {
            // Cuts at the last underscore, then drops two more characters if the rest is longer
            // than three: "ABCDE_12" becomes "ABCDE" and then "ABC". An underscore at position 0
            // is not treated as a separator.
            int index = type.LastIndexOf('_');
            if (index > 0)
            {
                type = type.Substring(0, index);
            }
            if (type.Length > 3)
            {
                type = type.Substring(0, type.Length - 2);
            }
            return type;
        }

        /// <summary>
        /// 获取已下载扫描件的文件路径
        /// </summary>
        /// <param name="DownLoadPath"></param>
        /// <param name="Type"></param>
        /// <param name="Fileid"></param>
        /// <returns></returns>
        public static string GetFileCode(string DownLoadPath, string Type, string Fileid)
        {
            // Tries .jpg, then .gif, .png, .jpeg, .bmp and .pdf, and returns the first path that
            // exists. When none of those exists, the .tif path is returned without a check, and
            // callers test File.Exists themselves.
            string basePath = DownLoadPath + "\\" + Type + "\\" + Fileid;
            string filePath = basePath + ".jpg";
            foreach (string ext in new string[] { ".gif", ".png", ".jpeg", ".bmp", ".pdf", ".tif" })
            {
                if (File.Exists(filePath))
                {
                    break;
                }
                filePath = basePath + ext;
            }
            return filePath;
        }

        #endregion

        #region 通州徐州 -- 主题知识库相关代码

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="downloadPath"></param>
        public static void DownloadFileWithBouncyCastle(string url, string downloadPath)
        {
            // 解析URL
            Uri uri = new Uri(url);
            // Uri.Port already gives the scheme's default, such as 443 for https; only a value of
            // zero or less falls back to 443.
            string Host = uri.Host;
            int Port = uri.Port > 0 ? uri.Port : 443;
            // The request line needs the path plus the query string, because only raw text is sent
            // over the socket.
            string Path = uri.AbsolutePath + (string.IsNullOrEmpty(uri.Query) ? "" : uri.Query);

            // 确保目录存在
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(downloadPath));

            // 创建TCP连接
            using (var client = new System.Net.Sockets.TcpClient(Host, Port))
            {
                // 创建TLS客户端协议处理器
                var tlsProtocol = new TlsClientProtocol(
                    client.GetStream()
                );

                // 创建自定义TLS客户端
                var tlsClient = new CustomTlsClient(Host);

                // 握手
                tlsProtocol.Connect(tlsClient);

                // 发送HTTP请求
                string httpRequest =
                    $"GET {Path} HTTP/1.1\r\n" +
                    $"Host: {Host}\r\n" +
                    $"User-Agent: Mozilla/5.0 (Windows NT 6.1; WOW64)\r\n" +
                    $"Accept: */*\r\n" +
                    $"Connection: close\r\n\r\n";


                // A minimal HTTP/1.1 GET with Connection: close, so the server ends the stream
                // after the body and the read loop below can stop at end of stream.
                byte[] requestBytes = Encoding.ASCII.GetBytes(httpRequest);
                tlsProtocol.Stream.Write(requestBytes, 0, requestBytes.Length);

                // 读取响应
                byte[] buffer = new byte[4096];
                int bytesRead;
                bool headersComplete = false;
                int contentLength = -1;
                long downloadedBytes = 0;
                StringBuilder headerBuilder = new StringBuilder();

                // 读取HTTP头
                while (!headersComplete)
                {
                    // Headers are read one byte at a time so that no body byte is taken into the
                    // header buffer; the loop ends at the first blank line (CRLF CRLF) or at end
                    // of stream.
                    bytesRead = tlsProtocol.Stream.Read(buffer, 0, 1);
                    if (bytesRead == 0) break;

                    headerBuilder.Append((char)buffer[0]);
                    string headers = headerBuilder.ToString();

                    if (headers.EndsWith("\r\n\r\n"))
                    {
                        headersComplete = true;

                        // 解析响应头
                        foreach (string line in headers.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (line.StartsWith("HTTP/", StringComparison.OrdinalIgnoreCase))
                            {
                                // 检查状态码
                                string[] parts = line.Split(' ');
                                // Any status other than 200 throws; for example, "HTTP/1.1 302
                                // Found" ends the call without following the redirect and before
                                // the output file is created.
                                if (parts.Length >= 2 && parts[1] != "200")
                                {
                                    throw new Exception($"HTTP 错误: {line}");
                                }
                            }
                            else if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            {
                                int.TryParse(line.Substring(15).Trim(), out contentLength);
                            }
                        }
                    }
                }

                // 读取响应体
                using (FileStream fileStream = new FileStream(
                    downloadPath,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None,
                    bufferSize: 4096))
                {
                    // FileMode.Create truncates an existing file, and every remaining byte is
                    // copied until Read returns 0, so the file holds exactly what the server sent
                    // after the headers.
                    while ((bytesRead = tlsProtocol.Stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // 写入文件
                        fileStream.Write(buffer, 0, bytesRead);
                        downloadedBytes += bytesRead;
                    }
                }
            }
        }

        // 自定义TLS客户端
        private class CustomTlsClient : DefaultTlsClient
        {
            /// <summary>
            /// Host name handed on to the authentication object for matching against the
            /// certificate's names.
            /// </summary>
            private readonly string host;

            /// <summary>
            /// Uses BouncyCastle's own crypto provider, with a fresh SecureRandom for key
            /// generation.
            /// </summary>
            public CustomTlsClient(string host) : base(new BcTlsCrypto(new SecureRandom()))
            {
                this.host = host;
            }

            /// <summary>
            /// Offers TLS 1.2 only, so a server that accepts only other versions fails the
            /// handshake.
            /// </summary>
            protected override ProtocolVersion[] GetSupportedVersions() => ProtocolVersion.TLSv12.Only();

            /// <summary>
            /// Offers AES-GCM suites first, then AES-CBC ones, with ECDHE key exchange listed
            /// before plain RSA; the server picks one from this list.
            /// </summary>
            protected override int[] GetSupportedCipherSuites()
            {
                // 指定安全的加密套件
                return new int[] {
                    CipherSuite.TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256,
                    CipherSuite.TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384,
                    CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256,
                    CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384,
                    CipherSuite.TLS_RSA_WITH_AES_128_GCM_SHA256,
                    CipherSuite.TLS_RSA_WITH_AES_256_GCM_SHA384,

                    CipherSuite.TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256,
                    CipherSuite.TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384,
                    CipherSuite.TLS_RSA_WITH_AES_128_CBC_SHA256,
                    CipherSuite.TLS_RSA_WITH_AES_256_CBC_SHA256
                };
            }

            /// <summary>
            /// Each handshake gets a new authentication object bound to the same host.
            /// </summary>
            public override TlsAuthentication GetAuthentication()
            {
                return new CustomTlsAuthentication(host);
            }
        }

        // 自定义认证处理
        private class CustomTlsAuthentication : TlsAuthentication
        {
            private readonly string host;

            public CustomTlsAuthentication(string host)
            {
                this.host = host;
            }

            /// <summary>
            /// Rejects an empty chain, then builds a Windows X509 chain from the leaf and checks
            /// the leaf's names against the host; any failure ends the handshake with
            /// bad_certificate.
            /// </summary>
            public void NotifyServerCertificate(TlsServerCertificate serverCertificate)
            {
                // 校验服务器证书链及主机名
                var certList = serverCertificate.Certificate.GetCertificateList();
                if (certList == null || certList.Length == 0)
                {
                    throw new TlsFatalAlert(AlertDescription.bad_certificate);
                }
                var chain = new System.Security.Cryptography.X509Certificates.X509Chain();
                chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;
                // Index 0 is the server's own certificate; entries from index 1 on are given to
                // the chain builder only as extra intermediates, so the chain still has to end at
                // a root the machine trusts.
                for (int i = 1; i < certList.Length; i++)
                {
                    chain.ChainPolicy.ExtraStore.Add(new System.Security.Cryptography.X509Certificates.X509Certificate2(certList[i].GetEncoded()));
                }
                var leaf = new System.Security.Cryptography.X509Certificates.X509Certificate2(certList[0].GetEncoded());
                if (!chain.Build(leaf) || !MatchesHost(new Org.BouncyCastle.X509.X509Certificate(certList[0].GetEncoded())))
                {
                    throw new TlsFatalAlert(AlertDescription.bad_certificate);
                }
            }

            /// <summary>
            /// Collects DNS and IP subject alternative names; the subject CN is used only when
            /// there are none.
            /// </summary>
            private bool MatchesHost(Org.BouncyCastle.X509.X509Certificate cert)
            {
                List<string> names = new List<string>();
                var altNames = cert.GetSubjectAlternativeNames();
                if (altNames != null)
                {
                    foreach (IList entry in altNames)
                    {
                        int nameType = Convert.ToInt32(entry[0]);
                        if (nameType == Org.BouncyCastle.Asn1.X509.GeneralName.DnsName || nameType == Org.BouncyCastle.Asn1.X509.GeneralName.IPAddress)
                        {
                            names.Add(entry[1].ToString());
                        }
                    }
                }
                if (names.Count == 0)
                {
                    foreach (object cn in cert.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN))
                    {
                        names.Add(cn.ToString());
                    }
                }
                // A wildcard covers exactly one leading label: "*.a.b" matches "x.a.b" (first dot
                // at 1, and 5-5+1=1) but not "y.x.a.b" (first dot at 1, needed 3) or "a.b". Other
                // names must equal the host, ignoring case.
                return names.Any(name => name.StartsWith("*.")
                    ? host.EndsWith(name.Substring(1), StringComparison.OrdinalIgnoreCase) && host.IndexOf('.') == host.Length - name.Length + 1
                    : string.Equals(name, host, StringComparison.OrdinalIgnoreCase));
            }

            /// <summary>
            /// Returning null means no client certificate is offered if the server asks for one.
            /// </summary>
            public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest)
            {
                // 无需客户端证书
                return null;
            }
        }

        /// <summary>
        /// One file to fetch: type is the scan category (MC) used as the sub-folder, name is the
        /// file name from the URL, and downloadPath is the local target, which CheckPDFFile may
        /// rewrite.
        /// </summary>
        public class Attachment
        {
            public string type { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string downloadPath { get; set; }
        }

        /// <summary>
        /// 将强制走pdf的bs进行转换（Xls，doc）
        /// </summary>
        /// <param name="att"></param>
        public static void CheckPDFFile(JSExtensions.Attachment att)
        {
            // A non-PDF name gets a sibling .pdf path, and downloadPath is switched to it before
            // conversion, so later merging always reads the PDF; for example ...\A\x.docx becomes
            // ...\A\x.pdf.
            if (!att.name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                var oldFilePath = att.downloadPath;
                var pdfFilePath = System.IO.Path.ChangeExtension(att.downloadPath, ".pdf");
                att.downloadPath = pdfFilePath;
                // An existing PDF that iTextSharp can open is reused, so repeated runs skip the
                // conversion.
                if (IsValidPdf(pdfFilePath))
                {
                    return;
                }
                // A conversion error is shown and thrown; by then downloadPath already points at
                // the PDF that was not produced.
                string msg = new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(oldFilePath, pdfFilePath, false, true);
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowError(msg);
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// One client shared by all downloads and reused across calls; its timeout and buffer limit
        /// apply to every request.
        /// </summary>
        private static readonly System.Net.Http.HttpClient _httpClient = new System.Net.Http.HttpClient()
        {
            Timeout = TimeSpan.FromSeconds(30),
            MaxResponseContentBufferSize = 10485760 // 10MB
        };

        public static void DownloadFile(JSExtensions.Attachment attach)
        {
            try
            {
                // A non-empty existing file counts as already downloaded, so reruns skip the
                // network; a zero-length leftover is fetched again.
                if(IsFileExistAndAccessibleFast(attach.downloadPath))
                {
                    return;
                }
                try
                {
                    DownloadFileWithHttpClient(attach);
                }
                catch (Exception ex)
                {
                    // HTTPS失败时回退到BouncyCastle TLS下载（兼容旧系统TLS不匹配的情况）
                    if (!attach.url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        throw;
                    // Only HTTPS failures fall back: the partial file is removed first, then the
                    // hand-built TLS 1.2 client retries the same URL. Plain HTTP errors are
                    // rethrown unchanged.
                    Golobal.Log.Error("HttpClient下载附件失败，尝试使用BouncyCastle TLS下载", ex);
                    TryDeletePartialDownload(attach.downloadPath);
                    DownloadFileWithBouncyCastle(attach.url, attach.downloadPath);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged here once more and rethrown, so callers see the last
                // error, which comes from the fallback if it ran.
                Golobal.Log.Error("下载附件error", ex);
                throw;
            }
        }

        private static void DownloadFileWithHttpClient(JSExtensions.Attachment attach)
        {
            // ResponseHeadersRead returns once the headers arrive, so the body is streamed to disk
            // instead of held in memory; the async calls are waited on synchronously.
            using (var response = _httpClient.GetAsync(attach.url, System.Net.Http.HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult())
            {
                // A non-success status throws before the target directory or file is created, so
                // no empty file is left behind.
                response.EnsureSuccessStatusCode();
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(attach.downloadPath));
                using (var fs = new FileStream(attach.downloadPath, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize: 4096))
                using (var stream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                {
                    stream.CopyTo(fs);
                }
            }
        }

        /// <summary>
        /// Best-effort removal; a locked or missing file is ignored so that the fallback download
        /// still runs.
        /// </summary>
        private static void TryDeletePartialDownload(string downloadPath)
        {
            try
            {
                if (File.Exists(downloadPath))
                    File.Delete(downloadPath);
            }
            catch { /* 忽略清理失败 */ }
        }

        public static bool IsFileExistAndAccessibleFast(string filePath)
        {
            // 第一步：文件存在性检查（快速失败）
            if (!File.Exists(filePath))
            {
                return false;
            }

            // 第二步：尝试访问文件属性（快速验证）
            try
            {
                // The length check is the real test; reading FileInfo can throw on access
                // problems, and that counts as not present.
                var fileInfo = new FileInfo(filePath);
                // 快速验证基础元数据
                return fileInfo.Length > 0 &&
                       fileInfo.LastWriteTime > DateTime.MinValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否为正常pdf文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsValidPdf(string filePath)
        {
            try
            {
                // Opening the file with iTextSharp's PdfReader is the whole check: any exception
                // while opening means invalid, and a file the reader accepts means valid.
                using (var reader = new iTextSharp.text.pdf.PdfReader(filePath))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 生成主题知识库的电子件
        /// </summary>
        /// <param name="TBContext"></param>
        /// <param name="dzjDV"></param>
        /// <returns></returns>
        public static string GenScanFilePDF_ZhuTiKu(this TBContext TBContext, DataView dzjDV, Action<string,int> progressCall = null)
        {
            // Same result contract as GenScanFilePDF, but every row is fetched by its Url column,
            // and download or conversion errors are thrown instead of passed over.
            string result = "";
            string dzjContentPath = TBContext.TemplatePath;
            if (dzjDV.Count == 0)
            {
                MsgBox.ShowInformation("该文件不存在诚信库电子件！");
                return result;
            }
            // 判断网络是否可用
            var n = 0;
            // Without an internet connection the method returns an empty result without showing a
            // message.
            if (ComFunction.InternetGetConnectedState(ref n, 0) == false)
            {
                return result;
            }
            // 合并后的PDF地址
            result = dzjContentPath + "\\tmp\\扫描件PDF" + Guid.NewGuid().ToString() + ".pdf";
            // Downloads go under TemplateSavaPath rather than TemplatePath, while the merged
            // result still goes to TemplatePath\tmp.
            string downloadPath = TBContext.TemplateSavaPath + "\\ScanFileDownloads";
            TorveRex.Bizlogic.Common.DirectoryOpi.Exists(downloadPath, true);

            // 收集附件信息
            List<JSExtensions.Attachment> attachments = new List<JSExtensions.Attachment>();
            foreach (DataRowView dr in dzjDV)
            {
                JSExtensions.Attachment file = new JSExtensions.Attachment();
                file.type = dr["MC"].ToString();
                // 现在只有文件Url。
                file.url = dr["Url"].ToString();
                try
                {
                    // The local file name is the last segment of the URL path; a malformed Url is
                    // reported, its row is skipped, and the remaining rows go on.
                    Uri uri = new Uri(file.url);
                    file.name = System.IO.Path.GetFileName(uri.AbsolutePath);
                    file.downloadPath = downloadPath + "\\" + file.type + "\\" + file.name;
                    attachments.Add(file);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error(ex.ToString());
                    MsgBox.ShowError($"扫描件【{dr["BeiZhu"]}】的Url异常，无法下载。");
                }
            }
            // 下载文件
            if (attachments.Count > 0)
            {
                if (progressCall != null)
                {
                    progressCall("下载诚信库扫描件", 0);
                }
                try
                {
                    int tmpInd = 0;
                    foreach(var item in attachments)
                    {
                        if (progressCall != null)
                        {
                            // Progress is reported by position: with 4 attachments the steps
                            // report 0, 25, 50 and 75, then 90 before merging.
                            progressCall($"合并扫描件[{item.type}]：{item.name}", tmpInd++ * 100 / attachments.Count);
                        }
                        // Each item is downloaded and then checked for PDF; the first failure ends
                        // the whole method after its message is shown.
                        DownloadFile(item);
                        CheckPDFFile(item);
                    }
                }
                catch (System.Threading.ThreadAbortException es)
                {
                    throw es;
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error(ex.ToString());
                    MsgBox.ShowError(ex.Message);
                    throw ex;

                }
            }
            else
            {
                // No attachment with a usable Url means there is nothing to merge, so the result
                // is empty.
                return "";
            }
            if (progressCall != null)
            {
                progressCall("合并扫描件中......", 90);
            }
            // 合并PDF文件
            var items = attachments.GroupBy(a => a.type);
            string filelist = "<files>";
            foreach (var id in items)
            {
                foreach (var okj in id)
                {
                    filelist += "<file id='' bname='" + id.Key + "' NodePage='0'>" + okj.downloadPath + "</file>";
                }
            }
            filelist += "</files>";
            string msg = "";
            // The merge routine depends on the configured PdfOpenType: MergePDFWidhQZandLog when
            // IsXSPDF accepts it, MergePdfFilesOverloadXML otherwise; both return an error message
            // or an empty string.
            if (TorveRex.Bizlogic.Common.MergePdfFiles.IsXSPDF(TorveRex.Bizlogic.@global.BasicDB.Instance.PdfOpenType))
            {
                msg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(result, filelist, false, false, "", "");
            }
            else
            {
                msg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePdfFilesOverloadXML(result, filelist, false, false, "", "");
            }
            if (!string.IsNullOrEmpty(msg))
            {
                throw new Exception(msg);
            }
            return result;
        }

        #region 扩展字典配置

        // 扩展字段为字典类型的方法
        public static void SetExtDicValue(this TBContext TBContext,string key,string value)
        {
            // ExtObject is used as a string dictionary only when it actually is one; any other
            // object makes this setter do nothing and the getter return empty.
            var dic = TBContext.ExtObject as Dictionary<string, string>;   
            if (dic != null)
            {
                // Indexer assignment adds a new key or overwrites an existing one.
                dic[key] = value;
            }
        }

        public static string GetExtDicValue(this TBContext TBContext, string key)
        {
            var dic = TBContext.ExtObject as Dictionary<string, string>;
            if (dic != null)
            {
                // A missing key and a stored empty value both come back as string.Empty, so
                // callers cannot tell them apart.
                if (!dic.TryGetValue(key, out string result))
                {
                    return string.Empty;
                }
                return result;
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 淮安添加扫描件
        /// </summary>
        /// <param name="context"></param>
        public static void CopyViewHyScanFile(this TBContext context, string tempPath)
        {
            // Only DQHuaiAnGGZYNew merges the bid scan PDFs; all other areas return at once.
            if (context.DQInfo != "DQHuaiAnGGZYNew")
            {
                return;
            }
            // The merged file goes to folder 0 under TemplateSavaPath, joined by plain string
            // concatenation.
            var hyFilePath = context.TemplateSavaPath + "0\\投标扫描件.pdf";
            System.Data.DataView dv = context.ProjectFileInfo.ExecuteDataView($"select * from tbfiles where FileCatalog='0'");
            // With no catalogue-0 rows, nothing is deleted, merged or copied.
            if (dv == null || dv.Count == 0) { return; }
            string filelist = "<files>";
            int index = 0;
            foreach (System.Data.DataRowView itemRow in dv)
            {
                string tempHyUploadFilePath = context.ProjectFileInfo.GetPDFFile(itemRow["RealName"].ToString(), "0", true);
                // GetPDFFile gives each row's PDF; rows whose PDF is missing are skipped, and
                // index counts only the kept files, so the ids run 1, 2, 3 without gaps.
                if (System.IO.File.Exists(tempHyUploadFilePath))
                {
                    index++;
                    filelist = filelist + "<file id='" + index + "' bname='" + itemRow["RealName"] + "'>" + tempHyUploadFilePath + "</file>";
                }
            }
            filelist += "</files>";
            // The old merged file is deleted first, so a failed merge cannot leave an earlier copy
            // to be copied below.
            TorveRex.Bizlogic.Common.FileOpi.Delete(hyFilePath);
            string msg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePdfFilesOverloadXML(hyFilePath, filelist, false, false, "", "");
            // A merge error throws AlvorioMergePDFException, which skips the copy.
            if (!string.IsNullOrEmpty(msg)) throw new TorveRex.Bizlogic.Common.AlvorioMergePDFException(msg);
            if (File.Exists(hyFilePath))
            {
                // The copy into tempPath plus ViewHyScan overwrites any existing file of the same
                // name.
                context.FileOpi.Copy(hyFilePath, tempPath + "ViewHyScan\\" + Path.GetFileName(hyFilePath), true);
            }
        }
    }
}
