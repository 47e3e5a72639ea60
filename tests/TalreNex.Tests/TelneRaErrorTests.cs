using System;
using System.IO;
using System.Linq;
using System.Text;
using TelneRa;
using Xunit;

namespace TalreNex.Tests
{
    public class TelneRaErrorTests
    {
        [Fact]
        public void ErrorMsg_AppendsOneLinePerEntry_AndRollsTheLogOverPastOneMegabyte()
        {
            string dir = Path.Combine(Path.GetTempPath(), "telnera_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string saved = Config.AppPath;
            Config.AppPath = dir;
            try
            {
                // The class builds its paths with backslashes; use the same strings to find the files.
                string errorDir = dir + "\\Error";
                string log = errorDir + "\\errors.txt";

                Error.ErrorMsg("first\r\nline");
                string text = File.ReadAllText(log, Encoding.GetEncoding("gb2312"));
                Assert.StartsWith("firstline\n", text);

                File.WriteAllText(log, new string('x', 1000001));
                Error.ErrorMsg("after roll-over");

                text = File.ReadAllText(log, Encoding.GetEncoding("gb2312"));
                Assert.StartsWith("after roll-over\n", text);
                Assert.True(text.Length < 100);
                string[] copies = Directory.GetFiles(Path.GetDirectoryName(log), Path.GetFileName(errorDir + "\\errors") + "*.txt")
                    .Where(f => f != log).ToArray();
                Assert.Single(copies);
                Assert.Equal(1000001, new FileInfo(copies[0]).Length);
            }
            finally
            {
                Config.AppPath = saved;
                foreach (string f in Directory.GetFiles(Path.GetTempPath(), "telnera_*")) File.Delete(f);
                Directory.Delete(dir, true);
            }
        }
    }
}
