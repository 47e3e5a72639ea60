using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TalreNex.Controls;
using TalreNex.Entities;
using Xunit;

namespace TalreNex.Tests
{
    /// <summary>Rules the TalreNex controls carry (run under a display, e.g. xvfb-run).</summary>
    public class ControlRulesTests
    {
        [Fact]
        public void EpPager_RoundsPageCountUp_AndBindClampsCurrentPageAfterTheReload()
        {
            EpPager pager = new EpPager();
            pager.PageSize = 20;
            pager.TotalCount = 45;
            Assert.Equal(3, pager.PageCount);

            // The host reloads first (here: only 10 records left), then the page is clamped.
            pager.EventPaging += e => pager.TotalCount = 10;
            pager.CurrentPage = 3;
            pager.Bind();
            Assert.Equal(1, pager.PageCount);
            Assert.Equal(1, pager.CurrentPage);
        }

        [Fact]
        public void EpPager_ShowAll_IsOnePage()
        {
            EpPager pager = new EpPager();
            pager.PageSize = -1;
            pager.TotalCount = 45;
            Assert.Equal(1, pager.PageCount);
        }

        [Fact]
        public void EpPager_APageClampedByBind_IsReloaded()
        {
            EpPager pager = new EpPager();
            pager.PageSize = 20;
            pager.TotalCount = 45;
            pager.CurrentPage = 3;
            List<int> loaded = new List<int>();
            pager.EventPaging += e => { loaded.Add(pager.CurrentPage); pager.TotalCount = 45; };
            pager.PageSize = 50;
            pager.Bind();
            Assert.Equal(1, pager.CurrentPage);
            Assert.Equal(1, loaded[loaded.Count - 1]);
        }

        [Fact]
        public void OpenFileDialogEx_AcceptsAFileOfAnyPatternInTheLabel()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "文件(*.jpg;*.png)|*.jpg;*.png", FileName = "scan.png" };
            object[] args = { dialog, null };
            MethodInfo check = typeof(OpenFileDialogEx).GetMethod("CheckFileType", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True((bool)check.Invoke(new OpenFileDialogEx(), args));
        }

        /// <summary>Types a key into the NumericTextBox through the key handler its designer code wires.</summary>
        private static bool Refused(NumericTextBox box, char key)
        {
            object inner = typeof(NumericTextBox).GetField("duiTextBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            FieldInfo field = null;
            for (Type t = inner.GetType(); field == null; t = t.BaseType)
                field = t.GetField("KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handlers = (Delegate)field.GetValue(inner);
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            handlers.DynamicInvoke(inner, e);
            return e.Handled;
        }

        [Fact]
        public void NumericTextBox_FiltersInput()
        {
            NumericTextBox box = new NumericTextBox();
            box.Text = "12";
            Assert.False(Refused(box, '5'));
            Assert.True(Refused(box, 'a'));
            Assert.False(Refused(box, '.'));
            Assert.False(Refused(box, '\b'));

            box.Text = "1.2";
            Assert.True(Refused(box, '.'));

            box.MaxNumeric = 2;
            box.Text = "1.25";
            Assert.True(Refused(box, '3'));
            Assert.False(Refused(box, '\b'));

            box.MaxNumeric = 0;
            box.Text = "7";
            Assert.True(Refused(box, '.'));
        }

        [Fact]
        public void FileHistoryList_KeepsTheFilesInOrder_AndIsExactlyAsTallAsHeaderAndRows()
        {
            List<HistroyViewFileInfo> files = new List<HistroyViewFileInfo>
            {
                new HistroyViewFileInfo { FilePath = "/tmp/b/second.txt", FileLastOpenTime = "2024-01-02", FileSize = "2KB" },
                new HistroyViewFileInfo { FilePath = "/tmp/a/first.txt", FileLastOpenTime = "2024-01-01", FileSize = "1KB" },
            };
            FileHistoryList list = new FileHistoryList("最近", files, 600);

            Assert.Equal(2, list.lstBoxInfo.Items.Count);
            Assert.Equal("/tmp/b/second.txt", list.lstBoxInfo.Items[0].Tag);
            Assert.Equal("/tmp/a/first.txt", list.lstBoxInfo.Items[1].Tag);
            int rows = list.lstBoxInfo.Items[0].Height + list.lstBoxInfo.Items[1].Height;
            Assert.Equal(rows, list.lstBoxInfo.Height);
            Assert.Equal(rows + list.baseTop.Height, list.Height);
        }

        [Fact]
        public void EpListBoxItems_RejectNull()
        {
            EpListBox box = new EpListBox();
            Assert.Throws<ArgumentNullException>(() => box.Items.Add(null));
            box.Items.Add(new EpListBoxItem());
            Assert.Equal(1, box.Items.Count);
        }
    }
}
