using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    // 105's Read.GetData: the packed unit-project blob is 0, then (length, gzip part) for the unit and
    // (length or 0, part) for the two sub-contract copies; each part is gzip of 1, length, serialized data.
    public class ReadBlobTests
    {
        private static byte[] Part(byte marker, byte[] payload)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    gz.WriteByte(marker);
                    gz.Write(BitConverter.GetBytes(payload.Length), 0, 4);
                    gz.Write(payload, 0, payload.Length);
                }
                return ms.ToArray();
            }
        }

        private static byte[] Blob(byte head, byte[] part)
        {
            var b = new List<byte> { head };
            b.AddRange(BitConverter.GetBytes(part.Length));
            b.AddRange(part);
            b.AddRange(BitConverter.GetBytes(0));
            b.AddRange(BitConverter.GetBytes(0));
            return b.ToArray();
        }

        [Fact]
        public void GetNewData_RejectsBlobsItCannotUnpack()
        {
            var read = new Read.GetData();
            int type = 7;
            Assert.Null(read.GetNewData(new byte[0], ref type));
            Assert.Equal(0, type);

            // Not a version-0 blob.
            type = 7;
            Assert.Null(read.GetNewData(Blob(1, Part(1, new byte[] { 1, 2, 3 })), ref type));
            Assert.Equal(0, type);

            // A part not marked as compressed (marker 2), and a part whose data is no serialized unit.
            Assert.Null(read.GetNewData(Blob(0, Part(2, new byte[] { 1, 2, 3 })), ref type));
            Assert.Null(read.GetNewData(Blob(0, Part(1, new byte[] { 1, 2, 3 })), ref type));
        }
        private static Dwgc_Data MadeUnit()
        {
            var zhys = new Data_Zhys { gDicHuanSuan = new ObservableCollection<ZaoJia_GC_HuanSuan>(), gDicCsxm = new ObservableCollection<PricingBasis>() };
            zhys.gDicCsxm.Add(new PricingBasis { ZhysID = 1, Yssm = "安全文明施工费" });
            zhys.gDicCsxm.Add(new PricingBasis { ZhysID = 2, ParentID = 1, Yssm = "夜间施工增加费" });
            zhys.gDicQdtz = new List<ZaoJia_GC_Qdtz> { new ZaoJia_GC_Qdtz() };
            return new Dwgc_Data { DeSerType = 3, gZhys = zhys, gGchz = new Data_Gchz() };
        }

        private static byte[] Serialize(object o, SurrogateSelector selector = null)
        {
            var f = new BinaryFormatter();
            if (selector != null) f.SurrogateSelector = selector;
            using (var ms = new MemoryStream()) { f.Serialize(ms, o); return ms.ToArray(); }
        }

        private static Dwgc_Data Unpack(byte[] blob)
        {
            int len = BitConverter.ToInt32(blob, 1);
            using (var gz = new GZipStream(new MemoryStream(blob, 5, len), CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                gz.CopyTo(ms);
                var b = ms.ToArray();
                return (Dwgc_Data)new BinaryFormatter().Deserialize(new MemoryStream(b, 5, b.Length - 5));
            }
        }

        [Fact]
        public void GetNewData_WritesTheUnitBackWithItsBillRows()
        {
            var read = new Read.GetData();
            int type = 0;
            // The reader writes what it read back through SaveOpen; reading that again must give the same rows.
            byte[] saved = read.GetNewData(Blob(0, Part(1, Serialize(MadeUnit()))), ref type);
            Assert.Equal(3, type);
            byte[] again = read.GetNewData(saved, ref type);
            Assert.NotNull(again);

            Dwgc_Data unit = Unpack(again);
            Assert.Equal(new[] { "安全文明施工费", "夜间施工增加费" }, unit.gZhys.gDicCsxm.Select(r => r.Yssm));
            Assert.Equal(1, unit.gZhys.gDicCsxm[1].ParentID);
            Assert.Single(unit.gZhys.gDicQdtz);
            // Not stored, so made empty on load.
            Assert.Empty(unit.gZhys.gDicFbfx);
            Assert.Empty(unit.gGchz.gDicRcjHz);
        }

        [Serializable]
        private class Note
        {
            public string Text;
        }

        [Fact]
        public void GetNewData_RefusesAUnitHoldingATypeOutsideTheModel()
        {
            Dwgc_Data unit = MadeUnit();
            unit.gZhys.gDicCsxm[0].Tag = new Note { Text = "x" };
            int type = 0;
            // The same unit loads without the note (see above); with it, the reader stops at the note's type.
            Assert.Null(new Read.GetData().GetNewData(Blob(0, Part(1, Serialize(unit))), ref type));
        }

        // Writes a Data_Zhys as files from before versions 14 and 16 hold it: without the optional collections.
        private class OldZhys : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                var all = new SerializationInfo(obj.GetType(), new FormatterConverter());
                ((ISerializable)obj).GetObjectData(all, context);
                foreach (SerializationEntry e in all)
                    if (e.Name != "gDicHuanSuanEx" && e.Name != "gListCzys" && e.Name != "gDicYcwrfzf")
                        info.AddValue(e.Name, e.Value, e.ObjectType);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void GetNewData_LoadsAnOlderUnitWithoutTheOptionalCollections()
        {
            var selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(Data_Zhys), new StreamingContext(StreamingContextStates.All), new OldZhys());
            int type = 0;
            byte[] saved = new Read.GetData().GetNewData(Blob(0, Part(1, Serialize(MadeUnit(), selector))), ref type);
            Assert.NotNull(saved);
            Dwgc_Data unit = Unpack(saved);
            Assert.Equal(2, unit.gZhys.gDicCsxm.Count);
            Assert.Null(unit.gZhys.gListCzys);
        }
    }
}
