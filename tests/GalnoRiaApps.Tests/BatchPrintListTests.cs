using System.Collections.ObjectModel;
using System.IO;
using Alvorio.WPF.ZaoJia.Print.Models;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>The batch print's report list (060 ReportBatchSetting.GetRpList).</summary>
    public class BatchPrintListTests
    {
        private static Report_Tree Report(bool ticked, string file)
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Report Name=\"r\" IsReport=\"true\" Type=\"1\" ReportGuid=\"g\"/>");
            return new Report_Tree(doc.DocumentElement, "") { BatchCheck = ticked, ReportFile = file };
        }

        [Fact]
        public void Only_ticked_reports_whose_file_exists_are_printed_and_only_unit_reports_are_printed_once_per_file()
        {
            string dir = Path.Combine(Path.GetTempPath(), "w3-batch-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string a = Path.Combine(dir, "a.mrt"), b = Path.Combine(dir, "b.mrt");
                File.WriteAllText(a, "");
                File.WriteAllText(b, "");
                Report_Tree first = Report(true, a);
                var setting = new ReportBatchSetting
                {
                    DwReports = new ObservableCollection<Report_Tree>
                    {
                        first,
                        Report(true, a),
                        Report(false, b),
                        Report(true, Path.Combine(dir, "missing.mrt")),
                    },
                    XmReports = new ObservableCollection<Report_Tree>
                    {
                        Report(true, b),
                        Report(true, b),
                    },
                };

                Assert.Equal(new[] { first }, setting.GetRpList(1));
                Assert.Equal(2, setting.GetRpList(3).Count);
                Assert.Empty(setting.GetRpList(2));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Ticking_one_report_leaves_its_sibling_unticked_and_the_folder_mixed_and_unticking_the_root_unticks_every_level()
        {
            Report_Tree root = Report(false, null), folder = Report(false, null), one = Report(false, null), two = Report(false, null);
            root.ChildNodes.Add(folder);
            folder.Parent = root;
            foreach (Report_Tree r in new[] { one, two })
            {
                r.IsChecked = false;
                r.Parent = folder;
                folder.ChildNodes.Add(r);
            }

            one.IsChecked = true;
            one.SetChecked();
            Assert.False(two.IsChecked);
            Assert.Null(folder.IsChecked);

            root.SetChildNodeIsChecked(false);
            Assert.Equal(new bool?[] { false, false, false }, new[] { folder.IsChecked, one.IsChecked, two.IsChecked });
        }
    }
}
