using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Alvorio.ZtbMis.Bizlogic;
using Xunit;

namespace ZtbMis.Tests
{
    public class FileConverterTests
    {
        [Fact]
        public void ConvertImage2PDF_puts_each_image_on_its_own_page()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fileconv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string[] images = { Path.Combine(folder, "a.png"), Path.Combine(folder, "b.jpg") };
                using (Bitmap wide = new Bitmap(1200, 300)) { using (Graphics g = Graphics.FromImage(wide)) g.Clear(Color.Red); wide.Save(images[0], ImageFormat.Png); }
                using (Bitmap small = new Bitmap(80, 60)) { using (Graphics g = Graphics.FromImage(small)) g.Clear(Color.Blue); small.Save(images[1], ImageFormat.Jpeg); }
                string pdf = Path.Combine(folder, "out.pdf");

                new FileConverter().ConvertImage2PDF(images, pdf);

                string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
                Assert.StartsWith("%PDF", text);
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page\b").Count);
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, @"/Subtype\s*/Image").Count);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ConvertImage2PDF_releases_the_output_file_when_an_image_is_missing()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fileconv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string pdf = Path.Combine(folder, "out.pdf");

                Assert.Throws<Exception>(() => new FileConverter().ConvertImage2PDF(new[] { Path.Combine(folder, "missing.png") }, pdf));

                using (FileStream again = new FileStream(pdf, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
