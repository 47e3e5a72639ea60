using System.Collections.Generic;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>The CA helper IxviTo in the program's folder, as the program's CA tasks reach it.</summary>
    public class CaHelperTests
    {
        [Fact]
        public void GetCertInfo_FromTheProgramsFolder_AnswersThroughIxviTo()
        {
            // A missing IxviTo\IxviTo.exe ends the job in the proxy's error (the child exits with it).
            Dictionary<string, string> v = ChildProgram.Run("certinfo");

            // No key here: IxviTo answers each asked value, and each is empty.
            Assert.Equal("", v["CertSN"]);
            Assert.Equal("", v["CertUnitName"]);
        }
    }
}
