/*
 * Converts objects to and from strings in two formats: Base64-wrapped BinaryFormatter output, and
 * compact UTF-8 XML from XmlSerializer. The serialize and deserialize methods wrap any failure in
 * a plain Exception whose message contains the original exception's text. Binary reading goes
 * through RestrictedBinder, which resolves only types from T's assembly, enums, primitives, a few
 * listed system value types and string, plus arrays and System.Collections.Generic generics built
 * from those. XML reading refuses DTDs and resolves no external resources.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Alvorio.WebRequestClient.Utils
{
    /// <summary>
    /// 序列化工具类
    /// </summary>
    public static class SerializeUtil
    {
        public static string ConvertToString(byte[] data)
        {
            //UTF8edcodeing.Getstring() 会出"EF BF"乱码问题 ，根源在于Encoding.UTF8并不适合默认于对字节数据的处理，应该避免采用。
            return Encoding.UTF8.GetString(data, 3, data.Length - 3);
        }

        public static string ConvertToString(byte[] data, Encoding encoding)
        {
            //UTF8edcodeing.Getstring() 会出"EF BF"乱码问题 ，根源在于Encoding.UTF8并不适合默认于对字节数据的处理，应该避免采用。
            return encoding.GetString(data, 3, data.Length - 3);
        }

        public static byte[] ConvertToByte(string str)
        {
            // Encoding.GetBytes adds no byte order mark, so the bytes start directly with the XML
            // text.
            return Encoding.UTF8.GetBytes(str);
        }

        public static byte[] ConvertToByte(string str, Encoding encoding)
        {
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// 序列化为字符串
        /// </summary>
        /// <typeparam name="T">格式类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>序列化后的字符串</returns>
        public static string SerializeToBinary<T>(T obj)
        {

            try
            {
                // Binary output is turned into text with Base64, which DeserializeFromBinary
                // reverses exactly.
                MemoryStream serializeStream = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                // BinaryFormatter needs the type of obj, and the types it references, to be marked
                // [Serializable].
                bf.Serialize(serializeStream, obj);
                byte[] returnByte = serializeStream.ToArray();
                serializeStream.Close();
                return Convert.ToBase64String(returnByte);
            }
            catch (Exception ex)
            {
                throw new Exception("序列化失败,原因:" + ex);
            }
        }

        /// <summary>
        /// 序列化为字符串
        /// </summary>
        /// <typeparam name="T">格式类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>序列化后的字符串</returns>
        public static string SerializeToXml<T>(T obj)
        {

            try
            {
                MemoryStream serializeStream = new MemoryStream();
                XmlSerializer formatter = new XmlSerializer(typeof(T));
                // Produces a single line with no XML declaration. Encoding.UTF8 makes the writer
                // emit a byte order mark, which ConvertToString strips.
                var settings = new XmlWriterSettings
                {
                    Indent = false,
                    IndentChars = "",
                    NewLineChars = "",
                    Encoding = Encoding.UTF8,
                    OmitXmlDeclaration = true
                };
                using (var writer = XmlWriter.Create(serializeStream, settings))
                {
                    var ns = new XmlSerializerNamespaces();
                    // Registering the empty prefix for the empty namespace keeps the xsi and xsd
                    // declarations off the root element.
                    ns.Add(string.Empty, string.Empty);
                    formatter.Serialize(writer, obj, ns);
                    // Closing the writer flushes its buffered output into the stream before the
                    // bytes are read.
                    writer.Close();
                }
                serializeStream.Close();
                // MemoryStream.ToArray still returns the contents after Close.
                byte[] returnByte = serializeStream.ToArray();
                return ConvertToString(returnByte);
            }
            catch (Exception ex)
            {
                throw new Exception("序列化失败,原因:" + ex);
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">格式类型</typeparam>
        /// <param name="data"> 序列化好的字符串</param>
        /// <returns>反序列化出来的对象</returns>
        public static T DeserializeFromBinary<T>(string data)
        {
            try
            {
                T returnbody = default(T);
                // Input that is not valid Base64 throws FormatException, which the catch wraps.
                byte[] restoreByte = Convert.FromBase64String(data);
                MemoryStream restoreStream = new MemoryStream();
                restoreStream.Write(restoreByte, 0, restoreByte.Length);
                restoreStream.Position = 0;
                // The binder is consulted for each type named in the stream, so a disallowed type
                // stops deserialization with a SerializationException.
                BinaryFormatter bf = new BinaryFormatter { Binder = new RestrictedBinder<T>() };
                // The cast throws if the root object in the stream is not a T.
                returnbody = (T)bf.Deserialize(restoreStream);
                restoreStream.Flush();
                restoreStream.Close();
                return returnbody;

            }
            catch (Exception ex)
            {
                throw new Exception("反序列化失败,原因:" + ex);
            }
        }


        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">格式类型</typeparam>
        /// <param name="data"> 序列化好的字符串</param>
        /// <returns>反序列化出来的对象</returns>
        public static T DeserializeFromXml<T>(string data)
        {
            try
            {
                T returnbody = default(T);
                byte[] restoreByte = ConvertToByte(data);
                MemoryStream restoreStream = new MemoryStream();
                restoreStream.Write(restoreByte, 0, restoreByte.Length);
                restoreStream.Position = 0;
                XmlSerializer bf = new XmlSerializer(typeof(T));
                // A DOCTYPE in the input makes the reader throw, and with no resolver set, no
                // external entities or schemas are fetched.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(restoreStream, readerSettings))
                {
                    returnbody = (T)bf.Deserialize(reader);
                }
                restoreStream.Flush();
                restoreStream.Close();
                return returnbody;

            }
            catch (Exception ex)
            {
                throw new Exception("反序列化失败,原因:" + ex);
            }
        }

        /// <summary>
        /// 限制二进制反序列化可加载的类型
        /// </summary>
        private sealed class RestrictedBinder<T> : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null instead of throwing when the name cannot be resolved,
                // and that case is reported as a disallowed type.
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("不允许反序列化的类型:" + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so int[][] is allowed and object[] is
                // not.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (typeof(Delegate).IsAssignableFrom(type)) return false;
                // Types from T's own assembly pass unless that assembly is the core library, so
                // with T = string only the listed system types qualify. Enums pass wherever they
                // are declared.
                if ((type.Assembly == typeof(T).Assembly && type.Assembly != typeof(object).Assembly)
                    || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan))
                    return true;
                // Generic types pass only when they come from System.Collections.Generic and every
                // type argument passes too: List<int> and Dictionary<string, Guid> are allowed,
                // but List<object> is not.
                return type.IsGenericType && type.Namespace == "System.Collections.Generic"
                       && type.GetGenericArguments().All(IsAllowed);
            }
        }
    }
}
