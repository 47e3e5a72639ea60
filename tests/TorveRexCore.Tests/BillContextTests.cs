using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRexCore.Tests
{
    public class BillContextTests
    {
        [Fact]
        public void The_projects_bill_context_unpacks_a_packed_bid_bill()
        {
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir, TemplateTmpPath = dir + "/tmp/" };

            // A bid bill packed with zlib (two header bytes, then deflate).
            string packed = Path.Combine(dir, "bill.tb");
            using (var fs = File.Create(packed))
            {
                fs.WriteByte(0x78); fs.WriteByte(0x9C);
                using (var deflate = new DeflateStream(fs, CompressionMode.Compress))
                {
                    byte[] xml = Encoding.UTF8.GetBytes("<JingJiBiao Tbzj='12.5'/>");
                    deflate.Write(xml, 0, xml.Length);
                }
            }

            TBQDBase qd = TBContext.Instance.QDContext;
            var zb = new ZBFileInfo(dir) { AreaName = "alreto" };
            qd.QDInit(zb, new Dictionary<string, string> { { "ZBQDPath", "zbqd.xml" } });
            Assert.Equal("zbqd.xml", qd.GetZBDecryptQDPath());
            Assert.Equal("<JingJiBiao Tbzj='12.5'/>", File.ReadAllText(qd.GetOrgEconXml(packed)));
        }
    }
}
