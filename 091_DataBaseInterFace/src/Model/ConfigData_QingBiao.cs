/*
 * Wraps one check rule's settings, held as string pairs in DicEleName, and exposes typed views
 * over them. Lb and isCheck index the dictionary directly and throw when their key is absent,
 * while Summary, UpdateBhByKey and the two lists fall back to an empty string, false or an empty
 * list. The two lists are built on first read and cached, so later edits to DicEleName do not
 * change them.
 */
namespace DataBaseInterFace.Model
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// 解析QingBiao.xml 配置类
    /// </summary>
    public class ConfigData_QingBiao
    {
        /// <summary>
        /// 类别
        /// </summary>
        public string Lb
        {
            get { return DicEleName["Lb"]; }
        }

        public string Summary
        {
            get
            {
                if (DicEleName.ContainsKey("Summary"))
                {
                    return DicEleName["Summary"];
                }
                return "";
            }
        }

        /// <summary>
        /// 是否需要按照key更新
        /// </summary>
        public bool UpdateBhByKey
        {
            get
            {
                if (DicEleName.ContainsKey("UpdateBhByKey"))
                {
                    bool ret = false;
                    // Text that is not a valid boolean leaves ret false, so "yes" reads as false.
                    bool.TryParse(DicEleName["UpdateBhByKey"], out ret);
                    return ret;
                }
                return false;
            }
        }

        public bool isCheck
        {
            // bool.Parse throws when the key is missing or the text is anything other than "True"
            // or "False" in any letter case.
            get { return bool.Parse(DicEleName["isCheck"]); }
        }

        private EnumQfblb _enumQfbl;
        public EnumQfblb enumQfbl
        {
            get
            {
                // Null doubles as the not-yet-read marker, so a FixedMc value that parses to Null
                // is parsed again on every read; Enum.Parse throws on a name it does not know.
                if (_enumQfbl == EnumQfblb.Null)
                {
                    _enumQfbl = (EnumQfblb)Enum.Parse(typeof(EnumQfblb),
                        DicEleName["FixedMc"]);
                }
                return _enumQfbl;
            }
        }



        private List<string> _WelrimexListValue;
        /// <summary>
        /// 符合比较的value
        /// </summary>
        public List<string> WelrimexListValue
        {
            get
            {
                if (_WelrimexListValue != null)
                {
                    return _WelrimexListValue;
                }
                _WelrimexListValue = new List<string>();
                if (DicEleName.ContainsKey("Value"))
                {
                    // Example: "a,,b," becomes ["a","b"] because empty entries are dropped; spaces
                    // around items are kept.
                    string[] tmp = DicEleName["Value"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    _WelrimexListValue.AddRange(tmp);
                }
                return _WelrimexListValue;
            }
        }


        private List<string> _WelrimexListDecimal;
        /// <summary>
        /// 数值类型的
        /// </summary>
        public List<string> WelrimexListDecimal
        {
            get
            {
                if (_WelrimexListDecimal != null)
                {
                    return _WelrimexListDecimal;
                }
                _WelrimexListDecimal = new List<string>();
                if (DicEleName.ContainsKey("ValueDec"))
                {
                    // Same split as WelrimexListValue, but from ValueDec; the entries stay strings
                    // and are not parsed to decimal here.
                    string[] tmp = DicEleName["ValueDec"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    _WelrimexListDecimal.AddRange(tmp);
                }
                return _WelrimexListDecimal;
            }
        }

        public Dictionary<string, string> DicEleName = new Dictionary<string, string>();
    }


}
