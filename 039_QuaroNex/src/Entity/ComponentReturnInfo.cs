/*
 * ComponentReturnInfo holds a returned result: a code, a message and a Data payload. Data holds a
 * prefecture guid, a general DllReturnInfo list and a list of AreasReturnInfo, and each of those
 * pairs an area code with its own DllReturnInfo list. Every property is a plain get/set over a
 * private field with no checks. Strings and lists are null until assigned, so a reader must test
 * for null at each level.
 */
using System.Collections.Generic;

namespace QuaroNex.Entity
{
    /// <summary>
    /// code and msg are kept as text, and nothing here interprets their values.
    /// </summary>
    public class ComponentReturnInfo
    {
        /// <summary>
        /// 状态码
        /// </summary>
        private string code1;
        /// <summary>
        /// 返回信息
        /// </summary>
        private string msg1;

        /// <summary>
        /// 封装数据
        /// </summary>
        private Data data1;

        /// <summary>
        /// 返回code
        /// </summary>
        public string code
        {
            get
            {
                return code1;
            }

            set
            {
                code1 = value;
            }
        }

        /// <summary>
        /// 返回信息msg
        /// </summary>
        public string msg
        {
            get
            {
                return msg1;
            }

            set
            {
                msg1 = value;
            }
        }

        /// <summary>
        /// 数据
        /// </summary>
        public Data data
        {
            get
            {
                return data1;
            }

            set
            {
                data1 = value;
            }
        }
    }

    /// <summary>
    /// The area-specific lists sit beside the general DllInfo list, and nothing in these classes
    /// merges the two.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// 地市业务guid
        /// </summary>
        private string prefectureguid1;

        /// <summary>
        /// dll信息
        /// </summary>
        private  List<DllReturnInfo> dllinfo1;

        /// <summary>
        /// 特殊区县市信息
        /// </summary>
        private List<AreasReturnInfo> areainfo1;

        /// <summary>
        /// 地市业务guid
        /// </summary>
        public string prefectureguid
        {
            get
            {
                return prefectureguid1;
            }

            set
            {
                prefectureguid1 = value;
            }
        }

        /// <summary>
        /// dll信息
        /// </summary>
        public List<DllReturnInfo> DllInfo
        {
            get
            {
                return dllinfo1;
            }

            set
            {
                dllinfo1 = value;
            }
        }

        /// <summary>
        /// 特殊区县市
        /// </summary>
        public List<AreasReturnInfo> areasInfo
        {
            get
            {
                return areainfo1;
            }

            set
            {
                areainfo1 = value;
            }
        }
    }

    /// <summary>
    /// Has the same fields as DllInfo plus packageurl. A DllInfo can be filled from one of these by
    /// copying DllName, DllVersion and DllSilenceid.
    /// </summary>
    public class DllReturnInfo
    {
        /// <summary>
        /// Dll名称
        /// </summary>
        private string dllName;

        /// <summary>
        /// 固定静默码
        /// </summary>
        private string dllSilenceid;

        /// <summary>
        /// 下载链接
        /// </summary>
        private string packageUrl;

        /// <summary>
        /// The version is held as a raw string and is neither parsed nor compared in this class.
        /// </summary>
        private string dllVersion;

        /// <summary>
        /// Dll名称
        /// </summary>
        public string DllName
        {
            get
            {
                return dllName;
            }

            set
            {
                dllName = value;
            }
        }

        /// <summary>
        /// Dll版本号
        /// </summary>
        public string DllVersion
        {
            get
            {
                return dllVersion;
            }

            set
            {
                dllVersion = value;
            }
        }

        /// <summary>
        /// dll 静默码
        /// </summary>
        public string DllSilenceid
        {
            get
            {
                return dllSilenceid;
            }

            set
            {
                dllSilenceid = value;
            }
        }

        /// <summary>
        /// 下载链接
        /// </summary>
        public string packageurl
        {
            get
            {
                return packageUrl;
            }

            set
            {
                packageUrl = value;
            }
        }
    }

    /// <summary>
    /// Matches AreasInfo field for field, except that its list holds DllReturnInfo entries, which
    /// also carry packageurl.
    /// </summary>
    public class AreasReturnInfo
    {
        /// <summary>
        /// 区县市编码
        /// </summary>
        private string areacode;
        /// <summary>
        /// dll信息
        /// </summary>
        private List<DllReturnInfo> dllinfo;


        /// <summary>
        /// 区县市编码
        /// </summary>
        public string areaCode
        {
            get
            {
                return areacode;
            }

            set
            {
                areacode = value;
            }
        }

        /// <summary>
        /// dll信息
        /// </summary>
        public List<DllReturnInfo> DllInfo
        {
            get
            {
                return dllinfo;
            }

            // The setter stores the given list reference itself, not a copy, so later edits to
            // that list are visible here.
            set
            {
                dllinfo = value;
            }
        }
    }
}
