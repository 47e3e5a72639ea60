/*
 * Extension methods that turn parameter dictionaries and objects into request bodies or query
 * strings, serialize and deserialize values by a chosen SerializeType, and tidy JSON replies.
 * HttpClient builds bodies with ToDictionary, ToKeyValueUrlEncodeString and ToFormDataString, runs
 * each reply body it reads through StrictJson, and reads typed replies with DeserializeObject. The
 * Xml and Binary branches hand off to SerializeUtil, so a string made by SerializeObject with one
 * SerializeType must be read back with the same one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Alvorio.WebRequestClient.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alvorio.WebRequestClient.Extensions
{
    public static class DeserializeEx
    {
        /// <summary>
        /// Picks the reader by serializeType: Json goes through Newtonsoft with default settings,
        /// while Xml and Binary go through SerializeUtil, whose failures arrive wrapped in a plain
        /// Exception. A value outside the three enum members throws before any parsing.
        /// </summary>
        public static T DeserializeObject<T>(this string strObj, SerializeType serializeType)
        {
            T obj = default(T);
            try
            {
                switch (serializeType)
                {
                    case SerializeType.Json:
                        obj = JsonConvert.DeserializeObject<T>(strObj);
                        break;
                    case SerializeType.Xml:
                        obj = SerializeUtil.DeserializeFromXml<T>(strObj);
                        break;
                    case SerializeType.Binary:
                        obj = SerializeUtil.DeserializeFromBinary<T>(strObj);
                        break;
                    default:
                        throw new Exception("未知的反序列化方式");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return obj;
        }
    }
    public static class CommonEx
    {
        /// <summary>
        /// 封装成http Post协议的body数据内容
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="boundary"></param>
        /// <returns></returns>
        public static string ToFormDataString(this Dictionary<string, string> dict, string boundary)
        {
            // A null or empty dictionary yields "" with no closing boundary line at all.
            if (dict == null || dict.Count == 0)
                return "";

            StringBuilder sb = new StringBuilder();
            // Each part begins with CRLF, two dashes and the boundary, then a Content-Disposition
            // header and a blank line before the value; keys and values are inserted unescaped.
            var template = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
            foreach (var kvp in dict)
            {
                sb.AppendFormat(template, kvp.Key, kvp.Value);
            }
            sb.Append("\r\n--" + boundary + "--\r\n");


            var formdata = sb.ToString();
            // Drops the CRLF that opened the first part, so the body starts directly with the
            // boundary line. For {a:"1"} and boundary B the result is "--B\r\nContent-Disposition:
            // form-data; name=\"a\"\r\n\r\n1\r\n--B--\r\n". The boundary passed here must match
            // the one in the Content-Type header.
            return formdata.Substring(2, formdata.Length - 2);
        }

        public static Dictionary<string, string> ToDictionary<T>(this T obj) where T : class
        {
            var dict = new Dictionary<string, string>();

            if (obj == null)
                return dict;

            // Reads the public properties of the static type T, not of the runtime object, so
            // properties declared only on a subclass are left out.
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();

            foreach (var p in propertyInfos)
            {
                var v = p.GetValue(obj, null);
                // A null property value becomes the text "null", and every other value is rendered
                // with its ToString.
                dict.Add(p.Name, ValueOf(v));
            }
            return dict;
        }

        private static String ValueOf(Object obj)
        {
            return obj == null ? "null" : obj.ToString();
        }

        public static string ToKeyValueUrlEncodeString(this Dictionary<string, string> dict)
        {
            string str = string.Empty;
            if (dict != null && dict.Count > 0)
            {
                // Only values are escaped, and keys go out as they are. For {a:"x y", b:"1&2"} the
                // result is "a=x+y&b=1%262".
                dict = dict.UrlEncode();
                foreach (var item in dict)
                {
                    str += string.Format("{0}={1}", item.Key, item.Value);
                    str += "&";
                }
                // Each pair is followed by '&', so Trim removes the one left after the last pair.
                str = str.Trim('&');
            }
            return str;
        }

        /// <summary>
        /// Same joining as ToKeyValueUrlEncodeString but without escaping. HttpClient uses it to
        /// render request headers for the log, and a null dictionary gives an empty string.
        /// </summary>
        public static string ToKeyValueString(this Dictionary<string, string> dict)
        {
            string str = string.Empty;
            if (dict != null && dict.Count > 0)
            {
                foreach (var item in dict)
                {
                    str += string.Format("{0}={1}", item.Key, item.Value);
                    str += "&";
                }
                str = str.Trim('&');
            }
            return str;
        }

        /// <summary>
        /// 转utf8url编码
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static Dictionary<string, string> UrlEncode(this Dictionary<string, string> dict)
        {
            Dictionary<string, string> dicReq = new Dictionary<string, string>();
            if (dict == null || dict.Count == 0)
                return dicReq;

            foreach (var item in dict)
            {
                // Builds a new dictionary and leaves the caller's dictionary unchanged.
                dicReq.Add(item.Key, HttpUtility.UrlEncode(item.Value));
            }
            return dicReq;
        }

        /// <summary>
        /// 重载根据自定义规则对字典进行排序
        /// </summary>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static Dictionary<string, string> Sort(this Dictionary<string, string> dict, System.Collections.Generic.IComparer<string> comparer)
        {
            // Two keys that the comparer treats as equal make this constructor throw
            // ArgumentException, and a null dict throws ArgumentNullException.
            var sorted = new SortedDictionary<string, string>(dict, comparer);
            return sorted.ToDictionary(p => p.Key, o => o.Value);
        }

        /// <summary>
        /// 判断该字符串是否为json
        /// </summary>
        public static bool IsValidJson(this string @this)
        {
            try
            {
                // Any token Newtonsoft can parse counts, including bare numbers, quoted strings
                // and literals such as true. Null or malformed input lands in the catch and gives
                // false.
                return JToken.Parse(@this) != null;
            }
            catch
            {
                return false;
            }
        }        

        /// <summary>
        /// 转成正规Json字符串
        /// 1.去掉json对象比如['']或者{}两边以及尾部追加的”\"“不识别符号
        /// 2.去掉已经转义好的“null”为null
        /// 3.去掉json对象中的“\"”不识别符号
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static string StrictJson(this string @this)
        {
            try
            {
                var strValue = @this;
                string temp = "", s = "";
                // Matches a JSON array or object that was sent as a quoted string. Because the
                // groups are lazy, each match runs from the opening quote-and-bracket up to the
                // first closing bracket-and-quote.
                Regex reg = new Regex(@"(""\[(.*?)\]"")|(""\{(.*?)\}"")");
                MatchCollection mat = reg.Matches(strValue);
                foreach (Match item in mat)
                {
                    temp = item.Groups[0].Value;
                    s = temp.Replace("\"{", "{").Replace("}\"", "}");
                    s = s.Replace("\"[", "[").Replace("]\"", "]");
                    // Inside the unquoted fragment, each escaped \"...\" pair is turned back into
                    // plain quotes. Traced: {"d":"{\"a\":1}"} matches "{\"a\":1}", which becomes
                    // {\"a\":1}, then {"a":1}, giving {"d":{"a":1}}.
                    MatchCollection mat2 = Regex.Matches(s, "\\\\\"(.*?)\\\\\"");
                    foreach (Match item2 in mat2)
                    {
                        s = s.Replace(item2.Groups[0].Value, "\"" + item2.Groups[1].Value + "\"");
                    }
                    strValue = strValue.Replace(temp, s);
                }
                // This also turns a string value that is literally "null" or 'null', in any letter
                // case, into the JSON null literal.
                strValue = Regex.Replace(strValue, "\"null\"|'null'", "null", RegexOptions.IgnoreCase);
                // The rewrite is kept only when the result parses. Otherwise, and on any
                // exception, the caller gets the input unchanged.
                return strValue.IsValidJson() ? strValue : @this;
            }
            catch
            {
                return @this;
            }
        }
    }
    

    public static class SerializeEx
    {
        /// <summary>
        /// Mirror of DeserializeObject: Json uses Newtonsoft defaults, Xml produces a
        /// declaration-free single-line document, and Binary produces Base64 text. An unknown
        /// SerializeType throws.
        /// </summary>
        public static string SerializeObject<T>(this T obj, SerializeType serializeType)
        {
            string str = string.Empty;
            try
            {
                switch (serializeType)
                {
                    case SerializeType.Json:
                        str = JsonConvert.SerializeObject(obj);
                        break;
                    case SerializeType.Xml:
                        str = SerializeUtil.SerializeToXml(obj);
                        break;
                    case SerializeType.Binary:
                        str = SerializeUtil.SerializeToBinary(obj);
                        break;
                    default:
                        throw new Exception("未知的序列化方式");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return str;
        }
    }
}
