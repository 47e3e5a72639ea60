using System;
using System.IO;
using System.IO.Compression;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLAdvCommon;
using Alvorio.QB.ZLGLCommon;
using Microsoft.Win32;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>009: the bill-check tool's common helpers.</summary>
    public class CommonHelperTests
    {
        [Fact]
        public void LargeJsonReadsBackAsWritten()
        {
            var serialize = new XmlSerialize();
            string text = new string('x', 3000000);

            Assert.Equal(text, serialize.Json2Obj<string>(serialize.Obj2Json(text)));
        }

        [Fact]
        public void NewMajorVersionWithFewerPartsIsNewer()
        {
            Assert.True(AppSetting.CheckVersion("2.0", "1.9.9"));
        }

        [Fact]
        public void UncompressedBidWithAConfiguredSuffixIsUnpacked()
        {
            string bid = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zbj");
            using (ZipArchive zip = new ZipArchive(File.Create(bid), ZipArchiveMode.Create)) zip.CreateEntry("EcoAna_gcl.db3");
            GlobalQingBiao.gInfo = new QingBiao_Info();
            GlobalQingBiao.gInfo.listQingBiaoInfo.Add(new Alvorio.ZTBIntelligentEvaluation.Entity.QingBiaoInfo { UnencryptedTBFileSuffix = "zbj" });
            GlobalQingBiao.gPro = new QingBiao_Pro();
            try
            {
                Assert.Equal("EcoAna_gcl.db3", Path.GetFileName(QingBiaoCommonHelper.SplitUnencryptedTBFile(bid)));
            }
            finally
            {
                File.Delete(bid);
                if (GlobalQingBiao.gPro.TechDocFilePath != null) Directory.Delete(GlobalQingBiao.gPro.TechDocFilePath, true);
            }
        }

        [Fact]
        public void RegisteredKeyWithoutDefaultValueGivesNoPath()
        {
            string name = "QBLogicTests." + Guid.NewGuid().ToString("N");
            Registry.ClassesRoot.CreateSubKey(name).Close();
            try
            {
                Assert.Equal("", new Reg().GetExePath(name));
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(name);
            }
        }
    }
}
