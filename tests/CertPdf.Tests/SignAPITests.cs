using System.IO;
using SignAPI;
using Xunit;

namespace CertPdf.Tests
{
    public class SignAPITests
    {
        [Fact]
        public void OpenFile_PagesAndAnnotation_ThenSaveAs()
        {
            string dir = PdfFiles.NewDir();
            string src = PdfFiles.TwoPagePdf(dir);
            string dst = Path.Combine(dir, "saved.pdf");
            var api = new ExportSeal();

            Assert.True(api.openfile(src, "", dst), api.GetLastErr());
            Assert.Equal(2, api.GetPageCount());
            Assert.True(api.GoToNextPage());
            Assert.Equal(2, api.GetCurrentPageNo());
            Assert.False(api.GoToNextPage());              // there is no page 3
            Assert.True(api.TextAnnotation(1, 10, 10, 60, 60, "reviewer", "check this"), api.GetLastErr());
            Assert.Single(api.GetAnnotaions(1));
            Assert.Equal(0, api.GetSignCount());
            Assert.True(api.saveas(dst), api.GetLastErr());
            Assert.True(api.CloseFile());

            Assert.True(api.openfile(dst, "", null), api.GetLastErr());
            Assert.Single(api.GetAnnotaions(1));
            api.CloseFile();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Seal_WithoutUsbKey_FailsWithAnError()
        {
            string dir = PdfFiles.NewDir();
            var api = new ExportSeal();
            Assert.True(api.openfile(PdfFiles.TwoPagePdf(dir), "", null), api.GetLastErr());
            Assert.False(api.SinglePageSignature(1, 100, 100, ""));
            Assert.False(string.IsNullOrEmpty(api.GetLastErr()));
            api.CloseFile();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PageCalls_WithoutOpenFile_ReportNotOpen()
        {
            var api = new ExportSeal();
            api.CloseFile();
            Assert.Equal(-1, api.GetPageCount());
            Assert.Equal("还没有打开Pdf文件", api.GetLastErr());
        }
    }
}
