using System.Text;
using AlvorioWinLib.Common;
using NorvoBex;
using Xunit;

namespace AlvorioWinLib.Tests
{
    // The hash modes the area parts' BiaoShuManage name for the machine key and the check number.
    public class HashModeTests
    {
        [Fact]
        public void GetFileHashMode_MachineKeyNamesGiveTheFacadesKey_CheckNumberNamesGiveSHA1()
        {
            Assert.Equal(1, AlvoRioCA.CAInit(0));
            foreach (CryptData.HashMode name in new[] { CryptData.HashMode.mode1, CryptData.HashMode.Enterprise, CryptData.HashMode.HashString, CryptData.HashMode.MD5 })
            {
                Assert.Equal(AlvoRioCA.GetCurrentMachineKey(), AlvoRioCA.GetCurrentMachineKey(CryptData.GetFileHashMode(name)));
            }

            // Check number as 025 builds it: hash(hash(price) + machine key + date).
            string dog = AlvoRioCA.GetCurrentMachineKey();
            foreach (CryptData.HashMode name in new[] { CryptData.HashMode.None, CryptData.HashMode.Zero, CryptData.HashMode.mode0, CryptData.HashMode.SHA1 })
            {
                string checkNo = ComFunction.HashString(ComFunction.HashString("1234.50", Encoding.UTF8, CryptData.GetFileHashMode(name)) + dog + "2026-12-13", Encoding.UTF8, CryptData.GetFileHashMode(name));
                Assert.Equal(ComFunction.HashString(ComFunction.HashString("1234.50") + dog + "2026-12-13"), checkNo);
            }
        }
    }
}
