using System;
using System.IO;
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
    }
}
