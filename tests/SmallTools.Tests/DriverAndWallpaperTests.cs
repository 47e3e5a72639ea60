using System.IO;
using Microsoft.Win32;
using Xunit;

namespace SmallTools.Tests
{
    public class DriverAndWallpaperTests
    {
        [Fact]
        public void S4CheckReplacesTheResultWithTheDriverCount()
        {
            var dir = ProgramRunner.CopyTo("106_S4Check", ProgramRunner.NewDir());
            File.WriteAllText(Path.Combine(dir, "S4Check.result"), "older result");
            Assert.Equal(0, ProgramRunner.Run(Path.Combine(dir, "S4Check.exe"), dir));
            // The driver stand-in reports no S4 driver.
            Assert.Equal("0", File.ReadAllText(Path.Combine(dir, "S4Check.result")));
        }

        [Fact]
        public void LanleTixSavesTheChosenPictureFromTheDefaultFolder()
        {
            // The program builds its paths with backslashes, which Mono's Bitmap does not map:
            // the picture is laid under the name those paths give.
            var parent = ProgramRunner.NewDir();
            var app = ProgramRunner.CopyTo("036_LanleTix", Path.Combine(parent, "app"));
            using (var bmp = new System.Drawing.Bitmap(4, 3))
                bmp.Save(app + "\\Pic\\1680x1050\\blue.png", System.Drawing.Imaging.ImageFormat.Png);
            // The desktop key a Windows profile has, which the program writes its style into.
            Registry.CurrentUser.CreateSubKey("Control Panel\\desktop").Close();

            Assert.Equal(0, ProgramRunner.Run(Path.Combine(app, "LanleTix.exe"), parent, "blue.png", iomap: false));
            using (var saved = new System.Drawing.Bitmap(app + "\\WallPapper.bmp"))
                Assert.Equal(4, saved.Width);
            using (var key = Registry.CurrentUser.OpenSubKey("Control Panel\\desktop"))
                Assert.Equal("2", key.GetValue("WallpaperStyle"));
        }
    }
}
