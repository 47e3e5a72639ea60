/*
 * Encrypts and decrypts the configured columns of bid data held in CommonDataRow objects,
 * DataTables, DataViews, command parameters, entities and plain strings, through one lazily built
 * process-wide instance. The constructor reads an embedded table and column list, optionally
 * merged with a custom one, plus a URL whitelist and optional pluggable key and cipher classes.
 * Most methods look up the lowercased table name in that list before touching any field. Keys come
 * from GetEncryKey, which reads ZHGL_EKey joined to the segment tables, checks the opening time
 * against DecryForwardMinutes and the exempt ZhaoBiaoFangShi list, then passes the candidates to
 * G_K. Cipher calls go through delegate properties that use a remote file server inside a web
 * request and the local pro object otherwise. Most decryption paths call ValidateLog first, and
 * the IsDecrypted column is written as '0' after encrypting and as '1' after decrypting or when no
 * key is available.
 */
using Alvorio.Frame.Bizlogic;
using Alvorio.Frame.Common;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Data;
using Alvorio.ZtbMis.Bizlogic;
using Alvorio.ZtbMis.Bizlogic.LogEntity;
using Alvorio.ZtbMis.Bizlogic.Sys;
using AlvorioBid_Constant;
using AlvorioBid_Constant.Enums;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 标段加解密
    /// </summary>
    public class BranoViaEncrypt
    {
        /// <summary>
        /// Per-table settings built in the constructor. Fields holds the lowercased column keys and
        /// alias keys from the XML, with no duplicates. OutColumn is the lowercased outcol
        /// attribute of the first table element seen with that name.
        /// </summary>
        public class T_Detail
        {
            public List<string> Fields = new List<string>();
            public string OutColumn = "";
        }
        /// <summary>
        /// Shared URL whitelist. It is filled once from the embedded UrlsWhiteList.xml, the first
        /// time a constructor finds it empty, and is read by CheckUrlInWhiteList.
        /// </summary>
        private static List<string> _WhiteList = new List<string>();
        /// <summary>
        /// Maps a lowercased table name to its T_Detail. Callers lowercase the name, and sometimes
        /// strip brackets, before ContainsKey, so the keys must stay lowercase. EncryTables and
        /// ShowEncryTables both return this same dictionary.
        /// </summary>
        private Dictionary<string, T_Detail> encryTables = new Dictionary<string, T_Detail>();

        /// <summary>
        /// Local cipher object. The delegate properties use it outside a web request, and the
        /// overloads that ignore their key argument call it directly.
        /// </summary>
        private BranoViaSecurity.Pro pro = new BranoViaSecurity.Pro();

        /// <summary>
        /// Readonly, so only the constructor can change it. It is cleared when the first
        /// '@'-separated part of Bid_EncryXMLPath is 'false'; almost every public method returns
        /// its input untouched while it is false.
        /// </summary>
        public readonly bool blnUseEncry = true;

        /// <summary>
        /// Cached result of DecryForwardMinutes. It stays null until a read succeeds, so a read
        /// that throws is retried on the next access.
        /// </summary>
        private static int? _DecryForwardMinutes = null;

        /// <summary>
        /// 为了防止提前解密引起的故障，需要配置一个提前解密分钟数，配置在config中
        /// key为Bid_DecryForwardMinutes
        /// </summary>
        public static int DecryForwardMinutes
        {
            // With no Bid_DecryForwardMinutes setting the value is 10. Otherwise the setting is
            // treated as ciphertext: the key is the Base64 of a fixed UTF-8 seed followed by the
            // MD5 hash of the alvorio.key file (site root in a web request, application folder
            // otherwise). The text returned by Instance.Decry is then parsed as an integer. Text
            // that does not parse caches 0, because int.TryParse writes 0 on failure. Any
            // exception, such as a missing key file, is logged and 0 is returned without caching.
            get
            {
                try
                {
                    if (_DecryForwardMinutes == null)
                    {
                        int DecryForwardMinutes = 10;
                        string Bid_DecryForwardMinutes = ConfigurationManager.AppSettings["Bid_DecryForwardMinutes"];
                        if (string.IsNullOrEmpty(Bid_DecryForwardMinutes))
                        {
                            //默认提前10分钟解密
                            _DecryForwardMinutes = DecryForwardMinutes;
                        }
                        else
                        {
                            //也可以根据项目自行配置
                            string path;
                            if (HttpContext.Current != null)
                            {
                                path = HttpContext.Current.Server.MapPath("~\\alvorio.key");
                            }
                            else
                            {
                                path = Path.Combine(Application.StartupPath, "alvorio.key");
                            }

                            string s;
                            // FileShare.ReadWrite lets the key file be hashed even while another
                            // process holds it open for writing.
                            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                var seed = Encoding.UTF8.GetBytes("<seed-placeholder>");
                                var md5 = MD5.Create().ComputeHash(fileStream);
                                s = Convert.ToBase64String(seed.Concat(md5).ToArray());
                            }
                            // If this property is read before Instance exists, this line
                            // constructs the singleton, so all of the constructor's configuration
                            // checks run before the value is decrypted.
                            int.TryParse(Instance.Decry(Bid_DecryForwardMinutes, s), out DecryForwardMinutes);
                            _DecryForwardMinutes = DecryForwardMinutes;
                        }

                    }
                    return _DecryForwardMinutes.Value;
                }
                catch (Exception ex)
                {
                    LogHelper.Error("提前解密分钟报错：", ex);
                    // Returning 0 makes callers compare opening times against the current moment,
                    // with no lead time.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Singleton holder; volatile so that the unlocked null check in Instance sees a fully
        /// published object.
        /// </summary>
        volatile static BranoViaEncrypt _instance = null;

        /// <summary>
        /// Fixed fallback key. doEncry and doDecry compare every key with it by value to choose
        /// between Encry/Decry and E_B_K/D_B_K. GetEncryKey returns it when OutGuid is empty, and
        /// also, with doDecryAnyTime, when no key is found.
        /// </summary>
        private string _EPKey = Convert.ToBase64String(Encoding.Default.GetBytes("<ep-key-placeholder>"));
        /// <summary>
        /// Name of the flag column. Code in this class writes '0' after encrypting a row and '1'
        /// after decrypting it, and skips rows based on that value.
        /// </summary>
        private string decryptCol = "IsDecrypted";
        /// <summary>
        /// Lock object for the double-checked creation in Instance.
        /// </summary>
        private static readonly object SynObject = new object();

        /// <summary>
        /// Builds all configuration for the singleton and throws a wrapped exception if a required
        /// piece is missing. Instance stores the object only after construction succeeds, so a
        /// failure leaves no instance and the next access tries again.
        /// </summary>
        private BranoViaEncrypt()
        {
            if (blnUseEncry && encryTables.Count == 0)
            {
                // Bid_EncryXMLPath must exist even when encryption is turned off, because its
                // first '@' part is what turns it off.
                if (ConfigurationManager.AppSettings["Bid_EncryXMLPath"] == null)
                    throw new Exception("配置文件中Bid_EncryXMLPath丢失，请检查是否正确配置！");

                string strEncryXmlInfo = ConfigurationManager.AppSettings["Bid_EncryXMLPath"];
                // Only element 0 of this split is read, compared with 'false' case-insensitively.
                // The assembly itself is always loaded from the fixed file name
                // AlvorioBid_Constant.dll.
                string[] strEncryXmlInfos = strEncryXmlInfo.Split('@');
                Assembly asm = null;

                //个性化配置
                string strEncryXmlInfo_Individual = ConfigurationManager.AppSettings["Bid_EncryXMLPath_Individual"];
                // The optional custom configuration has the form 'assemblyFile@resourceName'. When
                // present, its table entries are merged into the standard list.
                string[] strEncryXmlInfos_Individual = null;
                Assembly asm_Individual = null;

                try
                {

                    string strEncrypathType = strEncryXmlInfos[0].ToLower();
                    if (strEncrypathType == "false")
                    {
                        // Returning here leaves encryTables, the whitelist, encryptValidator and
                        // encryption empty or null for the life of the process.
                        blnUseEncry = false;
                        return;
                    }
                    // Inside a web request the assembly comes from the site's bin folder; in a
                    // desktop or service process it comes from the executable's folder.
                    if (HttpContext.Current != null)
                    {
                        asm = Assembly.LoadFile(HttpContext.Current.Server.MapPath(@"~\bin\") + "AlvorioBid_Constant.dll");
                    }
                    else
                    {
                        asm = Assembly.LoadFile(Path.Combine(Application.StartupPath, "AlvorioBid_Constant.dll"));
                    }

                    if (asm == null)
                    {
                        throw new Exception("初始化加密配置信息失败，错误原因：" + strEncryXmlInfo + "不是个有效的路径，请检查Config文件配置！");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure here, including a locked or missing DLL, is logged and replaced
                    // by one exception that quotes the configured Bid_EncryXMLPath value.
                    LogHelper.Error("初始化加密配置信息失败报错1：", ex);
                    //避免文件被占用，也会进入异常
                    throw new Exception("初始化加密配置信息失败，错误原因：" + strEncryXmlInfo + "不是个有效的路径，请检查Config文件配置！");
                }

                // The custom assembly is resolved by the same web/desktop rule, using the file
                // name before '@'.
                if (!string.IsNullOrEmpty(strEncryXmlInfo_Individual))
                {
                    strEncryXmlInfos_Individual = strEncryXmlInfo_Individual.Split('@');
                    try
                    {
                        if (HttpContext.Current != null)
                        {
                            asm_Individual = Assembly.LoadFile(HttpContext.Current.Server.MapPath(@"~\bin\") + strEncryXmlInfos_Individual[0]);
                        }
                        else
                        {
                            asm_Individual = Assembly.LoadFile(Path.Combine(Application.StartupPath, strEncryXmlInfos_Individual[0]));
                        }

                        if (asm_Individual == null)
                        {
                            throw new Exception("初始化个性化加密配置信息失败，错误原因：" + strEncryXmlInfo_Individual + "不是个有效的路径，请检查Config文件配置！");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("初始化加密配置信息失败报错2：", ex);
                        //避免文件被占用，也会进入异常
                        throw new Exception("初始化个性化加密配置信息失败，错误原因：" + strEncryXmlInfo_Individual + "不是个有效的路径，请检查Config文件配置！");
                    }
                }



                // Fields.xml from the standard assembly is loaded first. Every child of the custom
                // document's root is then imported and appended to it, so custom tables are read
                // after the standard ones, in document order.
                Stream stream = null;
                XmlDocument doc = null;

                try
                {
                    stream = asm.GetManifestResourceStream("AlvorioBid_Constant.Resources.Fields.xml");
                    doc = new XmlDocument();
                    doc.Load(stream);

                    //引入个性化配置
                    if (asm_Individual != null)
                    {
                        Stream stream_Individual = asm_Individual.GetManifestResourceStream(strEncryXmlInfos_Individual[1]);
                        XmlDocument doc_Individual = new XmlDocument();
                        doc_Individual.Load(stream_Individual);

                        //把个性化加密配置加到标准xml中
                        foreach (XmlNode node in doc_Individual.DocumentElement.ChildNodes)
                        {
                            doc.DocumentElement.AppendChild(doc.ImportNode(node, true));
                        }
                    }

                    // Reads each /tables/table element. A missing name, outcol or key attribute
                    // raises a NullReferenceException, which the outer catch turns into a
                    // configuration error.
                    XmlNodeList oXNTables = doc.SelectNodes("/tables/table");
                    var outcolName = "";
                    //读取每个要加密的节点
                    foreach (XmlNode oXNTable in oXNTables)
                    {
                        XmlNodeList colList = oXNTable.SelectNodes("column");

                        // outcol is read for every table element but is stored only when the table
                        // name is new, so a repeated name keeps the first outcol.
                        outcolName = oXNTable.Attributes["outcol"].Value.ToLower();

                        string tableName = oXNTable.Attributes["name"].Value.ToLower();

                        // A table named twice, for example once in the standard file and once in
                        // the custom file, has its columns merged into the existing list rather
                        // than failing on Dictionary.Add.
                        bool blnContainsTableName = encryTables.ContainsKey(tableName);//是否包含表名，兼容个性化加密配置中重复表名的情况

                        List<string> thisFields = new List<string>();
                        if (blnContainsTableName)
                        {
                            thisFields = encryTables[tableName].Fields;//读取加密表字段集合
                        }

                        // Each column adds its own key plus all of its alias keys, lowercased and
                        // only if not already present. A table with column A (alias A2) and column
                        // B yields [a, a2, b].
                        foreach (XmlNode col in colList)
                        {

                            //每个table的字段集
                            if (!thisFields.Contains(col.Attributes["key"].Value.ToLower()))
                                thisFields.Add(col.Attributes["key"].Value.ToLower());

                            XmlNodeList oXNodeAaliases = col.SelectNodes("alias");
                            foreach (XmlNode aliasCol in oXNodeAaliases)
                            {
                                if (!thisFields.Contains(aliasCol.Attributes["key"].Value.ToLower()))
                                    thisFields.Add(aliasCol.Attributes["key"].Value.ToLower());
                            }
                        }


                        if (blnContainsTableName)
                        {
                            encryTables[tableName].Fields = thisFields;
                        }
                        else
                        {
                            encryTables.Add(oXNTable.Attributes["name"].Value.ToLower(), new T_Detail { OutColumn = outcolName, Fields = thisFields });
                        }
                    }

                    //生成解密url白名单集合
                    if (WhiteList.Count == 0)
                    {
                        // The whitelist is static, so it loads only while it is still empty. A
                        // failure is logged and rethrown with its message, and the outer catch
                        // then wraps it once more.
                        try
                        {
                            Stream stream_WhiteList = asm.GetManifestResourceStream("AlvorioBid_Constant.Resources.UrlsWhiteList.xml");
                            XmlDocument doc_WhiteList = new XmlDocument();
                            doc_WhiteList.Load(stream_WhiteList);
                            XmlNodeList UrlsList = doc_WhiteList.SelectNodes("/urls/url");
                            foreach (XmlNode node in UrlsList)
                            {
                                // Each url element's value attribute is lowercased and trimmed for
                                // the case-insensitive match in CheckUrlInWhiteList.
                                if (node.NodeType != XmlNodeType.Comment)
                                {
                                    WhiteList.Add(node.Attributes["value"].InnerXml.ToLower().Trim());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error("初始化加密配置信息失败报错4：", ex);
                            throw new Exception("请同步更新EpointBid_Constant.dll!" + Environment.NewLine + ex.Message);
                        }
                    }


                }
                catch (Exception ex)
                {
                    LogHelper.Error("初始化加密配置信息失败报错3：", ex);
                    throw new Exception("初始化加密配置信息失败，请检查Config文件配置！" + Environment.NewLine + ex.Message);
                }
                finally
                {
                    // Runs on success and on failure: it closes the standard resource stream and
                    // drops the local assembly reference.
                    if (stream != null) stream.Close();
                    asm = null;
                }
                #region 初始化个性化类

                // Optional key provider. Bid_EncryptValidatorClass holds 'assemblyName@typeName',
                // and the type is created with its parameterless constructor. Once set,
                // GetEncryKey hands every key request to it.
                if (encryptValidator == null && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["Bid_EncryptValidatorClass"]))
                {
                    try
                    {
                        string[] strEncryXmlInfos_1 = ConfigurationManager.AppSettings["Bid_EncryptValidatorClass"].Split('@');
                        // Assembly.Load resolves by assembly name through normal probing, unlike
                        // the LoadFile calls above, which take a file path.
                        Type type = Assembly.Load(strEncryXmlInfos_1[0]).GetType(strEncryXmlInfos_1[1]);//获取类型
                        encryptValidator = (IEncryptValidator)Activator.CreateInstance(type);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("初始化个性化加密配置信息失败报错4，请检查config文件配置【Bid_EncryptValidatorClass】：", ex);
                        //避免文件被占用，也会进入异常
                        throw new Exception("初始化加密配置信息失败，请检查Config文件配置！" + Environment.NewLine + ex.Message);
                    }
                }
                //个性化密钥规则
                if (encryption == null && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["Bid_EncryInvocation_Individual"]))
                {
                    // Optional cipher provider, read from Bid_EncryInvocation_Individual in the
                    // same 'assemblyName@typeName' form. When it is set, D_B_K and E_B_K route to
                    // it instead of the file server or pro.
                    try
                    {
                        string[] strEncryXmlInfos_1 = ConfigurationManager.AppSettings["Bid_EncryInvocation_Individual"].Split('@');
                        Type type = Assembly.Load(strEncryXmlInfos_1[0]).GetType(strEncryXmlInfos_1[1]);//获取类型
                        encryption = (IZtbEncryption)Activator.CreateInstance(type);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("初始化个性化加密配置信息失败报错5，请检查config文件配置【Bid_EncryInvocation_Individual】：", ex);
                        //避免文件被占用，也会进入异常
                        throw new Exception("初始化加密配置信息失败，请检查Config文件配置！" + Environment.NewLine + ex.Message);
                    }
                }
                #endregion
            }

        }

        /// <summary>
        /// The six delegates below are caches filled on first use by the matching properties.
        /// Because the class is a singleton, the first successful choice of backend lasts for the
        /// life of the process.
        /// </summary>
        private delegate string delegateDecry(string s, string k);
        delegateDecry _Decry;

        private delegate string delegateEncry(string s, string k);
        delegateEncry _Encry;

        private delegate string delegate_D_B_K(string s, string k);
        delegate_D_B_K _D_B_K;

        private delegate string delegate_G_K(string og, List<string> keys);
        delegate_G_K _G_K;

        private delegate string delegate_E_B_K(string s, string k);
        delegate_E_B_K _E_B_K;

        private delegate string[] delegate_I_B_K(string s);
        delegate_I_B_K _I_B_K;

        /// <summary>
        /// Instance-level access to the static whitelist.
        /// </summary>
        private static List<string> WhiteList
        {
            get { return BranoViaEncrypt._WhiteList; }
        }

        /// <summary>
        /// Inside a web request, decryption goes to the remote file server proxy. If
        /// RemoteFileServerUrl is not configured, every access throws, because nothing is cached.
        /// Outside a request it calls pro.Decry with the current time.
        /// </summary>
        private delegateDecry Decry
        {
            get
            {
                if (_Decry == null)
                {
                    if (HttpContext.Current != null)
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                        {
                            _Decry = (s, k) =>
                            {
                                return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().Decry(s, k);
                            };
                        }
                        else
                        {
                            throw new Exception("未配置RemoteFileServerUrl");
                        }

                    }
                    else
                    {
                        _Decry = (s, k) =>
                        {
                            return pro.Decry(s, k, DateTime.Now);
                        };
                    }
                }
                return _Decry;
            }
        }

        /// <summary>
        /// Same backend choice as Decry, used for encryption with the fixed key.
        /// </summary>
        private delegateEncry Encry
        {
            get
            {
                if (_Encry == null)
                {
                    if (HttpContext.Current != null)
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                        {
                            _Encry = (s, k) =>
                            {
                                return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().Encry(s, k);
                            };
                        }
                        else
                        {
                            throw new Exception("未配置RemoteFileServerUrl");
                        }
                    }
                    else
                    {
                        _Encry = (s, k) =>
                        {
                            return pro.Encry(s, k, DateTime.Now);
                        };
                    }
                }

                return _Encry;
            }
        }

        /// <summary>
        /// Unlike Decry, this checks the custom cipher provider first. Only when no provider is
        /// configured does it fall back to the file server in a web request, or to pro otherwise.
        /// </summary>
        private delegate_D_B_K D_B_K
        {
            get
            {
                if (_D_B_K == null)
                {
                    if (encryption != null)
                    {
                        _D_B_K = (s, k) =>
                        {
                            return encryption.D_B_K(s, k);
                        };
                    }
                    else
                    {
                        if (HttpContext.Current != null)
                        {
                            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                            {
                                _D_B_K = (s, k) =>
                                {
                                    return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().D_B_K(s, k);
                                };
                            }
                            else
                            {
                                throw new Exception("未配置RemoteFileServerUrl");
                            }
                        }
                        else
                        {
                            _D_B_K = (s, k) =>
                            {
                                return pro.D_B_K(s, k);
                            };
                        }
                    }
                }
                return _D_B_K;
            }
        }

        /// <summary>
        /// GetEncryKey passes the OutGuid and the list of stored EKey values through this delegate
        /// and returns its result as the key. It ignores the custom provider and chooses the file
        /// server or pro by the web-request rule.
        /// </summary>
        private delegate_G_K G_K
        {
            get
            {
                if (_G_K == null)
                {
                    if (HttpContext.Current != null)
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                        {
                            _G_K = (og, keys) =>
                            {
                                return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().G_K(og, keys);
                            };
                        }
                        else
                        {
                            throw new Exception("未配置RemoteFileServerUrl");
                        }

                    }
                    else
                    {
                        _G_K = (og, keys) =>
                        {
                            return pro.G_K(og, keys);
                        };
                    }
                }
                return _G_K;
            }
        }

        /// <summary>
        /// Encryption counterpart of D_B_K, in the same order: custom provider, then file server in
        /// a web request, then pro.
        /// </summary>
        private delegate_E_B_K E_B_K
        {
            get
            {
                if (_E_B_K == null)
                {
                    if (encryption != null)
                    {
                        _E_B_K = (s, k) =>
                        {
                            return encryption.E_B_K(s, k);
                        };
                    }
                    else
                    {
                        if (HttpContext.Current != null)
                        {
                            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                            {
                                _E_B_K = (s, k) =>
                                {
                                    return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().E_B_K(s, k);
                                };
                            }
                            else
                            {
                                throw new Exception("未配置RemoteFileServerUrl");
                            }

                        }
                        else
                        {
                            _E_B_K = (s, k) =>
                            {
                                return pro.E_B_K(s, k);
                            };
                        }
                    }
                }
                return _E_B_K;
            }
        }

        /// <summary>
        /// SetEncryKey calls this to produce the array of values stored in ZHGL_EKey for a new
        /// OutGuid. The backend is chosen only by the web-request rule.
        /// </summary>
        private delegate_I_B_K I_B_K
        {
            get
            {
                if (_I_B_K == null)
                {
                    if (HttpContext.Current != null)
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemoteFileServerUrl"]))
                        {
                            _I_B_K = (s) =>
                            {
                                return Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().I_B_K(s);
                            };
                        }
                        else
                        {
                            throw new Exception("未配置RemoteFileServerUrl");
                        }

                    }
                    else
                    {
                        _I_B_K = (s) =>
                        {
                            return pro.I_B_K(s);
                        };
                    }
                }
                return _I_B_K;
            }
        }

        /// <summary>
        /// Double-checked locking. The first null check avoids the lock once the instance exists;
        /// the second stops two threads that both saw null from each constructing one.
        /// </summary>
        public static BranoViaEncrypt Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (SynObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new BranoViaEncrypt();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 个性化加解密实现（密钥使用个性化规则）
        /// </summary>
        IZtbEncryption encryption = null;

        #region 个性化加解密

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller that modifies it changes the
        /// configuration used by every later call.
        /// </summary>
        public Dictionary<string, T_Detail> EncryTables
        {
            get
            {
                return encryTables;
            }
        }

        /// <summary>
        /// Same dictionary object as EncryTables.
        /// </summary>
        public Dictionary<string, T_Detail> ShowEncryTables
        {
            get
            {
                return encryTables;
            }
        }


        /// <summary>
        /// 加密是否成功标志字段名
        /// </summary>
        public string DecryptCol
        {
            get
            {
                return decryptCol;
            }
        }

        /// <summary>
        /// 加解密切换的接口
        /// </summary>
        IEncryptValidator encryptValidator = null;
        #endregion

        /// <summary>
        /// 标段加密
        /// </summary>
        public void EncryoRow(CommonDataRow oRow, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Encrypts every configured field of the row in place when PreEncry allows it.
            // GetEncryKey('E') can return '' (monitoring mode, exempt ZhaoBiaoFangShi, opening
            // time near, or no key). In that case a row that has the flag column is marked '1' and
            // left as plain text. On success the flag is set to '0', so PreEncry skips a second
            // call.
            if (blnUseEncry)
            {
                bool blnPreEncryResult = PreEncry(oRow);
                if (!blnPreEncryResult) return;

                // The name is lowercased but brackets are not stripped here, unlike in the decrypt
                // methods, so '[T]' would not match a configured table T.
                string tableName = oRow.R_TableName.ToLower();
                if (encryTables.ContainsKey(tableName))
                {
                    key = GetEncryKey("E", key, ProjectType);
                    if (key == "")//无密钥，跳过
                    {
                        if (oRow.R_AllFields.ContainsKey(decryptCol))
                        {
                            oRow[decryptCol] = "1";
                        }
                        return;
                    }
                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        // Null and DBNull fields are skipped; empty strings are still encrypted.
                        if (oRow[f] != DBNull.Value && oRow[f] != null)
                        {
                            oRow[f] = doEncry(Convert.ToString(oRow[f]), key);
                        }
                    }
                    if (oRow.R_AllFields.ContainsKey(decryptCol))
                    {
                        oRow[decryptCol] = "0";
                    }
                }
            }
        }

        /// <summary>
        /// 标段加密
        /// 国密加密
        /// </summary>
        public void EncryoRowByGM(CommonDataRow oRow, string key)
        {
            // SM4 variant. It throws when the key is '', but it neither consults PreEncry nor
            // touches the IsDecrypted flag.
            if (blnUseEncry)
            {
                if (key == "")
                {
                    throw new Exception("加密密钥未配置，请配置系统参数DownAttachGMEncryKey!");
                }

                string tableName = oRow.R_TableName.ToLower();
                if (encryTables.ContainsKey(tableName))
                {
                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null)
                        {
                            oRow[f] = doEncryByGM(Convert.ToString(oRow[f]), key);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 将dt根据定义的规则加密(供导出使用，大文本用)
        /// 国密加密
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tablename"></param>
        public void EncryDataTableByGM(DataTable dt, string tablename, string key)
        {
            // Encrypts the configured columns of every row with SM4. Columns missing from the
            // table are skipped, and the flag column is never updated.
            if (blnUseEncry)
            {
                if (key == "")
                {
                    throw new Exception("加密密钥未配置，请配置系统参数DownAttachGMEncryKey!");
                }

                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null)
                                dr[f] = doEncryByGM(Convert.ToString(dr[f]), key);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 将dt根据定义的规则加密
        /// 国密加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string EncryStrByGM(string s, string key)
        {
            // Only the empty string is rejected as a key; the string is encrypted whatever
            // blnUseEncry says.
            if (key == "")
            {
                throw new Exception("加密密钥未配置，请配置系统参数DownAttachGMEncryKey!");
            }

            return doEncryByGM(s, key);
        }
        /// <summary>
        /// 将dr根据定义的规则解密
        /// 国密解密
        /// </summary>
        public void DecryoRowByGM(CommonDataRow oRow, string key)
        {
            // An empty key returns silently, unlike the encrypt side, which throws. Brackets are
            // removed from the table name before the lookup, so '[JSGC_X]' matches 'jsgc_x'.
            if (blnUseEncry)
            {
                if (key == "")
                {
                    return;
                }

                string tableName = oRow.R_TableName.ToLower().Replace("[", "").Replace("]", "");
                if (encryTables.ContainsKey(tableName))
                {
                    ValidateLog("DecryoRowByGM", oRow.R_TableName);
                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        // Null, DBNull and empty values are left as they are.
                        if (oRow[f] != DBNull.Value && oRow[f] != null && Convert.ToString(oRow[f]) != "")
                        {
                            try
                            {
                                oRow[f] = doDecryByGM(Convert.ToString(oRow[f]), key);
                            }
                            catch (Exception ex)
                            {
                                // A field that fails to decrypt keeps its stored value and the
                                // loop moves on to the next field; the error is only logged.
                                LogHelper.Error(string.Format("DecryoRowByGM国密解密失败 tablename:{0},fieldname:{1},value:{2}", tableName, f, Convert.ToString(oRow[f])), ex);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 将dr根据定义的规则解密
        /// 国密解密
        /// </summary>
        public void DecryDataTableByGM(DataTable dt, string tablename, string key)
        {
            // Table version of DecryoRowByGM, with the same empty-key and per-field error
            // handling. It ignores the IsDecrypted column.
            if (blnUseEncry)
            {
                if (key == "")
                {
                    return;
                }

                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryDataTableByGM", tablename);
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null && Convert.ToString(dr[f]) != "")
                            {
                                try
                                {
                                    dr[f] = doDecryByGM(Convert.ToString(dr[f]), key);
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.Error(string.Format("DecryDataTableByGM国密解密失败 tablename:{0},fieldname:{1},value:{2}", tablename, f, Convert.ToString(dr[f])), ex);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 将dt根据定义的规则解密
        /// 国密解密
        /// </summary>
        public string DecryStrByGM(string s, string key)
        {
            // Direct SM4 decryption with no checks. Input that is not valid Base64 makes
            // Convert.FromBase64String throw to the caller.
            return doDecryByGM(s, key);
        }

        /// <summary>
        /// 国密加密方法
        /// </summary>
        /// <param name="s">要加密的字符串</param>
        /// <param name="k">秘钥</param>
        /// <returns></returns>
        public string doEncryByGM(string s, string k)
        {
            // The UTF-8 bytes of s are encrypted by SM4Managed in ECB mode with padding, using k,
            // and the cipher bytes are returned as Base64.
            return Convert.ToBase64String(new SM4Managed().encry_ECB_Padding(Encoding.UTF8.GetBytes(s), k));
        }
        /// <summary>
        /// 国密解密方法
        /// </summary>
        /// <param name="s">要解密的字符串</param>
        /// <param name="k">秘钥</param>
        /// <returns></returns>
        string doDecryByGM(string s, string k)
        {
            // Inverse of doEncryByGM: Base64 decode, SM4 ECB decrypt with padding, then UTF-8
            // decode.
            return Encoding.UTF8.GetString(new SM4Managed().decrypt_ECB_Padding(Convert.FromBase64String(s), k));
        }


        /// <summary>
        /// 进行加密前的预判断
        /// </summary>
        /// <returns></returns>
        bool PreEncry(CommonDataRow oRow)
        {
            // Gate for EncryoRow and EncryoRowEx: true only when the row has the flag column and
            // its value is '' or '1'. '0', which encryption writes, and any other value give
            // false. A row without the column also gives false, so tables lacking IsDecrypted are
            // never encrypted through these two methods.
            bool blnResult = false;
            if (oRow.R_AllFields.ContainsKey(decryptCol))
            {
                string IsDecrypted = Convert.ToString(oRow[decryptCol]);//标记是否加密 0非加密（明文） 1加密
                if (IsDecrypted == "")
                {
                    blnResult = true;
                }
                else if (IsDecrypted == "0")
                {
                    blnResult = false;
                }
                else if (IsDecrypted == "1")
                {
                    blnResult = true;
                }
            }
            else
            {
                blnResult = false;
            }
            return blnResult;
        }

        public bool EncryoRowForServer(DataView dv_RowGuid, string TableName, string EPKey, string BiaoDuanGuid, string KaiBiaoDate, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger, Database db)
        {

            string outKey = "";
            logger.Debug("共" + dv_RowGuid.Count.ToString() + "条数据");

            foreach (DataRowView drv in dv_RowGuid)
            {
                logger.Debug("准备加密row");
                // TableName is placed verbatim in the UPDATE text, so it must be a plain table
                // name.
                System.Text.StringBuilder sb = new System.Text.StringBuilder("update " + TableName + " set ");
                List<string> values = new List<string>();
                try
                {
                    // Same rule as PreEncry, applied to the view column: empty or '1' means
                    // encrypt, while '0' or any other value means skip.
                    string IsDecrypted = Convert.ToString(drv["IsDecrypted"]);

                    bool blnResult = false;
                    if (string.IsNullOrEmpty(IsDecrypted))
                    {
                        blnResult = true;
                    }
                    else if (IsDecrypted == "0")
                    {
                        blnResult = false;
                    }
                    else if (IsDecrypted == "1")
                    {
                        blnResult = true;
                    }

                    if (!blnResult)
                    {
                        continue;
                    }

                    // For a table that is not configured, the row is left untouched and no key is
                    // fetched.
                    if (encryTables.ContainsKey(TableName.ToLower()))
                    {


                        // outKey is reused once set; while it is still empty, each new row retries
                        // the lookup.
                        if (outKey == "")
                            outKey = GetEncryKey("E", EPKey, ProjectType, db, logger);

                        if (outKey == "")//无密钥，跳过
                        {
                            continue;
                        }

                        DataColumnCollection dcc = dv_RowGuid.Table.Columns;
                        List<string> thisFields = encryTables[TableName.ToLower()].Fields;

                        foreach (string f in thisFields)
                        {
                            if (dcc.Contains(f) && drv[f] != DBNull.Value && drv[f] != null)
                            {
                                values.Add(doEncry(Convert.ToString(drv[f]), outKey));
                                // With configured fields name and phone both holding values, the
                                // text becomes 'update T set name=@p0,phone=@p1,IsDecrypted='0'
                                // where rowguid=@RowGuid', and values holds the two ciphertexts in
                                // that order.
                                sb.Append(f + "=@p" + (values.Count - 1) + ",");
                            }
                        }


                        // Always true at this point, since an empty key hits continue above. A row
                        // with no non-null configured fields is still marked '0'.
                        if (outKey != "")
                        {
                            logger.Debug("加密完成row");
                            sb.Append("IsDecrypted='0' where rowguid=@RowGuid");
                            logger.Debug(sb.ToString());
                            ExecuteRowUpdate(db, sb.ToString(), values, drv["rowguid"]);

                            logger.Debug("更新完成row");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("EncryptJob出错  加密[" + TableName + "]时出错，RowGuid:" + drv["RowGuid"] + "。PGuid:" + BiaoDuanGuid + "，PType:" + ProjectType.ToString() + "，KaiBiaoDate:" + KaiBiaoDate, ex);
                }
            }
            logger.Debug("完成");

            if (outKey == "")
                return false;
            return true;
        }

        /// <summary>
        /// 以参数形式执行单行更新
        /// </summary>
        private void ExecuteRowUpdate(Database db, string strSql, List<string> values, object rowGuid)
        {
            // The callers build SQL with '@' markers; CmdSwitch receives that text and a copy with
            // ':' markers. Parameters are then added by bare name, p0 to pn and then RowGuid,
            // matching the markers the callers built.
            DbCommand cmd = db.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            for (int i = 0; i < values.Count; i++)
            {
                db.AddInParameter(cmd, "p" + i, DbType.String, values[i]);
            }
            db.AddInParameter(cmd, "RowGuid", DbType.String, Convert.ToString(rowGuid));
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Row-object variant without a Database. Each RowGuid is loaded into a MisGuidRow,
        /// encrypted by EncryoRowEx and saved with IsDecrypted '0'. Rows that fail to load are
        /// skipped.
        /// </summary>
        public bool EncryoRowForServer(DataView dv_RowGuid, string TableName, string EPKey, string BiaoDuanGuid, string KaiBiaoDate, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger)
        {
            string outKey = "";
            logger.Debug("共" + dv_RowGuid.Count.ToString() + "条待加密数据");
            foreach (DataRowView drv in dv_RowGuid)
            {
                logger.Debug("准备加密row");
                MisGuidRow oRow = new MisGuidRow(TableName, drv["RowGuid"].ToString());
                if (!oRow.R_HasFilled) continue;

                logger.Debug("已填充row，开始加密");
                try
                {
                    // outKey is replaced by each call's result. A row that PreEncry rejects
                    // returns '', which makes the next row look the key up again, and the method's
                    // return value reflects only the last row processed.
                    outKey = Instance.EncryoRowEx(oRow, EPKey, outKey, ProjectType, logger);

                    if (outKey != "")
                    {
                        logger.Debug("加密完成row");
                        oRow["IsDecrypted"] = "0";

                        oRow.Update();
                        logger.Debug("更新完成row");
                    }


                }
                catch (Exception ex)
                {
                    logger.Error("EncryptJob出错  加密[" + TableName + "]时出错，RowGuid:" + drv["RowGuid"] + "。PGuid:" + BiaoDuanGuid + "，PType:" + ProjectType.ToString() + "，KaiBiaoDate:" + KaiBiaoDate, ex);
                }
            }
            logger.Debug("完成");

            if (outKey == "")
                return false;
            return true;
        }

        /// <summary>
        /// 加密单一DataRow填充值
        /// </summary>
        private string EncryoRowEx(CommonDataRow oRow, string key, string OutKey, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger)
        {
            // Returns the key used, or '' when nothing was encrypted, so the caller can reuse it
            // for the next row. It does not set the flag column itself.
            if (blnUseEncry)
            {
                bool blnPreEncryResult = PreEncry(oRow);
                if (!blnPreEncryResult) return "";

                string tableName = oRow.R_TableName.ToLower();
                if (encryTables.ContainsKey(tableName))
                {
                    // A non-empty OutKey from the previous row skips the database lookup; an empty
                    // one fetches a key over the default connection.
                    if (OutKey == "")
                        key = GetEncryKey("E", key, ProjectType, "", logger);
                    else
                        key = OutKey;


                    if (key == "")//无密钥，跳过
                        return "";


                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null)
                        {
                            oRow[f] = doEncry(Convert.ToString(oRow[f]), key);
                        }
                    }


                    return key;
                }
            }

            return "";
        }

        /// <summary>
        /// 再解密单一DataRow填充值
        /// </summary>
        public void DecryoRow(CommonDataRow oRow, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Decrypts every configured, non-empty field of the row in place unless the row is
            // already flagged '1', then sets the flag to '1'. A decrypted field whose name
            // contains 'danweiguid' and differs from the session DanWeiGuid adds an extra audit
            // row with IsInWhiteList '2'.
            if (blnUseEncry)
            {
                if (oRow.R_AllFields.ContainsKey(decryptCol))
                {
                    if (Convert.ToString(oRow[decryptCol]) == "1")
                    {
                        return;
                    }
                }

                // Brackets are stripped so that names like '[Table]' still match the
                // configuration.
                string tableName = oRow.R_TableName.ToLower().Replace("[", "").Replace("]", "");
                if (encryTables.ContainsKey(tableName))
                {
                    ValidateLog("DecryoRow", oRow.R_TableName);
                    // An empty key returns before any field changes and leaves the flag as it was.
                    key = GetEncryKey("D", key, ProjectType);
                    if (key == "") return;
                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null && Convert.ToString(oRow[f]) != "")
                        {

                            try
                            {
                                oRow[f] = doDecry(Convert.ToString(oRow[f]), key);
                                if (f.ToLower().IndexOf("danweiguid") > -1 && !Convert.ToString(oRow[f]).Equals(Convert.ToString(HttpContext.Current.Session["DanWeiGuid"])))
                                {
                                    ValidateLog("DecryoRow", oRow.R_TableName, "2");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Decryption errors are rethrown except for three table/field
                                // pairs: zfcg_toubiaobaoming.operateusername,
                                // jsgc_fileuploadlog.publiccontent and
                                // jsgc_question.operateusername. Failures on those are swallowed
                                // and the stored value stays in place.
                                if (!(oRow.R_TableName.ToLower() == "zfcg_toubiaobaoming" && f.ToLower() == "operateusername") && !(oRow.R_TableName.ToLower() == "jsgc_fileuploadlog" && f.ToLower() == "publiccontent") && !(oRow.R_TableName.ToLower() == "jsgc_question" && f.ToLower() == "operateusername"))
                                {
                                    throw ex;
                                }
                            }
                        }
                    }

                    // Reached only when every field either decrypted or failed in one of the
                    // exempt pairs; '1' then makes later skip checks treat the row as plain text.
                    oRow[decryptCol] = "1";
                }
            }
        }

        /// <summary>
        /// （后台）再解密单一DataRow填充值
        /// </summary>
        public bool DecryoRowForServer(DataView dv_RowGuid, string TableName, string EPKey, string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger)
        {
            // Background decryption through MisGuidRow. Each configured field is decrypted by
            // DecryStrForServer, which asks GetEncryKey with doDecryAnyTime, and the row is saved
            // with IsDecrypted '1' only if some field received a key. The row's current flag is
            // not checked. encryTables is indexed directly, so an unconfigured table name throws
            // KeyNotFoundException at the first loaded row.
            ValidateLog("DecryoRowForServer", TableName);
            // Shared across all rows and fields, so at most one successful key lookup is needed
            // for the whole view.
            string outKey = "";
            foreach (DataRowView drv in dv_RowGuid)
            {
                MisGuidRow oRow = new MisGuidRow(TableName, drv["RowGuid"].ToString());
                if (!oRow.R_HasFilled)
                {
                    continue;
                }

                bool blnHasUpdate = false;
                foreach (string f in encryTables[TableName.ToLower()].Fields)
                {
                    // Fields the row does not contain are skipped, so one configuration can serve
                    // tables with differing columns.
                    if (!oRow.R_AllFields.ContainsKey(f)) continue;

                    if (oRow[f] != null && oRow[f] != DBNull.Value && Convert.ToString(oRow[f]) != "")
                    {
                        try
                        {
                            string[] returnValue = DecryStrForServer(Convert.ToString(oRow[f]), EPKey, outKey, ProjectType, logger);
                            oRow[f] = returnValue[0];
                            // The key returned for this field is kept for later fields and rows;
                            // an empty result means the value came back unchanged.
                            outKey = returnValue[1];
                            if (returnValue[1] != "")
                                blnHasUpdate = true;
                        }
                        catch (Exception ex)
                        {
                            logger.Error(string.Format("{0}表的{1}字段解密出错，值为'{2}'，BiaoDuanGuid:{3}，RowGuid:{4}", TableName, f, oRow[f], BiaoDuanGuid, drv["RowGuid"]), ex);
                        }
                    }
                }

                if (blnHasUpdate)
                {
                    // Up to three save attempts. A false return from Update is turned into an
                    // exception so it is logged and retried after a three-second pause; after the
                    // third failure nothing more is done for that row.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            oRow["IsDecrypted"] = "1";
                            if (oRow.Update())//仅回写解密部分
                            {
                                break;
                            }
                            else
                            {
                                throw new Exception("oRow更新失败！");
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(string.Format("第{0}次更新{1}表的解密后数据时出错，BiaoDuanGuid:{2}，RowGuid:{3}", i, TableName, BiaoDuanGuid, drv["RowGuid"]), ex);
                            System.Threading.Thread.Sleep(3000);
                        }
                    }
                }
            }

            if (outKey == "")
                return false;
            return true;
        }
        /// <summary>
        /// （后台）再解密单一DataRow填充值（定时任务专用）
        /// </summary>
        public bool DecryoRowForServer(DataView dv_RowGuid, string TableName, string EPKey, string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger, Database db)
        {
            // Background decryption that writes straight to the database through the caller's db.
            // Rows already flagged '1' are skipped, and the 'D' key is fetched once and reused.
            // Decrypted values are written by a parameterised UPDATE that sets IsDecrypted to '1',
            // retried up to three times. Returns true only if a key was obtained.
            ValidateLog("DecryoRowForServer", TableName);
            string outKey = "";
            string strvalue = "";

            logger.Debug(TableName + "共" + dv_RowGuid.Count.ToString() + "条待解密数据");

            foreach (DataRowView drv in dv_RowGuid)
            {


                logger.Debug("准备解密row");
                System.Text.StringBuilder sb = new System.Text.StringBuilder("update " + TableName + " set ");
                List<string> values = new List<string>();
                try
                {
                    string IsDecrypted = Convert.ToString(drv[decryptCol]);
                    if (IsDecrypted == "1")
                    {

                        continue;
                    }

                    bool blnResult = false;

                    if (encryTables.ContainsKey(TableName.ToLower()))
                    {


                        // Without doDecryAnyTime, this lookup returns '' when the segment's
                        // ZhaoBiaoFangShi is exempt or no key row exists. Such rows are skipped
                        // while outKey stays empty, so the next row queries again.
                        if (outKey == "")
                            outKey = GetEncryKey("D", EPKey, ProjectType, db, logger);

                        if (outKey == "")//无密钥，跳过
                        {
                            continue;
                        }


                        DataColumnCollection dcc = dv_RowGuid.Table.Columns;
                        List<string> thisFields = encryTables[TableName.ToLower()].Fields;

                        foreach (string f in thisFields)
                        {
                            if (dcc.Contains(f) && drv[f] != DBNull.Value && drv[f] != null && Convert.ToString(drv[f]) != "")
                            {
                                try
                                {
                                    strvalue = doDecry(Convert.ToString(drv[f]), outKey);
                                    // Single quotes are removed from the decrypted text before it
                                    // is stored, so a decrypted value of "it's" is written as
                                    // "its".
                                    values.Add(strvalue.Replace("'", ""));
                                    // Placeholders are numbered by position in values, so a field
                                    // that fails to decrypt is simply left out of the UPDATE and
                                    // keeps its stored ciphertext.
                                    sb.Append(f + "=@p" + (values.Count - 1) + ",");
                                    blnResult = true;
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(string.Format("{0}表的{1}字段解密出错，值为'{2}'，BiaoDuanGuid:{3}，RowGuid:{4}", TableName, f, Convert.ToString(drv[f]), BiaoDuanGuid, drv["RowGuid"]), ex);
                                }
                            }
                        }
                        // Nothing is written unless at least one field decrypted, so a row whose
                        // fields all failed keeps its old flag.
                        if (outKey != "" & blnResult)
                        {
                            logger.Debug("解密完成row");
                            sb.Append("IsDecrypted='1' where rowguid=@RowGuid");
                            // Each attempt reruns the whole UPDATE. After a failure it waits three
                            // seconds; after three failures the row is left as it was.
                            for (int i = 0; i < 3; i++)
                            {
                                try
                                {
                                    logger.Debug(sb.ToString());
                                    ExecuteRowUpdate(db, sb.ToString(), values, drv["rowguid"]);
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    logger.Error("DecryptJob出错  第" + Convert.ToString(i + 1) + "次解密[" + TableName + "]时出错，RowGuid:" + drv["RowGuid"] + "。PGuid:" + BiaoDuanGuid + "，PType:" + ProjectType.ToString(), ex);
                                    System.Threading.Thread.Sleep(3000);
                                }
                            }
                            logger.Debug("更新完成row");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DecryptJob出错  解密[" + TableName + "]时出错，RowGuid:" + drv["RowGuid"] + "。PGuid:" + BiaoDuanGuid + "，PType:" + ProjectType.ToString(), ex);
                }
            }
            if (outKey == "")
                return false;
            return true;
        }

        /// <summary>
        /// 再解密单一DataRow填充值
        /// </summary>
        private string DecryoRowEx(CommonDataRow oRow, string key, string OutKey, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Decryption counterpart of EncryoRowEx. It skips rows flagged '1', reuses OutKey when
            // one is given, and returns the key used or ''. It does not set the flag, and field
            // errors propagate to the caller.
            if (blnUseEncry)
            {
                if (oRow.R_AllFields.ContainsKey(decryptCol))
                {
                    if (Convert.ToString(oRow[decryptCol]) == "1")
                    {
                        return "";
                    }
                }

                string tableName = oRow.R_TableName.ToLower().Replace("[", "").Replace("]", "");
                if (encryTables.ContainsKey(tableName))
                {

                    if (OutKey == "")
                        key = GetEncryKey("D", key, ProjectType);
                    else
                        key = OutKey;

                    if (key == "") return "";

                    List<string> thisFields = encryTables[tableName.ToLower()].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null && Convert.ToString(oRow[f]) != "")
                        {
                            oRow[f] = doDecry(Convert.ToString(oRow[f]), key);
                        }
                    }

                    return key;
                }
            }

            return "";
        }



        /// <summary>
        /// 将dt根据定义的规则解密
        /// </summary>
        public void DecryDataTable(DataTable dt, string tablename, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Decrypts the configured columns of every row not flagged '1'. With a non-empty key
            // argument, the key is resolved once and an empty result ends the call. With an empty
            // key argument, each row's key comes from its BiaoDuanGuid column, or is the fixed
            // _EPKey when the table has no such column.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryDataTable", tablename);
                    bool blnKeyEmpty = string.IsNullOrEmpty(key);
                    if (!blnKeyEmpty)
                    {
                        key = GetEncryKey("D", key, ProjectType);
                        if (key == "") return;
                    }
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    string BiaoDuanGuidEx = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dt.Columns.Contains(decryptCol) && Convert.ToString(dr[decryptCol]) == "1")
                        {
                            continue;
                        }

                        // Per-row keys are looked up again only when BiaoDuanGuid changes from the
                        // previous row. Rows ordered A, A, B, A cause three lookups, so sorting by
                        // BiaoDuanGuid saves database calls. A row whose lookup yields '' is
                        // skipped.
                        if (blnKeyEmpty)
                        {
                            string colName = "";
                            if (dt.Columns.Contains("BiaoDuanGuid"))
                            {
                                colName = "BiaoDuanGuid";
                            }
                            if (colName != "")
                            {
                                if (BiaoDuanGuidEx == "")
                                {
                                    BiaoDuanGuidEx = dr[colName].ToString();
                                    key = GetEncryKey("D", BiaoDuanGuidEx, ProjectType);
                                }
                                else
                                {
                                    if (BiaoDuanGuidEx != dr[colName].ToString())
                                    {
                                        BiaoDuanGuidEx = dr[colName].ToString();
                                        key = GetEncryKey("D", BiaoDuanGuidEx, ProjectType);
                                    }

                                }
                                if (key == "") continue;
                            }
                            else
                            {
                                key = _EPKey;
                            }
                        }
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null && Convert.ToString(dr[f]) != "")
                            {
                                try
                                {
                                    dr[f] = doDecry(Convert.ToString(dr[f]), key);
                                }
                                catch (Exception ex)
                                {
                                    // The field keeps its stored value, and the remaining fields
                                    // and rows are still processed.
                                    LogHelper.Error(string.Format("DecryDataTable【{0}】字段解密异常", f), ex);
                                    //记录业务数据解密错误日志，请仔细核实非法解密缺少自动再解密的业务场景
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 保障性解密方法
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tablename"></param>
        /// <param name="key"></param>
        public void DecryDataTable_Always(DataTable dt, string tablename, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            //个性化加解密实现（密钥使用个性化规则）
            if (encryption != null)
            {
                // With a custom cipher provider the normal path runs first, and the remote pass
                // below then runs as well.
                DecryDataTable(dt, tablename, key, ProjectType);
            }
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryDataTable_Always", tablename);
                    // 'DA' returns a key even for exempt ZhaoBiaoFangShi. The decryption itself is
                    // done by the file server proxy, whether or not this is a web request.
                    key = GetEncryKey("DA", key, ProjectType);
                    if (key == "") return;
                    DataTable dt2 = Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().DecryDataTable(dt, tablename, key);
                    // Rows are cleared only after the proxy has returned, so a failing remote call
                    // leaves dt unchanged; each returned row is then imported back into dt.
                    dt.Rows.Clear();
                    foreach (DataRow row in dt2.Rows)
                    {
                        dt.ImportRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// 将dt根据定义的规则加密
        /// </summary>
        public void EncryDataTable(DataTable dt, string tablename, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Encrypts the configured columns in every row with one key resolved by 'E'. Unlike
            // EncryoRow it neither checks nor sets IsDecrypted, so calling it twice encrypts
            // twice.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    key = GetEncryKey("E", key, ProjectType);
                    if (key == "") return;
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null)
                                dr[f] = doEncry(Convert.ToString(dr[f]), key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将s根据定义的规则加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string EncryStr(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // When GetEncryKey returns '', s comes back unchanged, so the caller cannot tell from
            // the result whether it was encrypted.
            if (blnUseEncry)
            {
                key = GetEncryKey("E", key, ProjectType);
                if (key == "") return s;
                return doEncry(s, key);
            }
            else return s;
        }

        /// <summary>
        /// Always开头的是要强制加密的方法，无论数据是否需要加密，都会执行加密
        /// </summary>
        public string EncryStr_Always(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // 'EA' bypasses both the opening-time check, which applies only to 'E', and the
            // ZhaoBiaoFangShi exemption, so a key is returned whenever the lookup finds one.
            if (blnUseEncry)
            {
                key = GetEncryKey("EA", key, ProjectType);
                if (key == "") return s;
                return doEncry(s, key);
            }
            else return s;
        }

        /// <summary>
        /// 将s根据定义的规则加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string EncryStrEx(string TableName, string ColumnName, string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Encrypts only when the lowercased column name is configured for the table; otherwise
            // s is returned unchanged.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()) && encryTables[TableName.ToLower()].Fields.Contains(ColumnName.ToLower()))
                {
                    key = GetEncryKey("E", key, ProjectType);
                    if (key == "") return s;
                    return doEncry(s, key);
                }
            }

            return s;
        }
        /// <summary>
        /// 将s根据定义的规则解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string DecryStr(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, string ConnectionStringName = "", bool doDecryAnyTime = false)
        {
            // Converts the enum to its numeric code as a string (an enum value of 1 becomes '1')
            // and forwards to the string overload.
            return DecryStr(s, key, Convert.ToString((int)ProjectType), ConnectionStringName, doDecryAnyTime);
        }
        /// <summary>
        /// 将s根据定义的规则解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string DecryStrNew(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, Database db = null, bool doDecryAnyTime = false)
        {
            // Same conversion as DecryStr, forwarding to the Database-based overload.
            return DecryStrNew(s, key, Convert.ToString((int)ProjectType), db, doDecryAnyTime);
        }

        /// <summary>
        /// 仍然使用旧密钥进行解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="key"></param>
        /// <param name="ProjectType"></param>
        /// <param name="ConnectionStringName"></param>
        /// <param name="doDecryAnyTime"></param>
        /// <returns></returns>
        public string DecryStrOnlyOld(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, string ConnectionStringName = "", bool doDecryAnyTime = false)
        {
            // Ignores the key argument and always decrypts with the fixed _EPKey, which doDecry
            // routes to Decry.
            if (blnUseEncry)
            {
                ValidateLog("DecryStrOnlyOld");
                key = _EPKey;
                if (!doDecryAnyTime && key == "")
                    return s;
                return doDecry(s, key);
            }
            else return s;
        }

        /// <summary>
        /// 将s根据定义的规则解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string DecryStr(string s, string key, string ProjectType, string ConnectionStringName = "", bool doDecryAnyTime = false)
        {
            // With doDecryAnyTime, GetEncryKey falls back to _EPKey instead of '' when no key is
            // found, and even an empty key is passed on to doDecry rather than returning s.
            if (blnUseEncry)
            {
                ValidateLog("DecryStr");
                key = GetEncryKey("D", key, ProjectType, ConnectionStringName, doDecryAnyTime);
                if (!doDecryAnyTime && key == "")
                    return s;
                return doDecry(s, key);
            }
            else return s;
        }

        /// <summary>
        /// Always开头的是要强制解密的方法，无论数据是否需要解密，都会执行解密
        /// </summary>
        public string DecryStr_Always(string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            if (blnUseEncry)
            {
                // Null or empty input is returned without logging or a key lookup.
                if (!string.IsNullOrEmpty(s))
                {
                    ValidateLog("DecryStr_Alwayes");
                    // 'DA' returns a key even for exempt ZhaoBiaoFangShi, but a '' result still
                    // returns s unchanged.
                    key = GetEncryKey("DA", key, ProjectType);
                    if (key == "") return s;
                    return doDecry(s, key);
                }
                else
                {
                    return s;
                }
            }
            else return s;
        }
        /// <summary>
        /// 将s根据定义的规则解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string DecryStrNew(string s, string key, string ProjectType, Database db = null, bool doDecryAnyTime = false)
        {
            // Same as the string-typed DecryStr, except that the key query runs on db, or on the
            // default connection when db is null.
            if (blnUseEncry)
            {
                ValidateLog("DecryStrNew");
                key = GetEncryKey("D", key, ProjectType, db, doDecryAnyTime);

                if (!doDecryAnyTime && key == "")
                    return s;
                return doDecry(s, key);
            }
            else return s;
        }

        /// <summary>
        /// 将s根据定义的规则解密，追加log4net参数，用于输出日志
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string[] DecryStrForServer(string s, string key, string OutKey, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, log4net.ILog logger = null)
        {
            // Returns a pair: [0] is the text, decrypted or unchanged when there is no key, and
            // [1] is the key used, where '' means nothing happened. Passing the previous [1] back
            // as OutKey skips the database lookup. For example, the first field queries and
            // returns {plain, k}; later fields pass k and decrypt directly.
            if (blnUseEncry)
            {
                // The lookup uses doDecryAnyTime true and the default connection.
                if (OutKey == "")
                    key = GetEncryKey("D", key, Convert.ToString((int)ProjectType), "", true, logger);
                else
                    key = OutKey;


                if (key == "")//提前解密的任务，没到时间不让解密
                {
                    return new string[] { s, "" };
                }
                return new string[] { doDecry(s, key), key };
            }
            else return new string[] { s, "" };
        }


        /// <summary>
        /// 将s根据定义的规则解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string DecryStrEx(string TableName, string ColumnName, string s, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Column-gated decryption: values of columns not configured for the table are returned
            // as given.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()) && encryTables[TableName.ToLower()].Fields.Contains(ColumnName.ToLower()))
                {
                    ValidateLog("DecryStrEx", TableName);
                    key = GetEncryKey("D", key, ProjectType);
                    if (key == "") return s;
                    return doDecry(s, key);
                }
            }

            return s;
        }

        /// <summary>
        /// 根据规则解密视图中所有字段
        /// </summary>
        public void DecryMixViews(DataView dv, string tablename, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Writes go through DataRowView, so the view's underlying DataTable rows change. Rows
            // flagged '1' are skipped. Unlike DecryDataTable, a field that fails to decrypt throws
            // and stops the loop.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryMixViews", tablename);
                    key = GetEncryKey("D", key, ProjectType);
                    if (key == "") return;
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRowView dr in dv)
                    {
                        if (dv.Table.Columns.Contains(decryptCol) && Convert.ToString(dr[decryptCol]) == "1")
                        {
                            continue;
                        }
                        foreach (string f in thisFields)
                        {
                            if (dv.Table.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null && Convert.ToString(dr[f]) != "")
                                dr[f] = doDecry(Convert.ToString(dr[f]), key);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 加密cmd对象中的参数值(用于存储过程)
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="cmd"></param>
        public void EncryCommand(string tablename, DbCommand cmd, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Encrypts parameter values whose lowercased names equal a configured field, then sets
            // an IsDecrypted parameter, if present, to '0'. With no key it sets that parameter to
            // '1' and leaves all values unencrypted.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    key = GetEncryKey("E", key, ProjectType);
                    // The flag parameter is found by the exact name IsDecrypted; -1 means the
                    // command has no such parameter.
                    int DecryptIndex = cmd.Parameters.IndexOf(decryptCol);
                    if (key == "")//无密钥，跳过
                    {
                        if (DecryptIndex >= 0)
                        {
                            cmd.Parameters[DecryptIndex].Value = "1";
                        }
                        return;
                    }

                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;

                    foreach (DbParameter DP in cmd.Parameters)
                    {
                        foreach (string f in thisFields)
                        {
                            if (DP.Value != DBNull.Value && DP.Value != null && DP.ParameterName.ToLower() == f)
                            {
                                try
                                {
                                    DP.Value = doEncry(Convert.ToString(DP.Value), key);
                                }
                                catch
                                {
                                    // Any encryption failure becomes an exception naming the table
                                    // and field.
                                    throw new Exception("加密错误信息为：" + tablename + "," + f);
                                }
                            }
                        }
                    }


                    if (DecryptIndex >= 0)
                    {
                        cmd.Parameters[DecryptIndex].Value = "0";
                    }
                }
            }
        }


        /// <summary>
        /// 将实体根据定义的规则加密
        /// </summary>
        public void EncryEntity<T>(string tablename, T _Entity, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Reflects over the public properties of the compile-time type T. A property qualifies
            // when its lowercased name is a configured field and its value is non-null and
            // non-empty. The encrypted string is written back with SetValue, so qualifying
            // properties must be of type string.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {

                    key = GetEncryKey("E", key, ProjectType);
                    if (key == "") return;
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (PropertyInfo dr in typeof(T).GetProperties())
                    {
                        object obj = dr.GetValue(_Entity, null);
                        if (thisFields.Contains(dr.Name.ToLower()) && obj != DBNull.Value && obj != null && Convert.ToString(obj) != "")
                        {
                            dr.SetValue(_Entity, doEncry(Convert.ToString(obj), key), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 解密实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="_Entity"></param>
        /// <param name="key"></param>
        /// <param name="ProjectType"></param>
        public void DecryEntity<T>(string tablename, T _Entity, string key, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Reverse of EncryEntity, with the same property rules and key direction 'D'; the
            // access is logged first.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryEntity", tablename);
                    key = GetEncryKey("D", key, ProjectType);
                    if (key == "")
                        return;
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (PropertyInfo dr in typeof(T).GetProperties())
                    {
                        object obj = dr.GetValue(_Entity, null);
                        if (thisFields.Contains(dr.Name.ToLower()) && obj != DBNull.Value && obj != null && Convert.ToString(obj) != "")
                        {
                            dr.SetValue(_Entity, doDecry(Convert.ToString(obj), key), null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The fixed _EPKey goes to Encry (file server or pro, with the current time); any other
        /// key goes to E_B_K.
        /// </summary>
        private string doEncry(string s, string k)
        {
            if (k == _EPKey)
            {
                return Encry(s, k);

            }
            else
            {
                return E_B_K(s, k);

            }
        }

        /// <summary>
        /// Mirrors doEncry: _EPKey is decrypted through Decry and every other key through D_B_K, so
        /// a value must be decrypted with the same kind of key that encrypted it.
        /// </summary>
        private string doDecry(string s, string k)
        {
            if (k == _EPKey)
            {
                return Decry(s, k);
            }
            else
            {
                return D_B_K(s, k);
            }
        }

        /// <summary>
        /// 设置加密密钥(仅生成当前的密钥，可能缺少回退的密钥)
        /// </summary>
        /// <param name="OutGuid">绑定guid</param>
        /// <param name="ProjectType">项目类型</param>
        public void SetEncryKey(string OutGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType)
        {
            // Creates key rows for an OutGuid only once. It returns early if encryption is off,
            // OutGuid is empty, or ZHGL_EKey already holds that OutGuid. A two-argument call binds
            // to this overload, because C# prefers the candidate that needs no default arguments.
            if (!blnUseEncry) return;
            if (string.IsNullOrEmpty(OutGuid)) return;

            if (DB.Check_Item_Exist("ZHGL_EKey", "OutGuid='" + OutGuid.Replace("'", "''") + "'")) return;


            // I_B_K yields an array, and each element becomes one ZHGL_EKey row.
            string[] keys = I_B_K(OutGuid);

            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "";
            string strKeys = "";
            // All inserts go into one anonymous block sharing @OutGuid and @PType. Three values
            // give three INSERTs using @EKey0, @EKey1 and @EKey2.
            strSql += "begin ";
            for (int i = 0; i < keys.Length; i++)
            {
                strKeys += keys[i] + "|";
                strSql += string.Format("INSERT INTO ZHGL_EKey(EKey,OutGuid,PType)VALUES(@EKey{0},@OutGuid,@PType);", i);
            }
            strSql += "  end;";
            DbCommand odc = db.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            for (int i = 0; i < keys.Length; i++)
            {
                db.AddInParameter(odc, "EKey" + i, DbType.String, keys[i]);
            }
            db.AddInParameter(odc, "OutGuid", DbType.String, OutGuid);
            db.AddInParameter(odc, "PType", DbType.String, Convert.ToString((int)ProjectType));
            db.ExecuteNonQuery(odc);




            // Unless New_HuiYuan_DanWei_Mask is '1', each new key set empties HuiYuan_DanWei_Mask,
            // so sessions whose MaskGuid is no longer found rebuild it in InitHuiYuanMask. The
            // generated values are recorded in the operation log, joined by '|'.
            if (!Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("New_HuiYuan_DanWei_Mask").Equals("1"))
            {
                //清空结果名单掩码表
                string strsql = "TRUNCATE TABLE HuiYuan_DanWei_Mask";
                DbCommand cmd = db.GetSqlStringCommand(strsql);
                db.ExecuteNonQuery(cmd);

                //备份记录该表信息
                Entity_Sys_OperationLog Entity_Sys_OperationLog = new Entity_Sys_OperationLog();
                Entity_Sys_OperationLog.SafeLevel = "b";
                Entity_Sys_OperationLog.SubSystemCode = Convert.ToString((int)ProjectType);
                Entity_Sys_OperationLog.OperateType = Convert.ToString(1);
                Entity_Sys_OperationLog.OrgGuid = OutGuid;
                Entity_Sys_OperationLog.ProjectGuid = OutGuid;
                Entity_Sys_OperationLog.ProjectName = "生成名单加密密钥";
                Entity_Sys_OperationLog.OperateStep = "生成名单加密密钥";
                Entity_Sys_OperationLog.OperateContent = strKeys.TrimEnd('|');
                DB_OperationLog.Sys_OperationLog_Add_NoTran(Entity_Sys_OperationLog, false);
            }
        }

        /// <summary>
        /// 设置加密密钥(仅生成当前的密钥，可能缺少回退的密钥)
        /// </summary>
        /// <param name="OutGuid">绑定guid</param>
        /// <param name="ProjectType">项目类型</param>
        public void SetEncryKey(string OutGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, Database db = null)
        {
            // Same as the other SetEncryKey, but all SQL runs on db, which must be supplied
            // because it is used directly. Existence is tested with a parameterised COUNT.
            if (!blnUseEncry) return;
            if (string.IsNullOrEmpty(OutGuid)) return;

            string strSql = "";
            strSql = DatabaseSettings.CmdSwitch("SELECT count(1) FROM ZHGL_EKey WHERE OutGuid=@OutGuid", "SELECT count(1) FROM ZHGL_EKey WHERE OutGuid=:OutGuid");
            DbCommand cmds = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmds, "OutGuid", DbType.String, OutGuid);
            DataView dv = db.ExecuteDataView(cmds);
            // Any count above zero means keys already exist, so no second set is generated.
            if (dv.Count > 0 && Convert.ToInt32(dv[0][0]) > 0)//已存在密钥，跳过
                return;

            string[] keys = I_B_K(OutGuid);
            string strKeys = "";
            strSql = "begin  ";
            for (int i = 0; i < keys.Length; i++)
            {
                strKeys += keys[i] + "|";
                strSql += string.Format(@"INSERT INTO ZHGL_EKey ( EKey, OutGuid, PType ) VALUES  ( @EKey{0}, @OutGuid, @PType );
", i);
            }
            strSql += "  end;";
            DbCommand cmd = db.GetSqlStringCommand(DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":")));
            for (int i = 0; i < keys.Length; i++)
            {
                db.AddInParameter(cmd, "EKey" + i, DbType.String, keys[i]);
            }
            db.AddInParameter(cmd, "OutGuid", DbType.String, OutGuid);
            db.AddInParameter(cmd, "PType", DbType.String, Convert.ToString((int)ProjectType));
            db.ExecuteNonQuery(cmd);




            if (!Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("New_HuiYuan_DanWei_Mask").Equals("1"))
            {
                //清空结果名单掩码表
                string strsql = "TRUNCATE TABLE HuiYuan_DanWei_Mask";
                DbCommand cmds_ = db.GetSqlStringCommand(strsql);
                db.ExecuteNonQuery(cmds_);

                //备份记录该表信息
                Entity_Sys_OperationLog Entity_Sys_OperationLog = new Entity_Sys_OperationLog();
                Entity_Sys_OperationLog.SafeLevel = "b";
                Entity_Sys_OperationLog.SubSystemCode = Convert.ToString((int)ProjectType);
                Entity_Sys_OperationLog.OperateType = Convert.ToString(1);
                Entity_Sys_OperationLog.OrgGuid = OutGuid;
                Entity_Sys_OperationLog.ProjectGuid = OutGuid;
                Entity_Sys_OperationLog.ProjectName = "生成名单加密密钥";
                Entity_Sys_OperationLog.OperateStep = "生成名单加密密钥";
                Entity_Sys_OperationLog.OperateContent = strKeys.TrimEnd('|');
                DB_OperationLog.Sys_OperationLog_Add_NoTran(Entity_Sys_OperationLog, false);
            }
        }


        /// <summary>
        /// 获取加密密钥
        /// </summary>
        /// <param name="Direction">D ：代表解密流程等  E代表加密流程等</param>
        /// <param name="OutGuid">业务Guid</param>
        /// <returns></returns>
        string GetEncryKey(string Direction, string OutGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, string ConnectionStringName = "", log4net.ILog logger = null)
        {
            // Enum overload: converts the project type to its numeric string and forwards to the
            // connection-name overload with doDecryAnyTime false.
            return GetEncryKey(Direction, OutGuid, Convert.ToString((int)ProjectType), ConnectionStringName, false, logger);
        }
        /// <summary>
        /// 获取加密密钥
        /// </summary>
        /// <param name="Direction">D ：代表解密流程等  E代表加密流程等</param>
        /// <param name="OutGuid">业务Guid</param>
        /// <returns></returns>
        string GetEncryKey(string Direction, string OutGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, Database db, log4net.ILog logger = null)
        {
            // Enum overload with a Database: forwards to the Database-based overload with
            // doDecryAnyTime false.
            return GetEncryKey(Direction, OutGuid, Convert.ToString((int)ProjectType), db, false, logger);
        }

        /// <summary>
        /// Central key lookup by connection name. A configured encryptValidator answers every
        /// request. Otherwise the result is '' in monitoring mode (DB_AllowTo.IsJianDu) and _EPKey
        /// for an empty OutGuid. In all other cases the stored EKey values go to G_K after the time
        /// and exemption checks. When nothing usable is found, doDecryAnyTime picks _EPKey over ''.
        /// </summary>
        string GetEncryKey(string Direction, string OutGuid, string ProjectType, string ConnectionStringName = "", bool doDecryAnyTime = false, log4net.ILog logger = null)
        {
            #region 个性化加解密实现（密钥使用个性化规则）
            if (encryptValidator != null)
            {
                // The validator receives a Database built from the named connection string, or
                // from AlvorioMis_ConnectionString when no name is given.
                Database db_ = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings[string.IsNullOrEmpty(ConnectionStringName) ? "AlvorioMis_ConnectionString" : ConnectionStringName].ConnectionString);
                return encryptValidator.GetKey(Direction, OutGuid, ProjectType, db_, doDecryAnyTime, logger);
            }
            #endregion
            else
            {
                if (DB_AllowTo.IsJianDu())
                    return "";


                if (string.IsNullOrEmpty(OutGuid))
                {
                    return _EPKey;
                }


                string strOutGuid = "";
                List<string> key = new List<string>();//可用密钥
                bool blnNeedEncry = true;


                string SQL = "";

                // Types '1' and '2' look up the segment by BiaoDuanGuid and join ZHGL_EKey on its
                // OrgGuid, so OutGuid must be a segment id. Any other type matches OutGuid against
                // ZHGL_EKey directly and supplies empty ZhaoBiaoFangShi, IsDecrypted and
                // KaiBiaoDate.
                switch (ProjectType)
                {
                    case "1"://.NetBid_GC
                        // For type 1, ZiShenKaiBiaoDate replaces KaiBiaoDate whenever it is set.
                        SQL = "SELECT b.EKey,b.OutGuid,a.ZhaoBiaoFangShi,a.IsDecrypted, (CASE WHEN ZiShenKaiBiaoDate IS NOT NULL THEN ZiShenKaiBiaoDate ELSE KaiBiaoDate END) KaiBiaoDate FROM JSGC_BiaoDuanInfo a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        break;
                    case "2"://.NetBid_CG
                        // For type 2, ZiShenKaiBiaoDate is considered only when the CGYS setting
                        // is '1'.
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CGYS"]) && ConfigurationManager.AppSettings["CGYS"] == "1")
                        {
                            //在CGYS=0时是线上不存在现有情况可能，不修改
                            SQL = "SELECT b.EKey,b.OutGuid,a.CaiGouFS AS ZhaoBiaoFangShi,a.IsDecrypted,(CASE WHEN ZiShenKaiBiaoDate IS NOT NULL THEN ZiShenKaiBiaoDate ELSE KaiBiaoDate END) KaiBiaoDate FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        }
                        else
                        {
                            SQL = "SELECT b.EKey,b.OutGuid,a.CaiGouFS AS ZhaoBiaoFangShi,a.IsDecrypted,KaiBiaoDate FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        }
                        break;
                    default:
                        SQL = "SELECT EKey,OutGuid,'' AS ZhaoBiaoFangShi,'' IsDecrypted,'' KaiBiaoDate FROM ZHGL_EKey WHERE OutGuid=@OutGuid";
                        break;
                }
                Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings[string.IsNullOrEmpty(ConnectionStringName) ? "AlvorioMis_ConnectionString" : ConnectionStringName].ConnectionString);


                string strSql = DatabaseSettings.CmdSwitch(SQL, SQL.Replace("@", ":"));
                if (logger != null && logger.IsDebugEnabled)
                {
                    logger.DebugFormat("GetEncryKey,strSql:{0}", strSql);
                }

                DbCommand cmd = db.GetSqlStringCommand(strSql);

                db.AddInParameter(cmd, "OutGuid", DbType.String, OutGuid);
                DataView rtn = db.ExecuteDataView(cmd);

                if (logger != null && logger.IsDebugEnabled)
                    logger.DebugFormat("rtn的个数为:{0},Direction:{1}", rtn.Count, Direction);
                // With no matching row, doDecryAnyTime still allows decryption with _EPKey;
                // otherwise there is no key.
                if (rtn.Count == 0) return doDecryAnyTime ? _EPKey : "";

                if (rtn.Count != 0)
                {
                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("rtn的个数为:{0},Direction:{1},strKBDate:{2},doDecryAnyTime:{3}",
                        rtn.Count, Direction, rtn[0]["KaiBiaoDate"].ToString(), doDecryAnyTime);
                    // When encrypting a segment already flagged '1', the opening time is compared
                    // with now plus DecryForwardMinutes. With 10 minutes and now at 09:00, an
                    // opening at 09:05 is before 09:10 and returns '', so nothing is encrypted; an
                    // opening at 09:30 continues.
                    if (Direction == "E" && rtn[0]["IsDecrypted"].ToString() == "1")
                    {
                        string strKBDate = rtn[0]["KaiBiaoDate"].ToString();
                        if (strKBDate != "")
                        {
                            if (Convert.ToDateTime(rtn[0]["KaiBiaoDate"]) < DateTime.Now.AddMinutes(DecryForwardMinutes)) return "";
                        }
                    }

                    if (logger != null && logger.IsDebugEnabled)
                        logger.Debug("判断是否NeedEncry");
                    // A key is needed for 'D' with doDecryAnyTime, for 'DA' and 'EA', or when
                    // ZhaoBiaoFangShi is not exempt. Plain 'E' and 'D' on an exempt segment return
                    // ''. DataNeedEncry also returns false when encryption is off.
                    blnNeedEncry = (Direction == "D" && doDecryAnyTime == true) || DataNeedEncry(rtn[0]["ZhaoBiaoFangShi"].ToString()) || Direction == "DA" || Direction == "EA";
                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("NeedEncry:{0}", blnNeedEncry);

                    if (!blnNeedEncry)
                        return "";

                    // Column 0 of each row is EKey. Because of the LEFT JOIN, a segment without
                    // key rows still yields one row whose EKey and OutGuid read as ''.
                    foreach (DataRowView dr in rtn)
                    {
                        key.Add(dr[0].ToString());
                    }

                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("key.Count:{0}", key.Count);
                    if (key.Count > 0)
                    {
                        strOutGuid = rtn[0]["OutGuid"].ToString();
                        // G_K receives the stored OutGuid and all EKey values. Its result is
                        // returned when non-empty; otherwise the doDecryAnyTime fallback below
                        // applies.
                        string rekey = G_K(strOutGuid, key);
                        if (rekey != "") return rekey;
                    }
                }
                // Reached when G_K returned '' or, for a type '1' or '2' segment, when no EKey
                // rows could be collected.
                return doDecryAnyTime ? _EPKey : "";
            }
        }

        /// <summary>
        /// 获取加密密钥
        /// </summary>
        /// <param name="Direction">D ：代表解密流程等  E代表加密流程等</param>
        /// <param name="OutGuid">业务Guid</param>
        /// <returns></returns>
        string GetEncryKey(string Direction, string OutGuid, string ProjectType, Database db = null, bool doDecryAnyTime = false, log4net.ILog logger = null)
        {
            #region 个性化加解密实现（密钥使用个性化规则）
            // This overload uses the caller's Database; when none is given, the built-in path
            // opens the default connection.
            if (encryptValidator != null)
            {
                // The validator receives db exactly as passed, possibly null, since the default
                // Database is created only in the branch below.
                return encryptValidator.GetKey(Direction, OutGuid, ProjectType, db, doDecryAnyTime, logger);
            }
            #endregion
            else
            {
                // From here the logic matches the connection-name overload; only the source of the
                // Database differs.
                if (DB_AllowTo.IsJianDu())
                    return "";


                if (string.IsNullOrEmpty(OutGuid))
                {
                    return _EPKey;
                }


                string strOutGuid = "";
                List<string> key = new List<string>();//可用密钥
                bool blnNeedEncry = true;


                string SQL = "";

                if (db == null)
                    db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);

                #region 获取sql
                switch (ProjectType)
                {
                    case "1"://.NetBid_GC
                        SQL = "SELECT b.EKey,b.OutGuid,a.ZhaoBiaoFangShi,a.IsDecrypted, (CASE WHEN ZiShenKaiBiaoDate IS NOT NULL THEN ZiShenKaiBiaoDate ELSE KaiBiaoDate END) KaiBiaoDate FROM JSGC_BiaoDuanInfo a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        break;
                    case "2"://.NetBid_CG
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CGYS"]) && ConfigurationManager.AppSettings["CGYS"] == "1")
                        {
                            //在CGYS=0时是线上不存在现有情况可能，不修改
                            SQL = "SELECT b.EKey,b.OutGuid,a.CaiGouFS AS ZhaoBiaoFangShi,a.IsDecrypted,(CASE WHEN ZiShenKaiBiaoDate IS NOT NULL THEN ZiShenKaiBiaoDate ELSE KaiBiaoDate END) KaiBiaoDate FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        }
                        else
                        {
                            SQL = "SELECT b.EKey,b.OutGuid,a.CaiGouFS AS ZhaoBiaoFangShi,a.IsDecrypted,KaiBiaoDate FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE a.BiaoDuanGuid=@OutGuid";
                        }
                        break;
                    default:
                        SQL = "SELECT EKey,OutGuid,'' AS ZhaoBiaoFangShi,'' IsDecrypted,'' KaiBiaoDate FROM ZHGL_EKey WHERE OutGuid=@OutGuid";
                        break;
                }
                #endregion
                

                string strSql = DatabaseSettings.CmdSwitch(SQL, SQL.Replace("@", ":"));
                if (logger != null && logger.IsDebugEnabled)
                {
                    logger.DebugFormat("GetEncryKey,strSql:{0}", strSql);
                }

                DbCommand cmd = db.GetSqlStringCommand(strSql);

                db.AddInParameter(cmd, "OutGuid", DbType.String, OutGuid);
                DataView rtn = db.ExecuteDataView(cmd);

                if (logger != null && logger.IsDebugEnabled)
                    logger.DebugFormat("rtn的个数为:{0},Direction:{1}", rtn.Count, Direction);
                if (rtn.Count == 0) return doDecryAnyTime ? _EPKey : "";

                if (rtn.Count != 0)
                {
                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("rtn的个数为:{0},Direction:{1},strKBDate:{2},doDecryAnyTime:{3},OutGuid:{4},DecryForwardMinutes:{5}",
                            rtn.Count, Direction, rtn[0]["KaiBiaoDate"].ToString(), doDecryAnyTime, OutGuid, DecryForwardMinutes);
                    if (Direction == "E" && rtn[0]["IsDecrypted"].ToString() == "1")
                    {
                        string strKBDate = rtn[0]["KaiBiaoDate"].ToString();
                        if (strKBDate != "")
                        {
                            // Same opening-time rule as the other overload; DecryForwardMinutes is
                            // cached after its first successful read.
                            if (Convert.ToDateTime(rtn[0]["KaiBiaoDate"]) < DateTime.Now.AddMinutes(DecryForwardMinutes)) return "";
                        }
                    }

                    if (logger != null && logger.IsDebugEnabled)
                        logger.Debug("判断是否NeedEncry");
                    blnNeedEncry = (Direction == "D" && doDecryAnyTime == true) || DataNeedEncry(rtn[0]["ZhaoBiaoFangShi"].ToString()) || Direction == "DA" || Direction == "EA";
                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("NeedEncry:{0}", blnNeedEncry);

                    if (!blnNeedEncry)
                        return "";

                    foreach (DataRowView dr in rtn)
                    {
                        key.Add(dr[0].ToString());
                    }

                    if (logger != null && logger.IsDebugEnabled)
                        logger.DebugFormat("key.Count:{0}", key.Count);
                    if (key.Count > 0)
                    {
                        strOutGuid = rtn[0]["OutGuid"].ToString();
                        string rekey = G_K(strOutGuid, key);
                        if (rekey != "") return rekey;
                    }
                }
                return doDecryAnyTime ? _EPKey : "";
            }
        }

        /// <summary>
        /// For a 36-character input, swaps 18 fixed pairs of positions (0 with 16, 1 with 12, 2
        /// with 17, and so on). Every character is kept, and applying the method twice returns the
        /// original string. Input of any other length goes to GenenFixGuidForProject.
        /// </summary>
        public string GenenFixGuid(string p)
        {
            if (p.Length == 36)
            {
                // In a standard hyphenated GUID, the hyphens at 8 and 13 move to 4 and 27, while
                // those at 18 and 23 swap with each other and stay in place.
                char[] tmpGuid = new char[36];
                tmpGuid[31] = p[24];
                tmpGuid[32] = p[20];
                tmpGuid[24] = p[31];
                tmpGuid[20] = p[32];
                tmpGuid[23] = p[18];
                tmpGuid[11] = p[34];
                tmpGuid[18] = p[23];
                tmpGuid[34] = p[11];
                tmpGuid[12] = p[1];
                tmpGuid[9] = p[30];
                tmpGuid[1] = p[12];
                tmpGuid[30] = p[9];
                tmpGuid[6] = p[26];
                tmpGuid[21] = p[7];
                tmpGuid[26] = p[6];
                tmpGuid[7] = p[21];
                tmpGuid[35] = p[10];
                tmpGuid[19] = p[22];
                tmpGuid[10] = p[35];
                tmpGuid[22] = p[19];
                tmpGuid[13] = p[27];
                tmpGuid[14] = p[29];
                tmpGuid[27] = p[13];
                tmpGuid[29] = p[14];
                tmpGuid[28] = p[3];
                tmpGuid[15] = p[5];
                tmpGuid[3] = p[28];
                tmpGuid[5] = p[15];
                tmpGuid[8] = p[4];
                tmpGuid[17] = p[2];
                tmpGuid[4] = p[8];
                tmpGuid[2] = p[17];
                tmpGuid[33] = p[25];
                tmpGuid[16] = p[0];
                tmpGuid[25] = p[33];
                tmpGuid[0] = p[16];
                return new string(tmpGuid);
            }
            else
            {
                return GenenFixGuidForProject(p);
            }
        }

        /// <summary>
        /// Rearranges the first 17 characters of p into a new 17-character string. Positions 6 and
        /// 7 stay where they are, characters beyond index 16 are dropped, and input shorter than 17
        /// characters throws IndexOutOfRangeException.
        /// </summary>
        public string GenenFixGuidForProject(string p)
        {
            char[] tmpGuid = new char[17];
            tmpGuid[11] = p[2];
            tmpGuid[12] = p[1];
            tmpGuid[9] = p[3];
            tmpGuid[1] = p[12];
            tmpGuid[6] = p[6];
            tmpGuid[7] = p[7];
            tmpGuid[10] = p[9];
            tmpGuid[13] = p[10];
            tmpGuid[14] = p[13];
            tmpGuid[15] = p[5];
            tmpGuid[3] = p[11];
            tmpGuid[5] = p[15];
            tmpGuid[8] = p[4];
            tmpGuid[4] = p[8];
            tmpGuid[2] = p[14];
            tmpGuid[16] = p[0];
            tmpGuid[0] = p[16];
            return new string(tmpGuid);
        }

        /// <summary>
        /// Sets Session['MaskGuid'] for the logged-in unit. With New_HuiYuan_DanWei_Mask at '1' it
        /// is simply GenenFixGuid of the unit's DanWeiGuid. Otherwise, for a unit with StatusCode
        /// '2', it reuses a MaskGuid that still has rows in HuiYuan_DanWei_Mask. Failing that, it
        /// creates a new random one and fills the table with the EDGuid values the file server
        /// returns for undecrypted, non-exempt segments. Requires a web request with a session.
        /// </summary>
        public void InitHuiYuanMask()
        {
            if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("New_HuiYuan_DanWei_Mask").Equals("1"))
            {
                if (HttpContext.Current.Session["DanWeiGuid"] != null)
                {
                    HttpContext.Current.Session["MaskGuid"] = GenenFixGuid(HttpContext.Current.Session["DanWeiGuid"].ToString());
                }
            }
            else
            {
                if (HttpContext.Current.Session["DanWeiGuid"] != null && HttpContext.Current.Session["StatusCode"] != null && HttpContext.Current.Session["StatusCode"].ToString() == "2")
                {
                    // CurrentDanWeiType must be in the session here. Types 11 and 12, or disabled
                    // encryption, only get a random MaskGuid when none exists yet.
                    if (blnUseEncry && !HttpContext.Current.Session["CurrentDanWeiType"].ToString().Equals(Convert.ToString(12)) && !HttpContext.Current.Session["CurrentDanWeiType"].ToString().Equals(Convert.ToString(11)))
                    {
                        string isInMask = "";
                        // The probe selects at most one row, using TOP 1 on SQL Server and ROWNUM
                        // elsewhere.
                        if ((new Alvorio.Frame.Common.DBAccessBaseType()).IsSQLServer)
                            isInMask = "SELECT top 1 MaskGuid FROM HuiYuan_DanWei_Mask WHERE MaskGuid='" + HttpContext.Current.Session["MaskGuid"] + "'";
                        else
                            isInMask = "SELECT MaskGuid FROM HuiYuan_DanWei_Mask WHERE ROWNUM=1 AND MaskGuid='" + HttpContext.Current.Session["MaskGuid"] + "'";
                        // A missing session MaskGuid, or one with no rows left in the table (for
                        // example after SetEncryKey emptied it), triggers a rebuild under a fresh
                        // random MaskGuid.
                        if (HttpContext.Current.Session["MaskGuid"] == null || DB.ExecuteToString(isInMask) == "")
                        {
                            string DanWeiGuid = System.Guid.NewGuid().ToString();

                            // Collects segments of both project types that are not flagged '1'
                            // (null counts as '0') and whose method is not in
                            // NoEncryZhaoBiaoFangShi, with their EKey values via OrgGuid. The
                            // exempt list is inserted directly into NOT IN, so it must be a
                            // comma-separated list of quoted literals.
                            DataView dv = DB.ExecuteDataView(string.Format(@"SELECT a.BiaoDuanGuid,'1' ProjectType,a.OrgGuid,b.EKey FROM JSGC_BiaoDuanInfo a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE ISNULL(a.IsDecrypted,'0')<>'1' AND a.ZhaoBiaoFangShi NOT IN({0}) 
                                            UNION ALL
                                            SELECT a.BiaoDuanGuid,'2',a.OrgGuid,b.EKey FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE ISNULL(a.IsDecrypted,'0')<>'1' AND a.CaiGouFS NOT IN({0})", NoEncryZhaoBiaoFangShi));

                            if (dv.Count > 0)
                            {
                                // The file server receives the unit's DanWeiGuid, the fixed key
                                // and the segment table, and returns the EDGuid strings to record
                                // under the new MaskGuid.
                                List<string> list = Alvorio.NetZtbMis.Bizlogic.ZtbFileServerProxy.GetFileServerObj().GetEncryTable(HttpContext.Current.Session["DanWeiGuid"].ToString(), _EPKey, dv.Table);
                                string strsql = "";
                                if (list.Count > 0)
                                {
                                    #region
                                    // SQL Server uses a single bulk copy. Other databases get
                                    // anonymous blocks of up to 50 INSERTs each, so 120 items run
                                    // as blocks of 50, 50 and 20.
                                    if ((new Alvorio.Frame.Common.DBAccessBaseType()).IsSQLServer)
                                    {
                                        DataTable dataTable = GetTableSchema();

                                        foreach (var item in list)
                                        {
                                            DataRow dataRow = dataTable.NewRow();
                                            dataRow[0] = item;
                                            dataRow[1] = DanWeiGuid;
                                            dataTable.Rows.Add(dataRow);
                                        }

                                        BulkToDB(dataTable);
                                    }
                                    else
                                    {
                                        int num = 0;
                                        Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                                        DbCommand cmd = db.GetSqlStringCommand("SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE 1=2");
                                        foreach (string s in list)
                                        {
                                            num++;
                                            strsql += string.Format("INSERT INTO HuiYuan_DanWei_Mask (EDGuid,MaskGuid) VALUES ('{0}','{1}');", s, DanWeiGuid);
                                            // Flushes after every 50th item and after the last
                                            // one, then starts a fresh block.
                                            if (num % 50 == 0 || num == list.Count)
                                            {
                                                strsql = "begin  " + strsql + "  end;";
                                                cmd.CommandText = strsql;
                                                db.ExecuteNonQuery(cmd);
                                                strsql = "";

                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                            // Set even when no rows were inserted, in which case a later call
                            // finds no rows for it and builds again.
                            HttpContext.Current.Session["MaskGuid"] = DanWeiGuid;
                        }
                    }
                    else if (HttpContext.Current.Session["MaskGuid"] == null)
                    {
                        HttpContext.Current.Session["MaskGuid"] = System.Guid.NewGuid().ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Copies dt into HuiYuan_DanWei_Mask in one batch sized to its row count. Without explicit
        /// column mappings, SqlBulkCopy matches columns by position, so dt must list EDGuid then
        /// MaskGuid, as GetTableSchema builds it.
        /// </summary>
        public static void BulkToDB(DataTable dt)
        {
            using (SqlConnection conn = new SqlConnection(Conn.GetConnectionString("AlvorioMis_ConnectionString")))
            using (SqlBulkCopy bulk = new SqlBulkCopy(conn))
            {
                bulk.DestinationTableName = "HuiYuan_DanWei_Mask";
                bulk.BatchSize = dt.Rows.Count;
                try
                {
                    conn.Open();
                    if (dt != null && dt.Rows.Count != 0)
                        bulk.WriteToServer(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// The column order here fixes the ordinal mapping that BulkToDB relies on.
        /// </summary>
        public static DataTable GetTableSchema()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.AddRange(new DataColumn[]{
             new DataColumn("EDGuid",typeof(string)),
             new DataColumn("MaskGuid",typeof(string))
            });
            return dataTable;
        }

        /// <summary>
        /// Adds one EDGuid under the current session's MaskGuid; does nothing when no MaskGuid is
        /// set.
        /// </summary>
        public void InsertSingleMask(string strEDGuid)
        {
            if (HttpContext.Current.Session["MaskGuid"] != null)
            {
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                string strSql = DatabaseSettings.CmdSwitch("insert into HuiYuan_DanWei_Mask(EDGuid,MaskGuid) values(@EDGuid,@MaskGuid)", "insert into HuiYuan_DanWei_Mask(EDGuid,MaskGuid) values(:EDGuid,:MaskGuid)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "EDGuid", DbType.String, strEDGuid);
                db.AddInParameter(cmd, "MaskGuid", DbType.String, HttpContext.Current.Session["MaskGuid"].ToString());
                db.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// 判断数据是否需要加密
        /// </summary>
        /// <param name="ZhaoBiaoFangShi"></param>
        /// <returns></returns>
        public bool DataNeedEncry(string ZhaoBiaoFangShi)
        {
            // A method is exempt when its quoted form appears in NoEncryZhaoBiaoFangShi. With the
            // default list, 'Q' is found as "'Q'" and gives false, while 'A' or an empty value
            // gives true. The check is a substring search, so every listed value must be wrapped
            // in single quotes.
            if (!blnUseEncry) return false;
            return !NoEncryZhaoBiaoFangShi.Contains("'" + ZhaoBiaoFangShi + "'");
        }

        /// <summary>
        /// 判断数据是否需要加密,判断开标时间
        /// </summary>
        /// <param name="ZhaoBiaoFangShi"></param>
        /// <returns></returns>
        public bool DataNeedEncry(string ZhaoBiaoFangShi, object KaiBiaoDate)
        {
            // Encryption is needed when the method is not exempt and the opening time is unknown
            // or not yet inside the lead window. With 10 minutes and now at 09:00, an opening at
            // 09:10 gives true and one at 09:09 gives false. A null or unparsable date gives true.
            if (!blnUseEncry) return false;
            if (DataNeedEncry(ZhaoBiaoFangShi))
            {
                DateTime KBDate;
                if (KaiBiaoDate != null && DateTime.TryParse(Convert.ToString(KaiBiaoDate), out KBDate))
                {
                    if (KBDate >= DateTime.Now.AddMinutes(DecryForwardMinutes)) return true;
                }
                else
                {
                    return true;
                }

            }

            return false;
        }

        public bool DataNeedEncry(string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, bool NeedJudgeKaiBiaoDate = true)
        {
            // Loads the method and opening date for a segment and applies the rules above. Types
            // other than 1 and 2 always need encryption, an unknown segment never does, and
            // NeedJudgeKaiBiaoDate false skips the date check. For type 2 only KaiBiaoDate is read
            // here.
            if (!blnUseEncry) return false;

            string SQL = "";

            switch ((int)ProjectType)
            {
                case 1://.NetBid_GC
                    SQL = "SELECT ZhaoBiaoFangShi,IsDecrypted, (CASE WHEN ZiShenKaiBiaoDate IS NOT NULL THEN ZiShenKaiBiaoDate ELSE KaiBiaoDate END) KaiBiaoDate FROM JSGC_BiaoDuanInfo WHERE BiaoDuanGuid=@BiaoDuanGuid";
                    break;
                case 2://.NetBid_CG
                    SQL = "SELECT CaiGouFS AS ZhaoBiaoFangShi,IsDecrypted,KaiBiaoDate FROM Zfcg_BiaoDuan WHERE BiaoDuanGuid=@BiaoDuanGuid";
                    break;
                default:
                    return true;
            }


            Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            string strSql = DatabaseSettings.CmdSwitch(SQL, SQL.Replace("@", ":"));
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            DataView rtn = db.ExecuteDataView(cmd);

            if (rtn.Count == 0) return false;
            string ZhaoBiaoFangShi = Convert.ToString(rtn[0]["ZhaoBiaoFangShi"]);

            if (NeedJudgeKaiBiaoDate) return DataNeedEncry(ZhaoBiaoFangShi, rtn[0]["KaiBiaoDate"]);

            return DataNeedEncry(ZhaoBiaoFangShi);
        }

        /// <summary>
        /// 获取解密的预判断中不需要解密的招标方式
        /// </summary>
        /// <returns></returns>
        public string NoEncryZhaoBiaoFangShi
        {
            get
            {
                return _NoEncryZhaoBiaoFangShi;
            }
        }

        /// <summary>
        /// Read from Frame_Config once, when the singleton is built, with "'Q','Z','1'" as the
        /// default. DataNeedEncry searches it as a substring, and InitHuiYuanMask inserts it into
        /// SQL text.
        /// </summary>
        string _NoEncryZhaoBiaoFangShi = Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("Bid_NoEncryZhaoBiaoFangShi", "'Q','Z','1'");

        /// <summary>
        /// 将需解密的业务入加解密表中
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="ProjectType"></param>
        /// <param name="KaiBiaoDate"></param>
        public void AddEncryCache(string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, string KaiBiaoDate)
        {
            // Queues a segment for re-encryption after its opening time changes. Only a type 1 or
            // 2 segment currently flagged '1', whose method and new KaiBiaoDate still call for
            // encryption, is added to ZHGL_EncryCache or has its cached date updated. Every call
            // that gets that far also writes an operation log containing the parameters and a
            // stack trace. A three-argument call binds to this overload rather than the one with
            // an optional db.
            DataView dv = null;
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string strSql = "";
            if (ProjectType.Equals(AlvorioBid_Constant.Enums.ClsEnum.SubSysName.NetBid_GC))
            {
                //判断是否已解密
                strSql = DatabaseSettings.CmdSwitch("SELECT IsDecrypted,ZhaoBiaoFangShi FROM JSGC_BiaoDuanInfo WHERE BiaoDuanGuid=@BiaoDuanGuid", "SELECT IsDecrypted,ZhaoBiaoFangShi FROM JSGC_BiaoDuanInfo WHERE BiaoDuanGuid=:BiaoDuanGuid");
                DbCommand cmdd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmdd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                dv = db.ExecuteDataView(cmdd);
            }
            else if (ProjectType.Equals(AlvorioBid_Constant.Enums.ClsEnum.SubSysName.NetBid_CG))
            {
                strSql = DatabaseSettings.CmdSwitch("SELECT IsDecrypted,CaiGouFS AS ZhaoBiaoFangShi FROM Zfcg_BiaoDuan WHERE BiaoDuanGuid=@BiaoDuanGuid", "SELECT IsDecrypted,CaiGouFS AS ZhaoBiaoFangShi FROM Zfcg_BiaoDuan WHERE BiaoDuanGuid=:BiaoDuanGuid");
                DbCommand cmda = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmda, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                dv = db.ExecuteDataView(cmda);
            }

            if (dv == null || dv.Count == 0) return;
            // Only segments flagged '1' are queued; rows marked '0' or empty are left alone.
            if (Convert.ToString(dv[0]["IsDecrypted"]) != "1") return;
            if (!DataNeedEncry(Convert.ToString(dv[0]["ZhaoBiaoFangShi"]), KaiBiaoDate)) return;

            strSql = DatabaseSettings.CmdSwitch("SELECT PGuid,PType,KaiBiaoDate FROM ZHGL_EncryCache WHERE PGuid=@BiaoDuanGuid", "SELECT PGuid,PType,KaiBiaoDate FROM ZHGL_EncryCache WHERE PGuid=:BiaoDuanGuid");
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            DataView dvCache = db.ExecuteDataView(cmd);
            // A new entry stores the type as its numeric string. An existing entry is updated only
            // when the stored and new dates are both non-empty and differ as DateTime values, and
            // Convert.ToDateTime throws on an unparsable date.
            if (dvCache.Count == 0)
            {
                strSql = DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_EncryCache ( PGuid, PType, KaiBiaoDate ) VALUES (@BiaoDuanGuid,@ProjectType,@KaiBiaoDate)", "INSERT INTO ZHGL_EncryCache ( PGuid, PType, KaiBiaoDate ) VALUES (:BiaoDuanGuid,:ProjectType,:KaiBiaoDate)");
                DbCommand cmdi = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmdi, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                db.AddInParameter(cmdi, "ProjectType", DbType.String, Convert.ToString((int)ProjectType));
                db.AddInParameter(cmdi, "KaiBiaoDate", DbType.String, KaiBiaoDate);
                db.ExecuteNonQuery(cmdi);
            }
            else
            {
                //第一次开标时间写入为空，后面官方修改时，需要修改回来
                if (Convert.ToString(dvCache[0]["KaiBiaoDate"]) != "" && !string.IsNullOrEmpty(KaiBiaoDate) && Convert.ToDateTime(dvCache[0]["KaiBiaoDate"]) != Convert.ToDateTime(KaiBiaoDate))
                {
                    strSql = DatabaseSettings.CmdSwitch("UPDATE ZHGL_EncryCache SET KaiBiaoDate=@KaiBiaoDate WHERE PGuid=@BiaoDuanGuid", "UPDATE ZHGL_EncryCache SET KaiBiaoDate=:KaiBiaoDate WHERE PGuid=:BiaoDuanGuid");
                    DbCommand cmdu = db.GetSqlStringCommand(strSql);
                    db.AddInParameter(cmdu, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                    db.AddInParameter(cmdu, "KaiBiaoDate", DbType.String, KaiBiaoDate);
                    db.ExecuteNonQuery(cmdu);
                }
            }

            #region 两阶段解密变更时间移除
            // When two-stage decryption is switched on, the segment's ZHGL_DecryptPart2 rows are
            // deleted and the deletion is logged.
            if (Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("是否开启两阶段解密", "0") == "1")
            {
                strSql = DatabaseSettings.CmdSwitch("Delete from ZHGL_DecryptPart2  WHERE BiaoDuanGuid=@BiaoDuanGuid", "Delete from ZHGL_DecryptPart2  WHERE BiaoDuanGuid=:BiaoDuanGuid");
                DbCommand cmdDel = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmdDel, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                db.ExecuteNonQuery(cmdDel);

                Alvorio.ZtbMis.Bizlogic.LogEntity.Entity_Sys_OperationLog U_Log = new Alvorio.ZtbMis.Bizlogic.LogEntity.Entity_Sys_OperationLog();
                string str_U_Log = string.Format("B:{0},PT:{1},KD:{2},St:{3}", BiaoDuanGuid, ProjectType, KaiBiaoDate, Environment.StackTrace);
                if (str_U_Log.Length > 1900) str_U_Log = str_U_Log.Substring(0, 1900);
                U_Log.OperateContent = str_U_Log;
                U_Log.OperateStep = "删除两阶段解密记录";
                U_Log.ProjectGuid = BiaoDuanGuid;
                U_Log.SafeLevel = "";
                Alvorio.ZtbMis.Bizlogic.Sys.DB_OperationLog.Sys_OperationLog_Add_NoTran(U_Log, false);
            }
            #endregion

            Entity_Sys_OperationLog Entity_Sys_OperationLog = new Entity_Sys_OperationLog();
            // ProjectType is formatted by its enum name here, unlike the numeric code stored in
            // the cache table; the text is cut to 1900 characters.
            string str = string.Format("B:{0},PT:{1},KD:{2},St:{3}", BiaoDuanGuid, ProjectType, KaiBiaoDate, Environment.StackTrace);
            if (str.Length > 1900) str = str.Substring(0, 1900);
            Entity_Sys_OperationLog.OperateContent = str;
            Entity_Sys_OperationLog.OperateStep = "变更开标时间后加密处理";
            Entity_Sys_OperationLog.ProjectGuid = BiaoDuanGuid;
            Entity_Sys_OperationLog.SafeLevel = "a";
            DB_OperationLog.Sys_OperationLog_Add_NoTran(Entity_Sys_OperationLog, false);
        }

        /// <summary>
        /// 将需解密的业务入加解密表中
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="ProjectType"></param>
        /// <param name="KaiBiaoDate"></param>
        public void AddEncryCache(string BiaoDuanGuid, AlvorioBid_Constant.Enums.ClsEnum.SubSysName ProjectType, string KaiBiaoDate, Database db = null)
        {
            // Same queueing as the other overload, but on db, which must be supplied because it is
            // used directly. PType is passed as Int32, and there is no two-stage deletion.
            DataView dv = null;
            string strSql = "";
            if (ProjectType.Equals(AlvorioBid_Constant.Enums.ClsEnum.SubSysName.NetBid_GC))
            {
                strSql = DatabaseSettings.CmdSwitch("SELECT IsDecrypted,ZhaoBiaoFangShi FROM JSGC_BiaoDuanInfo WHERE BiaoDuanGuid=@BiaoDuanGuid", "SELECT IsDecrypted,ZhaoBiaoFangShi FROM JSGC_BiaoDuanInfo WHERE BiaoDuanGuid=:BiaoDuanGuid");
                DbCommand cmdd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmdd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                dv = db.ExecuteDataView(cmdd);
            }
            else if (ProjectType.Equals(AlvorioBid_Constant.Enums.ClsEnum.SubSysName.NetBid_CG))
            {
                strSql = DatabaseSettings.CmdSwitch("SELECT IsDecrypted,CaiGouFS AS ZhaoBiaoFangShi FROM Zfcg_BiaoDuan WHERE BiaoDuanGuid=@BiaoDuanGuid", "SELECT IsDecrypted,CaiGouFS AS ZhaoBiaoFangShi FROM Zfcg_BiaoDuan WHERE BiaoDuanGuid=:BiaoDuanGuid");
                DbCommand cmda = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmda, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                dv = db.ExecuteDataView(cmda);
            }

            if (dv == null || dv.Count == 0) return;
            if (Convert.ToString(dv[0]["IsDecrypted"]) != "1") return;
            if (!DataNeedEncry(Convert.ToString(dv[0]["ZhaoBiaoFangShi"]), KaiBiaoDate)) return;

            strSql = DatabaseSettings.CmdSwitch("SELECT PGuid,PType,KaiBiaoDate FROM ZHGL_EncryCache WHERE PGuid=@BiaoDuanGuid", "SELECT PGuid,PType,KaiBiaoDate FROM ZHGL_EncryCache WHERE PGuid=:BiaoDuanGuid");
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            DataView dvCache = db.ExecuteDataView(cmd);
            if (dvCache.Count == 0)
            {
                strSql = DatabaseSettings.CmdSwitch("INSERT INTO ZHGL_EncryCache ( PGuid, PType, KaiBiaoDate ) VALUES (@BiaoDuanGuid,@ProjectType,@KaiBiaoDate)", "INSERT INTO ZHGL_EncryCache ( PGuid, PType, KaiBiaoDate ) VALUES (:BiaoDuanGuid,:ProjectType,:KaiBiaoDate)");
                DbCommand cmdd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmdd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                db.AddInParameter(cmdd, "ProjectType", DbType.Int32, (int)ProjectType);
                db.AddInParameter(cmdd, "KaiBiaoDate", DbType.String, KaiBiaoDate);
                db.ExecuteNonQuery(cmdd);
            }
            else
            {
                //第一次开标时间写入为空，后面官方修改时，需要修改回来
                if (Convert.ToString(dvCache[0]["KaiBiaoDate"]) != "" && !string.IsNullOrEmpty(KaiBiaoDate) && Convert.ToDateTime(dvCache[0]["KaiBiaoDate"]) != Convert.ToDateTime(KaiBiaoDate))
                {
                    strSql = DatabaseSettings.CmdSwitch("UPDATE ZHGL_EncryCache SET KaiBiaoDate=@KaiBiaoDate WHERE PGuid=@BiaoDuanGuid", "UPDATE ZHGL_EncryCache SET KaiBiaoDate=:KaiBiaoDate WHERE PGuid=:BiaoDuanGuid");
                    DbCommand cmdd = db.GetSqlStringCommand(strSql);
                    db.AddInParameter(cmdd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
                    db.AddInParameter(cmdd, "KaiBiaoDate", DbType.String, KaiBiaoDate);
                    db.ExecuteNonQuery(cmdd);
                }
            }
            Entity_Sys_OperationLog Entity_Sys_OperationLog = new Entity_Sys_OperationLog();
            string str = string.Format("B:{0},PT:{1},KD:{2},St:{3}", BiaoDuanGuid, ProjectType, KaiBiaoDate, Environment.StackTrace);
            if (str.Length > 1900) str = str.Substring(0, 1900);
            Entity_Sys_OperationLog.OperateContent = str;
            Entity_Sys_OperationLog.OperateStep = "变更开标时间后加密处理";
            Entity_Sys_OperationLog.ProjectGuid = BiaoDuanGuid;
            Entity_Sys_OperationLog.SafeLevel = "a";
            DB_OperationLog.Sys_OperationLog_Add_NoTran(Entity_Sys_OperationLog, false);
        }

        /// <summary>
        /// （重载方法）标段加密
        /// </summary>
        public void EncryoRow(CommonDataRow oRow, string key)
        {
            // This overload and the similar ones below ignore key and call pro with _EPKey
            // directly, bypassing the file server and the custom provider. They neither check nor
            // set IsDecrypted.
            if (blnUseEncry)
            {
                string tableName = oRow.R_TableName.ToLower().Replace("[", "").Replace("]", "");
                if (encryTables.ContainsKey(tableName))
                {

                    List<string> thisFields = encryTables[tableName].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null)
                        {
                            oRow[f] = pro.Encry(Convert.ToString(oRow[f]), _EPKey, DateTime.Now);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// （重载方法）再解密单一DataRow填充值
        /// </summary>
        public void DecryoRow(CommonDataRow oRow, string key)
        {
            // Decrypts with pro and _EPKey regardless of key or the row's flag; a failing field
            // throws.
            if (blnUseEncry)
            {
                string tableName = oRow.R_TableName.ToLower().Replace("[", "").Replace("]", "");
                if (encryTables.ContainsKey(tableName))
                {
                    ValidateLog("DecryoRow");
                    List<string> thisFields = encryTables[tableName].Fields;
                    foreach (string f in thisFields)
                    {
                        if (oRow[f] != DBNull.Value && oRow[f] != null && Convert.ToString(oRow[f]) != "")
                        {
                            oRow[f] = pro.Decry(Convert.ToString(oRow[f]), _EPKey, DateTime.Now);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// （重载方法）将dt根据定义的规则解密
        /// </summary>
        public void DecryDataTable(DataTable dt, string tablename, string key)
        {
            // Uses pro and _EPKey for every row, ignoring IsDecrypted and key.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryDataTable", tablename);
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null && Convert.ToString(dr[f]) != "")
                                dr[f] = pro.Decry(Convert.ToString(dr[f]), _EPKey, DateTime.Now);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// （重载方法）将dt根据定义的规则加密
        /// </summary>
        public void EncryDataTable(DataTable dt, string tablename, string key)
        {
            // Encrypts every row on every call; with no flag check, repeated calls layer
            // encryption.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dt.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null)
                                dr[f] = pro.Encry(Convert.ToString(dr[f]), _EPKey, DateTime.Now);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// （重载方法）将s根据定义的规则加密
        /// </summary>
        public string EncryStr(string s, string key)
        {
            // Encrypts with pro and _EPKey whenever encryption is on, whatever the table or key.
            if (blnUseEncry)
            {
                return pro.Encry(s, _EPKey, DateTime.Now);
            }
            else return s;
        }

        /// <summary>
        /// （重载方法）将s根据定义的规则加密
        /// </summary>
        public string EncryStrEx(string TableName, string ColumnName, string s, string key)
        {
            // Column-gated like the keyed EncryStrEx, but always with pro and _EPKey.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()) && encryTables[TableName.ToLower()].Fields.Contains(ColumnName.ToLower()))
                {
                    return pro.Encry(s, _EPKey, DateTime.Now);
                }
            }

            return s;
        }

        /// <summary>
        /// （重载方法）将s根据定义的规则解密
        /// </summary>
        public string DecryStr(string s, string key)
        {
            // Logs the access, then decrypts with pro and _EPKey; the key argument is unused.
            if (blnUseEncry)
            {
                ValidateLog("DecryStr");
                return pro.Decry(s, _EPKey, DateTime.Now);
            }
            else return s;
        }

        /// <summary>
        /// （重载方法）将s根据定义的规则解密
        /// </summary>
        public string DecryStrEx(string TableName, string ColumnName, string s, string key)
        {
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()) && encryTables[TableName.ToLower()].Fields.Contains(ColumnName.ToLower()))
                {
                    ValidateLog("DecryStrEx", TableName);
                    return pro.Decry(s, _EPKey, DateTime.Now);
                }
            }

            return s;
        }

        /// <summary>
        /// （重载方法）根据规则解密视图中所有字段
        /// </summary>
        public void DecryMixViews(DataView dv, string tablename)
        {
            // Like the keyed DecryMixViews but without the flag check, so rows already flagged '1'
            // are decrypted again.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(tablename.ToLower()))
                {
                    ValidateLog("DecryMixViews", tablename);
                    List<string> thisFields = encryTables[tablename.ToLower()].Fields;
                    foreach (DataRowView dr in dv)
                    {
                        foreach (string f in thisFields)
                        {
                            if (dv.Table.Columns.Contains(f) && dr[f] != DBNull.Value && dr[f] != null && Convert.ToString(dr[f]) != "")
                                dr[f] = pro.Decry(Convert.ToString(dr[f]), _EPKey, DateTime.Now);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// （重载方法）加密cmd对象中的参数值
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="cmd"></param>
        public void EncryCommand(string TableName, DbCommand cmd)
        {
            // Parameter version using pro and _EPKey; it never sets an IsDecrypted parameter.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()))
                {
                    List<string> thisFields = encryTables[TableName.ToLower()].Fields;

                    foreach (DbParameter DP in cmd.Parameters)
                    {
                        foreach (string f in thisFields)
                        {
                            if (DP.Value != DBNull.Value && DP.Value != null && DP.ParameterName.ToLower() == f)
                            {
                                try
                                {
                                    DP.Value = pro.Encry(Convert.ToString(DP.Value), _EPKey, DateTime.Now);
                                }
                                catch
                                {
                                    //抛错信息以供调整配置信息
                                    throw new Exception("加密错误信息为：" + TableName + "," + f);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// （重载方法）将实体根据定义的规则加密
        /// </summary>
        public void EncryEntity<T>(string TableName, T _Entity)
        {
            // Same property rules as the keyed EncryEntity, using pro and _EPKey.
            if (blnUseEncry)
            {
                if (encryTables.ContainsKey(TableName.ToLower()))
                {
                    List<string> thisFields = encryTables[TableName.ToLower()].Fields;
                    foreach (PropertyInfo dr in typeof(T).GetProperties())
                    {
                        //获取属性值
                        object obj = dr.GetValue(_Entity, null);

                        if (thisFields.Contains(dr.Name.ToLower()) && obj != DBNull.Value && obj != null && Convert.ToString(obj) != "")
                        {
                            dr.SetValue(_Entity, pro.Encry(Convert.ToString(obj), _EPKey, DateTime.Now), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 记录调用日志的相关信息
        /// </summary>
        /// <param name="MethodName">调用加解密方法名</param>
        /// <param name="strTableName">加解密的表名</param>
        /// <param name="IsInWhiteList">要调用的url是否在白名单中</param>
        void ValidateLog(string MethodName = null, string strTableName = "", string IsInWhiteList = "0")
        {
            // Audit trail for decryption. Any failure to record it is logged and rethrown, and
            // because callers invoke it before decrypting, the decryption is aborted as well.
            try
            {

                // In a web request, the row records the URL, time, client and session IP, MAC,
                // user id and display name, method and table.
                if (System.Web.HttpContext.Current != null)
                {
                    MisGuidRow oRow = new MisGuidRow("Sys_ValidateLog");
                    oRow.RowGuid = Guid.NewGuid().ToString();
                    oRow["VUrl"] = HttpContext.Current.Request.Url.ToString();
                    oRow["VTime"] = System.DateTime.Now;

                    oRow["VIp"] = common.GetClientIp();
                    if (System.Web.HttpContext.Current.Session != null && System.Web.HttpContext.Current.Session["UserIP"] != null)
                        oRow["VIp2"] = System.Web.HttpContext.Current.Session["UserIP"];

                    oRow["VMac"] = common.getClientMacAddress();
                    if (System.Web.HttpContext.Current.Session != null && System.Web.HttpContext.Current.Session["UserMacAddress"] != null)
                        oRow["VMac2"] = System.Web.HttpContext.Current.Session["UserMacAddress"];

                    if (System.Web.HttpContext.Current.Session != null && System.Web.HttpContext.Current.Session["UserGuid"] != null)
                        oRow["VUserGuid"] = System.Web.HttpContext.Current.Session["UserGuid"];

                    if (System.Web.HttpContext.Current.Session != null && System.Web.HttpContext.Current.Session["DisplayName"] != null)
                        oRow["VUserName"] = System.Web.HttpContext.Current.Session["DisplayName"];

                    oRow["VMethod"] = MethodName;
                    oRow["TableName"] = strTableName;

                    // A caller's '0' becomes '1' when the URL matches the whitelist; other caller
                    // values, such as '2', are kept.
                    if (CheckUrlInWhiteList(Convert.ToString(oRow["VUrl"])) && IsInWhiteList == "0")
                    {
                        IsInWhiteList = "1";
                    }

                    oRow["IsInWhiteList"] = IsInWhiteList;

                    oRow.Insert();

                    string strLog = string.Format("ValidateLog: VUrl:{0},VTime:{1},VIp:{2},VIp2:{3},VMac:{4},VMac2:{5},VUserGuid:{6},VUserName:{7},VMethod:{8},IsInWhiteList:{9},TableName:{10}。", oRow["VUrl"], oRow["VTime"], oRow["VIp"], oRow["VIp2"], oRow["VMac"], oRow["VMac2"], oRow["VUserGuid"], oRow["VUserName"], oRow["VMethod"], oRow["IsInWhiteList"], oRow["TableName"]);
                    // The same fields are also sent to AlvorioLog4Net, as the output of
                    // Functions.Base64(strLog, true) with its characters reversed.
                    string strReturnLog = Alvorio.Frame.Bizlogic.Functions.Base64(strLog, true);

                    string reverse = new string(strReturnLog.ToCharArray().Reverse().ToArray());


                    AlvorioLog4Net.Error("Alvorio.Log", reverse);
                }
                else
                {
                    // Outside a web request, StackTrace(1) omits this method, so frame 1 is the
                    // caller of the method that called ValidateLog. Its module name is stored as
                    // VUrl.
                    StackTrace st = new StackTrace(1);
                    string fileName = st.GetFrame(1).GetMethod().ReflectedType.Module.Name;

                    // Calls whose module is the file server executable named in this check write
                    // no row.
                    if (!fileName.ToLower().Equals("epointztbfileserver.exe"))//不是文件服务器
                    {
                        MisGuidRow oRow = new MisGuidRow("Sys_ValidateLog");
                        oRow.RowGuid = Guid.NewGuid().ToString();
                        oRow["VTime"] = System.DateTime.Now;
                        oRow["VUrl"] = fileName;
                        oRow["VMethod"] = MethodName;
                        oRow["TableName"] = strTableName;
                        oRow["IsInWhiteList"] = "0";
                        oRow.Insert();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("记录调用日志异常：", ex);
                throw new Exception("请同步更新框架支撑服务，或检查Sys_ValidateLog脚本!" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// 返回url是否在白名单中
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        bool CheckUrlInWhiteList(string strUrl)
        {
            try
            {
                bool blnresult = false;//结果
                foreach (string item in WhiteList)
                {
                    string part1 = item.Substring(0, item.IndexOf('/') - 1);
                    string part2 = item.Substring(item.IndexOf('/'));
                    MatchCollection mc = Regex.Matches(strUrl, part1 + "[\\S]*" + part2 + "[\\S]*", RegexOptions.IgnoreCase);
                    // Every entry is tried, and the result is true if any of them matched.
                    if (mc.Count > 0)
                    {
                        blnresult = true;
                    }
                }
                return blnresult;
            }
            catch (Exception ex)
            {
                LogHelper.Error("判断加解密url白名单异常", ex);
                return false;
            }
        }
    }
}
