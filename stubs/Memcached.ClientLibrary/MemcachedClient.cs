// Stands in for Memcached.ClientLibrary.MemcachedClient: Set, Get and Delete of one key through
// the servers of the SockIOPool, with memcached's text protocol. Strings are stored as UTF-8
// (flags 0), other objects with the BinaryFormatter (flags 8). A server that cannot be reached
// gives false (Set, Delete) or null (Get).
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Memcached.ClientLibrary
{
    public class MemcachedClient
    {
        private const int F_SERIALIZED = 8;

        public bool Set(string key, object value)
        {
            int flags = 0;
            byte[] data;
            if (value is string)
            {
                data = Encoding.UTF8.GetBytes((string)value);
            }
            else
            {
                flags = F_SERIALIZED;
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, value);
                    data = ms.ToArray();
                }
            }
            return Run(key, stream =>
            {
                Write(stream, "set " + key + " " + flags + " 0 " + data.Length + "\r\n");
                stream.Write(data, 0, data.Length);
                Write(stream, "\r\n");
                return ReadLine(stream) == "STORED";
            }, false);
        }

        public object Get(string key)
        {
            return Run(key, stream =>
            {
                Write(stream, "get " + key + "\r\n");
                string line = ReadLine(stream);
                if (!line.StartsWith("VALUE "))
                    return null;
                string[] parts = line.Split(' ');
                int flags = int.Parse(parts[2]);
                byte[] data = new byte[int.Parse(parts[3]) + 2];
                for (int read = 0, n; read < data.Length; read += n)
                {
                    if ((n = stream.Read(data, read, data.Length - read)) == 0)
                        throw new IOException("connection closed");
                }
                ReadLine(stream); // END
                if ((flags & F_SERIALIZED) != 0)
                    return new BinaryFormatter().Deserialize(new MemoryStream(data, 0, data.Length - 2));
                return Encoding.UTF8.GetString(data, 0, data.Length - 2);
            }, null);
        }

        public bool Delete(string key)
        {
            return Run(key, stream =>
            {
                Write(stream, "delete " + key + "\r\n");
                return ReadLine(stream) == "DELETED";
            }, false);
        }

        private static T Run<T>(string key, Func<NetworkStream, T> call, T failed)
        {
            TcpClient client = SockIOPool.GetInstance().GetConnection(key);
            if (client == null)
                return failed;
            try
            {
                return call(client.GetStream());
            }
            catch (IOException)
            {
                return failed;
            }
            finally
            {
                client.Close();
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                    sb.Append((char)b);
            }
            return sb.ToString();
        }
    }
}
