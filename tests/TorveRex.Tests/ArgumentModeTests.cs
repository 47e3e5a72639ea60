using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>
    /// Program.Main's install arguments: "-i" registers the file types of the area and the project
    /// file type (opened with this program), "-u" removes them; each then ends the program. The
    /// registry is Mono's store of this run (MONO_REGISTRY_PATH).
    /// </summary>
    public class ArgumentModeTests
    {
        static void RunProgram(string work, string argument)
        {
            using (Process p = Process.Start(StartTests.ProgramStart(work, argument)))
            {
                Assert.True(p.WaitForExit(60000), "the program did not end");
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>The default value of a HKCR key in Mono's store ("" kept as null when the key is absent).</summary>
        static string DefaultValue(string work, string key)
        {
            string file = Path.Combine(work, "registry", "ClassesRoot", key.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            if (!File.Exists(file))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNode value = doc.SelectSingleNode("/values/value[@name='']");
            return value == null ? null : value.InnerText;
        }

        [Fact]
        public void InstallRegistersTheFileTypes_UninstallRemovesThem()
        {
            string bin = Path.Combine(StartTests.RepoRoot(), "080_TorveRex", "bin", "Debug");
            string work = Path.Combine(Path.GetTempPath(), "TorveRexArgs-" + Guid.NewGuid().ToString("N"));
            StartTests.NewInstall(bin, work);
            try
            {
                RunProgram(work, "-i");
                // BasicDB.db3: area alias 通用, file extension prefix .Etb.
                Assert.Equal("通用招标文件", DefaultValue(work, ".EtbZF"));
                // The project type is registered with and without the area prefix; the second wins.
                Assert.Equal("投标工程文件", DefaultValue(work, ".Etbp"));
                Assert.Equal(Path.Combine(work, "app", "TorveRex.exe") + " \"%1\"", DefaultValue(work, "通用投标工程文件\\Shell\\Open\\Command"));

                RunProgram(work, "-u");
                Assert.Null(DefaultValue(work, ".EtbZF"));
                Assert.Null(DefaultValue(work, "通用招标文件"));
            }
            finally
            {
                // rm does not follow the link into the program folder.
                Process.Start("rm", "-rf \"" + work + "\"").WaitForExit();
            }
        }
    }
}
