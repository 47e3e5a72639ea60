using System;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class SettingsTests
    {
        private const string SoftInfo =
            "<Config><CurrentProject><Projectname>Office Block</Projectname><Projectnumber>P-17</Projectnumber>" +
            "<City>Hefei</City><QuYu>East</QuYu><Guid>g-1</Guid><Dianxing>House</Dianxing><Year>2013</Year></CurrentProject>" +
            "<ZhunCai><ZcComName>Acme</ZcComName><ZcAppleId>A9</ZcAppleId></ZhunCai></Config>";

        private const string Config =
            "<Root>" +
            "<UserEvdebex_Basic Csxm=\"1.5\" Qdxm=\"2\" Qtxm=\"3\" Rcj=\"4\" Kfj=\"5\" GljSR=\"6\" GljJX=\"7\" JJCXBL=\"8\" />" +
            "<UserEvdebex_Expand CsxmDy=\"a\" QdxmDy=\"b\" QtxmDy=\"c\" RcjDy=\"d\" KfjDy=\"e\" GlfDy=\"f\" SfjbSmall=\"g\" LlzjSmall=\"h\" JJFG=\"i\" JJFGOp=\"j\" SGTMGRF=\"k\" SGTGLGB=\"l\" />" +
            "<UserEvdebex_DW ZhDW=\"上层建筑\" ZhZh=\"正负零以上\" Tip=\"1\" IsOpenZJTS=\"0\" />" +
            "<UserEvdebex_PjSet ZyCj=\"1\" DzzjTanChu=\"0\" FbfxSjdj=\"1\" SblFbfxCj=\"1\" SblGczjCj=\"1\" />" +
            "<OP_Function AbgImport=\"1\" MapAcreage=\"0\" BLCheckVerification=\"1\" BLExportPic=\"1\" GCJExportPic=\"0\" LDDExportPic=\"1\" />" +
            "<UserEvdebex_PlZj Csxm=\"true\" Qdxm=\"True\" Qtxm=\"false\" Rcj=\"1\" Kfj=\"true\" GljSR=\"false\" GljJX=\"true\" />" +
            "</Root>";

        private static string Write(string relative, string text)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void GetInstance_ReadsSoftInfoAndTheUserConfig()
        {
            Write("Admin/SoftInfo.xml", SoftInfo);
            Write("admin/softInfo.xml", SoftInfo);   // ReadConfigVersion names the file in lower case
            Write("config/Config.xml", Config);

            var settings = Settings.getInstance();

            Assert.Equal("Office Block", HuanJingBianLiang.Projectname);
            Assert.Equal("East", HuanJingBianLiang.SelectedQuYu);
            // AppleName comes from the project number node.
            Assert.Equal("P-17", HuanJingBianLiang.ZhunCai_AppleName);
            Assert.Equal("A9", HuanJingBianLiang.ZhunCai_AppleId);
            // No stored version: the year falls back to the last of 2009, 2014, 2015.
            Assert.Equal("2015", HuanJingBianLiang.SelectedYear);
            Assert.Equal(BianBieChengXu.Version2015, HuanJingBianLiang.Version);

            Assert.Equal("1.5", settings.QyzblConfig.Single().Qyzbl_Csxm);
            Assert.Equal("l", settings.QyzblDyConfig.Single().sgtglgb);
            Assert.Equal("正负零以上", Settings.UserEvdebex_DWZH.Single(d => d.dw == "上层建筑").zh);
            Assert.Equal("2", settings.PjSetConfig.Single().ZxZyCj);
            Assert.Equal(1, settings.OpFunction.Single().LDDExportPic_Id);
        }

        [Fact]
        public void ReadConfigUserEvdebex_PlZj_CountsOnlyLowerCaseTrue()
        {
            Write("Admin/SoftInfo.xml", SoftInfo);
            Write("admin/softInfo.xml", SoftInfo);
            Write("config/Config.xml", Config);
            var path = Write("plzj/Config.xml", Config);

            Settings.getInstance().ReadConfigUserEvdebex_PlZj(path);

            var plzj = Global.PlarConfig.Single();
            Assert.True(plzj.IsChongPanFlag);
            Assert.False(plzj.IsQueRenFlag);     // "True"
            Assert.False(plzj.IsYouHangFlag);    // "1"
            Assert.True(plzj.IsGljjxFlag);
        }

        [Fact]
        public void ReadConfigUserEvdebex_ReplacesRatherThanAppends()
        {
            Write("Admin/SoftInfo.xml", SoftInfo);
            Write("admin/softInfo.xml", SoftInfo);
            Write("config/Config.xml", Config);
            var settings = Settings.getInstance();
            var path = Write("again/Config.xml", Config.Replace("Csxm=\"1.5\"", "Csxm=\"9\""));

            settings.ReadConfigUserEvdebex(path);
            settings.ReadConfigUserEvdebex(path);

            Assert.Equal("9", settings.QyzblConfig.Single().Qyzbl_Csxm);
        }

        [Fact]
        public void ReadConfigSoftInfo_GivesTheFactoryDllAndTheWindowTitle()
        {
            var softInfo = SoftInfo.Replace("<Config>", "<Config><Title>Estimator 9</Title><Version>9.1</Version>" +
                "<BasicInfo><Area>East</Area><DllPath>AlvorioLib\\ComposeFactory.dll</DllPath><ClassName>Alvorio.Factory.ComposeFactory_Standard</ClassName><QdAutoDe>1</QdAutoDe></BasicInfo>");
            Write("Admin/SoftInfo.xml", softInfo);
            Write("admin/softInfo.xml", softInfo);
            Write("config/Config.xml", Config);

            Settings.getInstance().ReadConfigSoftInfo();
            Settings.getInstance().ReadConfigVersion();

            var basic = GlobalZaoJia.gSet.SoftInfo.BasicInfo;
            Assert.Equal("AlvorioLib\\ComposeFactory.dll", basic.DllPath);
            Assert.Equal("Alvorio.Factory.ComposeFactory_Standard", basic.ClassName);
            Assert.True(basic.QdAutoDe);
            Assert.Equal("Estimator 9", GlobalZaoJia.gSet.Version.Title);
        }

        [Fact]
        public void ReadConfigUserEvdebex_GivesTheX86ChoiceAndTheDongleSettings()
        {
            Write("Admin/SoftInfo.xml", SoftInfo);
            Write("admin/softInfo.xml", SoftInfo);
            Write("config/Config.xml", Config);
            var settings = Settings.getInstance();

            settings.ReadConfigUserEvdebex(Write("net/Config.xml", Config.Replace("</Root>", "<UserEvdebex_Dog IsNet=\"true\" Ip=\"127.0.0.1\" Port=\"8080\" IsSense5=\"false\" /></Root>")));
            // No IsRunInx86 stored: 085 then decides from the dongle (network, not Sense5: x86).
            Assert.Null(settings.UserEvdebex.Basic.IsRunInx86);
            Assert.True(settings.UserEvdebex.Dog.IsNet);
            Assert.Equal(8080, settings.UserEvdebex.Dog.Port);

            settings.ReadConfigUserEvdebex(Write("x64/Config.xml", Config.Replace("JJCXBL=\"8\"", "JJCXBL=\"8\" IsRunInx86=\"false\"")));
            Assert.False(settings.UserEvdebex.Basic.IsRunInx86.Value);
            Assert.False(settings.UserEvdebex.Dog.IsNet);
        }
    }
}
