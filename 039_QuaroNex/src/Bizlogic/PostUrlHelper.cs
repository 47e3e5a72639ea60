/*
 * Builds a signed request that describes the locally installed copies of an entry assembly, posts
 * it to a REST endpoint, and installs packages downloaded in reply. GetPostUrlParams collects the
 * file version and recorded silence id of the assembly in the root folder and in each matching
 * subfolder, serializes that as curQDDLLInfo, and signs the four request fields through GetSign.
 * PostUrl serializes the request, passes it through LoginCA from WinLibAssembly and posts the
 * result. DownloadAndRecordFile downloads and unzips a package, overwrites the assembly, stores
 * its silence id in Setting.ini and rewrites its SHA1 in check_version.xml. The ids stored here
 * are the ones GetPostUrlParams reads back on the next request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using QuaroNex.Entity;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;
using QuaroNex.Bizlogic;
using System.Diagnostics;
using System.Xml;
using QuaroNex.Profile;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace QuaroNex.Bizlogic
{
    public class PostUrlHelper
    {
        /// <summary>
        /// Must be assigned by the caller before PostUrl, which looks up
        /// CADLL_3400.Instance.LoginCA on it by reflection; if it is null, the exception is caught
        /// and PostUrl returns null.
        /// </summary>
        public Assembly WinLibAssembly = null;
        /// <summary>
        /// Sent as appkey and included in the signature; AppSecret below is never sent, only
        /// appended to the signing string in GetSign.
        /// </summary>
        protected string AppKey = "YOUR_APP_KEY";
        protected string AppSecret = "YOUR_APP_SECRET";  //应用秘钥

        /// <summary>
        /// Passed unchanged to LoginCA as the second argument, alongside the JSON request body.
        /// </summary>
        private string pubk = "3059301306072A8648CE3D020106082A811CCF5501822D03420004EEDC16AEFE3F9EFED2196725C4C2FFB162E58F14EB2C9031952A1ADBA5EF1CBB8ED319D23FE7BBCE3BB21BAC051FE4077E20488CE8E97156E50C4CE4E103DA0";

        /// <summary>        
        /// 组装URL后面的参数
        /// </summary>
        /// <param name="map"></param>
        /// <param name="econAssemblyName"></param>
        /// <returns></returns>
        public ComponentInfo GetPostUrlParams(Dictionary<string, string> map, string econAssemblyName,string econAssemblyPath)
        {
            // All three keys must be present; the Dictionary indexer throws KeyNotFoundException
            // for a missing one.
            string platformcode = map["PLATFORMCODE"];
            string prefectureGuid = map["PREFECTURE_GUID"];
            string prefectureName = map["PREFECTURE_NAME"];

            ComponentInfo info = new ComponentInfo();
            info.appkey = AppKey;
            // Local time to the millisecond; it is part of the signed map, so the string sent must
            // be exactly the one hashed.
            info.timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            info.platformcode = platformcode;

            CurQDDllInfo curQDDLLInfo = new CurQDDllInfo();
            curQDDLLInfo.prefectureGuid=prefectureGuid;
            curQDDLLInfo.prefectureName=prefectureName;

            List<DllInfo> dlls=new List<DllInfo>();

            //判断入口程序是否存在，存在则加载到全局插件列表中
            if (File.Exists(econAssemblyPath + "\\" + econAssemblyName))
            {
                DllInfo dll = new DllInfo();
                dll.DllName = econAssemblyName;
                // A root copy is keyed in Setting.ini by the bare assembly name, while area copies
                // below use "areaCode\name", matching the keys that DownloadAndRecordFile writes.
                dll.DllVersion = FileVersionInfo.GetVersionInfo(econAssemblyPath + "\\" + econAssemblyName).FileVersion;
                dll.DllSilenceid = GetIniSilenceId(econAssemblyName);
                dlls.Add(dll);
            }
            curQDDLLInfo.DllInfo = dlls;

            List<AreasInfo> areasInfo = new List<AreasInfo>();
            string QDainPath = econAssemblyPath;
            // Scans only the top-level subfolders whose names fit the six-wildcard pattern; each
            // folder name becomes the areaCode.
            string[] directories = Directory.GetDirectories(QDainPath, "??????", SearchOption.TopDirectoryOnly);
            foreach (string directory in directories)   //遍历当前下的文件夹
            {
                AreasInfo info1 = new AreasInfo();
                info1.areaCode = Path.GetFileName(directory);
                List<DllInfo> dlls2 = new List<DllInfo>();

                //判断入口程序是否存在，存在则加载到全局插件列表中
                if (File.Exists(directory + "\\" + econAssemblyName))
                {
                    DllInfo dll = new DllInfo();
                    dll.DllName = econAssemblyName;
                    dll.DllVersion = FileVersionInfo.GetVersionInfo(directory + "\\" + econAssemblyName).FileVersion;
                    dll.DllSilenceid = GetIniSilenceId(info1.areaCode + "\\" + econAssemblyName);
                    dlls2.Add(dll);

                   // An area is added only when its folder contains the assembly, so folders
                   // without it never appear in areasInfo.
                   info1.DllInfo = dlls2;
                   areasInfo.Add(info1);
                }
            }

            curQDDLLInfo.areasInfo = areasInfo;
            // curQDDLLInfo travels as a JSON string nested inside the outer request, so the
            // signature covers this exact serialized text.
            info.curQDDLLInfo =JsonConvert.SerializeObject(curQDDLLInfo);

            //按照ascii排序
            Dictionary<string, string> map1 =new Dictionary<string,string>();
            // Insertion order does not matter because GetSign re-sorts the keys ordinally: appkey,
            // curQDDLLInfo, platformcode, timestamp.
            map1["appkey"] = info.appkey;
            map1["timestamp"] = info.timestamp;
            map1["platformcode"] = info.platformcode;
            map1["curQDDLLInfo"] = info.curQDDLLInfo;


            // sign is set last and is not itself part of the signed map.
            info.sign = GetSign(map1);
            return info;
        }
        /// <summary>
        /// post链接
        /// </summary>
        /// <param name="restUrl"></param>
        /// <param name="interfaceName"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public ComponentReturnInfo PostUrl(string restUrl,string interfaceName,string methodName, ComponentInfo paras)
        {
            // This callback is process-wide for ServicePointManager connections and is reassigned
            // on every call; a certificate is accepted only when no SSL policy errors are
            // reported.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            // The parts are concatenated directly, so restUrl must already end with its own path
            // separator.
            string url = restUrl+interfaceName+"/"+methodName;

           try
            { 
            WebClient webClient = new WebClient();
            webClient.Headers["Content-type"] = "application/json;charset=UTF-8";
            webClient.Encoding = System.Text.Encoding.UTF8;
            string postData = JsonConvert.SerializeObject(paras);

            // The body posted is not the raw JSON but the string returned by the static
            // LoginCA(postData, pubk), invoked with a null target.
            string p = WinLibAssembly.GetType("CADLL_3400.Instance").GetMethod("LoginCA").Invoke(null, new object[] { postData, pubk }).ToString();

            string json = webClient.UploadString(url, "POST", p);
            webClient.Dispose();
            webClient = null;


            // Any failure, whether reflection, HTTP or JSON parsing, ends in the catch below and
            // yields null, so callers must check the result.
            return JsonConvert.DeserializeObject<ComponentReturnInfo>(json);
               
           }
            catch (Exception ex)
            {
                return null;
            }
           

        }
        /// <summary>
        /// 获取当前下载地址的文件路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetUnZipFile(string url,string assemblyName)
        {
            // The archive is downloaded into a fresh folder and extracted into that same folder,
            // so the archive and its contents sit side by side.
            string filePath = DownLoadUrlFile(url);
            string directory = Path.GetDirectoryName(filePath);

           ZipFile zipFile = new ZipFile();
           zipFile.UnZipFile(filePath, directory);

           // Only the top of the extracted folder is checked; an archive holding the assembly in a
           // subfolder yields "".
           if (!File.Exists(directory + "\\" + assemblyName))
           {
               return "";
           }
            return directory + "\\" + assemblyName;
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string DownLoadUrlFile(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return "";
            }

            // A new GUID folder under StartupPath\tem keeps repeated downloads from colliding;
            // nothing here removes these folders afterwards.
            string directory = Application.StartupPath + "\\tem\\" + Guid.NewGuid().ToString() + "\\";
            // The name is everything after the last '/', for example "pkg/a.zip" gives "a.zip";
            // any query text would be kept as part of it.
            string fileName = directory + url.Substring(url.LastIndexOf('/') + 1);

            //创建创建下载目录
            DirectoryOpi.Exists(directory, true);

            byte[] fileData;
            using (WebClient webClient = new WebClient())
            {
                // The whole file is held in memory before being written to disk.
                fileData = webClient.DownloadData(url);
            }

             File.WriteAllBytes(fileName, fileData);

            return fileName;
        }
        /// <summary>
        /// 下载并解压文件
        /// </summary>
        /// <param name="packageUrl"></param>
        public void DownloadAndRecordFile(string packageUrl, string econAssemblyName, string econAssemblyPath, string silenceId, string areaCode = "")
        {
            // If the package lacks the assembly, nothing is copied and no silence id is recorded.
            string assemblyPath = GetUnZipFile(packageUrl, econAssemblyName);
            if (string.IsNullOrEmpty(assemblyPath))
            {
                return;
            }

            // Without areaCode the root copy is replaced; otherwise the copy in the area's
            // subfolder, which must already exist for File.Copy to succeed.
            string strEconPath = string.IsNullOrEmpty(areaCode) ? econAssemblyPath + "\\" + econAssemblyName : econAssemblyPath + "\\" + areaCode + "\\" + econAssemblyName;
            File.Copy(assemblyPath, strEconPath, true);

            //记录静默id到本地,作为本次静默下载的标识
            string keyName = string.IsNullOrEmpty(areaCode) ? econAssemblyName : areaCode + "\\" + econAssemblyName;
            // The key format must match what GetPostUrlParams passes to GetIniSilenceId: the bare
            // name for the root, "areaCode\name" for an area.
            RecordIniSilenceId(keyName, silenceId);

            //解压出文件后,还原其对应的XML上的hash,否则会导致验证hash不匹配的情况,导致除"监管介入"外,其他菜单都加载不出来,通用信息菜单也一样
            EditCheckVersion(strEconPath);
        }
        /// <summary>
        /// 将区划插件的静默id以键值对的方式写入到Setting.ini,以便后续检测静默升级
        /// </summary>
        /// <param name="areaCode"></param>
        /// <param name="silenceId"></param>
        public void RecordIniSilenceId(string keyName, string silenceId)
        {
            // If Setting.ini is missing, it is created holding only the section header, and the
            // entry is then added to that section.
            string fullPath = Path.Combine(Application.StartupPath, "Setting.ini");

            if (!File.Exists(fullPath))
            {
                File.WriteAllText(fullPath, "[Silenceids]");
            }

            Ini ini = new Ini(fullPath);
            // With no entries the value is written directly; otherwise a case-sensitively equal
            // key is removed first, then written with the new silence id.
            string[] Entries = ini.GetEntryNames("Silenceids");
            if (Entries == null)
            {
                ini.SetValue("Silenceids", keyName, silenceId);
                return;
            }
            else
            {
                foreach (string item in Entries)
                {
                    if (item.Equals(keyName))
                    {
                        ini.RemoveEntry("Silenceids", item);
                        break;
                    }
                }

                ini.SetValue("Silenceids", keyName, silenceId);
            }

        }

        /// <summary>
        /// 读取静默id凭证
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public string GetIniSilenceId(string keyName)
        {
            // A missing file or an empty value both give "0", so an assembly that has never been
            // recorded reports silence id "0".
            string fullPath = Path.Combine(Application.StartupPath, "Setting.ini");
            if (!File.Exists(fullPath))
            {
                return "0";
            }
            string silenceId = new Ini(fullPath).GetValue("Silenceids", keyName).ToString();
            if (string.IsNullOrEmpty(silenceId)) silenceId = "0";
            return silenceId;
        }
        /// <summary>
        /// 编辑所需要更改的文件的校验码。
        /// </summary>
        /// <param name="assemblyPath">静默文件路径名称</param>
        public void EditCheckVersion(string assemblyPath)
        {
            string xmlFilePath = Path.Combine(Application.StartupPath, "config//zalsafen//check_version.xml");

            try
            {
                //实例化XmlDocument类,用于载入XML文件对象 
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmlDoc.XmlResolver = null;
                //载入XML文件
                xmlDoc.Load(xmlFilePath);

                XmlNodeList versionNodes = xmlDoc.SelectNodes("//platform//files//file");

                foreach (XmlNode node in versionNodes)
                {
                    // This is the parent of the startup folder with a trailing backslash: for
                    // StartupPath "C:\App\bin" it is "C:\App\", so a path attribute "bin\x.dll"
                    // matches "C:\App\bin\x.dll". The comparison is exact and case-sensitive.
                    string ApplicationPath = Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf('\\') + 1);
                    string assemblyName = node.Attributes["path"].Value.ToString();
                    if ((ApplicationPath + assemblyName).Equals(assemblyPath))
                    {
                        string regHashValue = node.Attributes["hash"].Value.ToString();
                        string fileHashValue = HashFile(assemblyPath);
                        if (!regHashValue.Equals(fileHashValue))
                        {
                            // Only a differing hash attribute is changed, but the document is
                            // saved regardless; any exception in this method is ignored.
                            node.Attributes["hash"].Value = fileHashValue;
                        }
                    }
                }
                xmlDoc.Save(xmlFilePath);
            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// 获取文件的SHA1哈希值
        /// </summary>
        /// <param name="strFileName">文件名称</param>
        /// <returns>40位长度的大写字符串</returns>
        public string HashFile(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                return "";
            }

            string strEncryptStr = "";
            FileStream fileStream = null;
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            try
            {
                fileStream = new FileStream(strFileName, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // BitConverter yields "AB-CD-…" in uppercase; removing the dashes leaves 40
                // uppercase hex characters, which is the form the XML hashes must use to compare
                // equal.
                strEncryptStr = BitConverter.ToString(sha1.ComputeHash(fileStream)).Replace("-", "");

                return strEncryptStr;
            }
            catch (Exception ex)
            {
                // The file name is added to the message; EditCheckVersion swallows this exception.
                throw new Exception("计算文件哈希值时发生异常，错误：" + ex.Message + "\r\n文件名：" + strFileName);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
        /// <summary>
        /// 获取签名
        /// </summary>
        /// <param name="paramsMap"></param>
        /// <returns></returns>
        public string GetSign(Dictionary<string, string> paramsMap)
        {
            // For example, {timestamp:T, appkey:K} becomes "appkey=K&timestamp=T", then the secret
            // is appended as a bare value with no key; values are not URL-encoded.
            string first = convertTreeMap2String(paramsMap, "&");
            first = first + "&" + AppSecret;

            // SM3 gives 32 bytes, so the signature is 64 lowercase hex characters.
            byte[] hash = SM3Hash(Encoding.UTF8.GetBytes(first));

            StringBuilder sb = new StringBuilder();
            foreach (byte bbb in hash)
            {
                sb.Append(byteToHexString(bbb));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Splits the byte into two nibbles, for example 0x3F gives '3' then 'f', so the result is
        /// "3f".
        /// </summary>
        public string byteToHexString(byte ib)
        {
            char[] Digit = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
            char[] ob = new char[2];
            ob[0] = Digit[(ib >> 4) & 0X0F];
            ob[1] = Digit[ib & 0X0F];
            return new string(ob);
        }

        /// <summary>
        /// Pairs are joined in ordinal key order with linkStr placed only between them; an empty
        /// map returns "".
        /// </summary>
        public string convertTreeMap2String(Dictionary<string, string> treemap,string linkStr)
        {
            string result="";
            foreach (var item in AsciiDictionary(treemap))
            {
                string key = item.Key;
                string value = item.Value;
                if (result != "")
                {
                    result = result + linkStr + key + "=" + value;
                }
                else
                {
                    result = result + key + "=" + value;
                }
                
            }
            return result;
        }



        public byte[] SM3Hash(byte[] srcData)
        {
            Org.BouncyCastle.Crypto.Digests.SM3Digest digest = new Org.BouncyCastle.Crypto.Digests.SM3Digest();
            digest.BlockUpdate(srcData, 0, srcData.Length);
            // The buffer is sized from the digest itself, which for SM3 is 32 bytes.
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return hash;
        }
        /// <summary>
        /// 根据ascii码排序
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            // Returns a new Dictionary filled in sorted order; callers rely on enumerating it in
            // that insertion order, which holds because nothing is ever removed from it.
            Dictionary<string, string> map = new Dictionary<string, string>();
            string[] keys = sArray.Keys.ToArray();
            // Ordinal comparison sorts by UTF-16 code unit, so uppercase letters come before
            // lowercase ones: "Zeta" sorts before "alpha".
            Array.Sort(keys, String.CompareOrdinal);

            foreach(string key in keys)
            {
                string value = sArray[key];
                map.Add(key, value);
            }

            return map;
        }

        /// <summary>
        /// 验证服务器证书回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
