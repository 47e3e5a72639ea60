using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: 生成投标文件's 完成 (019's GenTouBiaoFile) opens the upload form on the bid 生成 made (UploadJob).</summary>
    public class UploadTests
    {
        [Fact]
        public void Finish_NamesTheGeneratedBid_PreviewsIt_AndItsUploadEndsInTheFailureMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string backups = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "标书备份");
            try
            {
                NewProjectTests.New(folder, false);

                Dictionary<string, string> v = ChildProgram.Run("upload", Path.Combine(folder, "BD-01.Etbp"), folder);

                Assert.False(v.ContainsKey("error"), v.ContainsKey("error") ? v["error"] : "");
                Assert.Contains("文件生成成功!", v["message"].Split('|'));
                Assert.EndsWith("/标书备份/BD-01/BD-01(不加密).nEtbTF", v["unjmfile"].Replace('\\', '/'));
                Assert.EndsWith("/标书备份/BD-01/BD-01.EtbTF", v["jmfile"].Replace('\\', '/'));
                // 预览投标文件 twice: there was no preview yet, so 查看 of 生成投标文件 made it; then the one made is shown.
                string[] previews = v["preview"].Split('|');
                Assert.Equal(2, previews.Length);
                Assert.All(previews, p => Assert.EndsWith("投标文件(预览).pdf", p));
                // Each time the viewer is seen in the window's body, under 019's line and without the signing prompt.
                string line = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。 如果需要打印带章的文件，请在下面列表中点击查看！";
                Assert.Equal(line + "|" + line, v["previewinfo"]);
                Assert.Equal("viewer|viewer", v["seen"]);
                Assert.Equal("False|False", v["prompt"]);
                // No upload service answers here (TBFileUploadIP is 127.0.0.1).
                Assert.Contains(v["message"].Split('|'), m => m.StartsWith("上传异常，服务器返回信息:"));
            }
            finally
            {
                Directory.Delete(folder, true);
                if (Directory.Exists(backups)) Directory.Delete(backups, true);
            }
        }
    }
}
