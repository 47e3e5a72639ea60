using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>033 (限额): the evaluation parts of a tender (PBZB.xml) are named through the
    /// PBBFSet Remark map: the commercial (CBPS) nodes first, then types 1, 2, 3 and 9.</summary>
    public class Part033Tests
    {
        [Fact]
        public void Evaluation_parts_are_named_from_the_remark_map_of_the_tender()
        {
            string pbzb = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo><BiaoShu><PFMethod>" +
                "<PBBFSet Remark='4:商务标; 1:技术标;2:经济标' PBBFCode='ZHPGF' />" +
                "<CBPS PSType='4' /><CBPS PSType='7' />" +
                "</PFMethod></BiaoShu></XiangMuInfo>");

            DataTable parts = new TorveRex.UI.MibeZo.ProjectFileInfoEM().GetParentPFDName(pbzb, null);

            Assert.Equal(3, parts.Rows.Count);
            Assert.Equal(new object[] { "商务标", "4" }, parts.Rows[0].ItemArray);
            Assert.Equal(new object[] { "技术标", "1" }, parts.Rows[1].ItemArray);
            Assert.Equal(new object[] { "经济标", "2" }, parts.Rows[2].ItemArray);
        }

        [Fact]
        public void A_tender_header_element_after_an_empty_element_is_read()
        {
            string file = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<ZBFile><BiaoDuanName>一标段</BiaoDuanName><Memo/><ZBGuid>G-1</ZBGuid><Version>3.0</Version></ZBFile>");

            var info = new TorveRex.Bizlogic.@global.限额.ZBFileInfo(Path.GetTempPath());
            info.InitFormFile(file);

            Assert.Equal(new[] { "一标段", "G-1", "3.0" }, new[] { info.BiaoDuanMC, info.ZBGuid, info.Version });
        }

        [Fact]
        public void The_HX_viewer_gets_its_file_in_the_page_address_and_other_viewers_by_command()
        {
            var basic = AreaConfig.Read("限额", "投标工具", "V1");
            var helper = new TorveRex.Bizlogic.限额.PDFShowHelper();
            var view = new System.Collections.Generic.Dictionary<string, string> { { "FilePath", @"C:\bid\a.pdf" }, { "PDFViewMode", "6" } };
            AreaConfig.AsInstance(basic, () =>
            {
                basic.BZT_PdfOpenType = "65";
                Assert.Equal("?filepath=C:/bid/a.pdf&pview=true", helper.GetViewHtmlParams(view));
                view["PDFViewMode"] = "7";
                Assert.Equal("?filepath=C:/bid/a.pdf", helper.GetViewHtmlParams(view));
                Assert.Equal("", helper.GetOpenFileCmd(@"C:\bid\a.pdf"));

                basic.BZT_PdfOpenType = "63";
                Assert.Equal("", helper.GetViewHtmlParams(view));
                Assert.StartsWith("epTools.openFile(", helper.GetOpenFileCmd(@"C:\bid\a.pdf"));
            });
        }
            /// <summary>
        /// The area's bid build (TBContext.BiaoShuManage.CreatXMLFiles) packs the priced bill and hashes its
        /// bid total into the check number, MD5(MD5(total) + DogNum + EndBiaoShuDate). For a project of type 3
        /// the total counts only when the bill's 工程造价 row agrees with it; otherwise the build stops with that error.
        /// </summary>
        [Fact]
        public void A_built_bid_hashes_the_bill_total_only_when_the_project_cost_row_agrees()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.MibeZo.dll"));
            BasicDB db = AreaConfig.Read("限额", "投标工具", "V1");
            db.DataFileVersion = "V3.0";
            db.XSDCheckArea = "";
            db.EconTBFileFilter = "XETB";
            AreaConfig.AsInstance(db, () =>
            {
                string key = CheckNumberOfBid("88.00", out string dog, out string end);
                Assert.Equal(Md5(Md5("88.00") + dog + end), key);
                Exception ex = Assert.Throws<Exception>(() => CheckNumberOfBid("88", out dog, out end));
                Assert.Contains("工程造价不一致", ex.Message);
            });
        }

        /// <summary>
        /// The bid check's summary (CheckBSForm [-101], QBHZ, with the area's bill tool): each check's count of
        /// failed rows, by error code, and the zero-price items of the bid bill; a type-2 project gets only the
        /// calculation check.
        /// </summary>
        [Fact]
        public void Bid_check_summary_counts_each_checks_failures_by_project_type()
        {
            string file = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table QD_BiaoDuan (Bh text); insert into QD_BiaoDuan values ('1');" +
                    "create table QD_TB_QingDan (Bh text, Dj real); insert into QD_TB_QingDan values ('a', 0), ('b', 5);" +
                    "create table QD_Eval_Errors (IsOK text, ErrorCode text);" +
                    "insert into QD_Eval_Errors values ('0','10'), ('0','10'), ('1','10'), ('0','21'), ('0','36');", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            var db = new Alvorio.Data.DB(file, "", Alvorio.Data.ProviderType.Sqlite);
            var ctx = new TBContext { QDHandAreaPath = "清单" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "1" } };
            using (var form = new TorveRex.UI.MibeZo.CheckBSForm { TBContext = ctx })
            {
                MethodInfo show = typeof(TorveRex.UI.MibeZo.CheckBSForm).GetMethod("ShowTable", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo table = typeof(TorveRex.UI.GenBiaoShu.CheckBSForm).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic);

                show.Invoke(form, new object[] { "汇总", "QBHZ", 0, db });
                var rows = ((DataTable)table.GetValue(form)).Rows.Cast<DataRow>().Select(r => r[0] + "" + r[1]).ToArray();
                Assert.Equal(new[] { "清单符合性检查错误：2", "清单单价为零检查错误：1", "措施项目符合性检查错误：0",
                    "其他项目符合性检查错误：0", "取费检查错误：1", "清单错误检查：1" }, rows);

                ctx.ProjectFileInfo.CurrentProject.XMType = "2";
                show.Invoke(form, new object[] { "汇总", "QBHZ", 0, db });
                rows = ((DataTable)table.GetValue(form)).Rows.Cast<DataRow>().Select(r => r[0] + "" + r[1]).ToArray();
                Assert.Equal(new[] { "计算错误检查：1" }, rows);
            }
        }

        /// <summary>
        /// The zone information (GetZhuanQuInfo.UpdateDQInfoByAreaCode, run in a program folder of its own with the
        /// service's address in its settings): the service names a newer version, but its information is no
        /// well-formed XML. The update fails with its message, and the cached version stays the old one, so the next
        /// run tries the update again.
        /// </summary>
        [Fact]
        public void A_failed_zone_information_download_keeps_the_old_version()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/dq/";
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        System.Net.HttpListenerContext c = listener.GetContext();
                        string method = new StreamReader(c.Request.InputStream).ReadToEnd().Contains("GetDqToolVersion") ? "GetDqToolVersion" : "GetDqTool";
                        byte[] reply = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body><" + method +
                            "Response xmlns='http://tempuri.org/'><return>" + (method == "GetDqToolVersion" ? "2" : "&lt;ArrayOfDQInfo&gt;") +
                            "</return></" + method + "Response></soap:Body></soap:Envelope>");
                        c.Response.ContentType = "text/xml; charset=utf-8";
                        c.Response.OutputStream.Write(reply, 0, reply.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            // The program's folder: links to this output folder's files, a copy of the program (whose settings file is
            // looked for beside its real path) and the settings file with the service's address.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string app = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(app);
            string exe = Path.GetFileName(typeof(ScanProgram).Assembly.Location);
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/sh", "-c \"ln -s '" + bin + "'/* '" + app + "'/ && rm '" + app + "/" + exe + "' '" + app + "/" + exe + ".config' && cp '" + bin + "/" + exe + "' '" + app + "'\"") { UseShellExecute = false }).WaitForExit();
            var config = new XmlDocument();
            config.Load(Path.Combine(bin, exe + ".config"));
            XmlElement settings = config.CreateElement("appSettings");
            foreach (string key in new[] { "UpdateDQInfoUrl", "T1UpdateDQInfoUrl" })
            {
                XmlElement add = config.CreateElement("add");
                add.SetAttribute("key", key);
                add.SetAttribute("value", address);
                settings.AppendChild(add);
            }
            config.DocumentElement.AppendChild(settings);
            config.Save(Path.Combine(app, exe + ".config"));
            System.Collections.Generic.Dictionary<string, string> v;
            try
            {
                v = TestShared.ChildRun.Run(Path.Combine(app, exe), app, new[] { "dqinfo", "T1" });
            }
            finally
            {
                listener.Close();
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/sh", "-c \"rm -rf '" + app + "'\"") { UseShellExecute = false }).WaitForExit();
            }

            Assert.Equal("获取专区信息失败,请联系客服人员处理！", v["dialog"]);
            Assert.Equal("1", v["version"]);
        }

        /// <summary>The update in the program (ScanProgram, given "dqinfo" and the area): the area's cache at version 1, then
        /// the update; each dialog's message and the cached version are printed.</summary>
        internal static void ZoneInfo(string area)
        {
            var info = new TorveRex.Bizlogic.限额.GetZhuanQuInfo();
            File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\" + area + "DQInfo.info", "<ArrayOfDQInfo />");
            info.InsertDQInfoVersion("1", area);
            using (var closer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToArray())
                    {
                        Console.Out.WriteLine("dialog=" + (f.Controls.Find("lblInfo", true).FirstOrDefault() ?? f).Text);
                        f.Close();
                    }
                };
                closer.Start();
                info.UpdateDQInfoByAreaCode(area);
            }
            Console.Out.WriteLine("version=" + info.Getversion(area));
        }

        /// <summary>Builds the bid of a type-3 project whose bill totals 88.00 and lists 工程造价 at costRow; gives JiaoYanNumber (and DogNum, EndBiaoShuDate).</summary>
        static string CheckNumberOfBid(string costRow, out string dog, out string end)
        {
            string dir = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + dir + "Project.db3;Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table TBFiles (ID text, RealName text, FileCatalog text, FileType text, FileLX text, ZBDYTimes integer, BinFile blob);" +
                    "insert into TBFiles values ('1', '工程量清单.xml', '-1', '330', '', 0, @bill);" +
                    "create table TBFileForm (FileName text, FileCatalog text, DisplayType text, FileLX text);" +
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);" +
                    "create table QyXinYongList (ID integer, Guid text, DWName text, IsNode integer, IsChoose integer, yxq text);" +
                    "create table QyZiZhiList (ID integer, Guid text, IsNode integer, IsChoose integer, mc text, yxq text);" +
                    "create table QyRenYuanZiZhiList (ID integer, Guid text, IsNode integer, IsChoose integer, mc text, yxq text);" +
                    string.Concat("PM AQSC XMManage ZCZJS YeJi CaiWu XinYu SuSong ZaiJianXM QiTa ZJLGCS QtTBCLZM".Split(' ')
                        .Select(t => "create table Qy" + t + "List (ID integer, Guid text, IsNode integer, IsChoose integer);")), conn))
                {
                    cmd.Parameters.AddWithValue("@bill", Encoding.UTF8.GetBytes(
                        "<JingJiBiao><TouBiaoXx Tbzj='88.00'/><Gcxx><Gcxmzjb><Item Mc='工程造价' Je='" + costRow + "'/></Gcxmzjb></Gcxx></JingJiBiao>"));
                    cmd.ExecuteNonQuery();
                }
            }
            TBContext ctx = TBContext.CreateInstance();
            ctx.IsMock = true;
            ctx.BinPath = dir + "bin";
            ctx.TemplateTmpPath = dir + "tmp/";
            ctx.TemplateTmpKBPath = dir + "kb/";
            ctx.TemplateTBInfoLogPath = dir + "log/";
            ctx.TemplateAttachmentPath = dir + "att/";
            ctx.TemplateSavaPath = dir + "save/";
            ctx.TBDW = "甲建设公司";
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = dir + "Project.db3" };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XiangMuMC = "道路工程", GCBH = "BD-01", GCMC = "一标段", XMType = "3", CreateGuid = "G-1" };
            Assert.IsType<TorveRex.Bizlogic.限额.BiaoShuManage>(ctx.BiaoShuManage);
            AlvoRioCA.CAInit(0);

            ctx.BiaoShuManage.CreatXMLFiles(dir + "投标文件.zip", null);

            var doc = new XmlDocument();
            doc.Load(ctx.GetTemplatePath() + "\\temp_TB\\TB.xml");
            XmlNode bid = doc.SelectSingleNode("/XiangMuInfo/BiaoShu");
            dog = bid.Attributes["DogNum"].Value;
            end = bid.Attributes["EndBiaoShuDate"].Value;
            return bid.Attributes["JiaoYanNumber"].Value;
        }

        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
