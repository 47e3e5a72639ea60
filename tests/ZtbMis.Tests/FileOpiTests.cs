using System;
using System.IO;
using Alvorio.ZtbMis.Bizlogic.Common;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ZtbMis.Tests
{
    public class FileOpiTests
    {
        private static void AddEntry(ZipOutputStream zip, string name, string text)
        {
            zip.PutNextEntry(new ZipEntry(name));
            byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
            zip.Write(data, 0, data.Length);
            zip.CloseEntry();
        }

        [Fact]
        public void UnZipFile_keeps_allowed_types_inside_the_target_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fileopi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string zipPath = Path.Combine(folder, "in.zip");
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
                {
                    AddEntry(zip, "docs/a.pdf", "pdf");
                    AddEntry(zip, "b.exe", "exe");
                    AddEntry(zip, "../evil.pdf", "outside");
                }
                string target = Path.Combine(folder, "out");

                new FileOpi().UnZipFile(zipPath, target, new[] { "pdf" });

                Assert.Equal("pdf", File.ReadAllText(Path.Combine(target, "docs", "a.pdf")));
                Assert.False(File.Exists(Path.Combine(target, "b.exe")));
                Assert.False(File.Exists(Path.Combine(folder, "evil.pdf")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DeleteDic_with_a_cutoff_keeps_files_written_after_it()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fileopi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string oldFile = Path.Combine(folder, "old.txt");
                string newFile = Path.Combine(folder, "new.txt");
                File.WriteAllText(oldFile, "old");
                File.WriteAllText(newFile, "new");
                File.SetLastWriteTime(oldFile, DateTime.Now.AddDays(-2));

                new FileOpi().DeleteDic(folder, DateTime.Now.AddDays(-1));

                Assert.False(File.Exists(oldFile));
                Assert.True(File.Exists(newFile));
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void IsImageFile_accepts_an_upper_case_extension()
        {
            Assert.True(new FileOpi().IsImageFile("photo.JPG"));
        }
    }
}
