/*
 * Converts objects to and from compressed bytes, with BinaryFormatter producing the raw bytes and
 * GZip wrapping them. Inside the compressed stream the content is a flag byte 1, a 4-byte length,
 * then the serialized bytes, so CShapeExpand can check the flag and size its buffer before
 * reading. Both public methods turn any exception into null or false instead of throwing.
 */
using System;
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
        /// One formatter is reused by every call on this instance.
        /// </summary>
        BinaryFormatter formatter;
        public SaveOpen()
        {
            formatter = new BinaryFormatter();
        }
        ~SaveOpen()
        {
        }
        public byte[] SerializeToByte<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // A null object yields null, which GetByte treats as a failure.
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
                    ms.Position = 0;
                    obj = (T)formatter.Deserialize(ms);
                    buf = null;
                    arr = null;
                    ms.Dispose();
                    ms.Close();

                    // Returns true only when obj now holds a non-null object.
                    return obj == null ? false : true;
                }
                catch
                {
                    return false;
                }
            }
        }
        private static byte[] CShapeCompress(byte[] buffer)
        {

            using (MemoryStream ms = new MemoryStream())
            {
                GZipStream gs = new GZipStream(ms, CompressionMode.Compress);
                gs.WriteByte(1);//1表示压缩

                gs.Write(BitConverter.GetBytes(buffer.Length), 0, 4);
                gs.Write(buffer, 0, buffer.Length);
                // Closing the GZip stream before ToArray flushes the compressed trailer;
                // MemoryStream.ToArray still works after the stream is closed.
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

                    // leaveOpen is true, so closing gs leaves ms to the using block.
                    GZipStream gs = new GZipStream(ms, CompressionMode.Decompress, true);
                    // Any flag other than 1 rejects the data before the length is read.
                    if (gs.ReadByte() != 1)
                    {
                        return null;
                    }
                    byte[] buf = new byte[4];
                    gs.Read(buf, 0, 4);
                    int len = BitConverter.ToInt32(buf, 0);
                    byte[] readdata = new byte[len];
                    int offset = 0;
                    // Read may return fewer bytes than requested, so the loop keeps reading until
                    // len bytes arrive. If the stream ends first, the rest of readdata stays zero
                    // and the array is still returned.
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
}
