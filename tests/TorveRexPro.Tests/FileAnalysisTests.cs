using System;
using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The file-analysis page (opened by the quick-menu runner UseWebConfigUrl, which binds its
    /// upload call to AnalysisHelper): the files the user handed the page are read from
    /// TBContext.TempUploadFile; only bids are analysed, and the list is cleared afterwards.
    /// </summary>
    public class FileAnalysisTests
    {
        [Fact]
        public void UploadedFilesThatAreNoBidsGiveAnEmptyListAndAreCleared_NoneGivesTheRetryMessage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "analysis_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir, TempPath = dir };
            AnalysisHelper helper = new AnalysisHelper();
            var page = new Dictionary<string, object> { { "FileType", "TBANAYSLIS" } };

            TBContext.Instance.TempUploadFile = new List<string>();
            Assert.Equal("文件读取失败，请重新上传！", helper.DoUploadFile(page, null));

            TBContext.Instance.TempUploadFile = new List<string> { Path.Combine(dir, "说明.txt") };
            Assert.Equal("[]", helper.DoUploadFile(page, null));
            Assert.Empty(TBContext.Instance.TempUploadFile);
        }
    }
}
