/*
 * Wraps Json.NET calls that convert objects to and from JSON with a chosen DateTime pattern, and
 * reads a string field from a JObject. The one-argument objectToJson hands off to the two-argument
 * form with the pattern yyyy-MM-dd HH:mm:ss. jsonToList and jsonToObject1 add the same kind of
 * converter when reading. getString turns missing, null and null-spelled values into an empty
 * string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    public class JsonUtil
    {
        /// <summary>
        /// 对象转JSON
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>JSON格式的字符串</returns>
        public static string objectToJson(Object obj)
        {
            // The default pattern writes the date and time separated by a space, with no T and no
            // time zone offset.
            return objectToJson(obj, "yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 对象转JSON
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>JSON格式的字符串</returns>
        public static string objectToJson(Object obj, string dateFormat)
        {
            //Timestamp序列化格式
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            //自定义格式
            timeConverter.DateTimeFormat = dateFormat;
            // Formatting.None writes the JSON on one line with no indentation.
            return JsonConvert.SerializeObject(obj, Formatting.None, timeConverter);
        }

        /// <summary>
        /// 将JSON转化位List
        /// </summary>
        /// <typeparam name="X"></typeparam>
        /// <param name="jsonString"></param>
        /// <param name="dateFormat"></param>
        /// <returns></returns>
        public static List<X> jsonToList<X>(string jsonString, string dateFormat)
        {
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.Converters.Add(new IsoDateTimeConverter() { DateTimeFormat = dateFormat });
            // A JSON text of null gives a null list rather than an empty one.
            return JsonConvert.DeserializeObject<List<X>>(jsonString, jsonSettings);
        }

        /// <summary>
        /// JSON转对象
        /// </summary>
        /// <returns>对象</returns>
        /// <param name="value">JSON格式的字符串</param>
        public static T jsonToObject<T>(string value)
        {
            // Uses Json.NET defaults with no date converter, unlike jsonToObject1, which applies
            // the given pattern.
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// JSON转对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="dateFormat"></param>
        /// <returns></returns>
        public static T jsonToObject1<T>(string value, string dateFormat)
        {
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.Converters.Add(new IsoDateTimeConverter() { DateTimeFormat = dateFormat });
            return JsonConvert.DeserializeObject<T>(value, jsonSettings);
        }

        /// <summary>
        /// 获取String类型值
        /// </summary>
        /// <param name="json"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string getString(JObject json, string key)
        {
            // A null object, a missing key and a null reference all give an empty string rather
            // than throwing.
            if (null == json)
            {
                return "";
            }
            // The JObject indexer returns null when the key is absent, so a missing field ends
            // here.
            if (null == json[key])
            {
                return "";
            }
            Object value = json[key];
            if (value == null)
            {
                return "";
            }
            // ToString gives a string value without quotes, and an object or array as its JSON
            // text.
            string str = value.ToString();
            // Only these four exact spellings count as null. For example, the value Null is
            // returned as it is, while null becomes "".
            if ("null".Equals(str) || "\"null\"".Equals(str) || "NULL".Equals(str) || "\"NULL\"".Equals(str))
            {
                return "";
            }
            return str;
        }
    }
}
