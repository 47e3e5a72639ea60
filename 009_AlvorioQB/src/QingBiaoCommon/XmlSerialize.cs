/*
 * Converts objects to and from XML with XmlSerializer, and to and from JSON with
 * JavaScriptSerializer. Dynamic2Xml bridges the two by serializing with Json.NET and turning that
 * JSON into an XML tree. The XML pair is symmetric: SerializeToXmlString writes UTF-8 bytes and
 * decodes them with UTF8ByteArrayToString, and DeserializeXmlString re-encodes with
 * StringToUTF8ByteArray before reading.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Web.Script.Serialization;


namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 序列化类
    /// </summary>
    public class XmlSerialize
    {
        /// <summary>
        /// 序列化对象为XML字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ToSerialize"></param>
        /// <returns></returns>
        public string SerializeToXmlString<T>(T ToSerialize)
        {
            string XmlString = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xsler = new XmlSerializer(typeof(T));
                // Encoding.UTF8 makes the writer emit the UTF-8 byte-order mark first, which
                // decodes to a leading U+FEFF character in the string.
                XmlTextWriter xtWriter = new XmlTextWriter(ms, Encoding.UTF8);
                xsler.Serialize(xtWriter, ToSerialize);
                XmlString = UTF8ByteArrayToString(((MemoryStream)xtWriter.BaseStream).ToArray());
            }
            if (XmlString.Length > 1 && XmlString.Substring(0, 1) != "<")
                XmlString = XmlString.Substring(1, XmlString.Length - 1);
            return XmlString;
        }

        /// <summary>
        /// 从xml字符串反序列化成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="XmlString"></param>
        /// <returns></returns>
        public T DeserializeXmlString<T>(string XmlString)
        {
            using (MemoryStream ms = new MemoryStream(StringToUTF8ByteArray(XmlString)))
            {
                XmlSerializer xsler = new XmlSerializer(typeof(T));
                XmlTextWriter xtWriter = new XmlTextWriter(ms, Encoding.UTF8);
                // The serializer reads the bytes straight from ms. The root element must match
                // type T, or Deserialize throws InvalidOperationException.
                return (T)xsler.Deserialize(ms);
            }
        }

        //UTF字节数组转换为字符串
        public string UTF8ByteArrayToString(Byte[] ArrBytes)
        {
            UTF8Encoding eUTF = new UTF8Encoding();
            return eUTF.GetString(ArrBytes);
        }

        //字符转换为UTF字节数组
        public byte[] StringToUTF8ByteArray(string XmlString)
        {
            UTF8Encoding eUTF = new UTF8Encoding();
            return eUTF.GetBytes(XmlString);
        }

        /// <summary>
        /// 将动态类型转换为xml
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Dynamic2Xml(object obj, string root)
        {
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            // root names the wrapping element, which is needed when the JSON has several top-level
            // properties. true makes Json.NET mark array elements, so a one-item array still reads
            // back as an array.
            var xml = Newtonsoft.Json.JsonConvert.DeserializeXNode(json, root, true).ToString();
            return xml;
        }

        /// <summary>
        /// 将对象序列化为json字符串
        /// </summary>
        /// <param name="obj">待序列化对象</param>
        /// <returns></returns>
        public string Obj2Json(object obj)
        {
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // Raises the limit to 100,000,000 characters; a longer result makes Serialize throw.
            jsSerializer.MaxJsonLength = 100000000;
            return jsSerializer.Serialize(obj);
        }

        /// <summary>
        /// 将json字符串解序列化为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public T Json2Obj<T>(string obj)
        {
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            jsSerializer.MaxJsonLength = 100000000;
            // The same 100,000,000-character limit applies to the input string here.
            return jsSerializer.Deserialize<T>(obj);
        }
    }
}
