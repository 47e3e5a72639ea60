using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.Pro.ProForm.DocumentOptimize;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The document optimize window: from the check step, the optimize button moves on to the
    /// tidy step, which runs once (it is locked until then), lists the checked files with their
    /// findings and takes the loading view away again.
    /// </summary>
    public class DocumentOptimizeTests
    {
        /// <summary>An installation's BasicDB.db3 (table DQBasicInfo) read into a BasicDB of its own.</summary>
        static BasicDB ReadArea(string dir, string area)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dir + "\\BasicDB.db3;Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table DQBasicInfo (SoftWare text, SysName text, BanBenHao text); insert into DQBasicInfo values (@a, '投标工具', 'V1')", conn))
                {
                    cmd.Parameters.AddWithValue("@a", area);
                    cmd.ExecuteNonQuery();
                }
            }
            TBContext previous = TBContext.Instance;
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            try { return BasicDB.CreateNewInstance(); }
            finally { TBContext.Instance = previous; }
        }

        [Fact]
        public void OptimizeFromTheCheckStepRunsTheTidyStep()
        {
            string dir = Path.Combine(Path.GetTempPath(), "opt_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "投标文件.docx");
            FieldInfo instance = typeof(BasicDB).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = instance.GetValue(null);
            instance.SetValue(null, ReadArea(dir, "通用"));
            File.WriteAllText(file, "x");
            int rows = -1;
            bool loading = true;
            string step = null;
            XDisplay.RunUi(() =>
            {
                using (var form = new frmDocumentOptimize { TBContext = new TBContext() })
                {
                    form.ShowLoad();
                    form.lstFile = new List<FileInfoEntity> { new FileInfoEntity { Xh = 1, FilePath = file, FileName = Path.GetFileName(file), ErrorCount = 2 } };
                    form.NowStep = "2";
                    form.ctrFileResult.BtnOptimize_Click(null, null);

                    object grid = typeof(CtrOptimize).GetField("gridResult", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.ctrOptimizeResult);
                    rows = ((DSkin.Controls.DSkinGridList)grid).Rows.Count;
                    loading = ((Control)typeof(frmDocumentOptimize).GetField("pnlLoading", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Visible;
                    step = form.NowStep;
                }
            });
            instance.SetValue(null, previous);

            Assert.Equal(1, rows);
            Assert.False(loading);
            Assert.Equal("3", step);
        }
    }
}
