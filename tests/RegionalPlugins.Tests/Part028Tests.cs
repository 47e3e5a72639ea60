using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>028 (克州): an imported bill of quantities is listed by its single projects (Dxgcxx).</summary>
    public class Part028Tests
    {
        [Fact]
        public void Imported_bill_lists_its_single_projects_and_a_missing_file_empties_the_list()
        {
            string bill = Path.Combine(Path.GetTempPath(), "p028_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bill,
                "<JingJiBiao Version='2.2'>" +
                "<Dxgcxx Dxgcbh='01' Dxgcmc='主体工程' /><Dxgcxx Dxgcbh='02' Dxgcmc='附属工程' />" +
                "</JingJiBiao>");
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "1" } };

            using (var form = new TorveRex.UI.RenvoNo.frmXMLQD { TBContext = ctx })
            {
                MethodInfo init = typeof(TorveRex.UI.RenvoNo.frmXMLQD).GetMethod("InitDataGrid", BindingFlags.Instance | BindingFlags.NonPublic);
                var grid = (DataGridView)typeof(ElroNo.QDManage.frmXMLQD).GetField("dgvList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                init.Invoke(form, new object[] { bill });
                var list = (DataTable)grid.DataSource;
                Assert.Equal(2, list.Rows.Count);
                Assert.Equal(new object[] { "1", "01", "主体工程" }, list.Rows[0].ItemArray);
                Assert.Equal(new object[] { "2", "02", "附属工程" }, list.Rows[1].ItemArray);

                init.Invoke(form, new object[] { bill + ".missing" });
                Assert.Null(grid.DataSource);
            }
        }

        /// <summary>
        /// The area's bid build (TBContext.BiaoShuManage.CreatXMLFiles) signs the bid with this computer:
        /// MachineKey and DogNum are the CA component's machine key in MD5, and JiaoYanNumber is
        /// MD5(MD5(bid price) + DogNum + EndBiaoShuDate).
        /// </summary>
        [Fact]
        public void A_built_bid_carries_the_machine_key_and_the_check_number_of_price_key_and_end_date()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.RenvoNo.dll"));
            BasicDB db = AreaConfig.Read("克州", "投标工具", "V1");
            db.DataFileVersion = "V3.0";
            AreaConfig.AsInstance(db, () =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "p028_" + Guid.NewGuid().ToString("N")) + "/";
                Directory.CreateDirectory(dir);
                using (var conn = new SQLiteConnection("Data Source=" + dir + "Project.db3;Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(
                        "create table TBFiles (ID text, RealName text, FileCatalog text, FileType text, FileLX text, ZBDYTimes integer, BinFile blob);" +
                        "insert into TBFiles values ('1', '工程量清单.xml', '-1', '330', '', 0, @bill);" +
                        "create table TBFileForm (FileName text, FileCatalog text, DisplayType text, FileLX text);" +
                        "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);" +
                        "create table QyXinYongList (ID integer, Guid text, DWName text, IsNode integer, IsChoose integer);" +
                        string.Concat("PM AQSC XMManage ZCZJS YeJi CaiWu XinYu SuSong ZaiJianXM QiTa ZJLGCS QtTBCLZM ZiZhi RenYuanZiZhi".Split(' ')
                            .Select(t => "create table Qy" + t + "List (ID integer, Guid text, IsNode integer, IsChoose integer);")), conn))
                    {
                        cmd.Parameters.AddWithValue("@bill", Encoding.UTF8.GetBytes("<JingJiBiao><TouBiaoXx Tbzj='88.00'/></JingJiBiao>"));
                        cmd.ExecuteNonQuery();
                    }
                }
                TBContext ctx = TBContext.CreateInstance();
                ctx.TemplateTmpPath = dir + "tmp/";
                ctx.TemplateTmpKBPath = dir + "kb/";
                ctx.TemplateTBInfoLogPath = dir + "log/";
                ctx.TemplateAttachmentPath = dir + "att/";
                ctx.TemplateSavaPath = dir + "save/";
                ctx.TBDW = "甲建设公司";
                ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = dir + "Project.db3" };
                ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XiangMuMC = "道路工程", GCBH = "BD-01", GCMC = "一标段", XMType = "1", CreateGuid = "G-1" };
                AlvoRioCA.CAInit(0);

                ctx.BiaoShuManage.CreatXMLFiles(dir + "投标文件.zip", null);

                var doc = new XmlDocument();
                doc.Load(ctx.TemplateTmpKBPath + "TB.xml");
                string key = Md5(AlvoRioCA.GetCurrentMachineKey2());
                XmlNode bid = doc.SelectSingleNode("/XiangMuInfo/BiaoShu");
                Assert.Equal(key, doc.SelectSingleNode("/XiangMuInfo/@MachineKey").Value);
                Assert.Equal(key, bid.Attributes["DogNum"].Value);
                Assert.Equal(Md5(Md5("88.00") + key + bid.Attributes["EndBiaoShuDate"].Value), bid.Attributes["JiaoYanNumber"].Value);
            });
        }

        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
