using System;
using System.IO;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class FileDialogListingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "filedialog-" + Guid.NewGuid().ToString("N"));

        public FileDialogListingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void Entries_ShowFolderKindAndFileSizeInTheUnitTheirLengthReaches()
        {
            var sub = Directory.CreateDirectory(Path.Combine(dir, "工程"));
            var small = Path.Combine(dir, "a.gc");
            var large = Path.Combine(dir, "b.gc");
            File.WriteAllBytes(small, new byte[1024]);
            File.WriteAllBytes(large, new byte[1536]);

            var folder = new MyFileInfo(sub);
            Assert.Equal("工程", folder.Name);
            Assert.Equal("文件夹", folder.StrType);
            Assert.Equal("", folder.StrSize);

            Assert.Equal("1024  B", new MyFileInfo(new FileInfo(small)).StrSize);
            Assert.Equal("1.50KB", new MyFileInfo(new FileInfo(large)).StrSize);
            Assert.True(new MyFileInfo(new FileInfo(large)).PathEqulas(new MyFileInfo(new FileInfo(large))));
            Assert.False(new MyFileInfo(new FileInfo(small)).PathEqulas(new MyFileInfo(new FileInfo(large))));
        }
    }
}
