using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Alvorio.QB.QingBiaoModel;
using TorveRex.Pro.ProForm.QingBiao;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The technical-check result window lists the stored results of one check point and files
    /// each under the bid-file category config.xml names for its file (a Word or PDF name is
    /// retried without its extension; an unknown file goes under the Common item marked Check='是').
    /// </summary>
    public class TechCheckResultTests
    {
        /// <summary>Stores the results (the given inserts) in a new check database beside <paramref name="config"/>
        /// as config.xml, and gives the table the window shows for check point CP1.</summary>
        static DataTable Show(string inserts, string config)
        {
            string dir = Path.Combine(Path.GetTempPath(), "techcheck_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "qb.db");
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                new SQLiteCommand("create table T_TechCheckResult (F_CheckPointCode text, F_FileName text, F_Time text, "
                    + "F_BigRuleName text, F_SubRuleName text, F_ObjectName text, F_Influ text, F_Result text, Remark text);"
                    + inserts, conn).ExecuteNonQuery();
            }
            File.WriteAllText(Path.Combine(dir, "config.xml"), config);
            GlobalQingBiao.gPro = new QingBiao_Pro { DBPath = db };

            DataTable shown = null;
            XDisplay.RunUi(() =>
            {
                using (var form = new TechCheckResult { CheckPointCode = "CP1", TempPathAll = dir })
                {
                    form.Show();
                    var grid = typeof(TechCheckResult).GetField("gridTechList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    shown = (DataTable)grid.GetType().GetProperty("DataSource").GetValue(grid);
                    form.Close();
                }
            });
            return shown;
        }

        [Fact]
        public void ResultsOfTheCheckPointAreFiledUnderTheirCategories()
        {
            DataTable shown = Show("insert into T_TechCheckResult values ('CP1', '施工组织设计.docx', '2024-05-02', '格式', '字体', '正文', '低', '不一致', '');"
                + "insert into T_TechCheckResult values ('CP1', '报价说明.txt', '2024-05-01', '格式', '页边距', '封面', '低', '不一致', '');"
                + "insert into T_TechCheckResult values ('CP2', '施工组织设计.docx', '2024-05-03', '格式', '字体', '正文', '低', '不一致', '');",
                "<QingBiao><Common><Item SourceName='资格审查文件'/><Item Check='是' SourceName='商务标文件'/></Common>"
                + "<Item FileName='施工组织设计' SourceName='技术标文件'/></QingBiao>");

            Assert.Equal(2, shown.Rows.Count);
            Assert.Equal("施工组织设计.docx", shown.Rows[0]["F_FileName"]);
            Assert.Equal("技术标文件", shown.Rows[0]["BookMark"]);
            Assert.Equal("商务标文件", shown.Rows[1]["BookMark"]);
        }

        [Fact]
        public void AFileNameWithAnApostropheIsFiledUnderItsCategory()
        {
            DataTable shown = Show("insert into T_TechCheckResult values ('CP1', '张三''s 施工方案.docx', '2024-05-02', '格式', '字体', '正文', '低', '不一致', '');",
                "<QingBiao><Common><Item Check='是' SourceName='商务标文件'/></Common>"
                + "<Item FileName=\"张三's 施工方案\" SourceName='技术标文件'/></QingBiao>");

            Assert.Equal("技术标文件", shown.Rows[0]["BookMark"]);
        }
    }
}
