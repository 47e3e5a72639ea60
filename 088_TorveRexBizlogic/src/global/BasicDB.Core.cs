// Written for TorveRex.Bizlogic: the part of BasicDB (the configuration held in the SQLite
// file BasicDB.db3) that the first commit lacks: Instance, the loader InitFromDB/ReloadBasinInfo,
// the nested enums and the settings the callers read. Written from the callers and from the
// PropertyDictionary in BasicDB.cs, whose keys are DQBasicInfo / AllowFBList column names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace TorveRex.Bizlogic.@global
{
    /// <summary>Table a setting is read from: DQBasicInfo (per region, column SoftWare) or AllowFBList (per template code, column FBCode).</summary>
    public enum ConfigLevel
    {
        DQBasicInfo,
        AllowFBList
    }

    public partial class BasicDB
    {
        /// <summary>How the signing key was chosen.</summary>
        public enum CAModeSelected
        {
            UnSelected, Default, NONE, None, none, NoneSelected, noCAModeSelected, Undefined, noCheck, arg,
            CA, CASelected, CAChoices_Entity, CAPlatForm, CAService, BZT, BZTSelected, Bid, EMP, EMPCA,
            ElectronicLock, Entity, HARDWARE, SOFTWARE, UkeyUse, ToolGetWebCADeviceInfo, ZJCAndEBUSCA,
            NoCA, No, F, False, T, 未选中, 否, 挂服务器, 未选择, 企业数字证书, 标书制作证书, 电子标书离线CA, 中南, 选择证书,
            /// <summary>Signing with one seal or with two (061 lorvenia SmartSignCompleteLoading).</summary>
            单章, 双章,
            /// <summary>The initial state before a choice (061 ElectriLetter): UnSelected.</summary>
            选择初始化 = UnSelected
        }

        /// <summary>Kind of CA the area uses.</summary>
        public enum EpCAModeType
        {
            CA, EMP, EntitySoft, External, Java, LocalHuGuo, Ocx, SingleMode, USBkey, Web, WebCAMode,
            XMLCASModeType, YWCA, ZheJianCA, USBkey文件模式, Web同系统, 纯FJCA锁加密,
            /// <summary>Lock-cabinet mode (033 TBCABase keeps its CA failures quiet in it).</summary>
            锁柜模式
        }

        /// <summary>Login kinds of the advanced edition.</summary>
        public enum ProLoginType
        {
            Password, Pwd, Sms, CA, CALogin, QRCode, ProQRCode, WeChat, DD, DJLogin,
            APP扫码登录, CA扫码登录, USBKey登录, 手机号密码登录, 账号密码登录, APP, USBKey
        }

        /// <summary>How bid files are compared.</summary>
        public enum CompareType
        {
            通用, 子文件加主键, 不限
        }

        /// <summary>Login kind in use.</summary>
        public ProLoginType CurLoginType { get; set; }

        /// <summary>How the advanced edition is bought.</summary>
        public enum ProVipBuyType
        {
            Date, Time, Trial, CertDogNum, RequestPage, VipWithPaperless, 购买标段VIP
        }

        static BasicDB m_Instance;
        static readonly object m_Lock = new object();

        /// <summary>Configuration of the program (read once from BasicDB.db3).</summary>
        public static BasicDB Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_Lock)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new BasicDB();
                        }
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>A second, independent configuration (a function context's own).</summary>
        public static BasicDB CreateNewInstance()
        {
            return new BasicDB();
        }

        /// <summary>Full path of the BasicDB.db3 read.</summary>
        public string FilePath { get; set; }

        /// <summary>Setting name → table it comes from.</summary>
        public Dictionary<string, ConfigLevel> PropertyDictionary { get; set; }

        /// <summary>Settings re-read when a project is created.</summary>
        public List<string> PropertyStepNew { get; set; }

        /// <summary>Setting name → column name, where they differ.</summary>
        public Dictionary<string, string> DiffPropertyNameDictionary { get; set; }

        /// <summary>True for a function context's own copy.</summary>
        public bool IsFuncContextSpecific { get; set; }

        /// <summary>
        /// Reads the configuration: the table DQBasicInfo's row of the installed area (app setting
        /// SoftWareArea, else the first row), each column into the setting of the same name.
        /// </summary>
        public void InitFromDB()
        {
            string area = System.Configuration.ConfigurationManager.AppSettings["SoftWareArea"];
            DataTable dt = Query("select * from DQBasicInfo" + (string.IsNullOrEmpty(area) ? "" : " where SoftWare=@key"), area);
            if (dt.Rows.Count == 0 && !string.IsNullOrEmpty(area))
            {
                dt = Query("select * from DQBasicInfo", null);
            }
            if (dt.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dt.Rows[0];
            foreach (DataColumn col in dt.Columns)
            {
                SetSetting(col.ColumnName, row[col]);
            }
            if (string.IsNullOrEmpty(SoftWareArea) && dt.Columns.Contains("SoftWare"))
            {
                SoftWareArea = Convert.ToString(row["SoftWare"]);
            }
        }

        /// <summary>
        /// Re-reads the region-level settings (PropertyDictionary, DQBasicInfo) from the region's
        /// DQBasicInfo row and the template-level ones (AllowFBList) from AllowFBList's row of the
        /// template code. Rows that are missing leave the settings as they are.
        /// </summary>
        public void ReloadBasinInfo(string areaName, string useZBTempCode = "", bool IsNew = false)
        {
            ReloadLevel(ConfigLevel.DQBasicInfo, "select * from DQBasicInfo where SoftWare=@key", areaName, IsNew);
            if (!string.IsNullOrEmpty(useZBTempCode) && TableExists("AllowFBList"))
            {
                ReloadLevel(ConfigLevel.AllowFBList, "select * from AllowFBList where FBCode=@key", useZBTempCode, IsNew);
            }
        }

        void ReloadLevel(ConfigLevel level, string sql, string key, bool isNew)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            DataTable dt = Query(sql, key);
            if (dt.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dt.Rows[0];
            foreach (KeyValuePair<string, ConfigLevel> item in PropertyDictionary)
            {
                if (item.Value != level)
                {
                    continue;
                }
                string column = DiffPropertyNameDictionary != null && DiffPropertyNameDictionary.ContainsKey(item.Key) ? DiffPropertyNameDictionary[item.Key] : item.Key;
                if (dt.Columns.Contains(column))
                {
                    SetSetting(item.Key, row[column]);
                }
            }
        }

        bool TableExists(string table)
        {
            return Query("select name from sqlite_master where type='table' and name=@key", table).Rows.Count > 0;
        }

        DataTable Query(string sql, string key)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + FilePath + ";Version=3;Read Only=True;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (key != null)
                    {
                        cmd.Parameters.AddWithValue("@key", key);
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            return dt;
        }

        /// <summary>Sets the writable setting of that name (case-insensitive) from a column value.</summary>
        void SetSetting(string name, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return;
            }
            PropertyInfo pi = typeof(BasicDB).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (pi == null || pi.GetSetMethod(true) == null || pi.GetIndexParameters().Length > 0)
            {
                return;
            }
            try
            {
                pi.SetValue(this, ConvertSetting(value, pi.PropertyType), null);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("BasicDB配置项读取出错:" + name, ex);
            }
        }

        static object ConvertSetting(object value, Type type)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(bool))
            {
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            if (type.IsEnum)
            {
                return int.TryParse(text, out int n) ? Enum.ToObject(type, n) : Enum.Parse(type, text, true);
            }
            if (text.Length == 0)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
