using System;
using Alvorio.QB.QingBiaoCommon;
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
