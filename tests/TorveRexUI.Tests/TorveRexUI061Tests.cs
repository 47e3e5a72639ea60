using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRexUI.Tests
{
    /// <summary>061 (area lorvenia): the tender-file split, the operating-guide runner and the OCX package decoder.</summary>
    public partial class TorveRexUI061Tests
    {
        [Fact]
        public void Tender_file_is_split_and_a_prequalification_template_becomes_project_type_4()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "ZB"));
            string pbzb = Path.Combine(dir, "zb.xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo JianSheDW='' ZhaoBiaoDL='代理' UseZBTempName='施工资格预审文件' UseZBTempCode='SGZGYS' AreaName='DQWuXi' ProjectType='01' XiangMuMC='项目' XiangMuBM='BM1'>"
                + "<JingJiBiao><KBInfo/><QD/></JingJiBiao>"
                + "<BiaoShu><PFMethod><XXPS><TechPS>"
                + "<Item Psys='承诺' Xh='3' MaxDF='0' MinDF='0' PFDMapUrl=''/>"
                + "<Item Psys='工期' Xh='3.2' MaxDF='2' MinDF='0' PFDMapUrl=''/>"
                + "<Item Psys='质量' Xh='3.1' MaxDF='3' MinDF='1' PFDMapUrl=''/>"
                + "<Item Psys='安全' Xh='5' MaxDF='4' MinDF='0' PFDMapUrl=''/>"
                + "</TechPS></XXPS></PFMethod></BiaoShu></XiangMuInfo>");

            var info = new TorveRex.Bizlogic.lorvenia.ZBFileInfo(dir);
            info.SpearetePBZB(pbzb);

            Assert.Equal("4", info.ProjectType);
            Assert.Equal("2", info.BiaoDuanType);
            Assert.Equal("项目", info.XiangMuMC);
            // the economic part is saved alone, without the opening info
            var eco = new System.Xml.XmlDocument();
            eco.LoadXml(File.ReadAllText(dir + "\\ZB\\EcoMain.xml"));
            Assert.Equal("JingJiBiao", eco.DocumentElement.Name);
            Assert.Null(eco.DocumentElement.SelectSingleNode("KBInfo"));
            // the technical file keeps everything else
            var tech = new System.Xml.XmlDocument();
            tech.Load(dir + "/ZB/ZB_Tech.xml");
            Assert.Null(tech.SelectSingleNode("/XiangMuInfo/JingJiBiao"));
            Assert.NotNull(tech.SelectSingleNode("/XiangMuInfo/BiaoShu"));

            // review items in number order; "3" is hidden by its sub-items 3.1 and 3.2
            info.PBZBPath = pbzb;
            var items = info.GetTechPS().Cast<System.Data.DataRowView>().Select(r => (string)r["XH"]).ToArray();
            Assert.Equal(new[] { "3.1", "3.2", "5" }, items);
        }

        class AreaContext : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Operating_guide_opens_from_the_area_folder()
        {
            var db = new BasicDB("BasicDB.db3") { SoftWareArea = "lorvenia" };
            string path = null, title = null;
            RunUi(() => CloseForms(() => new TorveRex.UI.IxriRen.Document { TBContext = new AreaContext { Db = db } }.RunModule(),
                f =>
                {
                    var viewer = f as TorveRex.UI.TbProject.WorkSpace.frmViewDocument;
                    if (viewer != null) { path = viewer.FilePath; title = viewer.Text; }
                }));
            Assert.Equal(Application.StartupPath + "\\lorvenia\\操作说明.pdf", path);
            Assert.Equal("操作指南", title);
        }

        [Fact]
        public void Ocx_package_is_stripped_and_its_unzip_is_refused_without_a_licence()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061d_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "\\EflexLabelBar.ocx", "old");
            byte[] package = Enumerable.Range(0, 10752).Select(i => (byte)(i % 251)).ToArray();

            Exception error = null;
            RunUi(() =>
            {
                try { TorveRex.UI.IxriRen.Decode.CreateInstance().FileDecode(package, dir); }
                catch (Exception ex) { error = ex; }
            });

            // 256 bytes dropped at each end, written as new.zip; the old control is deleted first
            byte[] zip = File.ReadAllBytes(dir + "\\new.zip");
            Assert.Equal(10240, zip.Length);
            Assert.Equal(package.Skip(256).Take(10240), zip);
            Assert.False(File.Exists(dir + "\\EflexLabelBar.ocx"));
            // the Xceed component is not licensed here: the unzip is refused
            Assert.IsType<System.Runtime.InteropServices.COMException>(error);
        }

        [Fact]
        public void Material_picker_grid_is_laid_out_by_category_code()
        {
            string table = null, title = null, detail = null;
            string[] columns = null;
            string unknownTable = null;
            int unknownColumns = 0;
            RunUi(() =>
            {
                var manage = new TorveRex.UI.RaldaRio.UI.HyZhiLiaoManage();
                using (var grid = new DataGridView())
                {
                    manage.InitGrid("A1", out table, grid, out title, out detail);
                    columns = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName).ToArray();
                }
                using (var grid = new DataGridView())
                {
                    string t, d;
                    manage.InitGrid("a1", out unknownTable, grid, out t, out d);
                    unknownColumns = grid.Columns.Count;
                }
            });
            Assert.Equal("QyPMList", table);
            Assert.Equal("项目经理资料表", title);
            Assert.Equal("您已提交到企业诚信库的【项目经理资料表明细】如下", detail);
            // the tick column first, then the record's fields
            Assert.Equal(new[] { "IsChoose", "PMName", "PmAge", "PMZhiWu", "PMZhiChen", "DanWeiName", "shdate" }, columns);
            // codes are matched exactly: an unknown one gives no table and only the tick column
            Assert.Equal("", unknownTable);
            Assert.Equal(1, unknownColumns);
        }

        /// <summary>Runs body on the UI thread, closing (and handing to seen) each form it opens.</summary>
        [Fact]
        public void CA_tool_callback_on_127_0_0_1_closes_the_signing_window_of_that_file_only()
        {
            if (TBContext.Instance == null) TBContext.Instance = new AreaContext { Db = new BasicDB("BasicDB.db3") };
            new TorveRex.Bizlogic.Common.PDFShowHelper().StartService();
            Assert.StartsWith("http://127.0.0.1:", TBContext.Instance.PDFBaseUrl);
            RunUi(() =>
            {
                var signing = new TorveRex.UI.frmViewPDF { FilePath = Path.Combine(Path.GetTempPath(), "160C2F.pdf") };
                var other = new TorveRex.UI.frmViewPDF { FilePath = Path.Combine(Path.GetTempPath(), "other.pdf") };
                signing.Show();
                other.Show();
                string body = "{\"callbackRequestType\":\"0\",\"document\":[{\"awaitingSignatureFileName\":\"160C2F.pdf\",\"signType\":0}]}";
                string url = TBContext.Instance.PDFBaseUrl + "CallBackRequest";
                // the CA tool's POST, from a thread of its own (not the pool's, which a loaded machine may keep busy)
                Exception postError = null;
                var post = new Thread(() => { try { new System.Net.WebClient().UploadString(url, body); } catch (Exception ex) { postError = ex; } }) { IsBackground = true };
                post.Start();
                for (int i = 0; i < 600 && !(!post.IsAlive && signing.IsDisposed); i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.False(post.IsAlive, "the POST did not complete within 30 s");
                Assert.Null(postError);
                Assert.True(signing.IsDisposed);
                Assert.Equal("0", signing.callbackRequestType);
                Assert.False(other.IsDisposed);
                other.Close();
            });
        }

        [Fact]
        public void Tender_file_export_unpacks_a_made_tender_file_into_the_chosen_folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061e_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string dbFile = Path.Combine(dir, "BasicDB.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + dbFile + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table DQBasicInfo (SoftWare text, FileFilter text)", conn).ExecuteNonQuery();
            }
            var db = new BasicDB(dbFile) { SoftWareArea = "lorvenia", FileFilter = ".JS" };
            typeof(BasicDB).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, db);
            var ctx = new AreaContext { Db = db, TempUnZipPath = Path.Combine(dir, "unzip") };
            TBContext.Instance = ctx;

            // the tender package: header elements and the Base64 of a zip with PBZB.xml, EcoMain.xml and a listed document
            string pbzb = "<XiangMuInfo XiangMuMC='项目' XiangMuBM='BM1' JianSheDW='建设局' ZhaoBiaoDL='代理' AreaName='lorvenia' ProjectType='01' UseZBTempCode='SG' UseZBTempName='施工'>"
                + "<JingJiBiao Version='2.0'><KBInfo/></JingJiBiao><BiaoShu><ZBFileTender><ZBFile TenderLx='1' TenderName='招标正文.pdf' FileName='招标正文'/></ZBFileTender><ZBFileCAD><CAD><CADFile CADTenderName='图纸.dwg'/></CAD></ZBFileCAD></BiaoShu></XiangMuInfo>";
            var ms = new MemoryStream();
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(ms))
            {
                foreach (var e in new[] { Tuple.Create("PBZB.xml", pbzb), Tuple.Create("EcoMain.xml", "<JingJiBiao Version='2.0'/>"), Tuple.Create("招标正文.pdf", "%PDF-1.4 正文"), Tuple.Create("图纸.dwg", "CAD") })
                {
                    zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(e.Item1) { IsUnicodeText = true });
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(e.Item2);
                    zip.Write(b, 0, b.Length);
                }
            }
            string tender = Path.Combine(dir, "招标文件.JSZF");
            File.WriteAllText(tender, "<?xml version='1.0' encoding='utf-8'?><ZBFileInfo><ZBFile><BiaoDuanName>一标段</BiaoDuanName></ZBFile><BiaoDuanNo>BD1</BiaoDuanNo>"
                + "<ZBFileContent>" + Convert.ToBase64String(ms.ToArray()) + "</ZBFileContent></ZBFileInfo>");
            // Mono's file dialog opens on the desktop folder, which a fresh machine lacks
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Mono's folder dialog picks folders under the home folder
            string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "t061e_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);

            string shown = null;
            Exception end = null;
            RunUi(() =>
            {
                using (var driver = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    driver.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            var name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox));
                            var tree = f.Controls.OfType<TreeView>().FirstOrDefault();
                            var ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "OK");
                            if (name != null) name.Text = tender;
                            if (tree != null) tree.GetType().GetProperty("SelectedPath").SetValue(tree, target);
                            if (ok != null && (name != null || tree != null)) { ok.PerformClick(); continue; }
                            if (name == null && tree == null && f.Visible) { shown = string.Join("|", f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text)); f.Close(); }
                        }
                    };
                    driver.Start();
                    try { new TorveRex.UI.IxriRen.ZBFileExp { TBContext = ctx }.ExpZBORDYFile("ZB"); }
                    catch (System.ComponentModel.Win32Exception ex) { end = ex; } // no "Explorer" program here to show the folder
                }
            });

            string section = Directory.GetDirectories(target).Single();
            try
            {
            Assert.EndsWith("一标段", section);
            Assert.Equal("%PDF-1.4 正文", File.ReadAllText(Path.Combine(section, "招标正文.pdf")));
            Assert.Equal("CAD", File.ReadAllText(Path.Combine(section, "图纸.dwg"))); // the tender's CAD drawing
            // the bill goes out under the extension of its version (2.0: .jszbx), without the opening info
            var bill = new System.Xml.XmlDocument();
            bill.Load(Path.Combine(section, "工程量清单.jszbx"));
            Assert.Null(bill.SelectSingleNode("//KBInfo"));
            Assert.Contains("文件解开成功", shown);
            }
            finally { Directory.Delete(target, true); }
        }

        [Fact]
        public void Bid_check_compares_the_opening_table_with_that_of_a_tender_made_elsewhere()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061c_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "save", "ZB1"));
            File.WriteAllText(Path.Combine(dir, "save", "ZB1", "PBZB.xml"),
                "<XiangMuInfo UseZBTempCode='SG'><JingJiBiao><KBInfo>"
                + "<KBItem MC='投标报价' Type='1' DW='元' AttributeBeiZhu='TBBJ'/><KBItem MC='工期' Type='0' DW='天' AttributeBeiZhu='GQ'/>"
                + "</KBInfo></JingJiBiao><BiaoShu><TBFileTender><TBFileMx FileName='投标函' FileCatalog='1' DisplayType='22' FileLx='9' IsNeedQianZhang='1'/>"
                + "</TBFileTender></BiaoShu></XiangMuInfo>");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);"
                    + "create table TBYiLanBiao (MC text, Type text, DW text, AttributeBeiZhu text);"
                    + "insert into ProjectInforEx values ('招标文件公司','other','');"
                    + "insert into TBYiLanBiao values ('工期','0','天','GQ'),('投标报价','1','元','TBBJ')", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB("BasicDB.db3") { SoftWareArea = "lorvenia" }, TemplateSavaPath = Path.Combine(dir, "save") + "/", IsOpened = true, DQInfo = "DQChangZhouXin" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBFileGuid = "ZB1" };
            var check = new TorveRex.Bizlogic.lorvenia.OtherCheckClass { TBContext = ctx };
            Func<bool> formCheck = () => (bool)typeof(TorveRex.Bizlogic.lorvenia.OtherCheckClass)
                .GetMethod("CheckTBFileForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(check, null);

            // the tender came from another maker: only its opening table is compared, in name order
            Assert.True(formCheck());
            ctx.ProjectFileInfo.ExecuteNonQuery("update TBYiLanBiao set DW='万元' where MC='投标报价'");
            Assert.False(formCheck());

            // a tender of this maker: its parts (named RealName there) against the bid's (FileName)
            ctx.ProjectFileInfo.ExecuteNonQuery("update ProjectInforEx set KeyValue='belrevio';"
                + "create table TBFileForm (FileName text, FileLx text, FileCatalog text, DisplayType text, IsNeedQianZhang text);"
                + "insert into TBFileForm values ('投标函','9','1','22','1')");
            Assert.True(formCheck());
            ctx.ProjectFileInfo.ExecuteNonQuery("update TBFileForm set IsNeedQianZhang='0'");
            Assert.False(formCheck());
        }

        [Fact]
        public void Bid_information_confirmation_lists_the_summary_items_and_refuses_an_unfilled_one()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061k_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string basic = Path.Combine(dir, "BasicDB.db3");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + basic + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table KaiBiaoInfo (id integer, SoftWare text, BiaoDuanType text, DataType text, TempType text, KeyName text, IsCompareQDorTBH text, CAInfo text)", conn).ExecuteNonQuery();
            }
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table TBYiLanBiao (MC text, Type text, Value text, AttributeBeiZhu text, DW text, Istblr text, XFType text);"
                    + "create table TBFileForm (FileName text, FileCatalog text, DisplayType text, FileLX text, FileType text);"
                    + "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);"
                    + "insert into TBYiLanBiao values ('投标人名称','1','常州建设公司','DWMC','',null,null),('工期','0','','GQTS','天',null,null)", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB(basic) { SoftWareArea = "lorvenia" }, DQInfo = "DQChangZhouXin" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "czsznpbsgfb", AreaName = "DQChangZhouXin" };

            string[] keys = null, values = null, sources = null;
            bool emptyEditable = false, accepted = true;
            string tip = null;
            RunUi(() =>
            {
                var form = new TorveRex.Bizlogic.lorvenia.BiaoShuInfoConfirm { TBContext = ctx };
                form.Show();
                keys = form.KBYLB.Rows.Cast<System.Data.DataRow>().Select(r => r["key"].ToString()).ToArray();
                values = form.KBYLB.Rows.Cast<System.Data.DataRow>().Select(r => r["value"].ToString()).ToArray();
                sources = form.KBYLB.Rows.Cast<System.Data.DataRow>().Select(r => r["TenderFormName"].ToString()).ToArray();
                var grid = (DataGridView)form.Controls.Find("dgvInfo", true)[0];
                emptyEditable = !grid.Rows[1].Cells[1].ReadOnly;
                var ok = (Button)form.Controls.Find("btnOK", true)[0];
                CloseForms(() => ok.PerformClick(), f =>
                {
                    var msg = f as TorveRex.Bizlogic.MsgTips;
                    if (msg != null) tip = msg.Values["Message"];
                });
                accepted = form.DialogResult == DialogResult.OK;
                form.Dispose();
            });

            // the items the bidder filled in the project, in their order; those read from no document are confirmed here
            Assert.Equal(new[] { "投标人名称", "工期" }, keys);
            Assert.Equal(new[] { "常州建设公司", "" }, values);
            Assert.Equal(new[] { "标书信息确认", "标书信息确认" }, sources);
            Assert.True(emptyEditable);
            // OK with the duration still empty names it and sends the user back to fill it in
            Assert.Equal("还有\"工期\"未填写,请返回标书信息确认页面进行填写！\r\n", tip);
            Assert.False(accepted);
        }

        [Fact]
        public void Manager_check_keeps_the_mismatch_of_an_earlier_row_when_four_managers_are_chosen()
        {
            string db = Path.Combine(Path.GetTempPath(), "t061m_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table NetZiLiao (CLBM text, NetType integer);"
                    + "create table TBFileForm (FileName text, FileCatalog text, DisPlayType text, FileLX text);"
                    + "create table QyPMList (Pmname text, IsNode integer, IsChoose integer, mytype text);"
                    + "insert into NetZiLiao values ('A1',0);"
                    + "insert into QyPMList values ('张三',0,1,'0'),('李四',0,1,'0'),('王五',0,1,'0'),('赵六',0,1,'0')", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { DQInfo = "DQChangZhouXin" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "czsznpbsgfb" };

            bool same = true;
            RunUi(() =>
            {
                var form = new TorveRex.Bizlogic.lorvenia.BiaoShuInfoConfirm { TBContext = ctx };
                form.KBYLB = new System.Data.DataTable();
                form.KBYLB.Columns.Add("Key");
                form.KBYLB.Columns.Add("value");
                form.KBYLB.Rows.Add("项目经理", "张三、李四、王五、钱七");
                form.KBYLB.Rows.Add("项目负责人", "张三、李四、王五、赵六");
                CloseForms(() => same = form.CompareXMJL(), f => { });
                form.Dispose();
            });

            // the manager row names 钱七, whom nobody chose; the matching row after it does not clear that
            Assert.False(same);
        }

        [Fact]
        public void Bill_of_a_type_3_project_gives_its_duration_and_its_total_beside_an_agreeing_cost_row()
        {
            string bill = Path.Combine(Path.GetTempPath(), "t061q_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bill, "<JingJiBiao><TouBiaoXx Tbzj='100.00' Gq='365'/><Gcxx><Gcxmzjb><Item Mc='工程造价' Je='100.00'/></Gcxmzjb></Gcxx></JingJiBiao>");
            var ctx = new AreaContext { Db = new BasicDB(bill) { SoftWareArea = "lorvenia" }, DQInfo = "DQChangZhouXin" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "czsznpbsgfb", XMType = "3" };

            string duration = null, total = null;
            RunUi(() =>
            {
                using (var form = new TorveRex.Bizlogic.lorvenia.BiaoShuInfoConfirm { TBContext = ctx })
                {
                    duration = form.GetTBZJ2(bill, "Gq");
                    total = form.GetTBZJ2(bill, "Tbzj");
                }
            });

            Assert.Equal("365", duration);
            Assert.Equal("100.00", total);
        }

        [Fact]
        public void Price_score_simulation_scores_the_bids_against_the_Changzhou_2021_benchmark()
        {
            // three equal bids and a lower one: the benchmark's drawn bid is then 1000 whatever is drawn
            decimal[] scores = ScoreChangzhou2021(1000m, 1000m, 1000m, 950m);
            // benchmark (1200×80%×0.5 + 1000×0.3 + 950×0.2)×97% = 940.9; 1000 is 6.2812% above: 100 − 6.2812×0.8×1.5
            Assert.Equal(new[] { 92.46m, 92.46m, 92.46m, 98.84m }, scores);
        }

        [Fact]
        public void Price_score_simulation_deducts_for_a_bid_below_the_Changzhou_2021_benchmark()
        {
            decimal[] scores = ScoreChangzhou2021(1000m, 1000m, 1000m, 900m);
            // benchmark (480 + 300 + 180)×97% = 931.2; 900 is 3.3505% below: 100 − 3.3505×0.8, not above 100
            Assert.Equal(new[] { 91.13m, 91.13m, 91.13m, 97.32m }, scores);
        }

        static decimal[] ScoreChangzhou2021(params decimal[] prices)
        {
            decimal[] scores = null;
            RunUi(() =>
            {
                var form = new TorveRex.UI.IxriRen.ProForm.MNCalScore();
                form.Show();
                form.ShowLoad();
                var add = (Button)form.Controls.Find("btnAddPrice", true)[0];
                for (int i = 0; i < prices.Length; i++) add.PerformClick();
                for (int i = 0; i < prices.Length; i++) form.ScoreList[i].Price = prices[i];
                Action<string, string> set = (name, text) => form.Controls.Find(name, true)[0].Text = text;
                set("txtMaxScore", "100");
                set("ddl_SGHLDJF_2021_K", "97");
                set("ddl_SGHLDJF_2021_D", "20");
                set("txt_SGHLDJF_2021_Max", "1200");
                set("ddl_SGHLDJF_2021_Cut", "0");
                set("ddp_lowPoint", "0.8");
                set("ddp_highPointMultiple", "1.5");
                ((Button)form.Controls.Find("btnCalScore", true)[0]).PerformClick();
                scores = form.ScoreList.Select(x => x.Score).ToArray();
                form.Dispose();
            });
            return scores;
        }

        /// <summary>The bill exporter (M_ExpQD) with the folder the user picks.</summary>
        class BillExport : LorroLin.IxriRen.ZBQDExp
        {
            class Picker : TorveRex.BaseForm
            {
                public string Folder;
                public override FolderBrowserDialog FolderBrowserDialogMock(FolderBrowserDialog fbd)
                {
                    fbd.SelectedPath = Folder;
                    return fbd;
                }
            }

            public BillExport(string folder)
            {
                _common = new Picker { Folder = folder };
            }
        }

        [Fact]
        public void Bill_export_writes_the_stored_bill_of_the_latest_round_under_its_name()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061q_" + Guid.NewGuid().ToString("N"));
            string target = Path.Combine(dir, "out");
            Directory.CreateDirectory(target);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, FileLx text, ZBDYTimes integer, BinFile blob)", conn).ExecuteNonQuery();
                // the tender's bill, and the one of its clarification (round 1), which is the one exported
                new System.Data.SQLite.SQLiteCommand("insert into TBFiles values ('1','清单.xml','清单.xml','-1','911','0',0,X'3C51442F3E'),('2','清单1.xml','清单1.xml','-1','911','0',1,X'3C5144206E3D2731272F3E')", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB("BasicDB.db3"), TemplateSavaPath = Path.Combine(dir, "save") + "/" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };

            string shown = null;
            Exception end = null;
            RunUi(() => CloseForms(() =>
            {
                try { new BillExport(target) { TBContext = ctx }.RunModule(); }
                catch (System.ComponentModel.Win32Exception ex) { end = ex; } // no "Explorer" program here to show the folder
            }, f => shown = shown ?? string.Join("|", f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text))));

            Assert.Equal(new[] { "清单1.xml" }, Directory.GetFiles(target).Select(Path.GetFileName).ToArray());
            Assert.Equal("<QD n='1'/>", File.ReadAllText(Path.Combine(target, "清单1.xml")));
            Assert.Contains("清单文件导出成功", shown);
        }

        [Fact]
        public void Payment_result_shows_the_paid_order_the_order_service_reports()
        {
            // the order service, on this machine: it answers the status query for the section posted
            var service = new System.Net.HttpListener();
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            service.Prefixes.Add("http://127.0.0.1:" + port + "/");
            service.Start();
            string asked = null, posted = null;
            var answer = new Thread(() =>
            {
                var c = service.GetContext();
                asked = c.Request.Url.AbsolutePath;
                posted = new StreamReader(c.Request.InputStream).ReadToEnd();
                byte[] b = System.Text.Encoding.UTF8.GetBytes("{\"status\":{\"code\":\"1\",\"text\":\"\"},\"custom\":{\"IsZhiFu\":\"1\",\"ZhiFuDate\":\"2026-12-01 10:00\",\"ShouFeiMoney\":\"300\",\"ZhiFuUrl\":\"\"}}");
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }) { IsBackground = true };
            answer.Start();

            var db = new BasicDB("BasicDB.db3") { TP_PaymentRestUrl = "http://127.0.0.1:" + port };
            typeof(BasicDB).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, db);
            var ctx = new AreaContext { Db = db };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { GCMC = "一标段", GCBH = "BD-01", UseZBFileGuid = "ZB-1" };

            string paidAt = null, amount = null;
            bool payAgainShown = true;
            try
            {
                RunUi(() =>
                {
                    using (var form = new TorveRex.UI.IxriRen.PaymentChoose.frmPaymentResult { TBContext = ctx })
                    {
                        form.Show();
                        Application.DoEvents();
                        Func<string, Control> find = n => form.Controls.Find(n, true).Single();
                        paidAt = find("lblPayTime").Text;
                        amount = find("lblJinE").Text;
                        payAgainShown = find("pnlButton1").Visible;
                        form.Close();
                    }
                });
            }
            finally { service.Close(); }

            Assert.Equal("/rest/tporderService/getOrderStatus", asked);
            Assert.Contains("\"BiaoDuanNo\":\"BD-01\"", posted);
            Assert.Equal("2026-12-01 10:00", paidAt);
            Assert.Equal("300元(不含手续费)", amount);
            Assert.False(payAgainShown);
        }

        [Fact]
        public void Guarantee_module_gets_no_unit_when_the_member_service_refuses_the_certificate()
        {
            // the member service of App.config, on this machine: an unknown certificate, so a failure status and no custom part
            var service = new System.Net.HttpListener();
            service.Prefixes.Add("http://127.0.0.1:18437/");
            service.Start();
            new Thread(() =>
            {
                var c = service.GetContext();
                byte[] b = System.Text.Encoding.UTF8.GetBytes("{\"status\":{\"code\":\"0\",\"text\":\"证书未注册\"}}");
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }) { IsBackground = true }.Start();
            try
            {
                Assert.Null(new TorveRex.UI.IxriRen.ElectriLetter().GetDanWeiInfo("SN-1"));
            }
            finally { service.Close(); }
        }

        static void CloseForms(Action body, Action<Form> seen)
        {
            using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        seen(f);
                        f.Close();
                    }
                };
                closer.Start();
                body();
            }
        }

        static readonly object displayLock = new object();

        /// <summary>Runs action on an STA thread with an X display (starts Xvfb when DISPLAY is unset).</summary>
        static void RunUi(Action action)
        {
            lock (displayLock)
            {
                if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                {
                    for (int n = 171; n < 200; n++)
                    {
                        if (File.Exists("/tmp/.X" + n + "-lock")) continue;
                        string script = "Xvfb :" + n + " -screen 0 1280x1024x24 -nolisten tcp & x=$!; "
                            + "while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null && kill -0 $x 2>/dev/null; do sleep 1; done; kill $x 2>/dev/null";
                        var xvfb = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + script + "\"") { UseShellExecute = false });
                        for (int i = 0; i < 100 && !xvfb.HasExited && !File.Exists("/tmp/.X11-unix/X" + n); i++) Thread.Sleep(100);
                        Thread.Sleep(500);
                        if (xvfb.HasExited) continue;
                        Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
                        break;
                    }
                }
            }
            Exception error = null;
            var t = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(TimeSpan.FromSeconds(90))) throw new TimeoutException("UI test did not finish");
            if (error != null) throw new Exception("UI test failed", error);
        }
    }
}
