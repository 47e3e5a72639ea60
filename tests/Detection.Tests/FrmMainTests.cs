using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DetectionTool2.Forms;
using Xunit;

// Mono's WinForms is not safe with forms made on two test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Detection.Tests
{
    /// <summary>DetectionTool2's main window: the region display and the help-article ticker.</summary>
    public class FrmMainTests
    {
        static object Field(frmMain form, string name)
        {
            return typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static void Set(frmMain form, string name, object value)
        {
            typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }

        static void Call(frmMain form, string name)
        {
            typeof(frmMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void Stepping_on_from_region_three_shows_region_two()
        {
            using (var form = new frmMain())
            {
                Call(form, "picRegion3_Click");
                Assert.Equal("内蒙古自治区CA证书应用环境检测", ((Label)Field(form, "rMfUOLOrR4")).Text);

                Call(form, "label24_Click");

                Assert.Equal(2, Field(form, "hfBNc5Z2Fn"));
                Assert.Equal("湖南省公证平台CA证书应用环境检测", ((Label)Field(form, "rMfUOLOrR4")).Text);
                Assert.Equal(new Point(188, 302), ((PictureBox)Field(form, "MSFUPaob1x")).Location);
                Assert.Equal(new Point(228, 302), ((PictureBox)Field(form, "w8qU1Agd87")).Location);
            }
        }

        [Fact]
        public void The_ticker_marks_notices_and_wraps_around()
        {
            using (var form = new frmMain())
            {
                Set(form, "zXkNwBuKCO", new List<List<string>> { new List<string> { "帮助", "0" }, new List<string> { "停机", "1" } });
                Set(form, "DVPNCNLo2T", 0);
                var ticker = (Label)Field(form, "qEnBWSiW0E");

                Call(form, "TimerFAQ_Tick");
                Assert.Equal("公告：停机", ticker.Text);
                Assert.Equal(Color.OrangeRed, ticker.ForeColor);

                Call(form, "TimerFAQ_Tick");
                Assert.Equal("帮助", ticker.Text);
                Assert.Equal(SystemColors.Highlight, ticker.ForeColor);
            }
        }
    }
}
