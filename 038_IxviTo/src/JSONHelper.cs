using Newtonsoft.Json;

namespace IxviTo
{
    public static class JSONHelper
    {
        /// <summary>
        /// 序列化Json对象
        /// </summary>
        /// <param name="obj">实体对象</param>
        /// <returns>Json字符串</returns>
        public static string JsonSerializer(object obj)
        {
            var jss = JsonConvert.SerializeObject(obj);
            return jss;
        }

        /// <summary>
        /// Json反序列化
        /// </summary>
        /// <typeparam name="T">强类型</typeparam>
        /// <param name="data">Json数据</param>
        public static T DeserializeObject<T>(string data)
        {
            // Malformed JSON makes Newtonsoft.Json throw, and the exception reaches the caller.
            return JsonConvert.DeserializeObject<T>(data);
        }

    }
}
