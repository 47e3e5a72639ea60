/*
 * Buffers usage records in an INI file in the application's startup folder and later posts them to
 * a platform service. AddToolLog writes plain key/value pairs into EnterLogSection, and the
 * AddFuncLog overloads and AddFuncWithExtInfoLog each append one encrypted click record as a key
 * name in ClickLogSection. DoPostLog reads both sections, decrypts and splits the click records,
 * and sends everything through Service_Platform. It then deletes the file and recreates it with
 * the two empty section headers, so each record is posted at most once whether or not the send
 * succeeded. Every writer recreates that skeleton first if the file is missing.
 */
namespace TorveRex.Bizlogic.Helper
{
    using TorveRex.Bizlogic.Common;
    using TorveRex.Bizlogic.Entities;
    using TorveRex.Bizlogic.EntityPro;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.Profile;
    using TorveRex.Bizlogic.Service;
    using AlvorioWinLib;
    using AlvorioWinLib.Common.GMCryptoUti;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public class AccessLogHelper
    {
        /// <summary>
        /// Full path of the INI buffer, set once in the constructor and shared by every reader and
        /// writer in this class.
        /// </summary>
        private string AccessLogPath;

        public AccessLogHelper()
        {
            this.AccessLogPath = Application.StartupPath + @"\AccessLog.ini";
        }

        /// <summary>
        /// Sends the buffered enter and click records, then resets the file. Nothing is posted if
        /// the file is absent, but the empty skeleton is still written.
        /// </summary>
        public void DoPostLog()
        {
            if (File.Exists(this.AccessLogPath))
            {
                try
                {
                    Ini ini = new Ini(this.AccessLogPath);
                    // The enter record is only built when EnterLogSection has at least one key;
                    // its five fields are read back by fixed key names, so keys with other names
                    // are stored but never posted.
                    string[] entryNames = ini.GetEntryNames("EnterLogSection");
                    Service_Platform platform = new Service_Platform(new Dictionary<string, object>());
                    if ((entryNames != null) && (entryNames.Length > 0))
                    {
                        ToolEnterRecord enter = new ToolEnterRecord {
                            userguid = RWIniHelper.ReadValue("EnterLogSection", "userguid", this.AccessLogPath),
                            phone = RWIniHelper.ReadValue("EnterLogSection", "phone", this.AccessLogPath),
                            prefectureno = RWIniHelper.ReadValue("EnterLogSection", "prefectureno", this.AccessLogPath),
                            starttime = RWIniHelper.ReadValue("EnterLogSection", "starttime", this.AccessLogPath),
                            endtime = RWIniHelper.ReadValue("EnterLogSection", "endtime", this.AccessLogPath),
                            SoftGuid = ComFunction.GetCLSIDInfo()
                        };
                        ComFunction.SetSoftGuid(enter.SoftGuid);
                        Dictionary<string, string> strParams = new Dictionary<string, string>();
                        // Round-tripping through JSON flattens the record's properties into the
                        // string dictionary that CheckEnterInfo expects.
                        strParams = JSONHelper.DeserializeObject<Dictionary<string, string>>(JSONHelper.JsonSerializer(enter));
                        platform.CheckEnterInfo(strParams);
                    }
                    string[] strArray2 = ini.GetEntryNames("ClickLogSection");
                    List<FuncClickRecord> funcList = new List<FuncClickRecord>();
                    // CheckClickInfo is still called below when this section is empty, with an
                    // empty list.
                    if (strArray2 != null)
                    {
                        foreach (string str2 in strArray2)
                        {
                            // Each key name is an encrypted record whose fields are separated by
                            // '★'. Fields 0 to 4 are application guid, user guid, phone,
                            // prefecture number and timestamp. An entry with fewer than five
                            // fields makes the indexing throw, which abandons the whole post in
                            // the catch below.
                            string[] strArray3 = this.SM2UtilsDecrypt(str2).Split(new char[] { '★' });
                            FuncClickRecord item = new FuncClickRecord {
                                applicationguid = strArray3[0],
                                userguid = strArray3[1],
                                phone = strArray3[2],
                                prefectureno = strArray3[3],
                                operationdate = strArray3[4],
                                SoftGuid = ComFunction.GetCLSIDInfo()
                            };
                            // Everything after the timestamp is the JSON extra info. It is
                            // rejoined because the JSON can itself contain '★', as the DQ value
                            // written by AddFuncWithExtInfoLog does. For example, seven parts give
                            // ExtInfo = part5 + "★" + part6.
                            if (strArray3.Length > 5)
                            {
                                item.ExtInfo = string.Join("★", strArray3, 5, strArray3.Length - 5);
                            }
                            funcList.Add(item);
                        }
                    }
                    platform.CheckClickInfo(funcList);
                }
                catch (Exception exception)
                {
                    Golobal.Log.Error(exception.Message);
                }
                // Deletion runs after both success and a caught failure, so records that failed to
                // post are discarded rather than retried.
                File.Delete(this.AccessLogPath);
            }
            File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
        }

        /// <summary>
        /// Stores PValue under PName in EnterLogSection and refreshes userguid and phone only while
        /// the user is logged in, so earlier values stay otherwise.
        /// </summary>
        public void AddToolLog(string PName, string PValue)
        {
            if (!File.Exists(this.AccessLogPath))
            {
                File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
            }
            RWIniHelper.WriteValue("EnterLogSection", PName, PValue, this.AccessLogPath);
            if (AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                RWIniHelper.WriteValue("EnterLogSection", "userguid", AdvanceTBGlobalInfo.gUser.UserGuid, this.AccessLogPath);
                RWIniHelper.WriteValue("EnterLogSection", "phone", AdvanceTBGlobalInfo.gUser.Phone, this.AccessLogPath);
            }
            // Only the PREFECTURE_ENTRY key updates prefectureno; it is written as an empty string
            // when no prefecture is loaded.
            if (PName == "PREFECTURE_ENTRY")
            {
                RWIniHelper.WriteValue("EnterLogSection", "prefectureno", (TBContext.Instance.PrefectureInfo == null) ? "" : TBContext.Instance.PrefectureInfo.basic.prefectureno, this.AccessLogPath);
            }
        }

        /// <summary>
        /// Appends one click record whose extra info holds only ISVIP. A call with a single
        /// argument binds to this overload rather than to the one with an optional dictionary. A
        /// null or empty guid writes nothing.
        /// </summary>
        public void AddFuncLog(string ApplicationGuid)
        {
            Dictionary<string, object> dictionary;
            string str2;
            if (!string.IsNullOrEmpty(ApplicationGuid))
            {
                if (!File.Exists(this.AccessLogPath))
                {
                    File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
                }
                string str = ApplicationGuid + "★";
                try
                {
                    // If the user object throws here, the concatenation is never assigned, so str
                    // stays at the guid part and the catch adds two separators. This keeps the
                    // field count at five either way.
                    str = ((str + AdvanceTBGlobalInfo.gUser.UserGuid) + "★") + AdvanceTBGlobalInfo.gUser.Phone + "★";
                }
                catch
                {
                    str = str + "★★";
                }
                try
                {
                    // Same pattern for the prefecture number: a missing prefecture yields an empty
                    // field, not a shifted record.
                    str = str + TBContext.Instance.PrefectureInfo.basic.prefectureno + "★";
                }
                catch
                {
                    str = str + "★";
                }
                // Millisecond timestamp, e.g. "yyyyMMddHHmmssfff" gives 17 digits, which also
                // keeps repeated clicks from usually producing identical key names.
                str = str + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                dictionary = new Dictionary<string, object>();
                // ISVIP is "1" only for a logged-in VIP user; logged-out users report "0".
                string str3 = "0";
                if (AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    if (AdvanceTBGlobalInfo.gUser.IsVip)
                    {
                        str3 = "1";
                    }
                    else
                    {
                        str3 = "0";
                    }
                }
                dictionary["ISVIP"] = str3;
                string json = JSONHelper.JsonSerializer(dictionary);
                str = str + "★" + json;
                new Ini(this.AccessLogPath);
                // If encryption throws, the plain text is stored instead; SM2UtilsDecrypt then
                // returns it unchanged, so DoPostLog can still split it.
                str2 = this.SM2UtilsEncrypt(str);
                // The record itself is the key and the value is empty, so two byte-identical
                // encrypted strings would collapse into one entry.
                RWIniHelper.WriteValue("ClickLogSection", str2, "", this.AccessLogPath);
            }
        }

        /// <summary>
        /// Same record as the single-argument overload, but the caller's pairs are merged into the
        /// extra info after ISVIP, so a caller key named "ISVIP" replaces the computed flag. A null
        /// dictionary gives the same output as the single-argument overload.
        /// </summary>
        public void AddFuncLog(string ApplicationGuid, Dictionary<string, object> extraExtInfo = null)
        {
            Dictionary<string, object> dictionary;
            string str2;
            if (!string.IsNullOrEmpty(ApplicationGuid))
            {
                if (!File.Exists(this.AccessLogPath))
                {
                    File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
                }
                string str = ApplicationGuid + "★";
                try
                {
                    str = ((str + AdvanceTBGlobalInfo.gUser.UserGuid) + "★") + AdvanceTBGlobalInfo.gUser.Phone + "★";
                }
                catch
                {
                    str = str + "★★";
                }
                try
                {
                    str = str + TBContext.Instance.PrefectureInfo.basic.prefectureno + "★";
                }
                catch
                {
                    str = str + "★";
                }
                str = str + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                dictionary = new Dictionary<string, object> { 
                    { 
                        "ISVIP",
                        AdvanceTBGlobalInfo.gUser.IsLogin ? (AdvanceTBGlobalInfo.gUser.IsVip ? ((object) "1") : ((object) "0")) : ((object) "0")
                     }
                 };
                if (extraExtInfo != null)
                {
                    foreach (KeyValuePair<string, object> pair in extraExtInfo)
                    {
                        dictionary[pair.Key] = pair.Value;
                    }
                }
                string json = JSONHelper.JsonSerializer(dictionary);
                str = str + "★" + json;
                new Ini(this.AccessLogPath);
                str2 = this.SM2UtilsEncrypt(str);
                RWIniHelper.WriteValue("ClickLogSection", str2, "", this.AccessLogPath);
            }
        }

        /// <summary>
        /// Same record as the single-argument overload, with AppLocation added beside ISVIP in the
        /// extra info JSON.
        /// </summary>
        public void AddFuncLog(string ApplicationGuid, string AppLocation)
        {
            Dictionary<string, object> dictionary;
            string str2;
            if (!string.IsNullOrEmpty(ApplicationGuid))
            {
                if (!File.Exists(this.AccessLogPath))
                {
                    File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
                }
                string str = ApplicationGuid + "★";
                try
                {
                    str = ((str + AdvanceTBGlobalInfo.gUser.UserGuid) + "★") + AdvanceTBGlobalInfo.gUser.Phone + "★";
                }
                catch
                {
                    str = str + "★★";
                }
                try
                {
                    str = str + TBContext.Instance.PrefectureInfo.basic.prefectureno + "★";
                }
                catch
                {
                    str = str + "★";
                }
                str = str + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                dictionary = new Dictionary<string, object> { 
                    { 
                        "ISVIP",
                        AdvanceTBGlobalInfo.gUser.IsLogin ? (AdvanceTBGlobalInfo.gUser.IsVip ? ((object) "1") : ((object) "0")) : ((object) "0")
                     },
                    { "AppLocation", AppLocation }
                 };
                string json = JSONHelper.JsonSerializer(dictionary);
                str = str + "★" + json;
                new Ini(this.AccessLogPath);
                str2 = this.SM2UtilsEncrypt(str);
                RWIniHelper.WriteValue("ClickLogSection", str2, "", this.AccessLogPath);
            }
        }

        /// <summary>
        /// Writes a click record with a richer extra info set: document and database hashes,
        /// project guid and area, MAC address, area type, region and product guid, plus the
        /// application name when it can be resolved.
        /// </summary>
        public void AddFuncWithExtInfoLog(string ApplicationGuid)
        {
            if (!string.IsNullOrEmpty(ApplicationGuid))
            {
                if (!File.Exists(this.AccessLogPath))
                {
                    File.WriteAllText(this.AccessLogPath, "[EnterLogSection]\r\n[ClickLogSection]\r\n");
                }
                string str = ApplicationGuid + "★";
                try
                {
                    str = ((str + AdvanceTBGlobalInfo.gUser.UserGuid) + "★") + AdvanceTBGlobalInfo.gUser.Phone + "★";
                }
                catch
                {
                    str = str + "★★";
                }
                try
                {
                    str = str + TBContext.Instance.PrefectureInfo.basic.prefectureno + "★";
                }
                catch
                {
                    str = str + "★";
                }
                // The trailing separator here takes the place of the "★" that the other overloads
                // insert before the JSON, so the layout read by DoPostLog is the same.
                str = str + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "★";
                Dictionary<string, object> dictionary2 = new Dictionary<string, object> {
                    { 
                        "DWMD5",
                        ComFunction.GetMD5(TBContext.Instance.TBDW)
                     },
                    { 
                        "ProjectGuid",
                        TBContext.Instance.ProjectFileInfo.CurrentProject?.CreateGuid ?? string.Empty
                     },
                    { 
                        "MAC",
                        SystemHelper.WMIGetMACString()
                     },
                    { "BuildAreaType", TBContext.Instance.BasicDB.SoftWareArea },
                    { 
                        "DQ",
                        BasicDB.Instance.AreaAliasName + "★" + TBContext.Instance.DQInfo
                     },
                    { 
                        "HTGuid",
                        BasicDB.Instance.BQ_ProductGuid
                     },
                    { 
                        "AreaName",
                        TBContext.Instance.ProjectFileInfo.CurrentProject?.AreaName ?? string.Empty
                     }
                 };
                // If PrefectureInfo or its application list is null, no match is found and the
                // record is written without an application name.
                List<PrefectureApplication> source = TBContext.Instance.PrefectureInfo?.applicationlist?.FindAll(p => p.applicationguid.Equals(ApplicationGuid)) ?? new List<PrefectureApplication>();
                // With no current project, the hash is computed over an empty string rather than
                // skipped.
                dictionary2["DBMD5"] = ComFunction.GetMD5(TBContext.Instance.ProjectFileInfo.CurrentProject?.UseZBFileGuid ?? string.Empty);
                try
                {
                    // With no top-level match, child application lists are searched, and the name
                    // comes from the first parent with exactly one matching child. If
                    // PrefectureInfo is null, the loop throws, the empty catch swallows it, and
                    // ApplicationName is left out.
                    if (source.Count <= 0)
                    {
                        foreach (PrefectureApplication application in TBContext.Instance.PrefectureInfo.applicationlist)
                        {
                            List<ChildAppList> list = application.childapplist.Where<ChildAppList>(child => child.applicationguid.Equals(ApplicationGuid)).ToList<ChildAppList>();
                            if (list.Count == 1)
                            {
                                dictionary2["ApplicationName"] = list[0].applicationname;
                                break;
                            }
                        }
                    }
                    else
                    {
                        dictionary2["ApplicationName"] = source[0].applicationname;
                        // For this one application number, extra keys are added: a version marker,
                        // the certificate serial, the project creation date and a last-modified
                        // value.
                        if (source[0].applicationno == "120048")
                        {
                            dictionary2["AppVersion"] = "2";
                            dictionary2["SealSn"] = TBContext.Instance.CAContext.GetCertSN();
                            dictionary2["ProjectCreateDate"] = TBContext.Instance.ProjectFileInfo.CurrentProject?.CreateDate ?? string.Empty;
                            string path = TBContext.Instance.BiaoShuManage.TBContext.TemplateTmpKBPath + @"\AdditionalInfoKB.xml";
                            if (File.Exists(path))
                            {
                                XmlReader reader = XmlReader.Create(path);
                                while (reader.Read())
                                {
                                    // Every matching ITEM element overwrites LastModDate, so the
                                    // last ITEM carrying ZIDVALUE in document order wins.
                                    if (((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ITEM")) && (reader["ZIDVALUE"] != null))
                                    {
                                        dictionary2["LastModDate"] = Convert.ToString(reader["ZIDVALUE"]);
                                    }
                                }
                                reader.Close();
                            }
                        }
                    }
                }
                catch
                {
                }
                // Any keys added before an exception in the try block are kept, because the
                // dictionary is serialized regardless.
                string str2 = JSONHelper.JsonSerializer(dictionary2);
                str = str + str2;
                new Ini(this.AccessLogPath);
                string str3 = this.SM2UtilsEncrypt(str);
                RWIniHelper.WriteValue("ClickLogSection", str3, "", this.AccessLogPath);
            }
        }

        /// <summary>
        /// Hex-decodes the stored key name and decrypts it with the fixed SM2 private key, turning
        /// the bytes into text with Encoding.Default to mirror SM2UtilsEncrypt. On any failure,
        /// such as input that is not hex, the input is returned as is.
        /// </summary>
        public string SM2UtilsDecrypt(string str)
        {
            try
            {
                return Encoding.Default.GetString(SM2Utils.Decrypt(Org.BouncyCastle.Utilities.Encoders.Hex.Decode("SM2_PRIVATE_KEY_HEX"), Org.BouncyCastle.Utilities.Encoders.Hex.Decode(str)));
            }
            catch (Exception)
            {
                return str;
            }
        }

        /// <summary>
        /// Encodes the text with Encoding.Default and encrypts it with the fixed SM2 public key.
        /// The returned string is what SM2UtilsDecrypt hex-decodes. On any exception, the plain
        /// text is returned so the record is still written.
        /// </summary>
        public string SM2UtilsEncrypt(string str)
        {
            try
            {
                byte[] src = Encoding.Default.GetBytes(str);
                return SM2Utils.Encrypt(Org.BouncyCastle.Utilities.Encoders.Hex.Decode("SM2_PUBLIC_KEY_HEX"), src);
            }
            catch (Exception)
            {
                return str;
            }
        }
    }
}
