// WWBCommon.MyWriter/MyReader (text) and MyByteWriter/MyByteReader (binary): written from their callers in 102
// (CertCrypt, CertSign). The text form is a run of items "<length>:<text>", so a reader takes back exactly
// what the writer put in, in order.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace WWBCommon
{
    public class MyWriter
    {
        private readonly StringBuilder sb = new StringBuilder();

        private void WriteItem(string s)
        {
            if (s == null) s = "";
            sb.Append(s.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(s);
        }

        public void WriteString(string s) { WriteItem(s); }
        public void WriteInt64(long v) { WriteItem(v.ToString(CultureInfo.InvariantCulture)); }
        public void WriteInteger(int v) { WriteItem(v.ToString(CultureInfo.InvariantCulture)); }
        public void WriteBoolean(bool v) { WriteItem(v ? "1" : "0"); }
        public void WriteDateTime(DateTime v) { WriteItem(v.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)); }

        public string Value() { return sb.ToString(); }
    }

    public class MyReader
    {
        private readonly string data;
        private int pos;

        public MyReader(string s)
        {
            data = s ?? "";
            pos = 0;
        }

        private bool TryPeekItem(out string item, out int next)
        {
            item = null;
            next = pos;
            int colon = data.IndexOf(':', pos);
            if (colon <= pos) return false;
            int len;
            if (!int.TryParse(data.Substring(pos, colon - pos), NumberStyles.None, CultureInfo.InvariantCulture, out len))
                return false;
            if (colon + 1 + len > data.Length) return false;
            item = data.Substring(colon + 1, len);
            next = colon + 1 + len;
            return true;
        }

        private string ReadItem()
        {
            string item;
            int next;
            if (!TryPeekItem(out item, out next))
                throw new InvalidDataException("数据格式错误");
            pos = next;
            return item;
        }

        public bool CanReadInt64()
        {
            string item;
            int next;
            long v;
            return TryPeekItem(out item, out next) && long.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
        }

        public string ReadString() { return ReadItem(); }
        public long ReadInt64() { return long.Parse(ReadItem(), CultureInfo.InvariantCulture); }
        public int ReadInteger() { return int.Parse(ReadItem(), CultureInfo.InvariantCulture); }
        public bool ReadBoolean() { return ReadItem() == "1"; }
        public DateTime ReadDateTime() { return DateTime.ParseExact(ReadItem(), "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }
    }

    public class MyByteWriter
    {
        private readonly MemoryStream ms = new MemoryStream();
        private readonly BinaryWriter bw;

        public MyByteWriter() { bw = new BinaryWriter(ms); }

        public void WriteInt64(long v) { bw.Write(v); }
        public void WriteArray(byte[] a)
        {
            if (a == null) a = new byte[0];
            bw.Write(a.Length);
            bw.Write(a);
        }
        public void WriteString(string s) { WriteArray(Encoding.UTF8.GetBytes(s ?? "")); }

        public byte[] Value()
        {
            bw.Flush();
            return ms.ToArray();
        }
    }

    public class MyByteReader
    {
        private readonly byte[] data;
        private int pos;

        public MyByteReader(byte[] d)
        {
            data = d ?? new byte[0];
            pos = 0;
        }

        public bool EOF() { return pos >= data.Length; }
        public bool CanReadInt64() { return data.Length - pos >= 8; }

        public long ReadInt64()
        {
            long v = BitConverter.ToInt64(data, pos);
            pos += 8;
            return v;
        }

        public byte[] ReadArray()
        {
            int n = BitConverter.ToInt32(data, pos);
            pos += 4;
            if (n < 0 || n > data.Length - pos)
                throw new InvalidDataException("数据格式错误");
            byte[] a = new byte[n];
            Array.Copy(data, pos, a, 0, n);
            pos += n;
            return a;
        }

        public string ReadString() { return Encoding.UTF8.GetString(ReadArray()); }
    }
}
