using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>050 (伊犁): a packed bill (project setting ISFJQD 1) is unpacked and its XM.xml projects are listed.</summary>
    public class Part050Tests
    {
        [Fact]
        public void Packed_bill_is_unpacked_and_its_projects_listed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p050_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text); insert into ProjectInforEx values ('ISFJQD','1','')", conn))
                    cmd.ExecuteNonQuery();
            }
            string bill = Path.Combine(dir, "清单.zip");
            using (var zip = new ZipOutputStream(File.Create(bill)))
            {
                zip.PutNextEntry(new ZipEntry("XM.xml"));
                byte[] xml = System.Text.Encoding.UTF8.GetBytes("<Jsxm Xmbh='YL-01' Xmmc='伊犁供水工程' />");
                zip.Write(xml, 0, xml.Length);
            }
            var ctx = new TBContext { TemplatePath = Path.Combine(dir, "Template") };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "1" } };

            using (var form = new TorveRex.UI.AltaTo.frmXMLQD { TBContext = ctx })
            {
                MethodInfo init = typeof(TorveRex.UI.AltaTo.frmXMLQD).GetMethod("InitDataGrid", BindingFlags.Instance | BindingFlags.NonPublic);
                var grid = (DataGridView)typeof(ElroNo.QDManage.frmXMLQD).GetField("dgvList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                init.Invoke(form, new object[] { bill });
                var list = (DataTable)grid.DataSource;
                Assert.Single(list.Rows);
                Assert.Equal(new object[] { "1", "YL-01", "伊犁供水工程" }, list.Rows[0].ItemArray);
            }
        }
    }
}
