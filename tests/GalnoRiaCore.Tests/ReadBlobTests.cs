using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
    }
}
