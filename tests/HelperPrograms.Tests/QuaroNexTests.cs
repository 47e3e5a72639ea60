using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using QuaroNex.Bizlogic;
using Xunit;

namespace HelperPrograms.Tests
{
    public class QuaroNexTests
    {
        static QuaroNexTests()
        {
            // Mono keeps HKCR in files; point it at a fresh folder so the install task's keys stay
            // out of the machine's registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "helperprograms-reg-" + Guid.NewGuid().ToString("N")));
            Registry.ClassesRoot.CreateSubKey("Software").Close();
        }

        private static JObject Run(TaskFolder folder)
        {
            return folder.Run(typeof(PostUrlHelper).Assembly, "QuaroNex.Program");
        }

        private static string DefaultValue(string key)
        {
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(key))
            {
                return k?.GetValue("")?.ToString();
            }
        }

        private static Dictionary<string, string> InstallParams(string alias, string filter, string toolDir)
        {
            string exe = Path.Combine(toolDir, "Tool.exe");
            File.WriteAllText(exe, "MZ");
            File.WriteAllText(exe + ".config",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"reg-ProjectFilter\" value=\".etbptest\" /><add key=\"reg-Project\" value=\"EtbpTestProject\" />" +
                "</appSettings></configuration>");
            return new Dictionary<string, string>
            {
                ["AreaAliasName"] = alias, ["FileFilter"] = filter, ["FileViewPath"] = toolDir, ["EXEPath"] = exe,
                ["ZBIcon"] = "zb.ico", ["DYIcon"] = "dy.ico", ["BDIcon"] = "bd.ico", ["TBIcon"] = "tb.ico",
                ["nTBIcon"] = "ntb.ico", ["EtbpIcon"] = "etbp.ico"
            };
        }

        [Fact]
        public void InstallPlugin_RegistersMenusAndProjectTypeAndReplies()
        {
            var folder = new TaskFolder();
            string alias = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
            folder.WriteTask("安装插件", InstallParams(alias, "document", folder.Folder));

            JObject reply = Run(folder);

            Assert.True((int)reply["Message"] == 1, (string)reply["Content"]);
            Assert.Equal("", (string)reply["Content"]);
            Assert.Equal(alias + "OpenTBFileIn", DefaultValue(@"document\shell\OpenTBFileIn"));
            Assert.Equal(folder.Folder + @"\QuaroNex.exe -Open ""%1""", DefaultValue(alias + @"OpenTBFileIn\shell\open\command"));
            Assert.Equal("tb.ico", DefaultValue(alias + @"LookLocalTB\DefaultIcon"));
            // The project file type and its name come from the target program's .config.
            Assert.Equal("EtbpTestProject", DefaultValue(".etbptest"));
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(@"Software\CityMacroEpidemicInfec"))
            {
                Assert.NotNull(k.GetValue("GUID"));
            }
        }

        [Fact]
        public void InstallPlugin_StarSeparatedAreasRegisterEachWithItsFilter()
        {
            var folder = new TaskFolder();
            string a = "B" + Guid.NewGuid().ToString("N").Substring(0, 8), b = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string fa = "starfilter" + a, fb = "starfilter" + b;
            folder.WriteTask("安装插件", InstallParams(a + "★" + b, fa + "★" + fb, folder.Folder));

            JObject reply = Run(folder);

            Assert.True((int)reply["Message"] == 1, (string)reply["Content"]);
            Assert.Equal(a + "OpenZBFileIn", DefaultValue(fa + @"\shell\OpenZBFileIn"));
            Assert.Equal(b + "OpenZBFileIn", DefaultValue(fb + @"\shell\OpenZBFileIn"));
        }

        [Fact]
        public void UnknownTask_RepliesFailureWithTheError()
        {
            var folder = new TaskFolder();
            folder.WriteTask("不存在的任务", new Dictionary<string, string>());

            JObject reply = Run(folder);

            Assert.Equal(0, (int)reply["Message"]);
            Assert.Contains("ArgumentOutOfRangeException", (string)reply["Content"]);
            Assert.Equal("不存在的任务", (string)reply["TaskName"]);
        }

        [Fact]
        public void TaskWithoutLogFilePath_WritesNoReply()
        {
            var folder = new TaskFolder();
            folder.WriteTask("不存在的任务", new Dictionary<string, string>(), withLogFilePath: false);

            Assert.Null(Run(folder));
        }

        [Fact]
        public void DownloadDll_FetchesRecordsAndRepliesSuccess()
        {
            // QuaroNex as installed: WinLibAssembly.dll beside it, and the folder it saves to
            // (components/<packageUrl>.zip) holding an installed area.
            string dir = ProgramCopy.Make("039_QuaroNex");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WinLibAssembly.dll"), Path.Combine(dir, "WinLibAssembly.dll"));
            string saveDir = Path.Combine(dir, "components", "qd.zip");
            Directory.CreateDirectory(Path.Combine(saveDir, "370100"));
            string packages = new TaskFolder().Folder;
            Package(Path.Combine(packages, "main.zip"), "{\"for\":\"all\"}");
            Directory.CreateDirectory(Path.Combine(packages, "370100"));
            Package(Path.Combine(packages, "370100", "area.zip"), "{\"for\":\"370100\"}");
            int port = ProgramCopy.FreePort();
            var folder = new TaskFolder();
            folder.WriteTask("下载dll", new Dictionary<string, string>
            {
                ["packageUrl"] = "qd", ["servletUrl"] = "http://127.0.0.1:" + port + "/component",
                ["PLATFORMCODE"] = "P001", ["PREFECTURE_GUID"] = "g-1", ["PREFECTURE_NAME"] = "测试"
            });

            using (var service = new ComponentService.ComponentServer(port, packages, ComponentService.ComponentServer.DefaultAppSecret))
            using (Process program = ProgramCopy.Start(dir, "QuaroNex.exe", "\"" + folder.Folder + "\""))
            {
                service.Start();
                Assert.True(program.WaitForExit(60000));
            }
            JObject reply = JObject.Parse(File.ReadAllText(folder.ReplyFile));

            Assert.True((int)reply["Message"] == 1, (string)reply["Content"]);
            Assert.Equal("{\"for\":\"all\"}", File.ReadAllText(Path.Combine(saveDir, "WinLibAssembly.json")));
            Assert.Equal("{\"for\":\"370100\"}", File.ReadAllText(Path.Combine(saveDir, "370100", "WinLibAssembly.json")));
            string ini = File.ReadAllText(Path.Combine(dir, "Setting.ini"));
            Assert.Matches(@"(?m)^WinLibAssembly\.json=[0-9A-F]{40}\s*$", ini);
            Assert.Matches(@"(?m)^370100\\WinLibAssembly\.json=[0-9A-F]{40}\s*$", ini);
        }

        /// <summary>A component package: a zip holding the task's entry file WinLibAssembly.json.</summary>
        private static void Package(string path, string entryText)
        {
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("WinLibAssembly.json").Open()))
            {
                writer.Write(entryText);
            }
        }

        [Fact]
        public void DownloadDll_PackageOutsideComponentsFolderIsRefused()
        {
            var folder = new TaskFolder();
            folder.WriteTask("下载dll", new Dictionary<string, string> { ["packageUrl"] = "../../escape", ["servletUrl"] = "http://127.0.0.1:1/" });

            JObject reply = Run(folder);

            Assert.Equal(0, (int)reply["Message"]);
            Assert.Equal("", (string)reply["Content"]);
        }

        [Fact]
        public void SilenceIds_AreRecordedInSettingIniAndReplaced()
        {
            var helper = new PostUrlHelper();
            string key = "k" + Guid.NewGuid().ToString("N") + ".dll";
            string ini = Path.Combine(System.Windows.Forms.Application.StartupPath, "Setting.ini");
            bool existed = File.Exists(ini);
            try
            {
                helper.RecordIniSilenceId(key, "5");
                helper.RecordIniSilenceId(key, "6");

                Assert.Equal("6", helper.GetIniSilenceId(key));
                Assert.Equal("0", helper.GetIniSilenceId("missing-" + key));
            }
            finally
            {
                if (!existed)
                {
                    File.Delete(ini);
                }
            }
        }

        [Fact]
        public void MakeZipFile_ReplacesALargerArchiveOfTheSameName()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quaronexzip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "big.bin"), new byte[100000]);
            File.WriteAllText(Path.Combine(dir, "small.txt"), "x");
            string target = Path.Combine(dir, "out.zip");

            new QuaroNex.Bizlogic.ZipFile().MakeZipFile(dir + "/", new[] { Path.Combine(dir, "big.bin") }, target, 0, "");
            new QuaroNex.Bizlogic.ZipFile().MakeZipFile(dir + "/", new[] { Path.Combine(dir, "small.txt") }, target, 0, "");

            using (var zip = new ZipArchive(File.OpenRead(target), ZipArchiveMode.Read))
            {
                Assert.Equal(new[] { "small.txt" }, zip.Entries.Select(e => e.Name));
            }
        }

        [Fact]
        public void WriteByteToFile_LeavesNoOldBytesBehindAShorterWrite()
        {
            string file = Path.Combine(Path.GetTempPath(), "quaronexbytes-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(file, "old content");

            Assert.True(FileOpi.WriteByteToFile(new byte[] { (byte)'n', (byte)'e', (byte)'w' }, file));

            Assert.Equal("new", File.ReadAllText(file));
        }
    }
}
