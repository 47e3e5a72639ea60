/*
 * Turns an object into a gzip-compressed byte array and back, using one BinaryFormatter whose
 * binder limits which types may be read. SerializeToByte formats the object into memory, then
 * CShapeCompress wraps those bytes in gzip behind a marker byte 1 and a four-byte length.
 * DeserializeToObj reverses this: CShapeExpand checks the marker, reads the length and then that
 * many bytes, and the formatter rebuilds the object through SaveOpenBinder, which throws on any
 * type outside its lists. Both public methods report failure as null or false, never as an
 * exception.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.IO.Compression;
using System.IO;
using System.Text;
namespace Read
{
    class SaveOpen
    {
        /// <summary>
        /// Shared by both public methods. The binder set in the constructor is consulted when
        /// reading.
        /// </summary>
        BinaryFormatter formatter;
        public SaveOpen()
        {
            formatter = new BinaryFormatter();
            formatter.Binder = new SaveOpenBinder();
        }
        ~SaveOpen()
        {
        }
        /// <summary>
        /// Returns null both for a null object and for any exception while formatting or
        /// compressing, so callers can't tell the two apart.
        /// </summary>
        public byte[] SerializeToByte<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    if (obj == null)
                    {
                        return null;
                    }
                    
                    formatter.Serialize(ms, obj);
                    byte[] arr = CShapeCompress(ms.ToArray());
                    ms.Dispose();
                    ms.Close();
                    return arr;
                }
                catch { return null; }
            }
        }
        /// <summary>
        /// obj is assigned only once Deserialize and the cast succeed. A type rejected by the
        /// binder, bad gzip data or a failed cast all end in the catch and return false.
        /// </summary>
        public bool DeserializeToObj<T>(byte[] buf, ref T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    if (buf == null)
                    {
                        return false;

                    }
                    byte[] arr = CShapeExpand(buf);
                    if (arr == null)
                    {
                        return false;
                    }
                    ms.Write(arr, 0, arr.Length);
                    // Rewinds after the write; left at the end, Deserialize would find no data and
                    // throw.
                    ms.Position = 0;
                    obj = (T)formatter.Deserialize(ms);
                    buf = null;
                    arr = null;
                    ms.Dispose();
                    ms.Close();

                    return obj == null ? false : true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Layout inside the gzip data is marker byte, length in BitConverter's byte order, then
        /// payload. For example, a 300-byte payload becomes 305 bytes before compression.
        /// </summary>
        private static byte[] CShapeCompress(byte[] buffer)
        {

            using (MemoryStream ms = new MemoryStream())
            {
                GZipStream gs = new GZipStream(ms, CompressionMode.Compress);
                gs.WriteByte(1);//1表示压缩

                gs.Write(BitConverter.GetBytes(buffer.Length), 0, 4);
                gs.Write(buffer, 0, buffer.Length);
                // Closing flushes the last gzip block into ms. ToArray still works on the
                // MemoryStream after the gzip stream closes it.
                gs.Close();
                return ms.ToArray();
            }
        }
        private static byte[] CShapeExpand(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                try
                {

                    // leaveOpen true leaves ms to the using block.
                    GZipStream gs = new GZipStream(ms, CompressionMode.Decompress, true);
                    if (gs.ReadByte() != 1)
                    {
                        return null;
                    }
                    byte[] buf = new byte[4];
                    gs.Read(buf, 0, 4);
                    // The length comes from the data itself. A negative value makes the array
                    // allocation throw, and the catch returns null.
                    int len = BitConverter.ToInt32(buf, 0);
                    byte[] readdata = new byte[len];
                    int offset = 0;
                    // Loops because a single Read may return fewer bytes than asked; a zero count
                    // means the stream has ended.
                    while (offset < len)
                    {
                        int count = gs.Read(readdata, offset, len - offset);
                        if (count <= 0)
                        {
                            break;
                        }
                        offset += count;
                    }
                    gs.Close();
                    ms.Close();
                    return readdata;
                }
                catch
                {
                    return null;
                }
            }
        }
    }
    /// <summary>
    /// Lets the formatter read only the types a unit's data holds: those of the model assemblies and the
    /// system values and collections their fields use. Any other type stops the reading.
    /// </summary>
    class SaveOpenBinder : SerializationBinder
    {
        /// <summary>
        /// Assembly simple names whose types are admitted without checking the type name.
        /// </summary>
        static readonly string[] models = { "Alvorio.WPF.ZaoJia.Model", "BriraLin.GclZaojiaAPI", "BriraLin.GclZaojiaAPIV2", "BriraLin.GclZaojiaAPIV3" };
        /// <summary>
        /// Matched against FullName of the generic definition, so constructed types are listed by
        /// their backtick form.
        /// </summary>
        static readonly string[] systems = { "System.Object", "System.String", "System.Decimal", "System.DateTime", "System.TimeSpan", "System.Guid", "System.Nullable`1", "System.Tuple`2",
            "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2",
            "System.Collections.Generic.GenericEqualityComparer`1", "System.Collections.Generic.ObjectEqualityComparer`1", "System.Collections.Generic.EnumEqualityComparer`1",
            "System.Collections.ObjectModel.ObservableCollection`1", "System.Collections.ObjectModel.ObservableCollection`1+SimpleMonitor" };
        public override Type BindToType(string assemblyName, string typeName)
        {
            // throwOnError false gives null for an unresolved name, which is turned into the same
            // exception as a refused type.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !Admits(type))
            {
                throw new SerializationException(typeName);
            }
            return type;
        }
        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, primitives and interfaces pass from any
        /// assembly. Example: List&lt;decimal&gt; passes because its argument is in the list and
        /// List`1 is too, while Dictionary&lt;string, X&gt; fails if X's assembly is unlisted.
        /// </summary>
        private static bool Admits(Type type)
        {
            if (type.IsArray)
            {
                return Admits(type.GetElementType());
            }
            if (type.IsGenericType && !type.GetGenericArguments().All(Admits))
            {
                return false;
            }
            if (models.Contains(type.Assembly.GetName().Name))
            {
                return true;
            }
            Type def = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            return type.IsPrimitive || type.IsInterface || (type.Assembly == typeof(object).Assembly || type.Assembly == typeof(Uri).Assembly) && systems.Contains(def.FullName);
        }
    }
}
