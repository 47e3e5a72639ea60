// Own code written for the build: the members XmProject_Data.cs calls on its unit projects and on the
// project-template tables that no part holds (ZaoJia_Property.Data, gZaoJia, gWjList..., the template
// containers, MvvmData). Written from those calls only.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using ZaoJiaCalculation;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>The settings data of a unit project: its place in the project tree and its template.</summary>
    [Serializable]
    public class ZjcsProConfigData
    {
        [NonSerialized]
        public XmProject_Data objParent;
        [NonSerialized]
        public ZaoJia_Property gParent;
        [NonSerialized]
        public ZaoJia_Property gZaoJia;
        /// <summary>The sub-projects (单位工程) under this one.</summary>
        public List<ZaoJia_Property> gWjList = new List<ZaoJia_Property>();

        public string Code;
        public string DlGuid;
        /// <summary>The guids of the bills this unit was taken into, one after another.</summary>
        public string ChildGuid = string.Empty;
        public byte[] GuidSign;
        /// <summary>Stored values by key (read with DeSer).</summary>
        public Dictionary<string, byte[]> SerData = new Dictionary<string, byte[]>();

        public string xm_mb_id;
        public string xm_mbparser_mbid;
        public string guid_Xg_type;
        public string guid_InstanceId;
        public string xmbh;
        public int xm_xing;

        [NonSerialized]
        internal List<QuoteCalculator> dlxmData_List = new List<QuoteCalculator>();
        [NonSerialized]
        internal List<QuoteCalculator> dlxmDataInfo_List = new List<QuoteCalculator>();

        public byte[] DeSer(string key)
        {
            byte[] v;
            return SerData != null && SerData.TryGetValue(key, out v) ? v : null;
        }
    }

    public partial class ZaoJia_Property
    {
        private ZjcsProConfigData _data = new ZjcsProConfigData();

        public ZjcsProConfigData Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>The main project this unit belongs to; a unit that names none is its own.</summary>
        public ZaoJia_Property gZaoJia
        {
            get { return _data != null && _data.gZaoJia != null ? _data.gZaoJia : this; }
        }

        public List<ZaoJia_Property> gWjList
        {
            get { return _data == null ? null : _data.gWjList; }
        }

        [NonSerialized]
        public XmProject_Data gactive_Project;

        [NonSerialized]
        public ICalculate gcontroller;

        [NonSerialized]
        private DataTable _db;

        /// <summary>The property table of the unit project (one row per property).</summary>
        public DataTable DB
        {
            get { return _db ?? (_db = new DataTable()); }
            set { _db = value; }
        }

        [field: NonSerialized]
        public event Action<ZaoJia_Property> Save;

        /// <summary>Readies the unit for undo recording.</summary>
        public void SetInit()
        {
            if (ur == null)
                ur = new UndoRedo();
        }

        /// <summary>A code as stored (DES, base64) read back with the unit's key; a code that does not decode stays as it is.</summary>
        public string DeEncrypt(byte[] key, string code)
        {
            if (key == null || key.Length < 8 || string.IsNullOrEmpty(code))
                return code;
            try
            {
                using (var des = new DESCryptoServiceProvider())
                {
                    var k = key.Take(8).ToArray();
                    using (var dec = des.CreateDecryptor(k, k))
                    {
                        var b = Convert.FromBase64String(code);
                        return Encoding.UTF8.GetString(dec.TransformFinalBlock(b, 0, b.Length));
                    }
                }
            }
            catch (FormatException)
            {
                return code;
            }
            catch (CryptographicException)
            {
                return code;
            }
        }

        /// <summary>Gives a unit's settings data the template of this (main) project.</summary>
        public void Clone_ZjcsConfig(ZjcsProConfigData d)
        {
            d.xm_mb_id = Data.xm_mb_id;
            d.xm_mbparser_mbid = Data.xm_mbparser_mbid;
            d.guid_Xg_type = Data.guid_Xg_type;
            d.guid_InstanceId = Data.guid_InstanceId;
            d.xmbh = Data.xmbh;
            d.xm_xing = Data.xm_xing;
            d.gZaoJia = this;
        }
    }

    public partial class BillItem
    {
        [NonSerialized]
        private string _tempGuid;

        public string TempGuid { get { return _tempGuid; } }

        public void NewDlxmTempGuid()
        {
            _tempGuid = Guid.NewGuid().ToString();
        }
    }

    public partial class XmProject_Data
    {
        /// <summary>Drops sub-project entries that no longer hold a unit.</summary>
        private void del_nouse_zaojia_data(ZaoJia_Property zj)
        {
            if (zj.Data != null && zj.Data.gWjList != null)
                zj.Data.gWjList.RemoveAll(w => w == null);
        }
    }

    /// <summary>Kind of a project-cost unit (单位形式).</summary>
    public enum enumxdw
    {
        nsbb
    }

    /// <summary>Project-template table (origin data): one row per template.</summary>
    public class origindata_container
    {
        public class owca
        {
            public string id;
            public string YS_STANDARD_TYPE_VERSION;
            public string ts_type;
        }

        /// <summary>The template rows the program has loaded.</summary>
        public static List<owca> Rows = new List<owca>();

        public IEnumerable<owca> Queryowca3()
        {
            return Rows;
        }
    }

    /// <summary>Project-info table: one row per saved project version.</summary>
    public class PROJECTINFO_CONTAINER
    {
        public class info
        {
            public string STANDARD_YS_VERSION;
            public string STANDARD_TYPE_VERSION;
            public string TemplateType;
            public string parser_mb_id;
            public string PROJECT_TEMPLET_ID;
            public string Project_Code;
            public string PROJECT_VERSION;
            public int xm_xing;
        }

        /// <summary>The project-info rows the program has loaded.</summary>
        public static List<info> Rows = new List<info>();

        public IEnumerable<info> Queryinfo()
        {
            return Rows;
        }
    }

    public static class MvvmData
    {
        /// <summary>The save-as options in force besides Enum1 (Enum2 / Enum3 bits).</summary>
        public static SaveOptionalEnum SaveOptionalEnum2;

        /// <summary>A deep copy through binary serialization.</summary>
        public static T DeClone<T>(T obj)
        {
            if (obj == null)
                return default(T);
            using (var ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }
    }

    internal static class ZaoJiaEnumerableExtension
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source.ToList())
                action(item);
        }
    }
}

namespace ZaoJiaCalculation
{
    /// <summary>Kind of a bill calculation (gType).</summary>
    public enum enumgcls
    {
    }

    internal partial class QuoteCalculator : ICloneable
    {
        public List<Alvorio.WPF.ZaoJia.Model.ZaoJia_Property> gcList = new List<Alvorio.WPF.ZaoJia.Model.ZaoJia_Property>();
        public List<Alvorio.WPF.ZaoJia.Model.ZjcsProConfigData> originalzjlist = new List<Alvorio.WPF.ZaoJia.Model.ZjcsProConfigData>();
        public Guid gclguid;
        public int gclgs_type;
        public int gType;
        public string dlxmname;
        public string dlguid;
        public string cl_dbgdl_name;
        public string cl_dbgdl_guid;

        public QuoteCalculator(Alvorio.WPF.ZaoJia.Model.ZjcsProConfigData data, enumgcls type, Alvorio.WPF.ZaoJia.Model.ZaoJia_Property owner)
        {
            Data = data;
            gType = (int)type;
            Owner = owner;
        }

        /// <summary>
        /// Takes one row of the unit's property table: the unit becomes Context and Owner, the row's
        /// value (its default value when the value is empty) becomes Data, its id Tag, its row index Level.
        /// </summary>
        private void LoadProperty(Alvorio.WPF.ZaoJia.Model.ZaoJia_Property zaoJia_Property, object propertyID, object propertyType, object text, object explainText, object value, object defaultValue, object tipText, object controlType, object dataType, object minValue, object maxValue, object decimalPlace, object stringMaxLength, object readMode, object rowIndex, int isRequired)
        {
            Context = zaoJia_Property;
            Owner = zaoJia_Property;
            Tag = propertyID;
            category = propertyType;
            remark = explainText;
            Data = value == null || value is DBNull || "".Equals(value) ? defaultValue : value;
            Level = rowIndex == null || rowIndex is DBNull ? 0 : Convert.ToInt32(rowIndex);
            sequence = isRequired;
        }

        public object Clone()
        {
            var c = (QuoteCalculator)MemberwiseClone();
            c.gcList = new List<Alvorio.WPF.ZaoJia.Model.ZaoJia_Property>(gcList);
            c.originalzjlist = new List<Alvorio.WPF.ZaoJia.Model.ZjcsProConfigData>(originalzjlist);
            return c;
        }
    }
}
