using System;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class FileDialogViewModelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "filedialogvm-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void FolderListing_TakesTheFiltersFromTheFilterTextAndListsFoldersFirstThenFilesByName()
        {
            Directory.CreateDirectory(Path.Combine(dir, "z工程"));
            File.WriteAllText(Path.Combine(dir, "b.gc"), "");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "");
            var folder = new MyFileInfo(dir, null);
            folder.UpdateChildren();

            var vm = new AlvorioFileDialogViewModel();
            vm.SetFilter("工程文件 (*.gc)|*.gc|所有文件 (*.*)|*.*");
            Assert.Equal(new[] { "工程文件 (*.gc)", "所有文件 (*.*)" }, vm.LstFileFilter.Select(f => f.FilterName));
            Assert.Equal(new[] { "*.gc" }, vm.SelFileFilter.LstFilter);

            vm.SelFileFilter = vm.LstFileFilter[1];
            vm.ShowFileSystem(folder);
            Assert.Equal(new[] { "z工程", "a.txt", "b.gc" }, vm.LstFile.Select(f => f.DisplayName));
        }

        [Fact]
        public void FolderListing_WithAnExtensionFilter_ListsOnlyTheFilesOfThatPattern()
        {
            Directory.CreateDirectory(Path.Combine(dir, "z工程"));
            File.WriteAllText(Path.Combine(dir, "b.gc"), "");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "");
            var folder = new MyFileInfo(dir, null);
            folder.UpdateChildren();

            var vm = new AlvorioFileDialogViewModel();
            vm.SetFilter("工程文件 (*.gc)|*.gc|所有文件 (*.*)|*.*");
            vm.ShowFileSystem(folder);
            Assert.Equal(new[] { "b.gc" }, vm.LstFile.Select(f => f.DisplayName));
        }
    }
}
