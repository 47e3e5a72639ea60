/*
 * Downloads an area-information XML document from a web service and caches it beside the
 * executable. A Version.ini file, shared or named per area, lets the download be skipped when the
 * cached copy is current. UpdateDQInfo and UpdateDQInfoByAreaCode ask the service for a version
 * and compare it with Getversion. Only when the remote version is newer, or the cache file is
 * missing, do they fetch the XML, save it, record the version with InsertDQInfoVersion and copy
 * the file into the 查看工具 subfolder. UpdateSingleDQInfoByAreaCode fetches without any version
 * check, and Combine chooses which cached file readers should load.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Profile;
using TorveRex.UI.Common;
using TorveRex.UI.MibeZo.mitera;
using TorveRex.UI.LiMitModule.Model;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.限额
{
    public class GetZhuanQuInfo : TBContext
    {
        public void UpdateDQInfo()
        {
            // Starts as "" so the catch block has something to log when the failure happens before
            // the service replies.
            object obj = "";
            try
            {

                // An empty or missing UpdateDQInfoUrl setting makes the whole method do nothing.
                if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("UpdateDQInfoUrl")))
                {
                    //WS授权码
                    string contentStr = "dqtoolinfo";
                    string hexBeforeMd5 = "dqtoolinfo" + "**" + "##";
                    byte[] byteContent = Encoding.UTF8.GetBytes(hexBeforeMd5);
                    // The same token authorises both the version call and the content call below.
                    string token = ComFunction.CreateToken(contentStr, byteContent);

                    object versionObj = ComFunction.InvokeWebService(AppSetting.ConfigGetValue("UpdateDQInfoUrl"), "InfoToDQToolInfoWebService", "GetDqToolVersion", new object[] { token, "ALVORIO" });
                    string currentVersion = Getversion();
                    // The download is skipped only when the cache file exists and the local
                    // version is at least the remote one. For example, local "3.1" against remote
                    // "3.0" returns here, while an empty local version always downloads. A
                    // non-numeric version makes Double.Parse throw, which lands in the catch.
                    if ((File.Exists(Application.StartupPath + "\\DQInfo.info") && !string.IsNullOrEmpty(currentVersion) &&
                        !string.IsNullOrEmpty(versionObj.ToString()) && Double.Parse(currentVersion) >= Double.Parse(versionObj.ToString())))
                    {
                        return;
                    }
                    //WS授权码
                    obj = ComFunction.InvokeWebService(AppSetting.ConfigGetValue("UpdateDQInfoUrl"), "InfoToDQToolInfoWebService", "GetDqTool", new object[] { token, "" });
                    // The `as` cast yields null for a non-string reply, and Encoding.GetBytes then
                    // throws, which ends in the catch.
                    string infoStr = obj as string;
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(infoStr));
                    XmlDocument doc = new XmlDocument();
                    // Parsing before saving means malformed XML throws here and the existing cache
                    // file is not overwritten.
                    doc.Load(stream);
                    doc.Save(Application.StartupPath + "\\DQInfo.info");
                    // The version is written only once the new file is saved, so a failed fetch or
                    // parse leaves the old version and the next run tries the update again.
                    if (!string.IsNullOrEmpty(versionObj.ToString()))
                    {
                        InsertDQInfoVersion(versionObj.ToString());
                    }
                    // Overwrites any copy already in the 查看工具 folder, so the viewer reads the same
                    // data as the main program.
                    System.IO.File.Copy(Application.StartupPath + "\\DQInfo.info", Application.StartupPath + "\\" + "查看工具" + "\\DQInfo.info", true);
                }
            }
            catch (Exception exc)
            {
                // The raw reply is logged separately so the text that failed to parse can be
                // inspected.
                Golobal.Log.Error("获取专区信息失败", exc);
                Golobal.Log.Error("\r\n获取的专信息结果：" + obj + "\r\n");
                MsgBox.ShowInformation("获取专区信息失败,请联系客服人员处理！");
            }
        }

        /// <summary>
        /// Per-area variant. It goes through the generated service client and passes a date-derived
        /// key instead of a token.
        /// </summary>
        public void UpdateDQInfoByAreaCode(string areaCode)
        {
            string obj = "";
            try
            {//判断是否为空===》 判断版本是否大于配置文件版本
                // The setting name is prefixed with the area, e.g. "DQ_WuJinUpdateDQInfoUrl". The
                // URL only gates the update; the calls use the client's own endpoint.
                if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue(areaCode + "UpdateDQInfoUrl")))
                {
                    //WS授权码
                    string date = DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    // Today's date in invariant yyyyMMdd form is wrapped in fixed markers, then
                    // Base64-encoded from UTF-8. The key therefore changes each day.
                    date = " **" + date.Replace("-", "") + "## ";
                    date = Convert.ToBase64String(Encoding.UTF8.GetBytes(date));

                    InfoToDQToolInfoWebServiceService m = new InfoToDQToolInfoWebServiceService();
                    //平台为接口提供date
                    string infoVersion = m.GetDqToolVersion(date, "ALVORIO");
                    string currentVersion = Getversion(areaCode);
                    // The cache and version files carry the area prefix, e.g. DQ_WuJinDQInfo.info
                    // and DQ_WuJinVersion.ini.
                    if ((File.Exists(Application.StartupPath + "\\" + areaCode + "DQInfo.info") && !string.IsNullOrEmpty(currentVersion) &&
                        !string.IsNullOrEmpty(infoVersion.ToString()) && Double.Parse(currentVersion) >= Double.Parse(infoVersion.ToString())))
                    {
                        return;
                    }
                    //平台为接口提供date
                    obj = m.GetDqTool(date, "ALVORIO");
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(obj));
                    XmlDocument doc = new XmlDocument();
                    doc.Load(stream);
                    doc.Save(Application.StartupPath + "\\" + areaCode + "DQInfo.info");
                    // As in UpdateDQInfo, the version is written only once the new file is saved.
                    if (!string.IsNullOrEmpty(infoVersion.ToString()))
                    {
                        InsertDQInfoVersion(infoVersion.ToString(), areaCode);
                    }
                    System.IO.File.Copy(Application.StartupPath + "\\" + areaCode + "DQInfo.info", Application.StartupPath + "\\" + "查看工具" + "\\" + areaCode + "DQInfo.info", true);
                }
            }
            catch (Exception exc)
            {
                Golobal.Log.Error("获取专区信息失败", exc);
                Golobal.Log.Error("\r\n获取的专信息结果：" + obj + "\r\n");
                MsgBox.ShowInformation("获取专区信息失败,请联系客服人员处理！");
            }
        }
        /// <summary>
        /// 不判断是否需要进行更新
        /// </summary>
        /// <param name="areaCode"></param>
        public void UpdateSingleDQInfoByAreaCode(string areaCode)
        {
            // Unlike the two methods above, this one is gated by the shared UpdateDQInfoUrl
            // setting. It also passes areaCode to the service, does no version check and makes no
            // viewer copy. Failures are only logged, never shown to the user.
            try
            {
                if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("UpdateDQInfoUrl")))
                {
                    //WS授权码
                    string contentStr = "dqtoolinfo";
                    string hexBeforeMd5 = "dqtoolinfo" + "**" + "##";
                    byte[] byteContent = Encoding.UTF8.GetBytes(hexBeforeMd5);
                    string token = ComFunction.CreateToken(contentStr, byteContent);

                    //WS授权码
                    string infoStr = ComFunction.InvokeWebService(AppSetting.ConfigGetValue("UpdateDQInfoUrl"), "InfoToDQToolInfoWebService", "GetDqTool", new object[] { token, areaCode }) as string;
                    // An empty reply is logged and leaves any existing file untouched.
                    if (string.IsNullOrEmpty(infoStr))
                    {
                        Golobal.Log.Error("获取" + areaCode + "专区信息失败：接口返回结果为空");
                        return;
                    }
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(infoStr));
                    XmlDocument doc = new XmlDocument();
                    doc.Load(stream);
                    // Saved as areaCode + "SingleDQInfo.info", a name Combine never picks.
                    doc.Save(Application.StartupPath + "\\" + areaCode + "SingleDQInfo.info");
                }
            }
            catch (Exception exc)
            {
                Golobal.Log.Error("获取" + areaCode + "专区信息失败", exc);
            }
        }

        /// <param name="areadCode">2020/11/25新增参数</param>
        /// <returns></returns>
        public string Getversion(string areadCode = "")
        {
            // An empty area gives "Version.ini"; "DQ_WuJin" gives "DQ_WuJinVersion.ini".
            string iniPath = Application.StartupPath + "\\" + areadCode + "Version.ini";
            if (!System.IO.File.Exists(iniPath))
            {
                // Creates the file with only its section header so that InsertDQInfoVersion can
                // later set the key. Returning "" makes callers treat the cache as unversioned and
                // download it.
                System.IO.File.WriteAllText(iniPath, "[Version]");
                return "";
            }
            Profile.Profile profile = new Ini(Application.StartupPath + "\\" + areadCode + "Version.ini");
            return profile.GetValue("Version", "Version").ToString();
        }


        /// <summary>
        /// Uses the same path rule as Getversion, so a version written here is the one Getversion
        /// reads back for that area.
        /// </summary>
        public void InsertDQInfoVersion(string version, string areaCode = "")
        {
            string iniPath = Application.StartupPath + "\\" + areaCode + "Version.ini";
            if (!System.IO.File.Exists(iniPath))
            {
                // Ensures the [Version] section exists before the Ini profile writes the key.
                System.IO.File.WriteAllText(iniPath, "[Version]");
            }
            Profile.Profile profile = new Ini(iniPath);
            profile.SetValue("Version", "Version", version);
        }
        /// <summary>
        /// 判断传入的areaCode是不是DQ_WuJin,如果不是返回空
        /// </summary>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public string CheckAreaCode(string areaCode)
        {
            // Only "DQ_WuJin" keeps its own files; every other code maps to "", which selects the
            // shared files.
            if (areaCode == "DQ_WuJin")
            {
                return areaCode;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据areaCode组合合并信息文件地址
        /// </summary>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public string Combine(string areaCode)
        {
            areaCode = CheckAreaCode(areaCode);
            // For example, "DQ_WuJin" gives StartupPath\DQ_WuJinDQInfo.info. Any other code is
            // reduced to "" first, so it resolves to StartupPath\DQInfo.info.
            string mergeInfoPath = Application.StartupPath + "\\" + areaCode + "DQInfo.info";
            if (!File.Exists(mergeInfoPath))
            {
                // Falls back to the shared file. The returned path may still not exist, so callers
                // must check it.
                mergeInfoPath = Application.StartupPath + "\\DQInfo.info";
            }
            return mergeInfoPath;
        }

    }
}
