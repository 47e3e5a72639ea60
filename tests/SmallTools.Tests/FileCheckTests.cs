using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace SmallTools.Tests
{
    public class FileCheckTests
    {
        static string Md5(string path)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(File.ReadAllBytes(path))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        // An install folder: bin\a.dll listed in MD5.txt, and the three main executables.
        static string MakeInstall(out string listed)
        {
            var root = ProgramRunner.CopyTo("093_FileCheck", ProgramRunner.NewDir());
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            listed = Path.Combine(root, "bin", "a.dll");
            File.WriteAllText(listed, "library");
            foreach (var exe in new[] { "新点清单造价.exe", "新点电力造价.exe", "新点水利造价.exe" })
                File.WriteAllText(Path.Combine(root, "bin", exe), "exe");
            File.WriteAllText(Path.Combine(root, "MD5.txt"), "bin\\a.dll:" + Md5(listed) + "\r\n");
            return root;
        }

        [Fact]
        public void MatchingFilesKeepTheExecutables()
        {
            var root = MakeInstall(out _);
            ProgramRunner.Run(Path.Combine(root, "FileCheck.exe"), root);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(root, "bin"), "*.exe").Length);
        }

        [Fact]
        public void ChangedFileRemovesTheMainExecutables()
        {
            var root = MakeInstall(out var listed);
            File.AppendAllText(listed, "changed");
            ProgramRunner.Run(Path.Combine(root, "FileCheck.exe"), root);
            Assert.Empty(Directory.GetFiles(Path.Combine(root, "bin"), "*.exe"));
        }

        [Fact]
        public void MissingListedFileRemovesTheMainExecutables()
        {
            var root = MakeInstall(out var listed);
            File.Delete(listed);
            ProgramRunner.Run(Path.Combine(root, "FileCheck.exe"), root);
            Assert.Empty(Directory.GetFiles(Path.Combine(root, "bin"), "*.exe"));
        }
    }
}
