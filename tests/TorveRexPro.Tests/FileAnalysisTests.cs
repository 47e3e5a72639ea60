using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The file-analysis page (opened by the quick-menu runner UseWebConfigUrl, which binds its
    /// upload call to AnalysisHelper): the files the user handed the page are read from
    /// TBContext.TempUploadFile; only bids (offered by the page's file filter) are analysed, and the
    /// list is cleared afterwards.
    /// </summary>
    public class FileAnalysisTests
    {
        [Fact]
        public void BidsAreOfferedAndUploadedFilesThatAreNoBidsGiveAnEmptyListAndAreCleared_NoneGivesTheRetryMessage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "analysis_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "BasicDB.db3")))
            {
                conn.Open();
                new SQLiteCommand("create table DQBasicInfo (SoftWare text, AreaAliasName text); insert into DQBasicInfo values ('T1', '区域甲');", conn).ExecuteNonQuery();
            }
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir, TempPath = dir };
            AnalysisHelper helper = new AnalysisHelper();
            var page = new Dictionary<string, object> { { "FileType", "TBANAYSLIS" } };

            Assert.Equal("*.002;*.tdf", helper.DoGetFileFilter("TBANAYSLIS"));

            TBContext.Instance.TempUploadFile = new List<string>();
            Assert.Equal("文件读取失败，请重新上传！", helper.DoUploadFile(page, null));

            TBContext.Instance.TempUploadFile = new List<string> { Path.Combine(dir, "说明.txt") };
            Assert.Equal("[]", helper.DoUploadFile(page, null));
            Assert.Empty(TBContext.Instance.TempUploadFile);
        }
    }
}
