using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Alvorio.Frame.Common;
using Xunit;

namespace FrameCommon.Tests
{
    public class FileAndImageTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "frame-files-" + Guid.NewGuid().ToString("N"));

        public FileAndImageTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void WriteAppendRead_AndDelete_AFile()
        {
            string file = Path.Combine(folder, "a.txt");
            FileOperate.WriteStrToMapFilePath(file, "first ");
            FileOperate.WriteStrToFileMapPathAppend(file, "second");
            Assert.Equal("first second", FileOperate.ReadStrFromAbsoluteFilePath(file));

            FileOperate.LogFileWrite(file, "-log");
            Assert.StartsWith("first second-log", FileOperate.ReadStrFromAbsoluteFilePath(file));

            FileOperate.DeleteFile(file);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void FileNames_FromAClientPath()
        {
            Assert.Equal("报价.xls", FileOperate.RetriveFileName("C:/Users/me//报价.xls"));
            Assert.Equal("ab.txt", FileOperate.ReplaceFileName("a:b?.txt"));
            Assert.Equal("1.5 K", FileOperate.getFileSize(1536));
            Assert.Equal("500 B", FileOperate.getFileSize(500));
        }

        private string MakeImage(int width, int height)
        {
            string path = Path.Combine(folder, "orig.png");
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Theory]
        [InlineData(AlvorioEnum.ThumbnailMode.W, 100, 50)]
        [InlineData(AlvorioEnum.ThumbnailMode.H, 50, 25)]
        [InlineData(AlvorioEnum.ThumbnailMode.HW, 50, 50)]
        [InlineData(AlvorioEnum.ThumbnailMode.Cut, 50, 50)]
        public void MakeThumbnail_SizesTheImageByMode(AlvorioEnum.ThumbnailMode mode, int width, int height)
        {
            string orig = MakeImage(200, 100);
            string thumb = Path.Combine(folder, "thumb.jpg");
            ImageOperate.MakeThumbnail(orig, thumb, 50, 50, mode);
            using (Image img = Image.FromFile(thumb))
            {
                Assert.Equal(width, img.Width);
                Assert.Equal(height, img.Height);
                Assert.Equal(ImageFormat.Jpeg.Guid, img.RawFormat.Guid);
            }
        }
    }
}
