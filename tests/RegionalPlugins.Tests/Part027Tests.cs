using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>027 (万华): the upload form is found by the area's naming convention and its notice
    /// depends on how PDFs are opened (types 3, 9, 28 and 11 show drawings only).</summary>
    public class Part027Tests
    {
        class Ctx : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Upload_form_is_found_by_area_name_and_its_notice_follows_the_pdf_open_type()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.IxroRio.dll"));
            Type type = new TBContext().GetExtType("TorveRex.UI.万华.GenBiaoShu.TBFileUpload");
            Assert.Equal(typeof(TorveRex.UI.万华.GenBiaoShu.TBFileUpload), type);

            var db = AreaConfig.Read("万华", "投标工具", "V1");
            var ctx = new Ctx { Db = db };
            using (var form = (TorveRex.BaseForm)Activator.CreateInstance(type))
            {
                form.TBContext = ctx;
                MethodInfo notice = type.GetMethod("GetLableInfo", BindingFlags.Instance | BindingFlags.NonPublic);
                db.PdfOpenType = "11";
                Assert.Equal("此处预览将不会显示图纸文件，不会影响正常投标。", notice.Invoke(form, null));
                db.PdfOpenType = "38";
                Assert.StartsWith("此处预览将不会显示签章信息以及图纸文件", (string)notice.Invoke(form, null));
            }
        }

        [Fact]
        public void Line_items_are_listed_once_under_their_own_section()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p027l_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "万华", "Template", "tmp"));
            File.WriteAllText(Path.Combine(dir, "万华", "Template", "tmp", "BiaoDuanInfo.xml"),
                "<xmlroot><BiaoDuanInfo><BiaoDuanGuid>S1</BiaoDuanGuid><CaiGouItemList><CaiGouItem><RowGuid>r1</RowGuid></CaiGouItem></CaiGouItemList></BiaoDuanInfo>" +
                "<BiaoDuanInfo><BiaoDuanGuid>S2</BiaoDuanGuid><CaiGouItemList><CaiGouItem><RowGuid>r2</RowGuid></CaiGouItem><CaiGouItem><RowGuid>r3</RowGuid></CaiGouItem></CaiGouItemList></BiaoDuanInfo></xmlroot>");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table EconHWQingDanCS (ID integer primary key, " + string.Join(" text, ",
                    "BookMarkName DanWeiGcName Count GuiGe TBCanShu ZBReMark TBTotal DanWei ZZShName DanJia PinPai Depth RealXH ChanDi QDNO DanWeiGcNo BiaoZunOrTuHao JiaoHuoAddress ShouHuoRen JiaoHuoStatus JiaoHuoTiaoJian JiaoHuoDate YZFDanjia DZDanjia DZTotal YunJu YSzj ItemGuid".Split(' ')) + " text)", conn))
                    cmd.ExecuteNonQuery();
            }
            BasicDB basic = AreaConfig.Read("万华", "投标工具", "V1");
            basic.SoftWareArea = "万华";
            var ctx = new Ctx { Db = basic, IsMock = true, BinPath = dir };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };

            using (var form = new TorveRex.UI.IxroRio.frmLineItem { TBContext = ctx })
                form.OnPrepareOpen();

            var rows = ctx.ProjectFileInfo.ExecuteDataView("select BookMarkName, TBCanShu from EconHWQingDanCS order by ID");
            Assert.Equal(new[] { "S1 r1", "S2 r2", "S2 r3" }, rows.Cast<System.Data.DataRowView>().Select(r => r[0] + " " + r[1]).ToArray());
        }
    }
}
